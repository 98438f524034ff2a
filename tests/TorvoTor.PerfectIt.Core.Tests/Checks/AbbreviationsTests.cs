using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    // The abbreviation checks 23, 25, 27, 31 and 33 over known abbreviations and definitions.
    public class AbbreviationsTests
    {
        private const string Text =
            "The WHO said so. The World Health Organization (WHO) met. Later the World Health Organisation (WHO) met again.\r" +
            "The Food Standards Agency (FSA) spoke. The FSA agreed.\r" +
            "The Bank of England (BoE) and the Bank of England said.";

        private static string[,] Matches()
        {
            var matches = new string[3, 18];
            matches[0, 1] = "WHO";
            matches[0, 2] = "World Health Organization";
            matches[0, 4] = "World Health Organisation";
            matches[1, 1] = "FSA";
            matches[1, 2] = "Food Standards Agency";
            matches[2, 1] = "BoE";
            matches[2, 2] = "Bank of England";
            return matches;
        }

        [Theory]
        [InlineData(23, "World Health Organisation", "World Health Organization", 1, 1)]
        [InlineData(25, "WHO|World Health Organization (WHO)", "WHO", 2, 0)]
        [InlineData(27, "World Health Organization (WHO)", "WHO", 2, 0)]
        [InlineData(33, "FSA", "Food Standards Agency", 1, 0)]
        public void EachCheckFindsItsAbbreviation(int test, string found, string fix, int places, int others)
        {
            var abbreviations = new AbbreviationsBase((TestTypes)test) { InputText = Text, arrAcronymMatches = Matches() };
            string[,] strings = null;
            int[,] counts = null;

            abbreviations.AcronymSentenceReturnMatches(null, ref strings, ref counts, test, false);

            Assert.Equal(1, strings.GetLength(0));
            Assert.Equal(found, strings[0, 0]);
            Assert.Equal(fix, strings[0, 1]);
            Assert.Equal(places, counts[0, 0]);
            Assert.Equal(others, counts[0, 1]);
        }

        [Fact]
        public void DefinedAndNotUsedAfterwardsIsFoundWithItsSpelledOutUses()
        {
            var abbreviations = new AbbreviationsBase(TestTypes.AbbrevNotUsed) { InputText = Text, arrAcronymMatches = Matches() };
            string[,] strings = null;
            int[,] counts = null;

            string pattern = abbreviations.AcronymSentenceReturnMatches(null, ref strings, ref counts, 31, false);

            Assert.Equal(2, strings.GetLength(0));                          // WHO is only used before its definition
            Assert.Equal("Bank of England (BoE)|Bank of England", strings[1, 0]);
            Assert.Equal("BoE", strings[1, 2]);
            Assert.Equal("Bank of England", strings[1, 3]);
            Assert.Equal(2, counts[1, 0]);
            Assert.Equal(0, counts[1, 1]);
            Assert.Contains(@"Bank\ of\ England\ \(BoE\)", pattern);
            Assert.Equal(6, abbreviations.sentences.Length);               // 3 definitions and 3 uses, in text order
            Assert.True(abbreviations.sentences[0].Abbreviation);
            Assert.True(abbreviations.sentences[1].Definition);
        }

        [Fact]
        public void NoDefinitionMeansNoResult()
        {
            var matches = new string[1, 18];
            matches[0, 1] = "WHO";
            var abbreviations = new AbbreviationsBase(TestTypes.AbbrevUsedBeforeDefinition) { InputText = "The WHO met.", arrAcronymMatches = matches };
            string[,] strings = null;
            int[,] counts = null;

            Assert.Equal(string.Empty, abbreviations.AcronymSentenceReturnMatches(null, ref strings, ref counts, 25, false));
            Assert.Null(strings);
            Assert.Empty(abbreviations.sentences);
        }
    }
}
