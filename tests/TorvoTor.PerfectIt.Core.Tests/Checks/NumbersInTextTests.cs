using TorvoTor.Logging;
using System.Linq;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using TorvoTor.PerfectIt.Core.Wrappers;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    public class NumbersInTextTests
    {
        private const string Text = "Three men and 3 women, twenty-one cats and 21 dogs; 7.5 kg, 10:30, 5 %, 12 items and six boats.";

        private static string Run(StyleResults style, TestRunTypes? runType, out string[,] found, out int[,] counts)
        {
            var check = new NumbersInText(TestTypes.NumCharacters) { InputText = Text, oStyle = style };
            found = new string[1, 1];
            counts = new int[2, 2];
            return check.GetInitialList(ref found, ref counts, runType);
        }

        [Fact]
        public void StyleSheetRuleDecidesWhichFormIsFlagged()
        {
            // spell out numbers below 10: figures below it and words from it on are flagged
            Run(new StyleResults { Settings = new string[,] { { "Numbers", "10", "Spell out below 10" } } }, null, out string[,] found, out int[,] counts);
            Assert.Equal(new[] { "3", "three" }, new[] { found[0, 0], found[0, 1] });
            Assert.Equal(1, counts[0, 5]);
            Assert.Equal("Spell out below 10", found[0, 5]);
            Assert.Equal(new[] { "twenty-one", "21" }, new[] { found[1, 0], found[1, 1] });
            Assert.Equal(2, counts[1, 5]);
            Assert.Equal(2, found.GetLength(0));
        }

        [Theory]
        [InlineData("7", "seven")]
        [InlineData("twenty-one", "21")]
        [InlineData("100", "one hundred")]
        public void FixTurnsFiguresAndWordsIntoEachOther(string oldWord, string expected)
        {
            Assert.Equal(expected, new NumbersInText(TestTypes.NumCharacters).GetFixString(LocationTypes.Main, null, new TextResult(), oldWord));
        }

        [Theory]
        [InlineData(TestRunTypes.SingleFile, 2)]
        [InlineData(TestRunTypes.MultipleFileWithDetails, 4)]
        public void TestRunsTheCheck(TestRunTypes runType, int groups)
        {
            var test = new Test(new MemoryLoggerService(), TestTypes.NumCharacters, runType, Text) { oStyle = new StyleResults() };

            test.StartTest();

            Assert.False(test.HitError, test.ErrorLog);
            var results = test.TransformToTextResultCollection().Cast<TextResult>().ToList();
            Assert.Equal(groups, results.Count);
            Assert.Equal("'three' is used 1 time and '3' 1 time.", results[0].ResultSummary);
        }
    }
}
