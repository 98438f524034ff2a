using System.Linq;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations;
using TorvoTor.PerfectIt.Core.Wrappers;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    // The abbreviation checks as the add-in runs them: the document text (paragraphs ending in \r) and the host's
    // paragraph arrays go into Test.StartTest, which lists the abbreviations, finds their definitions
    // (AcronymsSentenceMethod) and runs the check. 21, 25, 27, 31 and the table (58) are found through the pane.
    public class AbbreviationsTests
    {
        private static Test Run(TestTypes testType, string text, StyleResults style = null)
        {
            string[] paragraphs = new[] { string.Empty }.Concat(text.TrimEnd('\r').Split('\r')).Concat(new[] { string.Empty }).ToArray();
            var test = new Test(new MemoryLoggerService(), testType, TestRunTypes.SingleFile, text)
            {
                oStyle = style ?? new StyleResults(),
                arrParagraphStrings = paragraphs,
                arrExpectedParagraphs = paragraphs.Select((p, i) => i == 0 ? 0 : i == paragraphs.Length - 1 ? 17 : 10).ToArray(),
                arrStrFirstWordsSplit = paragraphs.Select(p => p.Split(' ')[0]).ToArray()
            };
            test.arrStrUcaseFirstWordsSplit = test.arrStrFirstWordsSplit.Select(w => w.ToUpper()).ToArray();

            test.StartTest();

            Assert.False(test.HitError, test.ErrorLog);
            return test;
        }

        [Theory]
        [InlineData(TestTypes.AbbrevWithTwoDefinitions, "The World Health Organization (WHO) met. The WHO spoke.\rThe Wider Hockey Office (WHO) met. The WHO spoke again.\r", "Wider Hockey Office", "World Health Organization", 1)]
        [InlineData(TestTypes.AbbrevUsedOnlyOnce, "The British Broadcasting Corporation (BBC) is large. The BBC is old.\r", "BBC", "British Broadcasting Corporation", 1)]
        [InlineData(TestTypes.AbbrevWithoutDefinitions, "The WHO said so and the WHO agreed.\r", "WHO", null, 2)]
        public void EachCheckFindsItsAbbreviationInTheDocument(TestTypes testType, string text, string found, string other, int places)
        {
            var result = Assert.Single(Run(testType, text).TransformToTextResultCollection());

            Assert.Equal(found, result.MainTextFound);
            Assert.Equal(other, result.ReverseTextFound);
            Assert.Equal(places, result.MainLocationsCount);
        }

        // The table of abbreviations (58) with a style sheet that lists abbreviations: those not in the document are left out.
        [Theory]
        [InlineData(true)]
        public void TableOfAbbreviationsPairsEachWithItsDefinition(bool withStyleSheet)
        {
            var style = new StyleResults();
            if (withStyleSheet)
            {
                style.BespokeExists = true;
                style.Exclude = string.Empty;
                style.FindReplace = new[,] { { "WHO", "World Health Organization", "" }, { "ECB", "European Central Bank", "" } };
            }
            var test = Run(TestTypes.GenerateAbbrevTable, "The World Health Organization (WHO) met. The WHO agreed.\rThe Food Standards Agency (FSA) spoke.\r", style);

            var pairs = test.TransformToTextResultCollection().Select(r => r.MainTextFound + "=" + r.ReverseTextFound);

            Assert.Equal(new[] { "WHO=World Health Organization", "FSA=Food Standards Agency" }, pairs);
        }

        // How a definition is found: after the abbreviation in brackets or after a dash, or before ", or ABBR.", and
        // matched to the letters of its abbreviation: "&" for "and", small words that give no letter, hyphenated words,
        // "X" for "Ex...", a closing quote, a definition starting with "In...", and words whose letters do not give it.
        [Theory]
        [InlineData("NGO (non-governmental organisation) is a term.\r", "NGO", "non-governmental organisation")]
        [InlineData("IMF – International Monetary Fund\rThe IMF lends. It helps.\r", "IMF", "International Monetary Fund")]
        [InlineData("Then (WHO) met.\rWe asked the World Health Organization, or WHO.\r", "WHO", "World Health Organization")]
        [InlineData("Work on Research and Development (R&D) grew.\r", "R&D", "Research and Development")]
        [InlineData("We saw that the Organisation for Economic Co-operation and Development (OECD) reported.\r", "OECD", "Organisation for Economic Co-operation and Development")]
        [InlineData("The non-governmental organisation (NGO) helps.\r", "NGO", "non-governmental organisation")]
        [InlineData("We run a Gas Exchange Point (GXP) here.\r", "GXP", "Gas Exchange Point")]
        [InlineData("“The Quick Brown Fox” (QBF) jumped.\r", "QBF", "Quick Brown Fox")]
        [InlineData("The International Monetary Fund (IMF) met.\r", "IMF", "International Monetary Fund")]
        [InlineData("The Gross Domestic Product (GDPX) grew.\r", "GDPX", null)]
        public void DefinitionIsMatchedToTheLettersOfItsAbbreviation(string text, string abbreviation, string definition)
        {
            string[,] definitions = Run(TestTypes.AbbrevUsedOnlyOnce, text).arrAcronymDefinitions;

            int row = Enumerable.Range(0, definitions.GetLength(0)).Single(i => definitions[i, 1] == abbreviation);
            Assert.Equal(definition, definitions[row, 2]);
        }

        // Abbreviations with no definition anywhere: nothing to find, and no error from the empty pattern of places.
        [Theory]
        [InlineData(TestTypes.AbbrevWithTwoDefinitions)]
        [InlineData(TestTypes.AbbrevUsedBeforeDefinition)]
        [InlineData(TestTypes.AbbrevDefinedTwice)]
        [InlineData(TestTypes.AbbrevNotUsed)]
        [InlineData(TestTypes.AbbrevUsedOnlyOnce)]
        public void NoDefinitionMeansNoResult(TestTypes testType)
        {
            Assert.Empty(Run(testType, "The WHO met.\r(WHO) spoke and the WHO left.\r").TransformToTextResultCollection());
        }
    }
}
