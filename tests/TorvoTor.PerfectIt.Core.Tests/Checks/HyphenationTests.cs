using TorvoTor.Logging;
using System.Linq;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.PerfectItTests.Hyphenation;
using TorvoTor.PerfectIt.Core.Wrappers;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    public class HyphenationTests
    {
        private const string Text =
            "We sent an e-mail, then another e-mail and one email. Co-operation helps; co operation too. " +
            "The London–Paris train, the London-Paris route and London Paris. Pages 10–12 and 10-12. A well-known fact.";

        private static string Run(TestTypes testType, StyleResults style, string text, out string[,] found, out int[,] counts)
        {
            var check = new HyphenationBase(testType) { InputText = text, oStyle = style };
            found = new string[1, 1];
            counts = new int[2, 2];
            string errors = string.Empty;
            check.GetHyphenArrays();
            string pattern = check.GetInitialList(ref found, ref counts, ref errors);
            Assert.Equal(string.Empty, errors);
            return pattern;
        }

        [Fact]
        public void StyleSheetExclusionsAndPreferencesApply()
        {
            var style = new StyleResults
            {
                BespokeExists = true,
                Exclude = "London-Paris",
                FindReplace = new string[,] { { "well-known", "well known", "House style: open" } }
            };

            Run(TestTypes.HyphenationSpaces, style, Text, out string[,] found, out int[,] counts);

            // the style sheet's row: the form to change first, flagged, with its comment, even with no other form found
            Assert.Equal(2, found.GetLength(0));
            Assert.Equal("well-known", found[0, 0]);
            Assert.Equal("well known", found[0, 1]);
            Assert.Equal("House style: open", found[0, 2]);
            Assert.Equal(new[] { 1, 0, 1 }, new[] { counts[0, 0], counts[0, 1], counts[0, 2] });
            // the excluded pair is gone, the other pair stays
            Assert.Equal("co-operation", found[1, 0]);
        }

        [Fact]
        public void KeptMatchesServeTheNextTestAndNothingFoundGivesNoRows()
        {
            var first = new HyphenationBase(TestTypes.HyphenationSpaces) { InputText = "A re-entry and a re entry.", oStyle = new StyleResults() };
            string[,] found = null;
            int[,] counts = null;
            string errors = string.Empty;
            first.GetHyphenArrays();
            first.GetInitialList(ref found, ref counts, ref errors);
            Assert.Equal("re-entry", found[0, 0]);

            // the next test takes the kept compounds (as Test does) and finds no closed form
            var next = new HyphenationBase(TestTypes.HyphenationWords) { InputText = "A re-entry and a re entry.", oStyle = new StyleResults(), arrHyphenMatches = first.arrHyphenMatches };
            string pattern = next.GetInitialList(ref found, ref counts, ref errors);
            Assert.Null(found);
            Assert.Null(counts);
            Assert.Equal(string.Empty, pattern);
        }

        [Theory]
        [InlineData(TestTypes.HyphenationSpaces, "co-operation", 1, "co operation", 1)]
        [InlineData(TestTypes.HyphenationWords, "email", 1, "e-mail", 2)]
        [InlineData(TestTypes.EnDashHyphens, "london–paris", 1, "london-paris", 1)]
        [InlineData(TestTypes.EnDashSpaces, "london–paris", 1, "london paris", 1)]
        public void TestRunsEachHyphenationCheck(TestTypes testType, string main, int mainCount, string reverse, int reverseCount)
        {
            var test = new Test(new MemoryLoggerService(), testType, TestRunTypes.SingleFile, Text) { oStyle = new StyleResults() };

            test.StartTest();

            Assert.False(test.HitError, test.ErrorLog);
            Assert.NotNull(test.arrHyphenMatches);
            var result = test.TransformToTextResultCollection().Cast<TextResult>().ToList().First();
            Assert.Equal(new object[] { main, mainCount, reverse, reverseCount }, new object[] { result.MainTextFound, result.MainLocationsCount, result.ReverseTextFound, result.ReverseLocationsCount });
            Assert.Equal("Found " + mainCount + " use of \"" + main + "\" and " + reverseCount + " use of \"" + reverse + "\"", result.ResultSummary);
        }
    }
}
