using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    // Open brackets and quotes (41).
    public class OpenBracketsAndQuotesTests
    {
        [Fact]
        public void SymbolsOpenedAndNotClosedInTheirParagraphAreFound()
        {
            string[] paragraphs = { null, "This (is fine) and “this too”.", "This (is not closed.", "[a] [b (c) “d”" };
            var test = new Test(new MemoryLoggerService(), TestTypes.OpenBrackets, TestRunTypes.SingleFile, string.Join("\r", paragraphs, 1, 3))
            {
                oStyle = new StyleResults(),
                arrParagraphStrings = paragraphs
            };

            test.StartTest();
            string[,] strings = test.arrResultsString;
            int[,] counts = test.arrResultsCount;

            Assert.False(test.HitError, test.ErrorLog);
            Assert.Equal(2, strings.GetLength(0));
            Assert.Equal("(is not closed.", strings[0, 0]);
            Assert.Equal((int)OpenBracketsAndQuotes.OpenAndClosedSymbols.OpenRoundBracket, counts[0, 2]);
            Assert.Equal(2, counts[0, 3]);
            Assert.Equal("[b (c) “d”", strings[1, 0]);
            Assert.Equal((int)OpenBracketsAndQuotes.OpenAndClosedSymbols.OpenSquareBracket, counts[1, 2]);
            Assert.Equal(@"\(is\ not\ closed\.|\[b\ \(c\)\ “d”", test.RegexPattern);
        }

        [Theory]
        [InlineData("‘It’s open")]                   // the apostrophe closes nothing
        [InlineData("“Quoted” and (a ‘word)")]
        public void ApostrophesAreNotClosingQuotes(string paragraph)
        {
            var test = new OpenBracketsAndQuotes();
            string[,] strings = null;
            int[,] counts = null;

            test.GetInitialList(ref strings, ref counts, new[] { null, paragraph });

            Assert.Equal(1, strings.GetLength(0));
            Assert.Equal((int)OpenBracketsAndQuotes.OpenAndClosedSymbols.OpenSingleQuote, counts[0, 2]);
        }

        [Fact]
        public void BalancedTextGivesNoResult()
        {
            var test = new OpenBracketsAndQuotes { InputText = "All (closed) [here] “and” ‘there’.\rAnd the students’ work." };
            string[,] strings = null;
            int[,] counts = null;

            Assert.Equal(string.Empty, test.GetInitialList(ref strings, ref counts, null));
            Assert.Null(strings);
        }

        [Theory]
        [InlineData("(", OpenBracketsAndQuotes.OpenAndClosedSymbols.OpenRoundBracket)]
        [InlineData("”", OpenBracketsAndQuotes.OpenAndClosedSymbols.CloseDoubleQuote)]
        [InlineData("x", OpenBracketsAndQuotes.OpenAndClosedSymbols.NotASymbol)]
        [InlineData("", OpenBracketsAndQuotes.OpenAndClosedSymbols.NotASymbol)]
        public void SymbolTypeOfAText(string text, OpenBracketsAndQuotes.OpenAndClosedSymbols expected)
        {
            Assert.Equal(expected, new OpenBracketsAndQuotes().GetSymbolType(text));
        }
    }
}
