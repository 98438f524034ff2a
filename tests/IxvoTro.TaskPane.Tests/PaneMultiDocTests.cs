using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxvoTro.Helpers;
using IxvoTro.MultiDoc;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace IxvoTro.TaskPane.Tests
{
    // MultiDoc, the batch build (its setting MultiDoc on): the pane's batch button would check every document of the
    // chosen folders in Word, writing the summary of what each check found and a JSON file a document.
    public class PaneMultiDocTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "PaneMultiDoc" + Guid.NewGuid().ToString("N"));

        // the add-in's settings (internal to it), as the batch build's configuration sets them
        private static readonly ApplicationSettingsBase Settings = (ApplicationSettingsBase)typeof(PerfectItTaskPane).Assembly
            .GetType("IxvoTro.Properties.Settings", true).GetProperty("Default").GetValue(null);

        public PaneMultiDocTests()
        {
            InWord.ForgetLicensing();
            Directory.CreateDirectory(folder);
            Settings["MultiDoc"] = true;
        }

        public void Dispose()
        {
            Settings["MultiDoc"] = false;
            InWord.ForgetLicensing();
            Directory.Delete(folder, true);
            foreach (string json in Directory.GetFiles(FileHelper.FullFilePath(string.Empty), "MultiDoc*_*.json")) File.Delete(json);
        }

        private void WriteDocument(string name, string text)
        {
            var word = new Word.Application();
            Word._Document doc = word.Documents.Add();
            doc.Content.InsertBefore(text);
            doc.SaveAs(Path.Combine(folder, name));
            doc.Close();
        }

        // the batch is a licensed user's: the pane shows its buttons only with a licence that verifies (ApplyLicense),
        // so in the trial the folder is not checked
        [Fact]
        public void InTheTrial_TheBatchButtonsAreHidden_AndNoDocumentOfTheFolderIsChecked()
        {
            WriteDocument("MultiDocFirst.docx", "The World Health Organization met.\rThe Organisation agreed.\r");
            string summary = FileHelper.FullFilePath("MultiDocSummary.txt");
            File.Delete(summary);

            InWord.Run("The document open when the batch starts.\r\n",
                nag => nag.Controls.Find("btnContinue", true).OfType<Button>().First().PerformClick(),
                (document, pane) =>
                {
                    pane.MultiDocSettings.FolderList = new[] { folder }.ToList();
                    Button batch = pane.Controls.Find("btnShowUnhandled", true).OfType<Button>().Single();
                    Assert.False(batch.Visible);

                    batch.PerformClick();
                    Application.DoEvents();
                    Assert.Same(document, document.Application.ActiveDocument);
                });

            Assert.False(File.Exists(summary));
            Assert.Empty(Directory.GetFiles(FileHelper.FullFilePath(string.Empty), "MultiDocFirst*.json"));
        }
    }
}
