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

        [Fact]
        public void FindsCompoundsAndPrefixesWrittenInMoreThanOneWay()
        {
            var test = new Test(new MemoryLoggerService(), TestTypes.CompoundWords, TestRunTypes.SingleFile, "Go north-east, then north east, then north-east. Twenty-one men and twenty one women. " +
                "Two-thirds and two thirds. The pre-war era, the pre-election time and the prewar years of war. A south-west wind.") { oStyle = new StyleResults() };

            test.StartTest();

            Assert.False(test.HitError, test.ErrorLog);
            // compass, number, fraction, prefix: main form (the less common), other form, counts, classification, the prefix kept for the fix, examples
            Assert.Equal(new[]
            {
                new object[] { "north east", 1, "north-east", 2, 1, null },
                new object[] { "twenty-one", 1, "twenty one", 1, 2, null },
                new object[] { "two-thirds", 1, "two thirds", 1, 3, null },
                new object[] { "prewar", 1, "pre-war", 2, 4, "pre" }
            }, test.TransformToTextResultCollection().Cast<TextResult>().Select(r => new object[] { r.MainTextFound, r.MainLocationsCount, r.ReverseTextFound, r.ReverseLocationsCount, r.ClassificationOfType, r.PrefixText }));
            Assert.Equal("pre-war|pre-election", test.TransformToTextResultCollection().Cast<TextResult>().Last().ReverseExamples);
            Assert.EndsWith("|", test.RegexPattern);
            Assert.DoesNotContain("south", test.RegexPattern);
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
