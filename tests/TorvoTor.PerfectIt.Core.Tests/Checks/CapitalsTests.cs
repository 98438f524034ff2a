using System.Linq;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.PerfectItTests.Capitals;
using TorvoTor.PerfectIt.Core.Wrappers;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    // Capitalisation of phrases (35), headings (36) and table cells (49).
    public class CapitalsTests
    {
        private string[,] strings;
        private int[,] counts;

        // the task pane's way: paragraph strings and types, then Test.StartTest
        private static Test Run(TestTypes testType, string[] paragraphs, int[] types, int[] headerNumbers = null, int[,] tableNoAndHeading = null)
        {
            var test = new Test(new MemoryLoggerService(), testType, TestRunTypes.SingleFile, string.Join("\r", paragraphs, 1, paragraphs.Length - 1) + "\r")
            {
                oStyle = new StyleResults(),
                arrParagraphStrings = paragraphs,
                arrExpectedParagraphs = types,
                arrHeaderNumbers = headerNumbers,
                arrTableNoAndHeading = tableNoAndHeading
            };
            test.StartTest();
            Assert.False(test.HitError, test.ErrorLog);
            return test;
        }

        [Fact]
        public void PhraseCapitalisedTwoWaysIsOneResultWithItsCounts()
        {
            string[] paragraphs = { null, "The Prime Minister met the press.", "Later the prime minister spoke to the Prime Minister of Spain.", "Prime Minister Jones agreed." };
            int[] types = { 0, ParagraphTypes.intExpectedParagraph, ParagraphTypes.intExpectedParaInTable, ParagraphTypes.intExpectedParagraph };

            Test test = Run(TestTypes.CapOfPhrases, paragraphs, types);

            Assert.Equal(1, test.arrResultsString.GetLength(0));
            Assert.Equal("Prime Minister", test.arrResultsString[0, 0]);
            Assert.Equal("prime minister", test.arrResultsString[0, 1]);
            Assert.Equal(2, test.arrResultsCount[0, 0]);   // the one starting a sentence is not counted
            Assert.Equal(1, test.arrResultsCount[0, 1]);
            Assert.Equal(1, test.arrResultsCount[0, 3]);   // the main form is listed
            Assert.Contains("   Prime Minister of Spain   ", test.strPhrasesInCaps);
            Assert.Equal(test.strPhrasesInCaps, test.RegexPattern);
        }

        [Fact]
        public void OnlyTheBodyParagraphsAreSearched()
        {
            string[] paras = { null, "Annual Report", "the annual report is late.", "Annual Report is here." };
            int[] types = { 0, ParagraphTypes.intExpectedTitleInTable, ParagraphTypes.intExpectedParagraph, ParagraphTypes.intExpectedParagraph };
            var caps = new CapitalsBase(TestTypes.CapOfPhrases) { InputText = string.Join("\r", paras), oStyle = new StyleResults() };

            caps.GetInitialList(ref strings, ref counts, types, "¬", "¬", paras, false);

            Assert.Null(strings);  // "Annual Report" in the heading and at a sentence start say nothing
        }

        [Theory]
        [InlineData("¬CHIEF EXECUTIVE¬", "¬")]   // excluded by the style sheet
        [InlineData("¬", "¬Chief Executive¬")]   // an abbreviation's definition
        public void ExcludedAndDefinedPhrasesAreNotResults(string exclude, string defined)
        {
            string text = "We met the Chief Executive and the chief executive.";
            var caps = new CapitalsBase(TestTypes.CapOfPhrases)
            {
                InputText = text,
                oStyle = new StyleResults { BespokeExists = true, Exclude = exclude.Trim('¬') }
            };

            caps.GetInitialList(ref strings, ref counts, null, "¬", defined, null, false);

            Assert.Null(strings);
        }

        [Fact]
        public void StyleSheetCaseMakesEveryOtherFormAResult()
        {
            var caps = new CapitalsBase(TestTypes.CapOfPhrases)
            {
                InputText = "Ask the chief executive. Ask the chief executive again.",
                oStyle = new StyleResults { BespokeExists = true, FindReplace = new string[,] { { "chief executive", "Chief Executive" } } }
            };

            caps.GetInitialList(ref strings, ref counts, null, "¬", "¬", null, false);

            Assert.Equal("chief executive", strings[0, 0]);
            Assert.Equal("Chief Executive", strings[0, 1]);
            Assert.Equal(2, counts[0, 0]);
            Assert.Equal(0, counts[0, 1]);
            Assert.Equal(1, counts[0, 3]);
        }

        [Theory]
        [InlineData("text, Word", 6, true)]
        [InlineData("text. Word", 6, false)]
        [InlineData("(c) Word", 4, false)]      // a list letter before the word starts a list item
        [InlineData("(xi) Word", 5, false)]     // so does a Roman numeral
        [InlineData("the (law) Word", 10, true)]
        public void NoFullStopBeforeTellsASentenceStart(string text, int start, bool expected)
        {
            var caps = new CapitalsBase(TestTypes.CapOfPhrases);

            Assert.Equal(expected, caps.BlnTestNoFullStop(text, start));
        }

        [Fact]
        public void HeadingInAnotherCaseThanItsLevelIsFoundWithTheConvertedText()
        {
            string[] paragraphs = { null, "Introduction", "Results of the Survey", "Methods Used in the Study", "Main findings for the board", "Body text.", "Background and aims" };
            int[] types = { 0, 10, 10, 10, 10, 10, 10 };
            int[] levels = { 0, 1, 1, 1, 1, 0, 2 };

            Test test = Run(TestTypes.CapOfHeadings, paragraphs, types, levels);
            int[,] counts = test.arrResultsCount;

            Assert.Equal(@"Main\ findings\ for\ the\ board", test.RegexPattern);
            Assert.Equal(1, counts[4, 0]);
            Assert.Equal(TitleCase.bytSentenceCase, counts[4, 1]);
            Assert.Equal(TitleCase.bytSmartCase, counts[4, 2]);
            Assert.Equal(TitleCase.bytSentenceCase, counts[4, 3]);
            Assert.Equal("Main Findings for the Board", test.arrResultsString[4, 1]);
            Assert.Equal(TitleCase.bytSmartCase, counts[2, 1]);   // the headings in the group's case are its other places
            Assert.Equal(0, counts[1, 0]);                        // one word: no case to tell
            Assert.Equal(0, counts[6, 0]);                        // level 2 has one heading only
        }

        [Fact]
        public void HeadingResultFixesEachPlaceToItsGroupsCase()
        {
            string[] paragraphs = { null, "Results of the Survey", "Main findings for the board", "Aims of the Work" };
            int[] types = { 0, 10, 10, 10 };

            Test test = Run(TestTypes.CapOfHeadings, paragraphs, types, new[] { 0, 1, 1, 1 });
            ITextResult result = test.TransformToTextResultCollection().Single();
            var check = TestTypes.CapOfHeadings.GetPerfectItTest();

            Assert.Equal(1, result.MainLocationsCount);
            Assert.Equal(2, result.ReverseLocationsCount);
            Assert.Equal("Main Findings for the Board", check.GetFixString(LocationTypes.Main, new BareDraftData(), result, "Main findings for the board"));
            Assert.Equal("Aims of the work", check.GetFixString(LocationTypes.Reverse, new BareDraftData(), result, "Aims of the Work"));
        }

        [Fact]
        public void StyleSheetHeadingCaseOverridesTheDocument()
        {
            string[] paras = { null, "Results of the Survey", "Methods Used in the Study" };
            int[] types = { 0, 10, 10 };
            int[] levels = { 0, 1, 1 };
            var headings = new HeaderCapsBase(TestTypes.CapOfHeadings) { arrSimpleHeadingCase = new[] { 0, TitleCase.bytSentenceCase } };

            headings.GetInitialList(ref strings, ref counts, types, 100, paras, "¬", string.Empty, null, null, null, levels);

            Assert.Equal(TitleCase.bytSentenceCase, counts[1, 2]);
            Assert.Equal(1, counts[1, 6]);
            Assert.Equal("Results of the survey", strings[1, 1]);
            Assert.Equal("Methods used in the study", strings[2, 1]);
        }

        [Fact]
        public void TableCellsAreGroupedByHeadingRow()
        {
            string[] paragraphs = { null, "Total Cost", "Unit Price", "Unit count", "Some sentence in a cell.", "Tax rate", "Body Text here" };
            int[] types = { 0, 32, 32, 32, 32, 32, 10 };
            int[,] tables = { { 0, 0 }, { 1, 1 }, { 1, 1 }, { 1, 1 }, { 1, 0 }, { 1, 0 }, { 0, 0 } };

            Test test = Run(TestTypes.CapInTbls, paragraphs, types, null, tables);

            Assert.Equal(1, test.arrResultsCount[3, 0]);
            Assert.Equal("Unit Count", test.arrResultsString[3, 1]);
            Assert.Equal(0, test.arrResultsCount[4, 0]);   // a sentence is not a label
            Assert.Equal(0, test.arrResultsCount[5, 0]);   // the only cell of the other group
            Assert.Equal(0, test.arrResultsCount[6, 0]);   // not in a table
        }

        [Theory]
        [InlineData(1, "RESULTS OF THE WHO SURVEY IN LONDON", "Results of the WHO Survey in London")]
        [InlineData(2, "RESULTS OF THE WHO SURVEY IN LONDON", "Results of the WHO survey in London")]
        [InlineData(3, "Results of the survey: an overview", "Results Of The Survey: An Overview")]
        [InlineData(2, "Results of the Survey: an Overview of the NHS", "Results of the survey: An overview of the NHS")]
        [InlineData(1, "results of the survey", "Results of the Survey")]
        [InlineData(4, "Results of the survey", "RESULTS OF THE SURVEY")]
        public void ConvertCaseKeepsAbbreviationsAndCappedPhrases(int toCase, string text, string expected)
        {
            var headings = new HeaderCapsBase(TestTypes.CapOfHeadings);
            bool changed = false;

            string converted = headings.ConvertCase(toCase, text, "¬WHO¬NHS¬", "   London   ", ref changed, null, "abcdefghijklmnopqrstuvwxyz", "ABCDEFGHIJKLMNOPQRSTUVWXYZ");

            Assert.Equal(expected, converted);
            Assert.True(changed);
        }

        [Theory]
        [InlineData("Results of the survey", TitleCase.bytSentenceCase)]
        [InlineData("Results of the Survey", TitleCase.bytSmartCase)]
        [InlineData("Results Of The Survey", TitleCase.bytAllWordsStartCaps)]
        [InlineData("Main Results", TitleCase.bytEitherSmartorAllCaps)]
        [InlineData("RESULTS OF THE SURVEY", TitleCase.bytUpperCase)]
        [InlineData("results", TitleCase.bytLowerCase)]
        [InlineData("Results", TitleCase.bytUnknownCase)]
        [InlineData("Visit to Smith", TitleCase.bytSentenceCase)]   // a listed name keeps its capital
        public void GetCaseTellsTheCaseOfAHeading(string text, int expected)
        {
            var headings = new HeaderCapsBase(TestTypes.CapOfHeadings);

            Assert.Equal(expected, headings.GetCase(text, "¬", string.Empty, "abcdefghijklmnopqrstuvwxyz", "ABCDEFGHIJKLMNOPQRSTUVWXYZ"));
        }
    }
}
