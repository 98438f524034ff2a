namespace IxvoTro.Licensing
{
    public interface ILicenseActivationService
    {
        // true once the licensing server has activated the key for the member
        bool ActivateLicense(string memberEmail, ActivationKey activationKey);
    }
}
