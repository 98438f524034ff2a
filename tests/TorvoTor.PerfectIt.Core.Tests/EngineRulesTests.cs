using System.Linq;
using System.Reflection;
using NetSpell.SpellChecker;
using NetSpell.SpellChecker.Dictionary;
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

    [Fact]
    public void BigPatternPutsTheLongestEntryFirstAndEndsWithABar()
    {
      var adjuster = new ArrayAdjuster(new[] { "S", "", "Sub-clause", "Part" });
      Assert.Equal(new[] { "Sub-clause", "Part", "S", "" }, adjuster.SortItRevOneD());
      Assert.Equal("Sub-clause|Part|S|", adjuster.fnBigPattern(false));
      Assert.Equal(@"\bSub-clause\b|\bPart\b|\bS\b|", adjuster.fnBigPattern(true));
    }

    [Theory]
    [InlineData("\u0007Table\u00A0\u00A01\r", "Table 1")]
    [InlineData("  two   spaces\tand a tab  ", "two spaces and a tab")]
    [InlineData("\u0013 HYPERLINK \u0014link\u0015", "HYPERLINK link")]
    public void ParagraphTextIsCleanedOfWordsControlCharacters(string text, string expected)
    {
      Assert.Equal(expected, new TextAdjuster(text).CleanUpParaText());
    }

    [Theory]
    [InlineData("(“Abbreviations”):", "Abbreviations")]
    [InlineData("1.2", "1.2")]
    [InlineData("...", "")]
    public void PunctuationIsCleanedFromBothEndsInTurn(string text, string expected)
    {
      var adjuster = new TextAdjuster(text);
      adjuster.CleanStartStringOfAllPunc();
      Assert.Equal(expected, adjuster.CleanEndStringOfAllPunc());
      Assert.Equal(expected, adjuster.strStartText);
    }

    [Theory]
    [InlineData("A", true, false, false, false)]
    [InlineData("z", false, true, false, false)]
    [InlineData("É", false, false, true, false)]
    [InlineData("ß", false, false, true, false)]
    [InlineData("7", false, false, false, true)]
    [InlineData("-", false, false, false, false)]
    public void CharactersAreEnglishCapitalsSmallLettersForeignLettersOrDigits(string character, bool upper, bool lower, bool foreign, bool digit)
    {
      var adjuster = new TextAdjuster(character);
      Assert.Equal(upper, adjuster.IsCharacterUppercase(0));
      Assert.Equal(lower, adjuster.IsCharacterLowercase(0));
      Assert.Equal(foreign, adjuster.IsCharacterForeignLetter(0));
      Assert.Equal(digit, adjuster.IsCharacterNumeric(0));
      Assert.Equal(upper || lower, adjuster.IsCharacterALetterInEnglish(0));
      Assert.False(adjuster.IsCharacterUppercase(1));
    }

    [Theory]
    [InlineData("café", "cafe", true)]
    [InlineData("Ångström", "Angstrom", true)]
    [InlineData("naive", "naive", false)]
    public void AccentsAreFoundAndRemoved(string word, string plain, bool accented)
    {
      var adjuster = new TextAdjuster(word);
      Assert.Equal(plain, adjuster.RemoveAccents());
      Assert.Equal(accented, adjuster.TestForAccents());
    }

    [Fact]
    public void AnAccentedWordPatternFindsBothForms()
    {
      string pattern = new TextAdjuster("café").CombineAccentsForRegex("café", "cafe");
      Assert.Matches("^" + pattern + "$", "cafe");
      Assert.Matches("^" + pattern + "$", "café");
    }

    [Theory]
    [InlineData("e.g. (see [1])")]
    [InlineData("a+b*c? ^$ {2}")]
    public void TextMadeSafeForRegexMatchesOnlyItself(string text)
    {
      var adjuster = new TextAdjuster(text);
      Assert.True(adjuster.CheckNoRegex());
      Assert.Matches("^" + adjuster.MakeSafeForRegex(false) + "$", text);
      Assert.DoesNotMatch("^" + adjuster.MakeSafeForRegex(false) + "$", text.Replace(".", "x").Replace("+", "x") + "!");
    }

    [Theory]
    [InlineData("iv", 4)]
    [InlineData("XIV", 14)]
    [InlineData("B", 0)]
    public void RomanCaptionNumbersBecomeNumbers(string text, int number)
    {
      Assert.Equal(number, new TextAdjuster(text).RomanToArabic());
    }

    [Theory]
    [InlineData("B", 2)]
    [InlineData("aa", 27)]
    [InlineData("3", 0)]
    public void LetteredCaptionNumbersBecomeNumbers(string text, int number)
    {
      Assert.Equal(number, new TextAdjuster(text).ConvLtrToNum());
    }

    [Theory]
    [InlineData("1,000.5", true)]
    [InlineData(" 42 ", true)]
    [InlineData("4a", false)]
    [InlineData("", false)]
    public void NumbersAreRecognised(string text, bool numeric)
    {
      Assert.Equal(numeric, new TextAdjuster(text).IsNumeric());
    }

    [Theory]
    [InlineData("first", "1st")]
    [InlineData("Twelfth", "12th")]
    [InlineData("twenty-first", "twenty-first")]
    public void SpelledOrdinalsBecomeNumbers(string spelled, string number)
    {
      Assert.Equal(number, new TextAdjuster(spelled).SpelledOrdinalToNumber());
    }

    [Theory]
    [InlineData("2nd", "second")]
    [InlineData("13th", "thirteenth")]
    [InlineData("21st", "21st")]
    public void NumberedOrdinalsAreSpelled(string number, string spelled)
    {
      Assert.Equal(spelled, new TextAdjuster(number).numberToSpelledOrdinals());
    }

    [Theory]
    [InlineData("", ListSize.Unknown)]
    [InlineData("Apples and pears", ListSize.VeryShort)]
    [InlineData("Apples are grown in the orchard by the river", ListSize.Short)]
    [InlineData("Apples grow well. Pears do too.", ListSize.Long)]
    public void ListItemsAreSizedByWordsAndSentences(string text, ListSize size)
    {
      Assert.Equal(size, new TextAdjuster(text).GetListSize());
    }

    [Theory]
    [InlineData("ABC", "The (ABC) was founded.", true)]
    [InlineData("ABC", "The ABC (was) founded.", false)]
    [InlineData("ABC", "(The) ABC was founded.", false)]
    public void AbbreviationsInBracketsAreSeen(string abbreviation, string sentence, bool bracketed)
    {
      Assert.Equal(bracketed, new TextAdjuster(abbreviation).CheckIfBracketed(sentence));
    }

    // A capitalised first word is a name unless the document or the dictionary (the hunspell stand-in) has its
    // lower case form.
    [Theory]
    [InlineData("Smith", "Smith said so.", true)]
    [InlineData("Table", "Table 1 lists apples.", false)]
    [InlineData("Apples", "We grow apples.", false)]
    [InlineData("the", "the end", false)]
    public void FirstWordsAreNamesUnlessTheirSmallFormIsAWord(string word, string document, bool name)
    {
      var dictionary = new WordDictionary { DictionaryFile = "en-GB.dic" };
      dictionary.Initialize();
      var spelling = new Spelling { Dictionary = dictionary };

      Assert.Equal(name, new TextAdjuster(word).IsItAName(spelling, document));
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

    [Fact]
    public void FormattingCodesAreTakenOutOfAPatternAndListed()
    {
      var search = new SearchFunctions();
      Assert.Equal("bold and italic text", search.PatternWithoutFormatting("__B__bold__B__ and __I__italic__I__ text"));
      string[,] formats = search.PatternFormats("__B__bold__B__ and __I__italic__I__ text");
      Assert.Equal(new[] { "bold", "B", "italic", "I" }, new[] { formats[0, 0], formats[0, 1], formats[1, 0], formats[1, 1] });
    }

    [Fact]
    public void TestTypeIdsAreTheGlobalVarTestNumbers()
    {
      var constants = typeof(GlobalVar).GetFields(BindingFlags.Public | BindingFlags.Static)
        .Where(f => f.IsLiteral && f.Name.StartsWith("Test") && f.Name != "TestHighestNumber")
        .ToDictionary(f => (int)f.GetRawConstantValue(), f => f.Name);

      foreach (var pair in constants)
      {
        Assert.True(System.Enum.IsDefined(typeof(TestTypes), pair.Key), pair.Value);
        Assert.Equal(pair.Key, ((TestTypes)pair.Key).Id);
      }
      Assert.Equal(constants.Count + 1, System.Enum.GetValues(typeof(TestTypes)).Length);
      Assert.Equal(GlobalVar.TestTblPunc, (int)TestTypes.TablePunc);
      Assert.Equal("Checking: " + TestTypes.OxfordComma.DisplayName, TestTypes.OxfordComma.SelectorDescription);
      Assert.True(TestTypes.TableBoxFigureOrder.BasedOnParagraph);
      Assert.False(TestTypes.PreferredSpelling.BasedOnParagraph);
    }
  }
}
