using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Styles;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Word = Microsoft.Office.Interop.Word;

namespace IxvoTro.TaskPane.Tests
{
    // Checks whose results the first commit's readers take in a fixed shape, each run alone from the pane's start button.
    public class PaneResultsTests : IDisposable
    {
        public PaneResultsTests() => Dispose();

        public void Dispose() => InWord.ForgetLicensing();

        private static T Field<T>(PerfectItTaskPane pane, string name) =>
            (T)typeof(PerfectItTaskPane).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pane);

        // check n alone on the text (or, given one, on a .docx opened in the same Word), then what the test looks at
        private static void Check(string text, int n, Action<PerfectItTaskPane> then, string docx = null) =>
            InWord.Run(text, nag => nag.Controls.Find("btnContinue", true).OfType<Button>().First().PerformClick(), (document, pane) =>
            {
                if (docx != null) pane.docTesting = document.Application.Documents.Open(docx);
                for (int i = 0; i < pane.arrTestsSelected.Length; i++) pane.arrTestsSelected[i] = i == n;
                pane.Controls.Find("btnStart", true).OfType<Button>().First().PerformClick();
                Application.DoEvents();
                then(pane);
            });

        private static string[] Places(PerfectItTaskPane pane) =>
            pane.Controls.Find("FourthListBox", true).OfType<ListBox>().First(c => c.Visible).Items.Cast<object>().Select(o => o.ToString().Trim()).ToArray();

        // 19: the forms stand where the search's groups read them (SearchFunctions.SetUpGroupArrays), so the places are listed
        [Fact]
        public void CompoundWords_ListsThePlacesOfTheMainForm() =>
            Check("The northeast wind met the north-east storm.\r\nAbout twenty-one people and twenty one guests came.\r\n", 19,
                pane => Assert.Equal(new[] { "northeast" }, Places(pane)));

        // 14: row 0 is the all-capitals row, so the decades row is not taken for it and rejected
        [Fact]
        public void StylePoints_ListsTheDecadeWrittenAgainstTheMainWay() =>
            Check("In the 1990s prices rose and in the 1980's they fell.\r\nThe sum of 1,000 was paid, then 10000 more and 2,500 later.\r\n", 14,
                pane => Assert.Equal(new[] { "1980's" }, Places(pane)));

        // 54: the comments check is handed the first words as they stand, "[" and all; its counts have the columns Fix reads
        [Fact]
        public void Comments_FindsTheNoteInBrackets() =>
            Check("Intro text of the report.\r\n[Author: please confirm] the value.\r\n", 54, pane =>
            {
                Assert.Equal("[Author: please confirm] the value", Field<Test>(pane, "currentTest").arrResultsString[0, 0]);
                Assert.Equal(new[] { "[Author: please confirm] the value" }, Places(pane));
            });

        // 48: the table checks take the paragraphs with a dummy at both ends and with their marks; each flagged cell is placed
        [Fact]
        public void TablePunctuation_FindsTheCellWithoutItsFullStop()
        {
            string docx = Path.Combine(Path.GetTempPath(), "PaneTable" + Guid.NewGuid().ToString("N") + ".docx");
            Func<string, W.Paragraph> para = s => new W.Paragraph(new W.Run(new W.Text(s)));
            var table = new W.Table(new[] { "Fruit|Note", "Apples|They were ripe and sweet.", "Pears|They were hard and green.", "Plums|They were soft and juicy", "Figs|They were small and dark." }
                .Select(r => new W.TableRow(r.Split('|').Select(c => new W.TableCell(para(c))))));
            using (var package = WordprocessingDocument.Create(docx, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                package.AddMainDocumentPart().Document = new W.Document(new W.Body(para("The results of the long study are shown in the table below for each of the fruits we grew."),
                    para("Table 1: Results"), table, para("The end of the document is here and it has enough words to count.")));
            try
            {
                Check("A document.\r\n", 48, pane =>
                {
                    string[,] found = Field<Test>(pane, "currentTest").arrResultsString;
                    Assert.Contains(Enumerable.Range(0, found.GetLength(0)), i => found[i, 0] == "They were soft and juicy\r\a" && found[i, 1] == ".");
                    Assert.Equal(new[] { "They were ripe and sweet." }, Places(pane));
                }, docx);
            }
            finally { File.Delete(docx); }
        }

        // the ribbon's table of abbreviations runs the table test (58) under the first commit's name and shows its table
        [Fact]
        public void TableOfAbbreviations_ShowsTheDefinedAbbreviations() =>
            InWord.Run("The World Health Organization (WHO) met in May and the WHO agreed.\r\nThe plain word Monday is not an abbreviation.\r\n",
                nag => nag.Controls.Find("btnContinue", true).OfType<Button>().First().PerformClick(), (document, pane) =>
                {
                    pane.tableOfAbbreviationsToolStripMenuItem_Click(null, EventArgs.Empty);
                    Assert.Contains("WHO\tWorld Health Organization", Application.OpenForms.OfType<ReportDisplay>().Single().Html);
                });

        // Choose Section's "text in straight double quotes", saved on the sheet: the quotation's place is not listed
        [Fact]
        public void ExcludedQuotation_IsNotListed()
        {
            Definitions sheet = null;
            try
            {
                InWord.Run("The judgement of the court was clear.\r\nShe said \"the judgment was final\" and left.\r\nHer judgment was kind.\r\n",
                    nag => nag.Controls.Find("btnContinue", true).OfType<Button>().First().PerformClick(), (document, pane) =>
                    {
                        sheet = Field<Definitions>(pane, "styleDefinitions");
                        sheet.ignoreStraightDouble = true;
                        sheet.ignoreQuotesOff = false;
                        sheet.WriteTextSections();
                        for (int i = 0; i < pane.arrTestsSelected.Length; i++) pane.arrTestsSelected[i] = i == 6;
                        pane.Controls.Find("btnStart", true).OfType<Button>().First().PerformClick();
                        Application.DoEvents();
                        Assert.Equal(new[] { "judgment" }, Places(pane));
                    });
            }
            finally
            {
                sheet.ignoreStraightDouble = false;
                sheet.ignoreQuotesOff = true;
                sheet.WriteTextSections();
            }
        }
    }
}
