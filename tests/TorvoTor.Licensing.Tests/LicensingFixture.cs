using System;
using System.IO;
using Microsoft.Win32;
using TorvoTor.Licensing.Core;
using TorvoTor.Licensing.Core.Entities;
using TorvoTor.Licensing.Core.Models;
using TorvoTor.Licensing.Core.Repositories;
using TorvoTor.Logging;

namespace TorvoTor.Licensing.Tests
{
  // A Registration over a registry key and an add-in folder of its own, and the pane's licensing steps
  // (IxvoTro/PerfectItTaskPane.cs ApplyLicense :617, CheckTrial :592, the style-sheet choice :381) as it takes them.
  public sealed class LicensingFixture : IDisposable
  {
    public readonly string KeyPath = @"Software\TorvoTor\LicensingTests\" + Guid.NewGuid().ToString("N");
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "licensing-" + Guid.NewGuid().ToString("N"));
    public readonly string LogFile;
    public readonly ILoggerService Logger;
    public readonly Registration Registration;
    public readonly LicenseModel Model = new LicenseModel();

    public LicensingFixture()
    {
      Directory.CreateDirectory(Folder);
      LogFile = Path.Combine(Folder, "log.txt");
      Logger = new FileLoggerService(LogFile);
      Registration = new Registration(Logger, new RegistryLicenseStorageRepository(Logger, KeyPath), new FileLicenseStorageRepository(Logger, Folder));
    }

    public RegistryKey OpenKey() => Registry.CurrentUser.CreateSubKey(KeyPath);

    public string LicenseFile => Path.Combine(Folder, FileLicenseStorageRepository.FileName);

    // ApplyLicense's test: true when a verified licence lifts the limits
    public bool ApplyLicense()
    {
      Model.CurrentLicense = Registration.ReadStoredLicense();
      return !(Model.CurrentLicense == null || !Registration.VerifyLicense(Model.CurrentLicense));
    }

    // CheckTrial: true while the trial runs; installs it when none was ever read
    public bool CheckTrial(ref bool keepTrying)
    {
      TrialData trialData = new TrialData();
      bool blnRead = Registration.ReadStoredTrial(out trialData);
      Model.Trial = trialData;

      if (!blnRead && Model.Trial.Expiry == DateTime.MinValue)
      {
        Registration.InstallTrial(0);

        blnRead = Registration.ReadStoredTrial(out trialData);
        Model.Trial = trialData;
        keepTrying = true;
      }
      return DateTime.Now < Model.Trial.Expiry;
    }

    // the pane offers every style sheet only with a licence or a running trial, else "American Legal 3.2" alone
    public bool AllStyleSheetsOffered()
    {
      bool hideSecondaryLists = ApplyLicense();
      bool trialValid = false;
      bool keepTrying = false;
      if (!hideSecondaryLists)
        trialValid = CheckTrial(ref keepTrying);
      return hideSecondaryLists || trialValid;
    }

    public void Dispose()
    {
      Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);
      using (var tests = Registry.CurrentUser.OpenSubKey(@"Software\TorvoTor\LicensingTests"))
      {
        if (tests != null && tests.SubKeyCount == 0)
          Registry.CurrentUser.DeleteSubKey(@"Software\TorvoTor\LicensingTests", false);
      }
      Directory.Delete(Folder, true);
    }
  }
}
