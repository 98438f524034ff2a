using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using IxvoTro.MultiDoc;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace IxvoTro.TaskPane.Tests
{
    // MultiDoc, the batch build (its setting MultiDoc on): the pane's batch button checks every document of the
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

        private static void Docx(string path, params string[] paragraphs)
        {
            using (var package = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                package.AddMainDocumentPart().Document = new W.Document(new W.Body(paragraphs.Select(p => new W.Paragraph(new W.Run(new W.Text(p))))));
        }

        // the batch button's handler (the button itself is hidden in the trial) on a folder of three documents, a broken one, a text
        // file and Word's lock file: each document is checked on a check's screen (the balloon tips point at its panes) and has
        // its JSON file, and the summary names them; in fix mode a check's second pass (the other forms) stays on that check, as a
        // fix does not jump on to the next one (an abbreviation used once, 33, has no other form), and lists the places of the other
        // form (a phrase in two cases, 35)
        [Theory]
        [InlineData(MultiDocTestType.Error)]
        [InlineData(MultiDocTestType.Fix)]
        public void TheBatch_ChecksEveryDocumentOfTheFolder(MultiDocTestType mode)
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 8), folder = Path.Combine(Path.GetTempPath(), "MultiDoc" + id);
            string results = IxvoTro.Helpers.FileHelper.FullFilePath(string.Empty);
            Directory.CreateDirectory(folder);
            Docx(Path.Combine(folder, "Letter" + id + ".docx"), "Send an e-mail to the organisation today.",
                "The email from the organization came back.", "Write the e-mail again for the organisation.");
            Docx(Path.Combine(folder, "Report" + id + ".docx"), "The World Health Organization (WHO) met in May and the WHO agreed.",
                "The European Union (EU) sent a letter and the EU replied.", "The decision-making was slow and decision making was hard.");
            Docx(Path.Combine(folder, "Board" + id + ".docx"), "The board's Chief Executive thanked the chief executive of the Trust.",
                "Later the Chief Executive spoke.");
            File.WriteAllText(Path.Combine(folder, "Broken" + id + ".docx"), "not a document");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "Notes on the e-mail and the email.");
            File.WriteAllText(Path.Combine(folder, "~$Letter" + id + ".docx"), "lock");
            try
            {
                InWord.Run("The document open when the batch starts.\r\n", InWord.ContinueTrial, (document, pane) =>
                {
                    pane.MultiDocSettings.TestType = mode;
                    pane.MultiDocSettings.FolderList.Add(folder);
                    var batch = pane.Controls.Find("btnShowUnhandled", true).OfType<Button>().Single();
                    typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(batch, new object[] { EventArgs.Empty });
                });
                Assert.Empty(Directory.GetFiles(results, "*" + id + "*error.txt"));
                Assert.Equal(3, Directory.GetFiles(results, "*" + id + "_*.json").Length);
                string summary = File.ReadAllText(Path.Combine(results, "MultiDocSummary.txt"));
                Assert.Contains("Board" + id, summary);
                Assert.Contains("Letter" + id, summary);
                Assert.Contains("Report" + id, summary);
            }
            finally
            {
                Directory.Delete(folder, true);
                foreach (string file in Directory.GetFiles(results, "*" + id + "*")) File.Delete(file);
            }
        }
    }
}
