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
        private static string Run(string text, StyleResults style, out string[,] found, out int[,] counts)
        {
            var check = new StylePoints { InputText = text, oStyle = style };
            found = new string[1, 1];
            counts = new int[2, 2];
            return check.GetInitialList(ref found, ref counts, 1);
        }

        [Fact]
        public void FindsTheStylePointsWrittenAgainstTheMainWay()
        {
            string pattern = Run("In the 1990s and the 1980s, not the 1970's. It cost 12,000 and 13,500 but 14000 too. " +
                "5% and 6 % and 7%. The 1st and the first, the second. See e.g. this, i.e. that, eg this. Pages 10–12, 13–15 and 16-18.",
                new StyleResults(), out string[,] found, out int[,] counts);

            // row 0 the all-capitals row, then one row per way against the main one: first place, counts, type, fix code
            Assert.Equal(7, found.GetLength(0));
            Assert.Equal("1970's", found[1, 0]);
            Assert.Equal(new[] { 1, 2, (int)StyleObject.StyleType.Decades }, new[] { counts[1, 0], counts[1, 1], counts[1, 2] });
            Assert.Equal("14000", found[2, 0]);
            Assert.Equal(new[] { (int)StyleObject.StyleType.ThousandSeparator, 2 }, new[] { counts[2, 2], counts[2, 3] });
            Assert.Equal(" %", found[3, 0]);
            Assert.Equal(new[] { (int)StyleObject.StyleType.Percentages, 1 }, new[] { counts[3, 2], counts[3, 3] });
            Assert.Equal("1st", found[4, 0]);
            Assert.Equal(new[] { (int)StyleObject.StyleType.Ordinals, 1 }, new[] { counts[4, 2], counts[4, 3] });
            Assert.Equal("eg", found[5, 0]);
            Assert.Equal("-", found[6, 0]);
            Assert.Equal(new[] { 1, 2, (int)StyleObject.StyleType.ConvertHyphenToEnDash, 1 }, new[] { counts[6, 0], counts[6, 1], counts[6, 2], counts[6, 3] });
            Assert.Contains("1970's", pattern);
        }

        [Fact]
        public void StyleSheetPreferenceWinsOverTheMostCommonWay()
        {
            string[] names = new StyleObject().StyleNames();
            var style = new StyleResults
            {
                Settings = new string[,] { { names[(int)StyleObject.StyleType.ThousandSeparator], "No separator", null } }
            };

            Run("It cost 12,000 and 13,500 but 14000 too.", style, out string[,] found, out int[,] counts);

            Assert.Equal(2, found.GetLength(0));
            Assert.Equal("12,000", found[1, 0]);
            Assert.Equal(new[] { 2, 1, (int)StyleObject.StyleType.ThousandSeparator, 1 }, new[] { counts[1, 0], counts[1, 1], counts[1, 2], counts[1, 3] });
        }

        [Fact]
        public void TestRunsTheCheck()
        {
            var test = new Test(new MemoryLoggerService(), TestTypes.StylePoints, TestRunTypes.SingleFile, "In the 1990s, the 1980s and the 1970's.") { oStyle = new StyleResults() };

            test.StartTest();

            Assert.False(test.HitError, test.ErrorLog);
            var result = test.TransformToTextResultCollection().Cast<TextResult>().ToList().Single();
            Assert.Equal((int)StyleObject.StyleType.Decades, result.ClassificationOfType);
            Assert.Equal("Decades point in 1 places with a term 1970’s.", result.ResultSummary);
        }
    }
}
