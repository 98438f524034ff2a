using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using IxvoTro.Licensing;
using LicenceServer;
using Microsoft.Win32;
using TorvoTor.Licensing.Core;
using TorvoTor.Licensing.Core.Entities;
using TorvoTor.Licensing.Core.Repositories;
using TorvoTor.Logging;
using Xunit;

namespace TorvoTor.Licensing.Tests
{
  // The trial, and a stored licence failing verification, as the task pane applies them: tests/IxvoTro.TaskPane.Tests/PaneLicensingTests.cs
  public class LicensingTests
  {
    [Fact]
    public void ActivationIsRefusedByTheServerAndReported()
    {
      string keyPath = @"Software\TorvoTor\LicensingTests\" + Guid.NewGuid().ToString("N");
      string folder = Path.Combine(Path.GetTempPath(), "licensing-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(folder);
      string logFile = Path.Combine(folder, "log.txt");
      try
      {
        using (var server = new RefusingLicenceServer())
        {
          var logger = new FileLoggerService(logFile);
          var registration = new Registration(logger, new RegistryLicenseStorageRepository(logger, keyPath), new FileLicenseStorageRepository(logger, folder));
          // the add-in's settings (internal) pointed at the stand-in's free port
          var settings = (SettingsBase)typeof(LicenseActivationService).Assembly.GetType("IxvoTro.Properties.Settings").GetProperty("Default").GetValue(null);
          settings["AuthUrl"] = server.BaseUrl + "/oauth";
          settings["LicensingApiUrl"] = server.BaseUrl + "/api/licenses";
          var license = new LicenseData { Key = ForgedKey("PerpetualLicenseKey|Standard||Member"), Name = "Member" };

          var service = new LicenseActivationService(logger);
          Assert.False(service.ActivateLicense("member@example.com", license));

          string log = File.ReadAllText(logFile);
          Assert.Contains("Error", log);
          Assert.Contains("401", log);
          Assert.Null(registration.ReadInstalledLicense());
        }
      }
      finally
      {
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\TorvoTor\LicensingTests", false);
        Directory.Delete(folder, true);
      }
    }

    // a key in the licence format signed by a key pair made up here, not the issuer's
    private static string ForgedKey(string payload)
    {
      byte[] data = Encoding.UTF8.GetBytes(payload);
      using (var rsa = RSA.Create())
      {
        rsa.KeySize = 2048;
        byte[] signature = rsa.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        return Convert.ToBase64String(data) + "." + Convert.ToBase64String(signature);
      }
    }
  }
}
