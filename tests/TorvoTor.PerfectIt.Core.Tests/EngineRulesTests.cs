using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Gather;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests
{
  public class EngineRulesTests
  {
    // The engine's gathering of a document: paragraphs, their first words, and the heading of a list of
    // abbreviations (TextAdjuster's cleaning and GatherMethods' key words through GatherFromString).
    [Fact]
    public void GatheringFindsFirstWordsAndTheAbbreviationsHeading()
    {
      var gather = new GatherFromString("Introduction\r\u0013 \"Table\" \u00A0 1 shows\tresults.\rAbbreviations\rBBC British Broadcasting\r");
      gather.SplitTextToParagraphs();
      int count = gather.arrDocumentParas.Length;
      gather.arrExpectedPara = new int[count];
      gather.arrCountWordsPerPara = new int[count];
      gather.arrStrFirstWordsSplit = new string[count];
      for (int i = 0; i < count; i++) gather.arrExpectedPara[i] = ParagraphTypes.intExpectedParagraph;

      for (int i = 0; i < count; i++) gather.GetFirstWords(i);

      Assert.Equal("Introduction", gather.arrStrFirstWordsSplit[0]);
      Assert.Equal("Table", gather.arrStrFirstWordsSplit[1]);
      Assert.Equal(ParagraphTypes.intExpectedBlankPara, gather.arrExpectedPara[count - 1]);

      int abbrev = 0, glossary = 0, header = 0, second = 0;
      var conditions = new int[count, 2];
      var numbers = new bool[count];
      for (int i = 0; i < count - 1; i++)
      {
        gather.GetFirstWords(i);
        gather.CheckForAbbreviationHeaders(conditions, i, numbers, ref abbrev, ref glossary, ref header, ref second);
      }

      Assert.Equal(ParagraphTypes.intExpectedTableOfAcronymsHeader, gather.arrExpectedPara[2]);
      Assert.Equal(2, abbrev);
      Assert.Equal(2, header);
      Assert.Equal(ParagraphTypes.intExpectedParagraph, gather.arrExpectedPara[3]);
    }

    // ArrayAdjuster's pattern (longest entries first) through the legal-document check: one legal word is
    // enough, the letter s alone is not.
    [Theory]
    [InlineData("See clause 4 and the part before it.", true)]
    [InlineData("Under sub-para 3 of the deed.", true)]
    [InlineData("This is a simple sentence.", false)]
    public void LegalDocumentsAreFoundByTheirReferences(string text, bool legal)
    {
      Assert.Equal(legal, new GatherFromString(text).IsItALegalDocument());
    }

    // Word's wildcard find patterns become .NET patterns (SearchFunctions.WordToRegex with its string table).
    [Theory]
    [InlineData("colo?r", "colour", true)]
    [InlineData("colo?r", "colr", false)]
    [InlineData("<int*>", "internal", true)]
    [InlineData("^#^#", "42", true)]
    [InlineData("^#^#", "4x", false)]
    [InlineData("[!a]b", "ab", false)]
    [InlineData("[!a]b", "cb", true)]
    [InlineData("lo@p", "looop", true)]
    [InlineData("end^13", "end\r", true)]
    [InlineData("1^=2", "1\u20132", true)]
    public void WordWildcardsBecomeRegularExpressions(string wildcards, string text, bool matches)
    {
      string pattern = new SearchFunctions().WordToRegex(wildcards);
      text = System.Text.RegularExpressions.Regex.Unescape(text);
      Assert.Equal(matches, System.Text.RegularExpressions.Regex.IsMatch(text, pattern));
    }

    // The part of the document chosen by PerfectIt's bookmarks: a place outside the one bookmarked range is not checked
    [Fact]
    public void OneBookmarkedRangeBoundsThePlacesChecked()
    {
      var sections = new SectionsOfDocument { arrBookmarkRanges = new[,] { { 10, 20 } } };

      Assert.True(sections.IsRangeAllowed(12, 15));
      Assert.False(sections.IsRangeAllowed(30, 35));
    }

    [Fact]
    public void FormattingCodesAreTakenOutOfAPatternAndListed()
    {
      var search = new SearchFunctions();
      Assert.Equal("bold and italic text", search.PatternWithoutFormatting("__B__bold__B__ and __I__italic__I__ text"));
      string[,] formats = search.PatternFormats("__B__bold__B__ and __I__italic__I__ text");
      Assert.Equal(new[] { "bold", "B", "italic", "I" }, new[] { formats[0, 0], formats[0, 1], formats[1, 0], formats[1, 1] });
    }
  }
}
