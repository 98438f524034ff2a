using System.Linq;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.PerfectItTests.Capitals;
using TorvoTor.PerfectIt.Core.Wrappers;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    // Capitalisation of phrases (35), headings (36) and table cells (49); 35 and 36 are found through the pane in PanePlacesTests.
    public class CapitalsTests
    {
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
    }
}
