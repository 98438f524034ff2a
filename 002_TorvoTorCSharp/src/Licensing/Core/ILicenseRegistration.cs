using TorvoTor.Licensing.Core.Entities;

namespace TorvoTor.Licensing.Core
{
  public interface ILicenseRegistration
  {
    // set once reading or writing the licence or the trial has failed; the failure is in the log
    bool HitError { get; }

    LicenseData ReadStoredLicense();
    LicenseData ReadInstalledLicense();
    LicenseData ReadLicenseKey(string key);
    bool VerifyLicense(LicenseData license);
    void InstallLicense(LicenseData license);

    bool ReadStoredTrial(out TrialData trial);
    void InstallTrial(int extraDays);
  }
}
