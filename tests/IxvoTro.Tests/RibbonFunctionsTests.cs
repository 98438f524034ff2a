using System;
using IxvoTro;
using TorvoTor.Licensing.Core;
using TorvoTor.Licensing.Core.Entities;
using Xunit;

// what the About command shows for the installed licence or the trial
public class RibbonFunctionsTests
{
    private sealed class Registration : ILicenseRegistration
    {
        public LicenseData Stored;
        public bool Valid;
        public TrialData Trial;

        public bool HitError => false;
        public LicenseData ReadStoredLicense() => Stored;
        public LicenseData ReadInstalledLicense() => Stored;
        public LicenseData ReadLicenseKey(string key) => null;
        public bool VerifyLicense(LicenseData license) => Valid;
        public void InstallLicense(LicenseData license) { }
        public void InstallTrial(int extraDays) { }

        public bool ReadStoredTrial(out TrialData trial)
        {
            trial = Trial ?? new TrialData();
            return Trial != null;
        }
    }

    private static Tuple<string, string, DateTime> Details(Registration registration)
    {
        string name, type;
        DateTime expiry;
        RibbonFunctions.GetLicenseDetails(registration, out name, out type, out expiry);
        return Tuple.Create(name, type, expiry);
    }

    [Fact]
    public void VerifiedPerpetualLicenceNeverEnds()
    {
        var license = new LicenseData { Name = "Ann Smith", LicenseType = LicenseType.Standard, LicenseVersion = LicenseVersion.PerpetualLicenseKey };

        var shown = Details(new Registration { Stored = license, Valid = true });

        Assert.Equal(Tuple.Create("Ann Smith", "Standard", DateTime.MinValue), shown);
    }

    [Fact]
    public void VerifiedTimedLicenceShowsItsEnd()
    {
        var end = new DateTime(2027, 3, 1);
        var license = new LicenseData { Name = "Ann Smith", LicenseType = LicenseType.Standard, LicenseVersion = LicenseVersion.TimedLicenseKey, LicenseProperties = new TimedLicenseProperties { Expiry = end } };

        Assert.Equal(end, Details(new Registration { Stored = license, Valid = true }).Item3);
    }

    [Theory]
    [InlineData(10, "Free trial")]
    [InlineData(-1, "Free trial expired")]
    public void LicenceThatFailsVerificationShowsTheTrial(int days, string type)
    {
        var license = new LicenseData { Name = "Forged", LicenseType = LicenseType.Standard, LicenseVersion = LicenseVersion.PerpetualLicenseKey };
        var end = DateTime.Now.AddDays(days);

        var shown = Details(new Registration { Stored = license, Valid = false, Trial = new TrialData { Expiry = end } });

        Assert.Equal(Tuple.Create("Unlicensed", type, end), shown);
    }

    [Fact]
    public void NoLicenceAndNoTrialHasEnded()
    {
        var shown = Details(new Registration());

        Assert.Equal(Tuple.Create("Unlicensed", "Unregistered", DateTime.Today), shown);
    }
}
