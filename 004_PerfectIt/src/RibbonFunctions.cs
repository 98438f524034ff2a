using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TorvoTor.Licensing.Core;
using TorvoTor.Licensing.Core.Entities;

namespace IxvoTro
{
    // what the ribbon, menu and toolbar commands do without the task pane (help, about, choosing the tests)
    public partial class RibbonFunctions
    {
        // the commands that AddinModule.LoadTaskPane hands to the task pane, or runs itself when no pane is open
        public enum TypeOfRibbonFunction
        {
            chooseTests,
            openStyleSheetManager,
            editStyleSheet,
            chooseSection,
            populateDropdowns,
            selectDropdown,
            summaryOfErrors,
            TableOfAbbrevs,
            compileComments
        }

        // topic of the help file that introduces PerfectIt
        private const string GettingStartedTopic = "1";

        // the help file beside the add-in
        internal static string HelpFilePath()
        {
            string folder = Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path));
            return Path.Combine(folder, Properties.Resources.HelpFileName);
        }

        public static void GettingStarted()
        {
            Help.ShowHelp(null, HelpFilePath(), HelpNavigator.TopicId, GettingStartedTopic);
        }

        public static void UsingPerfectIt()
        {
            Help.ShowHelp(null, HelpFilePath(), HelpNavigator.TableOfContents);
        }

        /// <summary>
        /// Shows the About box with the installed licence, or with the trial when no valid licence is installed.
        /// </summary>
        public static void AboutPerfectIt(ILicenseRegistration licenseRegistration)
        {
            string name, type;
            DateTime expiry;
            GetLicenseDetails(licenseRegistration, out name, out type, out expiry);
            using (AboutForm about = new AboutForm(name, type, expiry))
            {
                about.ShowDialog(WinAPI.GetOwnerWindow());
            }
        }

        /// <summary>
        /// What the About box shows: a verified licence's holder and type, and the end of a timed licence
        /// (DateTime.MinValue: never); without one, the trial and its end (none installed: ended today).
        /// </summary>
        internal static void GetLicenseDetails(ILicenseRegistration licenseRegistration, out string name, out string type, out DateTime expiry)
        {
            LicenseData license = licenseRegistration.ReadStoredLicense();
            if (license != null && licenseRegistration.VerifyLicense(license))
            {
                name = license.Name;
                type = Convert.ToString(license.LicenseType);
                TimedLicenseProperties timed = license.LicenseProperties as TimedLicenseProperties;
                expiry = license.LicenseVersion == LicenseVersion.TimedLicenseKey && timed != null ? timed.Expiry : DateTime.MinValue;
                return;
            }

            TrialData trial;
            licenseRegistration.ReadStoredTrial(out trial);
            name = "Unlicensed";
            if (trial != null && trial.Expiry != DateTime.MinValue)
            {
                type = DateTime.Now < trial.Expiry ? "Free trial" : "Free trial expired";
                expiry = trial.Expiry;
            }
            else
            {
                type = "Unregistered";
                expiry = DateTime.Today;
            }
        }
    }
}
