using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations;
using TorvoTor.PerfectIt.Core.PerfectItTests.BulletsAndLists;
using TorvoTor.PerfectIt.Core.PerfectItTests.Capitals;
using TorvoTor.PerfectIt.Core.PerfectItTests.ContractionsAndReplacements;
using TorvoTor.PerfectIt.Core.PerfectItTests.Hyphenation;
using TorvoTor.PerfectIt.Core.PerfectItTests.Italics;
using TorvoTor.PerfectIt.Core.PerfectItTests.LongSentences;
using TorvoTor.PerfectIt.Core.PerfectItTests.Tables;

namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// The check class of each test type; a test with no class of its own gets an UnimplimentedTest.
    /// </summary>
    public static class TestTypesTests
    {
        extension(TestTypes testType)
        {
            public PerfectItTest GetPerfectItTest()
            {
                switch (testType)
                {
                    case TestTypes.HyphenationSpaces: return new HyphenationSpaces();
                    case TestTypes.HyphenationWords: return new HyphenationWords();
                    case TestTypes.EnDashHyphens: return new EnDashHyphens();
                    case TestTypes.EnDashSpaces: return new EnDashSpaces();
                    case TestTypes.ConfusedWords: return new LevenshteinDistance(testType);
                    case TestTypes.PreferredSpelling: return new PreferredSpelling();
                    case TestTypes.IntlSpelling: return new IntlSpelling();
                    case TestTypes.Accents: return new Accents();
                    case TestTypes.NumCharacters: return new NumbersInText(testType);
                    case TestTypes.StylePoints: return new StylePoints();
                    case TestTypes.CommonTypos: return new CommonTypos();
                    case TestTypes.WarningWords: return new WarningWords();
                    case TestTypes.Contractions: return new Contractions();
                    case TestTypes.CompoundWords: return new CompoundWords();
                    case TestTypes.Italics: return new Italics();
                    case TestTypes.AbbrevInTwoForms: return new AbbreviationsInTwoForms();
                    case TestTypes.AbbrevWithTwoDefinitions: return new AbbreviationsWithTwoDefinitions();
                    case TestTypes.AbbrevUsedBeforeDefinition: return new AbbreviationsUsedBeforeDefinition();
                    case TestTypes.AbbrevDefinedTwice: return new AbbreviationsDefinedTwice();
                    case TestTypes.AbbrevWithoutDefinitions: return new AbbreviationsWithoutDefinitions();
                    case TestTypes.AbbrevNotUsed: return new AbbreviationsNotUsed();
                    case TestTypes.AbbrevUsedOnlyOnce: return new AbbreviationsUsedOnlyOnce();
                    case TestTypes.CapOfPhrases: return new CapOfPhrases();
                    case TestTypes.CapOfHeadings: return new CapOfHeadings();
                    case TestTypes.LongQuotes: return new LongQuotes();
                    case TestTypes.LongSentences: return new PerfectItTests.LongSentences.LongSentences();
                    case TestTypes.OxfordComma: return new OxfordCommas();
                    case TestTypes.OpenBrackets: return new OpenBracketsAndQuotes();
                    case TestTypes.Superscript: return new Superscript();
                    case TestTypes.BulletPuncWithinAList: return new Punc(testType);
                    case TestTypes.PuncWithinANoList: return new PuncWithinANoList();
                    case TestTypes.BulletCapWithinAList: return new Caps(testType);
                    case TestTypes.CapWithinANoList: return new CapWithinANoList();
                    case TestTypes.TablePunc: return new TablePunctuation();
                    case TestTypes.CapInTbls: return new CapInTbls();
                    case TestTypes.TableTitlesConsistency:
                    case TestTypes.TableTitlesMissing: return new TableHeaders(testType);
                    case TestTypes.TableBoxFigureOrder: return new TableOrder();
                    case TestTypes.EditorialComments: return new CommentCheck();
                    case TestTypes.Cleanup: return new Cleanup();
                    default: return new UnimplimentedTest(testType);
                }
            }
        }
    }
}
