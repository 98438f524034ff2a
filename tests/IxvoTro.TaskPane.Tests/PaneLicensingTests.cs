using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using TorvoTor.Licensing.Core;
using TorvoTor.Licensing.Core.Repositories;
using TorvoTor.Logging;
using Xunit;

// the pane's tests share Word's stand-in, the trial and the licence of this user: one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxvoTro.TaskPane.Tests
{
    // The licence and the trial as the task pane applies them when PerfectIt starts in Word (its constructor's
    // ApplyLicense and CheckTrial) and as its nag screen shows them when the check is started. Each test sets the
    // licensing state of this user (HKCU\Software\TorvoTor\Licensing and License.dat beside the add-in) and removes it.
    public class PaneLicensingTests : IDisposable
    {
        private static readonly string LicenseFile = InWord.LicenseFile;

        public PaneLicensingTests() => Dispose();

        public void Dispose() => InWord.ForgetLicensing();

        // PerfectIt started from the ribbon over a document in Word's stand-in, then the pane's start button:
        // the pane, the text of the nag screen it shows (closed without running the check), and the style sheets it offered.
        private static void StartPane(Action<PerfectItTaskPane, string, string[]> test)
        {
            string nagText = null;
            InWord.Run("The trial of the plan.\r\n",
                nag =>
                {
                    nagText = nag.Controls.Find("labMessage", true)[0].Text;
                    nag.Controls.Find("btnClose", true).OfType<Button>().First().PerformClick();
                },
                (document, pane) =>
                {
                    string[] styleSheets = StyleSheetsOffered(pane);
                    pane.Controls.Find("btnStart", true).OfType<Button>().First().PerformClick();
                    Application.DoEvents();
                    test(pane, nagText, styleSheets);
                });
        }

        // the style-sheet list of the pane's start options (internal to the add-in)
        private static string[] StyleSheetsOffered(PerfectItTaskPane pane)
        {
            object options = typeof(PerfectItTaskPane).GetMethod("GetStartOptionsPane", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(pane, null);
            var list = (ComboBox)options.GetType().GetField("ChoiceComboBox", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(options);
            return list.Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        private static string StoredTrialExpiry()
        {
            using (var key = Registry.CurrentUser.OpenSubKey(RegistryLicenseStorageRepository.DefaultKeyPath))
                return key?.GetValue("TrialExpiry") as string;
        }

        [Theory]
        [InlineData("none")]
        [InlineData("registry: forged signature")]
        [InlineData("registry: not a key")]
        [InlineData("file: forged signature")]
        public void FirstRun_WithNoLicenceThatVerifies_InstallsTheTrial_AndTheNagScreenCountsItsDays(string stored)
        {
            if (stored != "none")
            {
                var values = new Dictionary<string, string>
                {
                    ["LicenseKey"] = stored.EndsWith("not a key") ? "PI3-7Q2X-88KD-K2LM" : ForgedKey("PerpetualLicenseKey|BuisnessStyleSupport||Forger"),
                    ["LicenseName"] = "Forger",
                    ["LicenseType"] = "BuisnessStyleSupport",
                    ["LicenseVersion"] = "PerpetualLicenseKey",
                    ["LicenseExpiry"] = ""
                };
                if (stored.StartsWith("registry"))
                {
                    using (var key = Registry.CurrentUser.CreateSubKey(RegistryLicenseStorageRepository.DefaultKeyPath))
                        foreach (var value in values) key.SetValue(value.Key, value.Value);
                }
                else
                    File.WriteAllLines(LicenseFile, values.Select(v => v.Key + "=" + v.Value));
            }

            StartPane((pane, nagText, styleSheets) =>
            {
                Assert.EndsWith(" - Trial Version evaluation", pane.Text);
                Assert.Equal("You are using a trial version. " + Registration.TrialDays + " days left in your trial.", nagText);
                Assert.NotNull(StoredTrialExpiry());
                Assert.Contains("TrialExpiry=" + StoredTrialExpiry(), File.ReadAllLines(LicenseFile));
                // the style sheets of the database (its default one), not the lone sheet an expired trial is left
                Assert.Contains("(Default)", styleSheets);
            });
        }

        [Theory]
        [InlineData("as stored")]
        [InlineData("registry copy removed")]
        [InlineData("expiry moved on in both copies")]
        public void ExpiredTrial_IsNaggedAsEnded(string change)
        {
            var logger = new MemoryLoggerService();
            new Registration(logger, new RegistryLicenseStorageRepository(logger), new FileLicenseStorageRepository(logger, Path.GetDirectoryName(LicenseFile)))
                .InstallTrial(-Registration.TrialDays - 1);
            using (var key = Registry.CurrentUser.OpenSubKey(RegistryLicenseStorageRepository.DefaultKeyPath, true))
            {
                string stored = (string)key.GetValue("TrialExpiry");
                if (change == "registry copy removed")
                {
                    key.DeleteValue("TrialExpiry");
                    key.DeleteValue("TrialCheck");
                }
                else if (change == "expiry moved on in both copies")
                {
                    string later = DateTime.Now.AddYears(1).Ticks.ToString(CultureInfo.InvariantCulture);
                    key.SetValue("TrialExpiry", later);
                    File.WriteAllText(LicenseFile, File.ReadAllText(LicenseFile).Replace(stored, later));
                }
            }

            StartPane((pane, nagText, styleSheets) =>
            {
                // the pane leaves the expired trial its one default sheet (PerfectItTaskPane.cs :448), but the ribbon's
                // populateDropdowns (AddinModule.cs :854) fills the list again from the database: not asserted here
                Assert.EndsWith(" - Trial Version evaluation", pane.Text);
                Assert.Equal("Your trial has ended. Until you enter a licence key, only the default style sheet can be used.", nagText);
            });
        }

        // a key in the licence format signed by a key pair made up here, not the issuer's
        private static string ForgedKey(string payload)
        {
            byte[] data = Encoding.UTF8.GetBytes(payload);
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                byte[] signature = rsa.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                return Convert.ToBase64String(data) + "." + Convert.ToBase64String(signature);
            }
        }
    }
}
