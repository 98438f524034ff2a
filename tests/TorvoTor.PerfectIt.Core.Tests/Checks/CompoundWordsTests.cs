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
            var test = new Test(new MemoryLoggerService(), TestTypes.CompoundWords, TestRunTypes.SingleFile, "Go north-east, then north east, then north-east. Twenty-one men and twenty one women. " +
                "Two-thirds and two thirds. The pre-war era, the pre-election time and the prewar years of war. A south-west wind.") { oStyle = new StyleResults() };

            test.StartTest();

            Assert.False(test.HitError, test.ErrorLog);
            // compass, number, fraction, prefix: main form, other form, counts, classification, the prefix kept for the fix, examples
            Assert.Equal(new[]
            {
                new object[] { "north-east", 2, "north east", 1, 1, null },
                new object[] { "twenty-one", 1, "twenty one", 1, 2, null },
                new object[] { "two-thirds", 1, "two thirds", 1, 3, null },
                new object[] { "pre-war", 2, "prewar", 1, 4, "pre" }
            }, test.TransformToTextResultCollection().Cast<TextResult>().Select(r => new object[] { r.MainTextFound, r.MainLocationsCount, r.ReverseTextFound, r.ReverseLocationsCount, r.ClassificationOfType, r.PrefixText }));
            Assert.Equal("pre-war|pre-election", test.TransformToTextResultCollection().Cast<TextResult>().Last().Examples);
            Assert.EndsWith("|", test.RegexPattern);
            Assert.DoesNotContain("south", test.RegexPattern);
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

    }
}
