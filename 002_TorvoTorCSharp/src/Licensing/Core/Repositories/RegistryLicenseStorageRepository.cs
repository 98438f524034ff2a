using Microsoft.Win32;
using TorvoTor.Logging;

namespace TorvoTor.Licensing.Core.Repositories
{
  // values under HKEY_CURRENT_USER\<keyPath>
  public class RegistryLicenseStorageRepository : ILicenseStorageRepository
  {
    public const string DefaultKeyPath = @"Software\TorvoTor\Licensing";

    private readonly ILoggerService logger;
    private readonly string keyPath;

    public RegistryLicenseStorageRepository(ILoggerService logger, string keyPath = DefaultKeyPath)
    {
      this.logger = logger;
      this.keyPath = keyPath;
    }

    public string Read(string name)
    {
      using (var key = Registry.CurrentUser.OpenSubKey(keyPath))
      {
        return key?.GetValue(name) as string;
      }
    }

    public void Write(string name, string value)
    {
      using (var key = Registry.CurrentUser.CreateSubKey(keyPath))
      {
        key.SetValue(name, value);
      }
      logger.LogInfo("Licensing", "Wrote " + name + " to HKEY_CURRENT_USER\\" + keyPath);
    }
  }
}
