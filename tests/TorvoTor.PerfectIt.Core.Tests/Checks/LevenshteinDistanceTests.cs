using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.Logging;
using System.Linq;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    public class LevenshteinDistanceTests
    {
        private static string Run(string text, StyleResults style, string preventDuplicates, out string[,] found, out int[,] counts)
        {
            var check = new LevenshteinDistance(TestTypes.ConfusedWords) { InputText = text, oStyle = style, preventDuplicates = preventDuplicates };
            found = new string[1, 1];
            counts = new int[2, 2];
            return check.GetInitialList(ref found, ref counts);
        }

        [Fact]
        public void FindsWordsOneEditApart()
        {
            var test = new Test(new MemoryLoggerService(), TestTypes.ConfusedWords, TestRunTypes.SingleFile, "The judgement was made. A judgment followed. The judgement stood. Smith met Smyth, and Smith left.") { oStyle = new StyleResults() };

            test.StartTest();

            Assert.False(test.HitError, test.ErrorLog);
            // the less common form first; names (only ever capitalised) are kept as written and marked case sensitive
            Assert.Equal(new[] { new object[] { "judgment", 1, "judgement", 2, false }, new object[] { "Smyth", 1, "Smith", 2, true } },
                test.TransformToTextResultCollection().Cast<TextResult>().Select(r => new object[] { r.MainTextFound, r.MainLocationsCount, r.ReverseTextFound, r.ReverseLocationsCount, r.CaseSensitive }));
            Assert.Equal("judgement|judgment|Smyth|Smith", test.RegexPattern);
        }

        [Fact]
        public void StyleSheetAndEarlierFixesDecide()
        {
            string text = "A compliment, a complement; the colour and the color.";

            // a pair changed by an earlier check is not offered again
            Run(text, new StyleResults { Exclude = "colour" }, "<−−−−>compliment<−−>complement<−−−−>", out string[,] found, out int[,] counts);
            Assert.Null(found);

            // a style sheet pair is flagged as such
            Run(text, new StyleResults { FindReplace = new string[,] { { "color", "colour", "UK spelling" } } }, null, out found, out counts);
            Assert.Equal(new[] { "color", "colour", "UK spelling" }, new[] { found[1, 0], found[1, 1], found[1, 2] });
            Assert.Equal(1, counts[1, 2]);
        }

    }
}
