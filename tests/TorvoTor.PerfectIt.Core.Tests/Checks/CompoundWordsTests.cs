using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.Logging;
using System.Linq;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using TorvoTor.PerfectIt.Core.Wrappers;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    public class CompoundWordsTests
    {
        private static string Run(string text, StyleResults style, out string[,] found, out int[,] counts)
        {
            var check = new CompoundWords { InputText = text, oStyle = style };
            found = new string[1, 1];
            counts = new int[2, 2];
            return check.GetInitialList(ref found, ref counts);
        }

        [Fact]
        public void FindsCompoundsAndPrefixesWrittenInMoreThanOneWay()
        {
            string pattern = Run("Go north-east, then north east, then north-east. Twenty-one men and twenty one women. " +
                "Two-thirds and two thirds. The pre-war era and the prewar years of war. A south-west wind.",
                new StyleResults(), out string[,] found, out int[,] counts);

            Assert.Equal(4, found.GetLength(0));
            // compass, number, fraction: main form, other form, counts, classification
            Assert.Equal(new[] { "north-east", "north east" }, new[] { found[0, 0], found[0, 1] });
            Assert.Equal(new[] { 2, 1, 1, 0 }, new[] { counts[0, 0], counts[0, 1], counts[0, 2], counts[0, 3] });
            Assert.Equal(new[] { "twenty-one", "twenty one" }, new[] { found[1, 0], found[1, 1] });
            Assert.Equal(2, counts[1, 2]);
            Assert.Equal(new[] { "two-thirds", "two thirds" }, new[] { found[2, 0], found[2, 1] });
            Assert.Equal(3, counts[2, 2]);
            // prefix: hyphenated and closed, with the prefix kept for the fix
            Assert.Equal(new[] { "pre-war", "prewar", "pre" }, new[] { found[3, 0], found[3, 1], found[3, 7] });
            Assert.Equal(4, counts[3, 2]);
            Assert.EndsWith("|", pattern);
            Assert.DoesNotContain("south", pattern);
        }

        [Fact]
        public void StyleSheetPreferenceFlagsEveryOtherForm()
        {
            var style = new StyleResults
            {
                Settings = new string[,] { { "You may select a preferred spelling for a word.", "Preferred Third", "non" } },
                PrefixesToAdd = "eco"
            };

            Run("A non-profit group, an eco-friendly and ecofriendly firm, with no profit and no friendly staff.", style, out string[,] found, out int[,] counts);

            // the preferred closed form of "non" flags the hyphenated one alone
            Assert.Equal("non-profit", found[0, 0]);
            Assert.Equal("non", found[0, 1]);
            Assert.Equal(new[] { 1, 0, 4, 3 }, new[] { counts[0, 0], counts[0, 1], counts[0, 2], counts[0, 3] });
            // a prefix added by the style sheet is looked for too
            Assert.Equal("eco", found[1, 7]);
        }

        [Theory]
        [InlineData("north east", 0, false, "north-east")]
        [InlineData("north-east", 0, false, "north east")]
        [InlineData("north east", 3, false, "northeast")]
        [InlineData("north-east", 3, false, "northeast")]
        public void FixClosesOrSwapsTheJoin(string oldWord, int fixCode, bool bespoke, string expected)
        {
            var result = new TextResult { ClassificationOfType = 1, FixCode = fixCode, Bespoke = bespoke };

            Assert.Equal(expected, new CompoundWords().GetFixString(LocationTypes.Main, null, result, oldWord));
        }

        [Fact]
        public void TestRunsTheCheck()
        {
            var test = new Test(new MemoryLoggerService(), TestTypes.CompoundWords, TestRunTypes.SingleFile, "The pre-war era, the pre-election time and the prewar years.") { oStyle = new StyleResults() };

            test.StartTest();

            Assert.False(test.HitError, test.ErrorLog);
            var result = test.TransformToTextResultCollection().Cast<TextResult>().ToList().Single();
            Assert.Equal(new object[] { "pre-war", 2, "prewar", 1, 4, "pre" }, new object[] { result.MainTextFound, result.MainLocationsCount, result.ReverseTextFound, result.ReverseLocationsCount, result.ClassificationOfType, result.PrefixText });
            Assert.Equal("pre-war|pre-election", result.Examples);
        }
    }
}
