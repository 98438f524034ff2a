using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using IxvoTro.Licensing;
using LicenceServer;
using TorvoTor.Licensing.Core;
using TorvoTor.Licensing.Core.Entities;
using TorvoTor.Licensing.Core.Extensions;
using Xunit;

namespace TorvoTor.Licensing.Tests
{
  public class LicensingTests
  {
    [Fact]
    public void FirstRunInstallsTheTrialAndCountsItsDaysLeft()
    {
      using (var f = new LicensingFixture())
      {
        bool keepTrying = false;
        Assert.True(f.CheckTrial(ref keepTrying));
        Assert.True(keepTrying);
        Assert.False(f.Registration.HitError);
        Assert.Equal(Registration.TrialDays, f.Model.Trial.Expiry.DaysUntil());

        // the next start finds the same trial and installs none
        var expiry = f.Model.Trial.Expiry;
        keepTrying = false;
        Assert.True(f.CheckTrial(ref keepTrying));
        Assert.False(keepTrying);
        Assert.Equal(expiry, f.Model.Trial.Expiry);
      }
    }

    [Theory]
    [InlineData("as stored")]
    [InlineData("registry copy removed")]
    [InlineData("file copy removed")]
    [InlineData("expiry moved on in both copies")]
    public void ExpiredTrialLeavesOnlyTheDefaultStyleSheet(string change)
    {
      using (var f = new LicensingFixture())
      {
        f.Registration.InstallTrial(-Registration.TrialDays - 1);
        using (var key = f.OpenKey())
        {
          if (change == "registry copy removed")
          {
            key.DeleteValue("TrialExpiry");
            key.DeleteValue("TrialCheck");
          }
          else if (change == "expiry moved on in both copies")
          {
            string stored = (string)key.GetValue("TrialExpiry");
            string later = DateTime.Now.AddYears(1).Ticks.ToString(CultureInfo.InvariantCulture);
            key.SetValue("TrialExpiry", later);
            File.WriteAllText(f.LicenseFile, File.ReadAllText(f.LicenseFile).Replace(stored, later));
          }
        }
        if (change == "file copy removed")
          File.Delete(f.LicenseFile);

        bool keepTrying = false;
        Assert.False(f.CheckTrial(ref keepTrying));
        Assert.False(keepTrying);
        Assert.True(f.Model.Trial.Expiry.DaysUntil() <= 0);
        Assert.False(f.AllStyleSheetsOffered());
        Assert.False(f.Registration.HitError);
      }
    }

    [Theory]
    [InlineData("registry", "forged signature")]
    [InlineData("registry", "not a key")]
    [InlineData("registry", "unreadable type")]
    [InlineData("file", "forged signature")]
    public void StoredLicenceFailingVerificationIsTreatedAsNone(string place, string fault)
    {
      using (var f = new LicensingFixture())
      {
        string licenseKey = fault == "not a key" ? "PI3-7Q2X-88KD-K2LM" : ForgedKey("PerpetualLicenseKey|BuisnessStyleSupport||Forger");
        string licenseType = fault == "unreadable type" ? "Unlimited" : "BuisnessStyleSupport";
        if (place == "registry")
        {
          using (var key = f.OpenKey())
          {
            key.SetValue("LicenseKey", licenseKey);
            key.SetValue("LicenseName", "Forger");
            key.SetValue("LicenseType", licenseType);
            key.SetValue("LicenseVersion", "PerpetualLicenseKey");
            key.SetValue("LicenseExpiry", "");
          }
        }
        else
        {
          File.WriteAllLines(f.LicenseFile, new[] { "LicenseKey=" + licenseKey, "LicenseName=Forger", "LicenseType=" + licenseType, "LicenseVersion=PerpetualLicenseKey", "LicenseExpiry=" });
        }

        Assert.False(f.ApplyLicense());
        // so the pane goes on to the trial, which a first run installs
        Assert.True(f.AllStyleSheetsOffered());
        Assert.Equal(Registration.TrialDays, f.Model.Trial.Expiry.DaysUntil());
        Assert.False(f.Registration.HitError);
      }
    }

    [Fact]
    public void ActivationIsRefusedByTheServerAndReported()
    {
      using (var server = new RefusingLicenceServer())
      using (var f = new LicensingFixture())
      {
        // the add-in's settings (internal) pointed at the stand-in's free port
        var settings = (SettingsBase)typeof(LicenseActivationService).Assembly.GetType("IxvoTro.Properties.Settings").GetProperty("Default").GetValue(null);
        settings["AuthUrl"] = server.BaseUrl + "/oauth";
        settings["LicensingApiUrl"] = server.BaseUrl + "/api/licenses";
        var license = new LicenseData { Key = ForgedKey("PerpetualLicenseKey|Standard||Member"), Name = "Member" };

        var service = new LicenseActivationService(f.Logger);
        Assert.False(service.ActivateLicense("member@example.com", license));

        Assert.Equal(new[] { "POST /oauth/auth client_id=YOUR_CLIENT_ID" }, server.Requests);
        string log = File.ReadAllText(f.LogFile);
        Assert.Contains("Error", log);
        Assert.Contains("401", log);
        Assert.Null(f.Registration.ReadInstalledLicense());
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
