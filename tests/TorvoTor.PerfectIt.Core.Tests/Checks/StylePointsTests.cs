using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.Logging;
using System.Linq;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    public class StylePointsTests
    {

        [Fact]
        public void FindsTheStylePointsWrittenAgainstTheMainWay()
        {
            var test = new Test(new MemoryLoggerService(), TestTypes.StylePoints, TestRunTypes.SingleFile, "In the 1990s and the 1980s, not the 1970's. It cost 12,000 and 13,500 but 14000 too. " +
                "5% and 6 % and 7%. The 1st and the first, the second. See e.g. this, i.e. that, eg this. Pages 10–12, 13–15 and 16-18.") { oStyle = new StyleResults() };

            test.StartTest();

            Assert.False(test.HitError, test.ErrorLog);
            // one result per way against the main one: first place, places that way, places the main way, type, fix code
            var results = test.TransformToTextResultCollection().Cast<TextResult>().ToList();
            Assert.Equal(new[]
            {
                new object[] { "1970's", 1, 2, (int)StyleObject.StyleType.Decades, 0 },
                new object[] { "14000", 1, 2, (int)StyleObject.StyleType.ThousandSeparator, 4 },
                new object[] { " %", 1, 2, (int)StyleObject.StyleType.Percentages, 1 },
                new object[] { "1st", 1, 2, (int)StyleObject.StyleType.Ordinals, 1 },
                new object[] { "eg", 1, 2, (int)StyleObject.StyleType.AbbreviationFormat, 0 },
                new object[] { "16-18", 1, 2, (int)StyleObject.StyleType.ConvertHyphenToEnDash, 2 }
            }, results.Select(r => new object[] { r.MainTextFound, r.MainLocationsCount, r.ReverseLocationsCount, r.ClassificationOfType, r.FixCode }));
            Assert.Equal("Decades point in 1 places with a term 1970’s.", results[0].ResultSummary);
            Assert.Contains("1970's", test.RegexPattern);
        }

    }
}
