using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxvoTro;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Preferences;
using TorvoTor.PerfectIt.Styles;
using Xunit;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Word = Microsoft.Office.Interop.Word;

// Cleanup and AutoFix, each from its button on its own form, on a style sheet of the test's own made as the style
// sheet editor makes one, chosen as the current style sheet in the user's preferences (both put back afterwards)
public class CleanupAutoFixTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "ixvotro-cleanup-" + Guid.NewGuid().ToString("N"));
    private readonly string style = "Cleanup test " + Guid.NewGuid().ToString("N");
    private readonly string preferencesFile = Path.Combine(Definitions.DatabaseFolder, UserPreferences.strPREFERENCES_FILE);
    private readonly byte[] oldPreferences;
    private readonly MemoryLoggerService logger = new MemoryLoggerService();
    private readonly Definitions styles;
    private readonly Word.Application word = new Word.Application();

    public CleanupAutoFixTests()
    {
        Directory.CreateDirectory(folder);
        bool copied = false;
        new UserPreferences().DoWeCopyDB(logger, ref copied);
        oldPreferences = File.Exists(preferencesFile) ? File.ReadAllBytes(preferencesFile) : null;

        styles = new Definitions(logger) { CheckDatabases = true };
        styles.DatabaseDo(Definitions.DataBaseAction.Create, style, string.Empty);

        var preferences = new UserPreferences();
        preferences.Read(false);
        preferences.CurrentStyle = style;
        preferences.RevMode = UserPreferences.RevisionsMode.Off;
        preferences.Write();
    }

    public void Dispose()
    {
        foreach (Word.Document doc in word.Documents) doc.Close();
        styles.DatabaseDo(Definitions.DataBaseAction.Remove, style, string.Empty);
        if (oldPreferences != null) File.WriteAllBytes(preferencesFile, oldPreferences);
        else File.Delete(preferencesFile);
        Directory.Delete(folder, true);
    }

    private Word.Document OpenText(params string[] paragraphs)
    {
        string path = Path.Combine(folder, "document.txt");
        File.WriteAllLines(path, paragraphs);
        return word.Documents.Open(path);
    }

    // shows the form, clicks its button, and closes the reports and messages it shows (title and text kept)
    private static List<string> Click(Form form, string button)
    {
        var shown = new List<string>();
        Exception failure = null;
        System.Threading.ThreadExceptionEventHandler failed = (s, e) => { failure = e.Exception; form.Close(); };
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (ReportDisplay report in Application.OpenForms.OfType<ReportDisplay>().Where(f => f.Visible).ToList())
            {
                shown.Add(report.Text + ": " + report.Controls.OfType<TextBox>().Single().Text);
                report.Close();
            }
        };
        form.Shown += (s, e) =>
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            if (form.Visible) form.Close();
        };

        Application.ThreadException += failed;
        try
        {
            using (timer)
            using (var catcher = new MessageCatcher())
            {
                timer.Start();
                form.ShowDialog();
                shown.AddRange(catcher.Messages);
            }
        }
        finally
        {
            Application.ThreadException -= failed;
        }
        if (failure != null) throw new Exception("The form's button failed", failure);
        return shown;
    }

    [Fact]
    public void CleanupRemovesBlankParagraphsAndReportsTheSettingsSaved()
    {
        Word.Document doc = OpenText("The first paragraph.", "", "", "The second paragraph.");

        List<string> shown;
        using (var cleanup = new Cleanup(logger) { WordApp = word })
            shown = Click(cleanup, "cmdCleanup");

        Assert.Equal("The first paragraph.\rThe second paragraph.\r", doc.Content.Text);
        // ticked settings are taken as changed: the report of what was cleaned, one place (the run of blank paragraphs)
        Assert.Single(shown);
        Assert.StartsWith("PerfectIt Cleanup - Cleanup Settings Saved: ", shown[0]);
        Assert.EndsWith(" (1)", shown[0]);
    }

    [Fact]
    public void AutoFixReportsThePlacesOfTheStyleSheetsFixesLeavingTheTextAsItIs()
    {
        styles.AddItem(GlobalVar.TestAutoFix, style, "teh", "the", string.Empty, string.Empty, string.Empty);
        Word.Document doc = OpenText("I saw teh cat and teh dog.");

        List<string> shown;
        using (var autoFix = new AutoFix(logger) { WordApp = word })
            shown = Click(autoFix, "btnFix");

        Assert.Single(shown);
        Assert.StartsWith("AutoFix: ", shown[0]);
        Assert.Contains("'teh' (2) and 'the' (0)", shown[0]);
        Assert.Equal("I saw teh cat and teh dog.\r", doc.Content.Text);
    }

    [Theory]
    [InlineData(true, "This document is protected. Unprotect the document using the normal process, and then start a Cleanup again.")]
    [InlineData(false, "This document is protected and cannot be changed.")]
    public void ProtectedDocumentIsLeftAloneWithAMessage(bool cleanup, string message)
    {
        string path = Path.Combine(folder, "protected.docx");
        Word.Document doc = OpenText("The first paragraph.", "", "The second paragraph.");
        doc.SaveAs(path);
        doc.Close();
        using (var package = WordprocessingDocument.Open(path, true))
        {
            DocumentSettingsPart settings = package.MainDocumentPart.DocumentSettingsPart ?? package.MainDocumentPart.AddNewPart<DocumentSettingsPart>();
            settings.Settings = new Settings(new DocumentProtection { Edit = DocumentProtectionValues.ReadOnly, Enforcement = true });
        }
        doc = word.Documents.Open(path);

        List<string> shown;
        using (Form form = cleanup ? new Cleanup(logger) { WordApp = word } : (Form)new AutoFix(logger) { WordApp = word })
            shown = Click(form, cleanup ? "cmdCleanup" : "btnFix");

        Assert.Equal(new[] { message }, shown);
        Assert.Equal("The first paragraph.\r\rThe second paragraph.\r", doc.Content.Text);
    }
}
