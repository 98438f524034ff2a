using System;
using System.Linq;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;
using Xunit;

namespace TorvoTor.PerfectIt.Core.Tests
{
  // The checks as the add-in runs them: new Test(...), the host's paragraph and table arrays, StartTest, then
  // TransformToTextResultCollection, Fix and PresentResults / LogSummary.
  public class EngineThroughTestTests
  {
    private static Test NewTest(TestTypes testType, string text, TestRunTypes runType = TestRunTypes.SingleFile)
    {
      return new Test(new MemoryLoggerService(), testType, runType, text) { oStyle = new StyleResults() };
    }

    // The arrays a host gathers per paragraph (GatherInfo): index 0 is unused and the last paragraph is a blank one.
    private static Test WithParagraphs(Test test, int[] types, string[] paragraphs)
    {
      int count = paragraphs.Length;
      test.arrExpectedParagraphs = types;
      test.arrParagraphStrings = paragraphs;
      test.arrStrFirstWordsSplit = paragraphs.Select(p => string.IsNullOrEmpty(p) ? string.Empty : p.Split(' ')[0]).ToArray();
      test.arrStrUcaseFirstWordsSplit = test.arrStrFirstWordsSplit.Select(w => w.ToUpper()).ToArray();
      test.arrParaPunctuationCode = paragraphs.Select(p => new TextAdjuster(p.TrimEnd()).GetGatherPunctuationCode()).ToArray();
      test.arrIntRangeCountWords = paragraphs.Select(p => string.IsNullOrEmpty(p) ? 0 : p.Split(' ').Length).ToArray();
      test.arrLngParaStop = new int[count];
      test.arrLngParaTableCell = new int[count];
      test.arrBlnBoldBullet = new bool[count];
      test.arrLngTypeOfCharacter = new int[count];
      test.arrBlnNumeric = new bool[count];
      test.arrColumnNumber = new int[count];
      test.arrRowNumber = new int[count];
      test.arrPlaceInTable = new int[count];
      test.arrLngInABorder = new int[count];
      test.arrBorderColour = new bool[count];
      test.arrLngRangeEnd = new int[count];
      test.arrTrackGraphics = new int[count];
      return test;
    }

    // Lists (44-47): the item out of step with its list is the main location, the others the reverse ones.
    [Theory]
    [InlineData(TestTypes.BulletPuncWithinAList, ParagraphTypes.intExpectedBullet, "use the option")]
    [InlineData(TestTypes.PuncWithinANoList, ParagraphTypes.intExpectedNumberedList, "numbered list")]
    [InlineData(TestTypes.BulletCapWithinAList, ParagraphTypes.intExpectedBullet, "bulleted list")]
    [InlineData(TestTypes.CapWithinANoList, ParagraphTypes.intExpectedNumberedList, "numbered list")]
    public void ListItemOutOfStepIsFoundWithTheRestOfItsList(TestTypes testType, int listType, string summaryPart)
    {
      var paragraphs = new[] { "", "Introduction", "The first item ends with a full stop.", "the second item has none", "The third item ends with a full stop.", "Closing paragraph.", "" };
      var test = WithParagraphs(NewTest(testType, string.Join("\r", paragraphs.Skip(1))),
        new[] { 0, 10, listType, listType, listType, 10, 17 }, paragraphs);

      test.StartTest();
      var result = Assert.Single(test.TransformToTextResultCollection());

      Assert.False(test.HitError, test.ErrorLog);
      Assert.Equal(new[] { 3 }, result.MainLocations.Select(l => l.ParagraphNumber));
      Assert.Equal(new[] { 2, 4 }, result.ReverseLocations.Select(l => l.ParagraphNumber));
      Assert.Equal("the second item has none", result.MainLocations[0].OriginalText);
      Assert.Equal(test.arrResultsCount[3, 2], result.FixCode);
      Assert.Contains(summaryPart, ((TextResult)result).ResultSummary);
    }

    // Italics (20) uses its default list when the style sheet has none (superscript, 42, is tested through the pane); its
    // pattern holds the words found (the add-in's SearchFunctions trims its last separator).
    [Theory]
    [InlineData(TestTypes.Italics, "We saw it vice versa and then vice versa again.\r", "vice versa")]
    public void DefaultListWordsAreFoundWithTheirCount(TestTypes testType, string text, string found)
    {
      var test = NewTest(testType, text);
      test.StartTest();

      var result = Assert.Single(test.TransformToTextResultCollection());
      Assert.Equal(found, result.MainTextFound);
      Assert.Equal(2, result.MainLocationsCount);
      Assert.Contains(found, test.RegexPattern);
      Assert.Null(test.oStyle.FindReplace);
    }

    // Spelling variations (9) on a text with nothing to vary: no error and no result (its pattern was invalid); superscript (42)
    // on ordinals: no result, as the pane lists no place after a digit and its fix formats digits (ordinals are the style points')
    [Theory]
    [InlineData(TestTypes.IntlSpelling, "Nothing to see here.\r")]
    [InlineData(TestTypes.Superscript, "The 1st place and the 1st prize.\r")]
    public void NothingToFindIsNoError(TestTypes testType, string text)
    {
      var test = NewTest(testType, text);
      test.StartTest();

      Assert.False(test.HitError, test.ErrorLog);
      Assert.Empty(test.TransformToTextResultCollection());
    }

    // Spelling variations (9) with no style sheet's results assigned: the variants are still found
    [Fact]
    public void SpellingVariationsRunWithoutStyleResults()
    {
      var test = new Test(new MemoryLoggerService(), TestTypes.IntlSpelling, TestRunTypes.SingleFile, "The colour was red and the color was blue.\r");
      test.StartTest();

      Assert.False(test.HitError, test.ErrorLog);
      Assert.NotEmpty(test.TransformToTextResultCollection());
    }

    // Editorial comments (54) finds each term of the style sheet's list: the terms are one pattern's alternatives
    [Fact]
    public void EditorialCommentsFindsEachTermOfTheStyleSheet()
    {
      var paragraphs = new[] { "", "Add the figure TK here.", "Check XXX later.", "" };
      var test = WithParagraphs(NewTest(TestTypes.EditorialComments, string.Join("\r", paragraphs.Skip(1))),
        new[] { 0, ParagraphTypes.intExpectedParagraph, ParagraphTypes.intExpectedParagraph, ParagraphTypes.intExpectedBlankPara }, paragraphs);
      test.oStyle = new StyleResults { BespokeExists = true, FindReplace = new[,] { { "TK", null, null }, { "XXX", null, null } } };
      test.StartTest();

      Assert.False(test.HitError, test.ErrorLog);
      Assert.Equal(new[] { "TK", "XXX" }, test.TransformToTextResultCollection().Select(r => r.MainTextFound.Trim()));
    }

    // A table: a title, then two columns of five rows; the host numbers each cell's row and column.
    private static Test WithTable(Test test, string[] cells)
    {
      var paragraphs = new[] { "", "The results of the long study are shown in the table below for each of the fruits we grew.", "Table 1: Results" }
        .Concat(cells).Concat(new[] { "The end of the document is here and it has enough words to count.", "" }).ToArray();
      int count = paragraphs.Length;
      var types = Enumerable.Repeat(ParagraphTypes.intExpectedParaInTable, count).ToArray();
      types[0] = 0; types[1] = ParagraphTypes.intExpectedParagraph; types[2] = ParagraphTypes.intExpectedTitleInTable;
      types[count - 2] = ParagraphTypes.intExpectedParagraph; types[count - 1] = ParagraphTypes.intExpectedBlankPara;
      WithParagraphs(test, types, paragraphs);
      for (int i = 3; i < count - 2; i++)
      {
        test.arrPlaceInTable[i] = 1;
        test.arrRowNumber[i] = (i - 3) / 2 + 1;
        test.arrColumnNumber[i] = (i - 3) % 2 + 1;
      }
      test.intNumberOfTablesInDoc = 1;
      return test;
    }

    private static readonly string[] TableCells = { "Fruit", "Note", "Apples", "They were ripe and sweet.", "Pears", "They were hard and green.", "Plums", "They were soft and juicy", "Figs", "They were small and dark." };

    // Table titles (50-52) of a single titled table: the host's table arrays reach the checks and nothing is found.
    [Theory]
    [InlineData(TestTypes.TableTitlesConsistency)]
    [InlineData(TestTypes.TableBoxFigureOrder)]
    [InlineData(TestTypes.TableTitlesMissing)]
    public void SingleTitledTableGivesNoTitleResult(TestTypes testType)
    {
      var test = WithTable(NewTest(testType, string.Join("\r", TableCells)), TableCells);
      test.StartTest();

      Assert.False(test.HitError, test.ErrorLog);
      Assert.Empty(test.TransformToTextResultCollection());
    }

    // The add-in's older path (BuildFixArray, chosen by the test number) gives the fix the check class gives.
    [Theory]
    [InlineData(TestTypes.AbbrevInTwoForms, "The British Broadcasting Corporation (BBC) is large. The B.B.C. and the BBC are old.\r", "B.B.C.", "BBC")]
    [InlineData(TestTypes.Contractions, "It's a day and it's fine.\r", "It's", "It is")]
    [InlineData(TestTypes.CommonTypos, "We saw teh cat.\r", "teh", "the")]
    public void FixArrayByTestNumberGivesTheFixOfTheCheck(TestTypes testType, string text, string found, string fixText)
    {
      var test = NewTest(testType, text);
      test.StartTest();
      var fix = new Fix(new MemoryLoggerService())
      {
        FunctionChooser = test.TestNumber, arrCountResults = test.arrResultsCount, arrStringResults = test.arrResultsString,
        oStyle = test.oStyle, arrTextFromRanges = new string[test.arrResultsCount.GetLength(0), 1]
      };
      fix.arrTextFromRanges[0, 0] = found;
      var result = test.TransformToTextResultCollection()[0];
      result.MainLocations.Add(new Location { OriginalText = found });

      string[,] fixArray = fix.BuildFixArray(0);
      fix.BuildFixText(result);

      Assert.Equal(fixText, fixArray[0, 0]);
      Assert.Equal(fixText, result.MainLocations[0].FixText);
      Assert.False(fix.blnHitError);
    }

    // A check that fails is caught by Test: HitError, the error in ErrorLog, and empty results.
    [Fact]
    public void ErrorInACheckIsLoggedAndLeavesNoResults()
    {
      var test = NewTest(TestTypes.BulletPuncWithinAList, "A text without the host's paragraph arrays.\r");

      test.StartTest();

      Assert.True(test.HitError);
      Assert.EndsWith(" - 44", test.ErrorLog);
      Assert.Empty(test.arrResultsCount);
      Assert.Empty(test.TransformToTextResultCollection());
    }

    // A multiple-file run reuses the hyphen matches an earlier test gathered instead of gathering them again.
    [Theory]
    [InlineData(TestRunTypes.MultipleFile, true)]
    [InlineData(TestRunTypes.SingleFile, false)]
    public void MultipleFileRunReusesEarlierHyphenMatches(TestRunTypes runType, bool reused)
    {
      const string text = "We sent an e-mail today. The email arrived. Another email came.\r";
      var first = NewTest(TestTypes.HyphenationWords, text);
      first.StartTest();
      var second = NewTest(TestTypes.HyphenationWords, text, runType);
      second.arrHyphenMatches = first.arrHyphenMatches;

      second.StartTest();

      Assert.Equal(reused, ReferenceEquals(first.arrHyphenMatches, second.arrHyphenMatches));
      var result = Assert.Single(second.TransformToTextResultCollection());
      Assert.Equal("e-mail", result.MainTextFound);
      Assert.Equal("email", result.ReverseTextFound);
    }
  }
}
