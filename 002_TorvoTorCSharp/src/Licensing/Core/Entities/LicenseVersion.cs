namespace TorvoTor.Licensing.Core.Entities
{
  public enum LicenseVersion
  {
    PerpetualLicenseKey,
    TimedLicenseKey
  }
}
