/*
 * Holds program-wide constants: a script-running flag, integer identifiers for each test, and a
 * cloud pre-check level. The test identifiers are plain int constants rather than an enum, so any
 * int is accepted where one is expected and the compiler cannot catch a mistyped number. Every
 * value is const and is copied into each caller at compile time, so changing one requires
 * rebuilding the code that uses it.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static class GlobalVar
    {
        /// <summary>
        /// Declared const true, so any branch that tests it is fixed at compile time.
        /// </summary>
        public const bool blnScriptRunning = true;

        #region TestTypes
        /// <summary>
        /// Numbers climb by one from 1 to 52 and from 54 to 61; no constant here takes 53, and no
        /// number is used twice.
        /// </summary>
        public const int TestHyphenationSpaces = 1;
        public const int TestHyphenationWords = 2;
        public const int TestEnDashHyphens = 3;
        public const int TestEnDashSpaces = 4;
        public const int TestEmDash = 5;
        public const int TestConfusedWords = 6;
        public const int TestWildcards = 7;
        public const int TestPreferredSpelling = 8;
        public const int TestIntlSpelling = 9;
        public const int TestLanguageTool = 10;
        public const int TestSpag = 11;
        public const int TestAccents = 12;
        public const int TestNumCharacters = 13;
        public const int TestStylePoints = 14;
        public const int TestIsoCurrencyCodes = 15;
        public const int TestCommonTypos = 16;
        public const int TestWarningWords = 17;
        public const int TestContractions = 18;
        public const int TestCompoundWords = 19;
        public const int TestItalics = 20;
        public const int TestAbbrevInTwoForms = 21;
        public const int TestDefinedPhraseInTwoForms = 22;
        public const int TestAbbrevWithTwoDefinitions = 23;
        public const int TestDefinedPhraseWithTwoDefinitions = 24;
        public const int TestAbbrevUsedBeforeDefinition = 25;
        public const int TestDefinedPhraseUsedBeforeDefinition = 26;
        public const int TestAbbrevDefinedTwice = 27;
        public const int TestDefinedPhraseDefinedTwice = 28;
        public const int TestAbbrevWithoutDefinitions = 29;
        public const int TestDefinedPhraseWithoutDefinitions = 30;
        public const int TestAbbrevNotUsed = 31;
        public const int TestDefinedPhraseNotUsed = 32;
        public const int TestAbbrevUsedOnlyOnce = 33;
        public const int TestDefinedPhraseUsedOnlyOnce = 34;
        public const int TestCapOfPhrases = 35;
        public const int TestCapOfHeadings = 36;
        public const int TestLongQuotes = 37;
        public const int TestLongSentences = 38;
        public const int TestOxfordComma = 39;
        public const int TestChemicalSymbols = 40;
        public const int TestOpenBrackets = 41;
        public const int TestSuperscript = 42;
        public const int TestCheckNumbering = 43;
        public const int TestBulletPuncWithinAList = 44;
        public const int TestPuncWithinANoList = 45;
        public const int TestBulletCapWithinAList = 46;
        public const int TestCapWithinANoList = 47;
        public const int TestTblPunc = 48;
        public const int TestCapInTbls = 49;
        public const int TestTblTitlesConsistency = 50;
        public const int TestTblBoxFigureOrder = 51;
        public const int TestTblTitlesMissing = 52;
        public const int TestEditorialComments = 54;
        public const int TestExtraTest1 = 55;
        public const int TestExtraTest2 = 56;
        public const int TestAdditionalTasks = 57;
        public const int TestGenerateAbbrevTable = 58;
        public const int TestAutoFix = 59;
        public const int TestCleanup = 60;
        /// <summary>
        /// TestHighestNumber is one above TestCleanup's 60, the largest value among the other test
        /// constants.
        /// </summary>
        public const int TestHighestNumber = 61;
        #endregion

        /// <summary>
        /// Sits outside the TestTypes region, so it is not a test number even though its value 12
        /// equals TestAccents.
        /// </summary>
        public const int CloudPreCheckLevel = 12;

    }
}
