namespace TorvoTor.Licensing.Core.Repositories
{
  // a place where the licence and the trial are kept as named text values
  public interface ILicenseStorageRepository
  {
    // null when the value is not there
    string Read(string name);
    void Write(string name, string value);
  }
}
