using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.Logging;
using System.Linq;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.PerfectItTests.ContractionsAndReplacements;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    public class ContractionsAndReplacementsTests
    {
        private static string Run(ContractionsAndReplacementsBase check, string text, StyleResults style, out string[,] found, out int[,] counts)
        {
            check.InputText = text;
            check.oStyle = style;
            found = new string[1, 1];
            counts = new int[2, 2];
            return check.GetInitialList(ref found, ref counts);
        }

        [Fact]
        public void StyleSheetListsDecideWhatIsFoundAndExclusionsRemoveTerms()
        {
            var style = new StyleResults
            {
                BespokeExists = true,
                Exclude = "don't",
                FindReplace = new string[,]
                {
                    { "judgement", "judgment", "House style", "False" },
                    { "Internet", "the Internet", null, "True" },
                    { "Mr.", "Mr", null, "False" }
                }
            };

            Run(new PreferredSpelling(), "The judgement of Mr. Smith. Internet access; the Internet; internet use. Don't.", style, out string[,] found, out int[,] counts);

            Assert.Equal(3, found.GetLength(0));
            Assert.Equal(new[] { "judgement", "judgment", "House style" }, new[] { found[0, 0], found[0, 1], found[0, 2] });
            Assert.Equal(new[] { 1, 0, 0, 0 }, new[] { counts[0, 0], counts[0, 1], counts[0, 2], counts[0, 3] });
            // a personal title is marked
            Assert.Equal("Mr.", found[1, 0]);
            Assert.Equal("Mr", found[1, 3]);
            // case sensitive, and places already written as the replacement are not counted
            Assert.Equal("Internet", found[2, 0]);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { counts[2, 0], counts[2, 2], counts[2, 3] });

            // the check's own list gives way to the style sheet's exclusions
            Run(new Contractions(), "Don't do it.", style, out found, out counts);
            Assert.Null(found);
        }

        [Theory]
        [InlineData(TestTypes.PreferredSpelling, "judgement", "judgment")]
        [InlineData(TestTypes.CommonTypos, "recieve", "receive")]
        [InlineData(TestTypes.WarningWords, "utilise", null)]
        [InlineData(TestTypes.Contractions, "don't", "do not")]
        public void TestRunsEachReplacementCheck(TestTypes testType, string term, string replacement)
        {
            // the style sheet gives each check its own rows
            var style = new StyleResults();
            if (testType == TestTypes.PreferredSpelling) style.FindReplace = new string[,] { { "judgement", "judgment", null, "False", null } };
            else if (testType == TestTypes.WarningWords) style.FindReplace = new string[,] { { "utilise", null, "avoided", "False", null } };
            var test = new Test(new MemoryLoggerService(), testType, TestRunTypes.SingleFile, "We utilise the judgement they recieved. Don't.") { oStyle = style };

            test.StartTest();

            Assert.False(test.HitError, test.ErrorLog);
            var result = test.TransformToTextResultCollection().Cast<TextResult>().ToList().Single();
            Assert.Equal(new object[] { term, replacement, 1 }, new object[] { result.MainTextFound, result.ReverseTextFound, result.MainLocationsCount });
            Assert.NotEqual(string.Empty, result.ResultSummary);
        }
    }
}
