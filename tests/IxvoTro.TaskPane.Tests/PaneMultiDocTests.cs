using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IxvoTro.TaskPane.Tests
{
    // MultiDoc, the batch build (its setting MultiDoc on): the pane's batch button would check every document of the
    // chosen folders in Word, writing the summary of what each check found and a JSON file a document.
    public class PaneMultiDocTests : IDisposable
    {
        // the add-in's settings (internal to it), as the batch build's configuration sets them
        private static readonly ApplicationSettingsBase Settings = (ApplicationSettingsBase)typeof(PerfectItTaskPane).Assembly
            .GetType("IxvoTro.Properties.Settings", true).GetProperty("Default").GetValue(null);

        public PaneMultiDocTests()
        {
            InWord.ForgetLicensing();
            Settings["MultiDoc"] = true;
        }

        public void Dispose()
        {
            Settings["MultiDoc"] = false;
            InWord.ForgetLicensing();
        }

        // the batch is a licensed user's: the pane shows its buttons only with a licence that verifies (ApplyLicense)
        [Fact]
        public void InTheTrial_TheBatchButtonsAreHidden()
        {
            InWord.Run("The document open when the batch starts.\r\n",
                InWord.ContinueTrial,
                (document, pane) => Assert.False(pane.Controls.Find("btnShowUnhandled", true).OfType<Button>().Single().Visible));
        }
    }
}
