using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Styles;
using Xunit;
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

        // check n alone on the text, then what the test looks at
        private static void Check(string text, int n, Action<PerfectItTaskPane> then) =>
            InWord.Run(text, InWord.ContinueTrial, (document, pane) =>
            {
                InWord.StartCheck(pane, n);
                then(pane);
            });

        // 19: the forms stand where the search's groups read them (SearchFunctions.SetUpGroupArrays), so the places are listed
        // (the main form: of two forms as common, the first found)
        [Fact]
        public void CompoundWords_ListsThePlacesOfTheMainForm() =>
            Check("The northeast wind met the north-east storm.\r\nAbout twenty-one people and twenty one guests came.\r\n", 19,
                pane => Assert.Equal(new[] { "northeast" }, InWord.Places(pane)));

        // 14: row 0 is the all-capitals row, so the decades row is not taken for it and rejected
        [Fact]
        public void StylePoints_ListsTheDecadeWrittenAgainstTheMainWay() =>
            Check("In the 1990s prices rose and in the 1980's they fell.\r\nThe sum of 1,000 was paid, then 10000 more and 2,500 later.\r\n", 14,
                pane => Assert.Equal(new[] { "1980's" }, InWord.Places(pane)));

        // 54: the comments check is handed the first words as they stand, "[" and all; its counts have the columns Fix reads
        [Fact]
        public void Comments_FindsTheNoteInBrackets() =>
            Check("Intro text of the report.\r\n[Author: please confirm] the value.\r\n", 54, pane =>
            {
                Assert.Equal("[Author: please confirm] the value", Field<Test>(pane, "currentTest").arrResultsString[0, 0]);
                Assert.Equal(new[] { "[Author: please confirm] the value" }, InWord.Places(pane));
            });

        // the ribbon's table of abbreviations runs the table test (58) under the first commit's name and shows its table
        [Fact]
        public void TableOfAbbreviations_ShowsTheDefinedAbbreviations() =>
            InWord.Run("The World Health Organization (WHO) met in May and the WHO agreed.\r\nThe plain word Monday is not an abbreviation.\r\n",
                InWord.ContinueTrial, (document, pane) =>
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
                InWord.Run("The judgement of the court was clear, the judgement stood and the judgement held.\r\nShe said \"the judgment was final\" and left.\r\nHer judgment was kind.\r\n",
                    InWord.ContinueTrial, (document, pane) =>
                    {
                        sheet = Field<Definitions>(pane, "styleDefinitions");
                        sheet.ignoreStraightDouble = true;
                        sheet.ignoreQuotesOff = false;
                        sheet.WriteTextSections();
                        InWord.StartCheck(pane, 6);
                        Assert.Equal(new[] { "judgment" }, InWord.Places(pane));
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
