using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxvoTro;
using IxvoTro.Helpers;
using Microsoft.Win32;
using TorvoTor.Licensing.Core;
using TorvoTor.Licensing.Core.Repositories;
using Xunit;

// the ribbon's About (AddinModule.AboutPerfectItOnRibbon) over this user's trial as PerfectIt's first run installs it
// (PerfectItTaskPane.CheckTrial); the licensing state (HKCU\Software\TorvoTor\Licensing, License.dat beside the add-in) is removed after
public class RibbonFunctionsTests : IDisposable
{
    public RibbonFunctionsTests() => Dispose();

    public void Dispose()
    {
        Registry.CurrentUser.DeleteSubKeyTree(RegistryLicenseStorageRepository.DefaultKeyPath, false);
        File.Delete(Path.Combine(Path.GetDirectoryName(new Uri(typeof(AboutForm).Assembly.CodeBase).LocalPath), FileLicenseStorageRepository.FileName));
    }

    // the licence lines of the About box the command shows, closed with its OK
    private static string About()
    {
        string shown = null;
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            AboutForm form = Application.OpenForms.OfType<AboutForm>().FirstOrDefault(f => f.Visible);
            if (form == null) return;
            timer.Stop();
            shown = string.Join("|", new[] { "labLicenseNumber", "labLicense", "labExpiry" }.Select(name => form.Controls.Find(name, true)[0].Text.Trim()));
            ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
        };
        using (timer)
        {
            timer.Start();
            RibbonFunctions.AboutPerfectIt(ServiceHelper.LicenseRegistrationService);
        }
        return shown;
    }

    [Fact]
    public void AboutShowsTheTrialOfThisUser()
    {
        Assert.Equal("License:Unlicensed|Licensed to: Unregistered|Expires: " + DateTime.Today.ToLongDateString(), About());

        ServiceHelper.LicenseRegistrationService.InstallTrial(0);
        Assert.Equal("License:Unlicensed|Licensed to: Free trial|Expires: " + DateTime.Now.AddDays(Registration.TrialDays).ToLongDateString(), About());

        ServiceHelper.LicenseRegistrationService.InstallTrial(-Registration.TrialDays - 1);
        Assert.Equal("License:Unlicensed|Licensed to: Free trial expired|Expires: " + DateTime.Now.AddDays(-1).ToLongDateString(), About());
    }
}
