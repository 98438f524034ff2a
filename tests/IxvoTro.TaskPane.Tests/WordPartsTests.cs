using System;
using System.IO;
using IxvoTro;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace IxvoTro.TaskPane.Tests
{
    // What the pane reads from Word and changes in it: the paragraphs the tests take (GatherInfo), the places
    // of each group found (Ranges.GetRangeArrays) and the formats of a pattern (WildcardFR).
    public class WordPartsTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), "WordParts" + Guid.NewGuid().ToString("N") + ".txt");
        private readonly ILoggerService logger = new MemoryLoggerService();

        public void Dispose() => File.Delete(path);

        private Word.Document Open(string text)
        {
            File.WriteAllText(path, text);
            return new Word.Application().Documents.Open(path);
        }

        [Theory]
        [InlineData("Introduction", ParagraphTypes.intExpectedUnknown)]
        [InlineData("The plan was agreed in Geneva by all of the members.", ParagraphTypes.intExpectedParagraph)]
        [InlineData("References", ParagraphTypes.intExpectedReferencesHeader)]
        [InlineData("Table 2 Results of the survey", ParagraphTypes.intExpectedFigureHeader)]
        [InlineData("   ", ParagraphTypes.intExpectedBlankPara)]
        public void GetDocumentStrings_GivesEachParagraphTheTypeTheTestsExpect(string paragraph, int expected)
        {
            var gather = new GatherInfo(logger, Open("First line of the text.\r\n" + paragraph + "\r\n"));

            gather.getDocumentStrings();

            Assert.False(gather.HitError);
            Assert.Equal(paragraph + "\r", gather.arrParagraphStrings[2]);
            Assert.Equal(expected, gather.arrExpectedParaTypes[2]);
        }

        [Fact]
        public void GetDocumentStrings_KeepsTheReferenceListApartAndCountsTheWords()
        {
            var gather = new GatherInfo(logger, Open("The WHO met.\r\nReferences\r\nSmith, J. (2001). A book. London: Press.\r\n"));

            gather.getDocumentStrings();

            Assert.Equal("The", gather.arrStrFirstWordsSplit[1]);
            Assert.Equal("THE", gather.arrStrUcaseFirstWordsSplit[1]);
            Assert.Equal(2, gather.arrWordsInEachParaFromSplit[1]);
            Assert.Equal("Smith, J. (2001). A book. London: Press.\r|", gather.DelimitedTextOfRefs);
            Assert.Equal(13, gather.arrParagraphRanges[2, 0]);
        }

        [Fact]
        public void GetRangeArrays_FindsEachGroupsPlacesInWord_AndDropsAGroupWordDoesNotHave()
        {
            Word.Document document = Open("The organization and the Organisation met; the colour was kept.\r\n");
            var ranges = new Ranges(logger) { docTesting = document, FunctionChooser = 6, oStyle = new StyleResults(), oPrefs = new TorvoTor.PerfectIt.Core.Preferences.UserPreferences() };
            // the groups a test found in the text: [main, reverse]; the second is not in the document
            string[,] strings = { { "organization", "organisation", "", "" }, { "color", "colourful", "", "" } };
            int[,] counts = { { 1, 1, 0, 0, 0 }, { 1, 1, 0, 0, 0 } };
            Word.Range[,] main = null, reverse = null, extraMain = null, extraReverse = null;
            int[,] extraCounts = null, classic = null;

            ranges.GetRangeArrays(new int[3], ref main, ref reverse, ref extraMain, ref extraReverse, ref strings, ref counts,
                ref extraCounts, ref classic, new SectionsOfDocument(), "test", null, "organization|organisation|color|colourful", path);

            Assert.Equal(1, counts.GetLength(0));
            Assert.Equal("organization", main[0, 0].Text);
            Assert.Equal("Organisation", reverse[0, 0].Text);
            Assert.Equal(2, classic.GetLength(0));
        }

        [Theory]
        [InlineData("B", 1, 0, 0)]
        [InlineData("I", 0, 1, 0)]
        [InlineData("BI", 1, 1, 0)]
        [InlineData("SUP", 0, 0, 1)]
        public void ChangeRange_GivesTheRangeTheFormatOfThePatternCode(string code, int bold, int italic, int superscript)
        {
            Word.Document document = Open("Apply the format here.\r\n");
            Word.Range range = document.Range(10, 16);

            new WildcardFR(logger).ChangeRange(range, code);

            Assert.Equal(bold != 0, range.Font.Bold != 0);
            Assert.Equal(italic != 0, range.Font.Italic != 0);
            Assert.Equal(superscript != 0, range.Font.Superscript != 0);
            Assert.Equal(0, document.Range(0, 9).Font.Bold);
        }

        [Fact]
        public void FindMatches_OfTheCleanup_ReplacesEachPlaceOfThePattern()
        {
            Word.Document document = Open("One\ttwo\tthree.\r\n");
            var wildcard = new WildcardFR(logger)
            {
                docTesting = document,
                FunctionChooser = 60,
                searchWild = true,
                arrExpected = new int[3],
                oStyle = new StyleResults { FindReplace = new[,] { { "^t", "<trash.c>" } } }
            };

            wildcard.FindMatches(false, false, "Cleanup");

            Assert.Equal("One two three.\r", document.Content.Text);
        }

        [Fact]
        public void GetUndoText_MarksTheFormattedRunsOfTheRange()
        {
            Word.Document document = Open("A word in italics here.\r\n");
            var wildcard = new WildcardFR(logger);
            wildcard.ChangeRange(document.Range(10, 17), "I");

            Assert.Equal("A word in __I__italics__I__", wildcard.GetUndoText(document.Range(0, 17), string.Empty));
            Assert.Equal("<trash.n>word<trash.n>", wildcard.GetUndoText(document.Range(2, 6), string.Empty));
        }
    }
}
