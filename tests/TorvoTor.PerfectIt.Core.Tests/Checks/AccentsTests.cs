using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.Logging;
using System.Linq;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using TorvoTor.PerfectIt.Core.Wrappers;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    public class AccentsTests
    {
        private const string Text = "A café, a cafe and another café. The résumé, the resumé and a resume. Zürich.";

        private static string Run(StyleResults style, out string[,] found, out int[,] counts)
        {
            var check = new Accents { InputText = Text, oStyle = style };
            found = new string[1, 1];
            counts = new int[2, 2];
            return check.GetInitialList(ref found, ref counts, 1);
        }

        [Fact]
        public void FindsWordsWithAndWithoutAccents()
        {
            var test = new Test(new MemoryLoggerService(), TestTypes.Accents, TestRunTypes.SingleFile, Text) { oStyle = new StyleResults() };

            test.StartTest();

            Assert.False(test.HitError, test.ErrorLog);
            // the less common form first; more than two forms: the others together
            Assert.Equal(new[] { new object[] { "cafe", 1, "café", 2 }, new object[] { "résumé", 1, "resumé|resume", 2 } },
                test.TransformToTextResultCollection().Cast<TextResult>().Select(r => new object[] { r.MainTextFound, r.MainLocationsCount, r.ReverseTextFound, r.ReverseLocationsCount }));
            Assert.Matches(test.RegexPattern, "resumé");
            Assert.DoesNotMatch(test.RegexPattern, "Zurich");
        }

        [Fact]
        public void StyleSheetExclusionAndPreferenceApply()
        {
            var style = new StyleResults { Exclude = "cafe", FindReplace = new string[,] { { "résumé", "resume", null } } };

            Run(style, out string[,] found, out int[,] counts);

            Assert.Equal(1, found.GetLength(0));
            Assert.Equal(new[] { "résumé", "resume" }, new[] { found[0, 0], found[0, 1] });
            Assert.Equal(new[] { 1, 1, 1 }, new[] { counts[0, 0], counts[0, 1], counts[0, 2] });
        }

        [Fact]
        public void FixTakesTheNearestOtherForm()
        {
            var result = new TextResult { MainTextFound = "résumé", ReverseTextFound = "resumé|resume" };

            Assert.Equal("resumé", new Accents().GetFixString(LocationTypes.Main, null, result, "résumé"));
            Assert.Equal("résumé", new Accents().GetFixString(LocationTypes.Reverse, null, result, "resume"));
        }

    }
}
