/*
 * Lets callers pass a plain int test number wherever a FunctionChooser is expected, and read it
 * back as an int or a TestTypes value. Converting an int stores the PerfectItTest that its
 * TestTypes entry gives. Converting back yields that test's TestType Id. The explicit TestTypes
 * cast goes through the int conversion, so both outgoing conversions give the same Id. The
 * constants are named ints to feed into the int conversion.
 */
using System.Linq;
using System.Diagnostics;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using TorvoTor.PerfectIt.Core.Configuration;
namespace TorvoTor.PerfectIt.Core
{
#pragma warning disable 1591
    ///<summary>
    ///Class that makes it easier for Perfect It to get a function back from the classes
    ///</summary>
    public class FunctionChooser
    {
        // The tests as Fix knows them: the GlobalVar.Test* numbers, and the clean-up tasks after them. Fix's names do not
        // follow the tests' names: each is the test whose results its case in BuildFixArray reads (the columns of that
        // test's results and the fix its check class gives, e.g. AbbrevInTwoForms = spelling variations, Contractions =
        // abbreviations in two forms).
        public const int HyphenationSpaces = GlobalVar.TestHyphenationSpaces;
        public const int HyphenationWords = GlobalVar.TestHyphenationWords;
        public const int EnDashHyphens = GlobalVar.TestEnDashHyphens;
        public const int EnDashSpaces = GlobalVar.TestEnDashSpaces;
        public const int PrefSpellingAlternative = GlobalVar.TestAccents;
        public const int Wildcards = GlobalVar.TestWildcards;
        public const int PreferredSpelling = GlobalVar.TestCommonTypos;
        public const int IntlSpelling = GlobalVar.TestPreferredSpelling;
        public const int ReferenceManager = GlobalVar.TestConfusedWords;
        public const int NumbersAsWords = GlobalVar.TestNumCharacters;
        public const int StyleVariance = GlobalVar.TestStylePoints;
        public const int CommonTypos = GlobalVar.TestContractions;
        public const int StyleSheetFindReplace = GlobalVar.TestAbbrevWithoutDefinitions;
        public const int Contractions = GlobalVar.TestAbbrevInTwoForms;
        public const int CompoundWords = GlobalVar.TestCompoundWords;
        public const int AbbrevInTwoForms = GlobalVar.TestIntlSpelling;
        public const int AcronymForms = GlobalVar.TestAbbrevWithTwoDefinitions;
        public const int AcronymDefinitions = GlobalVar.TestAbbrevUsedBeforeDefinition;
        public const int AcronymsNotDefined = GlobalVar.TestAbbrevNotUsed;
        public const int AcronymsUsedOnce = GlobalVar.TestAbbrevDefinedTwice;
        public const int CapOfPhrases = GlobalVar.TestCapOfPhrases;
        public const int HeadingCaps = GlobalVar.TestCapOfHeadings;
        public const int OxfordComma = GlobalVar.TestOxfordComma;
        public const int ParaPlus = GlobalVar.TestOpenBrackets;
        public const int BulletPunctuation = GlobalVar.TestBulletPuncWithinAList;
        public const int HeadingPunctuation = GlobalVar.TestPuncWithinANoList;
        public const int BulletCaps = GlobalVar.TestBulletCapWithinAList;
        public const int TableCaps = GlobalVar.TestCapWithinANoList;
        public const int BulletEndPunctuation = GlobalVar.TestTblPunc;
        public const int TableHeadingCaps = GlobalVar.TestCapInTbls;
        public const int ProofingMarks = GlobalVar.TestEditorialComments;
        /// <summary>
        /// From here the numbers are GlobalVar.TestHighestNumber plus an offset, so none of them
        /// can equal a test number that is not above TestHighestNumber. For example, Footnotes is
        /// TestHighestNumber + 1 and DateRangesYears is TestHighestNumber + 22.
        /// </summary>
        public const int Footnotes = GlobalVar.TestHighestNumber + 1;
        public const int FootProofing = GlobalVar.TestHighestNumber + 2;
        public const int TOCSpacing = GlobalVar.TestHighestNumber + 3;
        public const int OversizedImageControl = GlobalVar.TestHighestNumber + 4;
        public const int HeaderOddSpacing = GlobalVar.TestHighestNumber + 5;
        public const int TableAutofit = GlobalVar.TestHighestNumber + 6;
        public const int TableCaptionFont = GlobalVar.TestHighestNumber + 7;
        public const int TitlePageOddSpacing = GlobalVar.TestHighestNumber + 8;
        public const int UnicodeZeroWidthSpace = GlobalVar.TestHighestNumber + 9;
        // the Solriza edition's own tasks, which the pane tells apart by these numbers
        public const int GapyBlankPage = GlobalVar.TestHighestNumber + 10;
        public const int HeadingNumbering = GlobalVar.TestHighestNumber + 11;
        public const int HeadingNumberingUnusual = GlobalVar.TestHighestNumber + 12;
        public const int SolrizaCharts = GlobalVar.TestHighestNumber + 13;
        public const int EachEveryFR = GlobalVar.TestHighestNumber + 14;
        public const int DoubleSpaceSentenceStart = GlobalVar.TestHighestNumber + 15;
        public const int DoubleSpaceOneHundred = GlobalVar.TestHighestNumber + 16;
        public const int AMPicturesAlone = GlobalVar.TestHighestNumber + 17;
        public const int AsteriskSignificance = GlobalVar.TestHighestNumber + 18;
        public const int IsItOrItIs = GlobalVar.TestHighestNumber + 19;
        public const int CustomInstructions = GlobalVar.TestHighestNumber + 20;
        public const int SpaceDateRange = GlobalVar.TestHighestNumber + 21;
        public const int DateRangesYears = GlobalVar.TestHighestNumber + 22;

        /// <summary>
        /// Only the int conversion assigns this field, so a FunctionChooser made with new keeps it
        /// null, and CurrentTest returns null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PerfectItTest _currentTest;
        public PerfectItTest CurrentTest { get { return _currentTest; } }

        public static implicit operator FunctionChooser(int value)
        {
            FunctionChooser fc = new FunctionChooser();
            // The int is first cast to TestTypes, and the test held is whatever GetPerfectItTest
            // returns for that entry. Nothing here checks that the int matches a known test.
            fc._currentTest = ((TestTypes)value).GetPerfectItTest();
            return fc;
        }

        public static implicit operator int(FunctionChooser value)
        {
            // When no test is held, the result falls back to TestTypes.None.Id, so new
            // FunctionChooser() converts to that Id rather than throwing. A null FunctionChooser
            // is different: reading value.CurrentTest on it throws NullReferenceException.
            return value.CurrentTest?.TestType.Id ?? TestTypes.None.Id;
        }

        public static explicit operator TestTypes(FunctionChooser value)
        {
            // Goes through the int conversion above, so a chooser holding no test casts to
            // whatever TestTypes the None Id maps to. A round trip int to FunctionChooser to
            // TestTypes returns the original entry only when the held test's TestType Id equals
            // the starting int.
            return (TestTypes)(int)value;
        }
    }



#pragma warning restore 1591
}
