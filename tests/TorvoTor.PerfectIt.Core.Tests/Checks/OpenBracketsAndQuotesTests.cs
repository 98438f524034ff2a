using TorvoTor.PerfectIt.Core.PerfectItTests;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests.Checks
{
    // Open brackets and quotes (41): found through the pane in PanePlacesTests; here the apostrophe, which the pane's text has not.
    public class OpenBracketsAndQuotesTests
    {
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
    }
}
