/*
 * Runs one numbered document check and holds everything that check needs and produces. A Test
 * keeps the document text, the test type and run type, and a large set of public arrays that
 * callers fill before a run and read after it. StartTest switches on TestNumber, builds the
 * matching checker object, and hands it the text, style settings, spelling engine and progress
 * event; it then stores the returned pattern and result arrays on the instance. Several fields
 * (hyphen matches, acronym list, acronym definitions, sentences, phrases in capitals) act as
 * caches that later runs of related tests reuse, so the order in which tests run changes how much
 * work is redone. The other methods answer per-test questions by switching on the test id, and
 * build result HTML, progress percentages, selector labels and a summary.
 */
using System;
using System.Linq;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using TorvoTor.Logging;
using NetSpell.SpellChecker;

namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// Instances are made per test id. LogSummary also makes short-lived instances with empty text
    /// only to read a test's display name.
    /// </summary>
    public class Test
    {
        /// <summary>
        /// Used to write a debug entry when a checker throws in StartTest. It is also passed on to
        /// Results.DisplayResults and to the acronym sentence matcher.
        /// </summary>
        readonly ILoggerService me;
        /// <summary>
        /// Full document text. Abbreviation, header, bullet and table checkers receive this
        /// directly, while most other checkers receive docTextForRegex. StartTest does no checking
        /// at all when it is null or empty.
        /// </summary>
        public string text;

        /// <summary>
        /// Selects how StartTest decides whether cached hyphen and sentence data may be reused, and
        /// which empty result sets PresentResults still shows.
        /// </summary>
        public enum AppTestType : int
        {
            Nothing = 0,
            Consistency = 1,
            Abbreviations = 2
        }

        /// <summary>
        /// Filled from text on the first StartTest that finds it empty, and kept afterwards. A
        /// later change to text is not picked up unless this field is cleared first.
        /// </summary>
        public string docTextForRegex;
        /// <summary>
        /// Only forwarded to AcronymSentenceReturnMatches for tests 23, 25, 27, 31 and 33.
        /// </summary>
        public bool inAspose = false;
        /// <summary>
        /// Style settings handed to almost every checker. It is also read by
        /// TestDescriptionForSelector and, for tests 2 and 3, by the hyphen cache check through
        /// BespokeExists.
        /// </summary>
        public StyleResults oStyle;
        /// <summary>
        /// Sentence data shared by the acronym tests 23, 25, 27, 31 and 33. After each of those
        /// runs it is replaced with the checker's sentences, so a following test in the group can
        /// skip SetAcroLocations.
        /// </summary>
        public PerfectItTests.SentenceToInvestigate[] sentences;
        /// <summary>
        /// Cache of hyphen arrays from tests 1 to 4. StartTest writes it back after every
        /// hyphenation run, and tests 2 and 3 may take it instead of recomputing.
        /// </summary>
        public string[,] arrHyphenMatches;
        /// <summary>
        /// Set only by test 29 when appType is Abbreviations. It then refers to the same array
        /// objects as that run's string results.
        /// </summary>
        public string[,] arrStringResultsForTable;
        /// <summary>
        /// Paired with arrStringResultsForTable and set in the same place. It refers to the same
        /// count array as the run's results.
        /// </summary>
        public int[,] arrCountResultsForTable;
        public string[,] arrMainFixWords;
        public string[,] arrCommentText;
        public bool HitError { get; set; }
        
        /// <summary>
        /// Indexed by test id (61 entries, ids 0 to 60). StartTest only reads it, to decide whether
        /// cached hyphen matches or sentences from an earlier test may be reused. Nothing in this
        /// class writes to it.
        /// </summary>
        public bool[] arrTestsPassed = new bool[61];
        /// <summary>
        /// When true, PresentResults shows results even when a single-file run produced no counts.
        /// </summary>
        public bool logOfFix = false;

        public string[,] arrMainListBoxCurrentText;
        public string[,] arrReverseListBoxCurrentText;
        /// <summary>
        /// Passed only to the test 6 checker.
        /// </summary>
        public string preventDuplicates;
        /// <summary>
        /// Passed only to the header-capitals checker used by tests 36 and 49.
        /// </summary>
        public int[] arrSimpleHeadingCase;

        public Configuration.TestRunTypes TestRunType { get; set; }
        public Configuration.TestTypes TestType { get; set; }
        /// <summary>
        /// Every switch in this class keys on this id, taken from TestType.
        /// </summary>
        public int TestNumber { get => TestType.Id; }

        /// <summary>
        /// Returns false only for test ids 44 to 52; every other id, including unknown ones, gives
        /// true.
        /// </summary>
        public bool testAvailableInStandard()
        {
            bool blnTestAvailable = true;

            switch(TestNumber)
            {
                case 44:
                case 45:
                case 46:
                case 47:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                    blnTestAvailable = false;
                    break;
            }

            return blnTestAvailable;
        }

        /// <summary>
        /// One spelling engine shared by the hyphenation, international spelling, capitals,
        /// header-capitals and bullets checkers.
        /// </summary>
        public NetSpell.SpellChecker.Spelling oSpell;

        public AppTestType appType;
        /// <summary>
        /// Read only by TestBespoke. Because EditorMode aliases share values, setting it to an
        /// alias such as Both is the same as setting styleFindReplace.
        /// </summary>
        public EditorMode editMode;


        /// <summary>
        /// Only stores the logger, text and types. docTextForRegex and every result array stay
        /// unset until StartTest runs.
        /// </summary>
        public Test(ILoggerService logger, TorvoTor.PerfectIt.Core.Configuration.TestTypes testType, Configuration.TestRunTypes testRunType, string strDocumentText)
        {
            me = logger;

            // set the type and runtype
            text = strDocumentText;
            TestType = testType;
            TestRunType = testRunType;
        }

        // Bespoke functions
        public bool TestBespoke(bool Solriza)
        {
            bool blnBespoke = false;
            if (editMode == EditorMode.styleExcludeWords)
            {
                switch (TestNumber)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 6:
                    case 9:
                    case 12:
                    case 16:
                    case 18:
                    case 21:
                    case 29:
                    case 35:
                        blnBespoke = true;
                        break;
                    // Test 59 counts under this list only in the Solriza case; tests 37, 38 and 60
                    // follow the same rule under the lists tab below.
                    case 59:
                        if (Solriza) blnBespoke = true;
                        break;
                }
            }
            else if (editMode == EditorMode.styleFindReplace)
            {
                switch (TestNumber)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 6:
                    case 8:
                    case 9:
                    case 12:
                    case 17:
                    case 21:
                    case 29:
                    case 35:
                    case 54:
                        blnBespoke = true;
                        break;
                }
            }
            else if (editMode == EditorMode.styleListsNumbersCompounds)
            {
                switch (TestNumber)
                {
                    case 6:
                    case 8:
                    case 9:
                    case 13:
                    case 14:
                    case 19:
                    case 29:
                    case 36:
                    case 39:
                    case 44:
                    case 45:
                    case 46:
                    case 47:
                        blnBespoke = true;
                        break;
                    case 37:
                    case 38:
                    case 60:
                        if (Solriza) blnBespoke = true;
                        break;
                }
            }
            else if (editMode == EditorMode.styleWildcards)
            {
                switch (TestNumber)
                {
                    case 7:
                        blnBespoke = true;
                        break;
                    case 59:
                        if (Solriza) blnBespoke = true;
                        break;
                }
            }
            else if (editMode == EditorMode.stylePrefixes)
            {
                if (TestNumber == 19) blnBespoke = true;
            }
            else if (editMode == EditorMode.styleItalics)
            {
                if (TestNumber == 20) blnBespoke = true;
            }
            else if (editMode == EditorMode.styleSuperscripts)
            {
                if (TestNumber == 42) blnBespoke = true;
            }

            return blnBespoke;
        }

        /// <summary>
        /// Only EditTests and EditStyle add new values (8 and 9). Every other name is an alias of
        /// one of the first eight members, so comparisons and switches cannot tell an alias apart
        /// from the member it shares a value with.
        /// </summary>
        public enum EditorMode : int
        {
            styleFindReplace = 0,
            styleExcludeWords = 1,
            styleListsNumbersCompounds = 2,
            stylePrefixes = 3,
            styleItalics = 4,
            styleSuperscripts = 5,
            styleWildcards = 6,
            styleFineTuning = 7,
            // the style sheet editor's tabs, in tab order: each the list of the mode above
            StandardStyle = styleFindReplace,
            ReplacementDictionaryEditor = styleExcludeWords,
            CompoundStandardPair = styleListsNumbersCompounds,
            AlternateStyle = stylePrefixes,
            SpecificDictionaryEditor = styleItalics,
            AlternateMirrorStyle = styleSuperscripts,
            AdvancedOptions = styleWildcards,
            ExactPhraseComments = styleFineTuning,
            // the editor opened from Cleanup (its tests) and from AutoFix (its style sheet)
            EditTests = 8,
            EditStyle = 9,
            // the pane's style-sheet menu for a place found, each the list its handler adds to: Before the words to
            // leave alone (HandleAddClick), Both and Solriza a find/replace pair (HandleApplyClick, ApplyBespokeStyle),
            // After and Default a style setting of the tests with style choices
            Before = styleExcludeWords,
            After = styleListsNumbersCompounds,
            Both = styleFindReplace,
            Solriza = styleFindReplace,
            Default = styleListsNumbersCompounds,
            StyleSheetMode = StandardStyle
        }

        public Fix oFix { get; set; }


        /// <summary>
        /// Every parameter defaults to 0. The checkers' OnProgressUpdated events are subscribed to
        /// UpdateFormAction, so they must report with this same four-integer shape.
        /// </summary>
        public delegate void UpdateFormHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);

        /// <summary>
        /// Raised each time the running checker reports progress; its arguments are forwarded
        /// unchanged.
        /// </summary>
        public event UpdateFormHandler UpdateForm;

        /// <summary>
        /// Forwards a checker's progress to UpdateForm subscribers and does nothing when there are
        /// none.
        /// </summary>
        private void UpdateFormAction(int count, int topValue, int proportionOfBar, int countDirect)
        {
            if (UpdateForm != null) UpdateForm(count, topValue, proportionOfBar, countDirect);
        }

        /// <summary>
        /// True for the fixed set of test ids listed below and false for all others, including
        /// unknown ids.
        /// </summary>
        public bool ActivateFixAll()
        {
            switch (TestNumber)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 6:
                case 7:
                case 8:
                case 9:
                case 12:
                case 13:
                case 14:
                case 16:
                case 18:
                case 19:
                case 20:
                case 21:
                case 27:
                case 31:
                case 35:
                case 36:
                case 39:
                case 42:
                case 44:
                case 45:
                case 46:
                case 47:
                case 48:
                case 49:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Runs the checker for TestNumber against the document. Each case builds a checker, gives
        /// it the input text, style, spelling engine and progress forwarding, then calls
        /// GetInitialList. That call fills the local string and count arrays by ref and returns the
        /// pattern kept in RegexPattern. At the end the arrays become arrResultsString and
        /// arrResultsCount. A run that found nothing is normalised to 0x0 arrays, so callers can
        /// test Length.
        /// </summary>
        public void StartTest()
        {
            // These defaults survive when text is empty, when the id has no case (for example test
            // 7), or when a checker throws before filling them. The trimming at the end then turns
            // the 2x2 zero counts into empty arrays.
            int[,] arrCountResults;
            string[,] arrStringResults;

            arrCountResults = new int[2, 2];
            arrStringResults = new string[1, 1];

            if (!string.IsNullOrEmpty(text))
            {
                // Copied only once. Later runs on the same instance reuse whatever docTextForRegex
                // already holds.
                if (string.IsNullOrEmpty(docTextForRegex)) docTextForRegex = string.Copy(text); 
                try
                {
                    switch (TestNumber)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:

                            // Tests 1 to 4 share one hyphenation class. The test type passed in
                            // selects which check it performs.
                            PerfectItTests.Hyphenation.HyphenationBase oHyph = new PerfectItTests.Hyphenation.HyphenationBase((Configuration.TestTypes) this.TestNumber);
                            oHyph.InputText = this.docTextForRegex;
                            oHyph.OnProgressUpdated += UpdateFormAction;
                            oHyph.oStyle = this.oStyle;
                            oHyph.oSpell = this.oSpell;

                            // Tests 2 and 3 may reuse the hyphen arrays from an earlier run
                            // instead of calling GetHyphenArrays again. Every other case
                            // recomputes.
                            bool blnRerunHyphMatches = true;
                            if (this.TestNumber == 2 | this.TestNumber == 3)
                            {
                                // For multi-file runs or when cycling through all tests, the cache
                                // is reused only if an earlier run has already filled it.
                                if (this.TestRunType == Configuration.TestRunTypes.MultipleFile | this.cycleAllTests == true)
                                {
                                    if (this.arrHyphenMatches != null)
                                    {
                                        blnRerunHyphMatches = false;
                                    }
                                }
                                else if (this.appType == AppTestType.Consistency)
                                {
                                    // In the Consistency app type, tests 2 and 3 always take the
                                    // stored arrays.
                                    blnRerunHyphMatches = false;
                                }
                                else if (this.appType == AppTestType.Nothing == true)
                                {
                                    // With no app type, the cache is reused only when the previous
                                    // hyphen test (1 for test 2, 2 for test 3) has its passed flag
                                    // set and the style has no bespoke entries. Example: test 3
                                    // with arrTestsPassed[2] true and BespokeExists false reuses
                                    // the arrays.
                                    if ((this.TestNumber == 2 && this.arrTestsPassed[1] == true) || (this.TestNumber == 3 && this.arrTestsPassed[2] == true))
                                    {
                                        if (oStyle.BespokeExists == false)
                                        {
                                            blnRerunHyphMatches = false;

                                        }
                                    }
                                }
                            }

                            if (blnRerunHyphMatches) oHyph.GetHyphenArrays();
                            else oHyph.arrHyphenMatches = this.arrHyphenMatches;

                            // ErrorLog is passed by ref so the hyphenation checker can append to
                            // it directly.
                            this.RegexPattern = oHyph.GetInitialList(ref arrStringResults, ref arrCountResults, ref this.ErrorLog);
                            // Stored back even when it was freshly computed, so the next hyphen
                            // test can reuse it.
                            this.arrHyphenMatches = oHyph.arrHyphenMatches;

                            break;


                        case 9:
                            IntlSpelling inlSpellCompounds = new PerfectItTests.IntlSpelling();
                            inlSpellCompounds.InputText = this.docTextForRegex;
                            inlSpellCompounds.OnProgressUpdated += UpdateFormAction;
                            inlSpellCompounds.oStyle = this.oStyle;
                            inlSpellCompounds.oSpell = this.oSpell;

                            this.RegexPattern = inlSpellCompounds.GetInitialList(ref arrStringResults, ref arrCountResults);

                            break;

                        case 13:
                            NumbersInText numInText = new PerfectItTests.NumbersInText((Configuration.TestTypes) this.TestNumber);
                            numInText.InputText = docTextForRegex;
                            numInText.OnProgressUpdated += UpdateFormAction;
                            numInText.oStyle = this.oStyle;

                            // Only MultipleFileWithDetails is passed through as a run type; every
                            // other run type passes null.
                            if (this.TestRunType == Configuration.TestRunTypes.MultipleFileWithDetails)
                                this.RegexPattern = numInText.GetInitialList(ref arrStringResults, ref arrCountResults, Configuration.TestRunTypes.MultipleFileWithDetails);
                            else
                                this.RegexPattern = numInText.GetInitialList(ref arrStringResults, ref arrCountResults, null);

                            break;

                        case 6:
                            LevenshteinDistance levDist = new PerfectItTests.LevenshteinDistance((Configuration.TestTypes) this.TestNumber);
                            levDist.InputText = docTextForRegex;
                            levDist.OnProgressUpdated += this.UpdateFormAction;
                            levDist.oStyle = this.oStyle;
                            levDist.preventDuplicates = this.preventDuplicates;
                            this.RegexPattern = levDist.GetInitialList(ref arrStringResults, ref arrCountResults);

                            break;

                        // Tests 18, 16, 8 and 17 follow the same wiring, each with its own
                        // ContractionsAndReplacements class.
                        case 18:
                            PerfectItTests.ContractionsAndReplacements.Contractions oContractions = new PerfectItTests.ContractionsAndReplacements.Contractions();
                            oContractions.InputText = this.docTextForRegex;
                            oContractions.oStyle = this.oStyle;
                            oContractions.OnProgressUpdated += this.UpdateFormAction;
                            RegexPattern = oContractions.GetInitialList(ref arrStringResults, ref arrCountResults);

                            break;

                        case 16:
                            PerfectItTests.ContractionsAndReplacements.CommonTypos oTypos = new PerfectItTests.ContractionsAndReplacements.CommonTypos();
                            oTypos.InputText = this.docTextForRegex;
                            oTypos.oStyle = this.oStyle;
                            oTypos.OnProgressUpdated += this.UpdateFormAction;
                            RegexPattern = oTypos.GetInitialList(ref arrStringResults, ref arrCountResults);

                            break;

                        case 8:
                            PerfectItTests.ContractionsAndReplacements.PreferredSpelling oPrefSpell = new PerfectItTests.ContractionsAndReplacements.PreferredSpelling();
                            oPrefSpell.InputText = this.docTextForRegex;
                            oPrefSpell.oStyle = this.oStyle;
                            oPrefSpell.OnProgressUpdated += this.UpdateFormAction;
                            RegexPattern = oPrefSpell.GetInitialList(ref arrStringResults, ref arrCountResults);

                            break;

                        case 17:
                            PerfectItTests.ContractionsAndReplacements.WarningWords oWarn = new PerfectItTests.ContractionsAndReplacements.WarningWords();
                            oWarn.InputText = this.docTextForRegex;
                            oWarn.oStyle = this.oStyle;
                            oWarn.OnProgressUpdated += this.UpdateFormAction;
                            RegexPattern = oWarn.GetInitialList(ref arrStringResults, ref arrCountResults);

                            break;

                        case 12:
                            Accents accTest = new PerfectItTests.Accents();
                            accTest.InputText = this.docTextForRegex;
                            accTest.OnProgressUpdated += this.UpdateFormAction;
                            accTest.oStyle = this.oStyle;
                            this.RegexPattern = accTest.GetInitialList(ref arrStringResults, ref arrCountResults, 1);

                            break;

                        // Tests 20 and 42 share ItalicsBase, and the test type passed in tells
                        // them apart.
                        case 20:
                        case 42:
                            PerfectItTests.Italics.ItalicsBase oIB = new PerfectItTests.Italics.ItalicsBase((Configuration.TestTypes) this.TestNumber);
                            oIB.InputText = this.docTextForRegex;
                            oIB.OnProgressUpdated += this.UpdateFormAction;
                            oIB.oStyle = this.oStyle;
                            this.RegexPattern = oIB.GetInitialList(ref arrStringResults, ref arrCountResults, 1);

                            break;

                        case 41:
                            PerfectItTests.OpenBracketsAndQuotes oBrackets = new PerfectItTests.OpenBracketsAndQuotes();
                            oBrackets.InputText = this.docTextForRegex;
                            oBrackets.OnProgressUpdated += this.UpdateFormAction;
                            oBrackets.oStyle = this.oStyle;
                            // Reads arrParagraphStrings, which the caller must set before the run.
                            this.RegexPattern = oBrackets.GetInitialList(ref arrStringResults, ref arrCountResults, this.arrParagraphStrings);

                            break;

                        case 39:
                            PerfectItTests.OxfordCommas oCommas = new PerfectItTests.OxfordCommas();
                            oCommas.InputText = this.docTextForRegex;
                            oCommas.OnProgressUpdated += this.UpdateFormAction;
                            oCommas.oStyle = this.oStyle;
                            this.RegexPattern = oCommas.GetInitialList(ref arrStringResults, ref arrCountResults);

                            break;

                        // Test 7 runs nothing here. Its results stay at the defaults and are
                        // trimmed to empty arrays below, while RegexPattern keeps any earlier
                        // value.
                        case 7:
                            break;

                        case 19:
                            CompoundWords oCompWords = new PerfectItTests.CompoundWords();
                            oCompWords.InputText = this.docTextForRegex;
                            oCompWords.OnProgressUpdated += this.UpdateFormAction;
                            oCompWords.oStyle = this.oStyle;
                            this.RegexPattern = oCompWords.GetInitialList(ref arrStringResults, ref arrCountResults);

                            break;

                        case 14:
                            PerfectItTests.StylePoints oStylePoint = new PerfectItTests.StylePoints();
                            oStylePoint.InputText = this.docTextForRegex;
                            oStylePoint.OnProgressUpdated += this.UpdateFormAction;
                            oStylePoint.oStyle = this.oStyle;
                            RegexPattern = oStylePoint.GetInitialList(ref arrStringResults, ref arrCountResults, 1);

                            break;

                        // Test 21 receives the raw text as InputText and docTextForRegex as a
                        // separate field. Paragraph types and strings are passed only when
                        // arrExpectedParagraphs is set. The acronym list it builds is kept for the
                        // later abbreviation, capitals and bullet tests.
                        case 21:
                            PerfectItTests.Abbreviations.AbbreviationsBase oObvAcros = new PerfectItTests.Abbreviations.AbbreviationsBase((Configuration.TestTypes) this.TestNumber);
                            oObvAcros.InputText = this.text;
                            oObvAcros.docTextForRegex = this.docTextForRegex;

                            oObvAcros.OnProgressUpdated += this.UpdateFormAction;
                            oObvAcros.oStyle = this.oStyle;

                            if (arrExpectedParagraphs != null)
                            {
                                oObvAcros.arrExpectedType = this.arrExpectedParagraphs;
                                oObvAcros.arrDocParagraphs = this.arrParagraphStrings;
                            }

                            RegexPattern = oObvAcros.GetInitialList(ref arrStringResults, ref arrCountResults, TestNumber);
                            this.ListOfAllAcronyms = oObvAcros.ListOfAllAcronyms;

                            break;

                        case 23:
                        case 25:
                        case 27:
                        case 29:
                        case 31:
                        case 33:
                        case 35:
                        case 58:
                            // Abbreviation tests 23 to 35 and 58 share one checker. The acronym
                            // list and definitions come from earlier runs when they are already on
                            // this instance.
                            PerfectItTests.Abbreviations.AbbreviationsBase oSingAcronym = new PerfectItTests.Abbreviations.AbbreviationsBase((Configuration.TestTypes) this.TestNumber);

                            oSingAcronym.InputText = this.text;
                            oSingAcronym.docTextForRegex = this.docTextForRegex;

                            // Reset so that the HitError copied after the switch reflects only
                            // this run.
                            oSingAcronym.blnHitError = false;
                            oSingAcronym.oStyle = this.oStyle;
                            oSingAcronym.OnProgressUpdated += this.UpdateFormAction;
                            // The acronym list is built only if no earlier test stored one.
                            // Otherwise the stored list is handed to the checker and
                            // GetInitialList is skipped.
                            if (string.IsNullOrEmpty(ListOfAllAcronyms))
                            {
                                this.RegexPattern = oSingAcronym.GetInitialList(ref arrStringResults, ref arrCountResults, TestNumber);
                                this.ListOfAllAcronyms = oSingAcronym.ListOfAllAcronyms;
                            }
                            else oSingAcronym.ListOfAllAcronyms = ListOfAllAcronyms;

                            // Definitions are recomputed when none are stored or the stored array
                            // has a single element; otherwise the stored array is reused. Any
                            // pattern returned here is replaced by the test-specific call below.
                            if (arrAcronymDefinitions == null)
                            {
                                this.RegexPattern = oSingAcronym.AcronymsSentenceMethod();
                                arrAcronymDefinitions = oSingAcronym.arrAcronymMatches;
                            }
                            else if (arrAcronymDefinitions.Length == 1)
                            {
                                this.RegexPattern = oSingAcronym.AcronymsSentenceMethod();
                                arrAcronymDefinitions = oSingAcronym.arrAcronymMatches;
                            }
                            else oSingAcronym.arrAcronymMatches = this.arrAcronymDefinitions;

                            switch (TestNumber)
                            {
                                case 23:
                                case 25:
                                case 27:
                                case 31:
                                case 33:
                                    // With no app type, whether the sentence locations are rebuilt
                                    // depends on the passed flags of earlier related tests.
                                    if (appType == AppTestType.Nothing == true)
                                    {
                                        bool blnSentences = true;
                                        // Test 25 reuses when [28] is set, 27 when [25] is set, 31
                                        // when both [25] and [29] are set, and 33 when [31] is
                                        // set. Test 23 is not listed and rebuilds unless the
                                        // multi-file rule below applies.
                                        switch (TestNumber)
                                        {
                                            case 25:
                                                if (this.arrTestsPassed[28] == true)
                                                    blnSentences = false;
                                                break;
                                            case 27:
                                                if (this.arrTestsPassed[25] == true)
                                                    blnSentences = false;
                                                break;
                                            case 31:
                                                if (this.arrTestsPassed[25] == true)
                                                {
                                                    if (this.arrTestsPassed[29] == true)
                                                        blnSentences = false;
                                                }
                                                break;
                                            case 33:
                                                if (this.arrTestsPassed[31] == true)
                                                {
                                                    if (this.arrTestsPassed[31] == true)
                                                        blnSentences = false;
                                                }
                                                break;
                                        }

                                        // In multi-file runs or when cycling, a passed test 23
                                        // also allows reuse, whatever the checks above decided.
                                        if (TestRunType == Configuration.TestRunTypes.MultipleFile | this.cycleAllTests == true)
                                        {
                                            if (arrTestsPassed[23])
                                                blnSentences = false;
                                        }

                                        if (blnSentences) oSingAcronym.SetAcroLocations();
                                        else oSingAcronym.sentences = this.sentences;
                                    }
                                    else if (appType == AppTestType.Abbreviations == true)
                                    {
                                        // The Abbreviations app type rebuilds locations only when
                                        // no sentences are stored yet.
                                        if (sentences == null)
                                            oSingAcronym.SetAcroLocations();
                                        else
                                            oSingAcronym.sentences = this.sentences;
                                    }
                                    
                                    // The checker's sentences are stored back so the next acronym
                                    // test in the group can reuse them.
                                    this.RegexPattern = oSingAcronym.AcronymSentenceReturnMatches(me, ref arrStringResults, ref arrCountResults, this.TestNumber, this.inAspose);
                                    this.sentences = oSingAcronym.sentences;
                                    break;

                                case 29:
                                    this.RegexPattern = oSingAcronym.AcronymsWithoutDefintitions(ref arrStringResults, ref arrCountResults, this.TestNumber, this.arrExpectedParagraphs, this.arrStrFirstWordsSplit);

                                    if (appType == AppTestType.Abbreviations == true)
                                    {
                                        // Only the Abbreviations app type keeps these for its
                                        // table. They are the same array objects, not copies.
                                        arrStringResultsForTable = arrStringResults;
                                        arrCountResultsForTable = arrCountResults;
                                    }

                                    break;

                                case 58:
                                    BringTogetherAbbrevDefinitions();
                                    // The table of abbreviations is built from the counts and
                                    // strings this call just filled. Its returned pattern replaces
                                    // the one set here.
                                    this.RegexPattern = oSingAcronym.AcronymsWithoutDefintitions(ref arrStringResults, ref arrCountResults, this.TestNumber, this.arrExpectedParagraphs, this.arrStrFirstWordsSplit);
                                    this.RegexPattern = oSingAcronym.GenerateTableOfAbbrevs(arrCountResults, arrStringResults);

                                    break;

                                case 35:
                                    // Test 35 first builds the list of defined phrases, then runs
                                    // a capitals check that receives the acronym list and those
                                    // phrases. Expected paragraph codes are remapped for test 35
                                    // by TransformToLocal.
                                    this.strDefinedPhrases = oSingAcronym.strListOfAcronymDefinitions();
                                    PerfectItTests.Capitals.CapitalsBase oCaps2 = new PerfectItTests.Capitals.CapitalsBase((Configuration.TestTypes) this.TestNumber);
                                    oCaps2.InputText = this.docTextForRegex;

                                    oCaps2.OnProgressUpdated += this.UpdateFormAction;
                                    int[] arrCapsExpectedParas = TransformToLocal(this.arrExpectedParagraphs);
                                    oCaps2.oStyle = this.oStyle;
                                    oCaps2.oSpell = this.oSpell;

                                    this.RegexPattern = oCaps2.GetInitialList(ref arrStringResults, ref arrCountResults, arrCapsExpectedParas, this.ListOfAllAcronyms , this.strDefinedPhrases, this.arrParagraphStrings, false); 
                                    // Kept as a copy so that tests 36, 49, 46 and 47 can skip
                                    // their own capitals pass on this instance.
                                    this.strPhrasesInCaps = string.Copy(oCaps2.strThingsInCaps);

                                    break;
                            }

                            // Test 35's final result comes from the capitals checker, so the
                            // acronym checker's error flag is not copied for it.
                            if (TestNumber != 35)
                            {
                                this.HitError = oSingAcronym.blnHitError;
                            }

                            break;

                        case 37:
                        case 38:

                            // Stored on the instance rather than in a local, so callers can reach
                            // the long-sentence checker after the run. It works from the paragraph
                            // arrays instead of InputText.
                            this.oLongSentences = new PerfectItTests.LongSentencesBase((Configuration.TestTypes) this.TestNumber);

                            this.oLongSentences.OnProgressUpdated += this.UpdateFormAction;
                            this.oLongSentences.oStyle = this.oStyle;

                            this.RegexPattern = this.oLongSentences.GetInitialList(ref arrStringResults, ref arrCountResults, this.arrExpectedParagraphs, this.arrParagraphStrings, this.TestNumber);

                            break;

                        case 36:
                        case 49:

                            // Tests 36 and 49 reuse the acronym list and definitions like the
                            // abbreviation group. They then need the phrases in capitals before
                            // the heading-case check can run.
                            PerfectItTests.Abbreviations.AbbreviationsBase oPhrases = new PerfectItTests.Abbreviations.AbbreviationsBase((Configuration.TestTypes) this.TestNumber);

                            oPhrases.InputText = this.text;
                            oPhrases.docTextForRegex = this.docTextForRegex;
                            oPhrases.oStyle = this.oStyle;

                            oPhrases.OnProgressUpdated += this.UpdateFormAction;

                            if (string.IsNullOrEmpty(ListOfAllAcronyms))
                            {
                                this.RegexPattern = oPhrases.GetInitialList(ref arrStringResults, ref arrCountResults, TestNumber);
                                this.ListOfAllAcronyms = oPhrases.ListOfAllAcronyms;
                            }
                            else oPhrases.ListOfAllAcronyms = ListOfAllAcronyms;
                            if (arrAcronymDefinitions == null)
                            {
                                this.RegexPattern = oPhrases.AcronymsSentenceMethod();
                                arrAcronymDefinitions = oPhrases.arrAcronymMatches;
                            }

                            if (arrAcronymDefinitions.Length == 1)
                            {
                                this.RegexPattern = oPhrases.AcronymsSentenceMethod();
                                arrAcronymDefinitions = oPhrases.arrAcronymMatches;
                            }
                            else oPhrases.arrAcronymMatches = this.arrAcronymDefinitions;

                            // The capitals pass runs only when no phrases in capitals are stored
                            // yet. It writes into the same arrStringResults and arrCountResults
                            // that the header check below then receives by ref. Its return value
                            // becomes strPhrasesInCaps, not RegexPattern.
                            if (string.IsNullOrEmpty(strPhrasesInCaps))
                            {
                                this.strDefinedPhrases = oPhrases.strListOfAcronymDefinitions();
                                PerfectItTests.Capitals.CapitalsBase oCapsPhrases = new PerfectItTests.Capitals.CapitalsBase((Configuration.TestTypes) this.TestNumber);
                                oCapsPhrases.InputText = this.docTextForRegex;
                                oCapsPhrases.oStyle = this.oStyle;
                                oCapsPhrases.oSpell = this.oSpell;
                                oCapsPhrases.OnProgressUpdated += this.UpdateFormAction;

                                int[] arrCapsExpectedParas = TransformToLocal(this.arrExpectedParagraphs);

                                this.strPhrasesInCaps = oCapsPhrases.GetInitialList(ref arrStringResults, ref arrCountResults, arrCapsExpectedParas, this.ListOfAllAcronyms, this.strDefinedPhrases, this.arrParagraphStrings, false);
                            }

                            int[] arrCapHeadExpectdParas = TransformToLocal(this.arrExpectedParagraphs);

                            PerfectItTests.Capitals.HeaderCapsBase oCapsHeader = new PerfectItTests.Capitals.HeaderCapsBase((Configuration.TestTypes) this.TestNumber);
                            // The header checker receives the raw text, not docTextForRegex.
                            oCapsHeader.InputText = text;

                            oCapsHeader.oSpell = this.oSpell;
                            oCapsHeader.arrSimpleHeadingCase = arrSimpleHeadingCase;

                            oCapsHeader.OnProgressUpdated += this.UpdateFormAction;
                            oCapsHeader.oStyle = this.oStyle;
                            
                            // The two tests differ only in the fourth argument: 100 for test 36
                            // and 0 for test 49.
                            if (TestNumber == 36)
                                this.RegexPattern = oCapsHeader.GetInitialList(ref arrStringResults, ref arrCountResults, arrCapHeadExpectdParas, 100, arrParagraphStrings, ListOfAllAcronyms, this.strPhrasesInCaps, this.arrStringFontName, this.arrTableNoAndHeading, arrOutsideBorder, this.arrHeaderNumbers); 
                            else
                                this.RegexPattern = oCapsHeader.GetInitialList(ref arrStringResults, ref arrCountResults, arrCapHeadExpectdParas, 0, arrParagraphStrings, ListOfAllAcronyms, this.strPhrasesInCaps, this.arrStringFontName, this.arrTableNoAndHeading, arrOutsideBorder, this.arrHeaderNumbers);

                            break;

                        case 44:
                        case 45:
                        case 46:
                        case 47:

                            // Tests 44 to 47 share one bullets checker. Expected paragraph codes
                            // are remapped for these ids by TransformToLocal.
                            PerfectItTests.BulletsAndLists.BulletsAndListsBase oBullets = new PerfectItTests.BulletsAndLists.BulletsAndListsBase((Configuration.TestTypes) this.TestNumber);
                            oBullets.InputText = text;

                            oBullets.OnProgressUpdated += this.UpdateFormAction;
                            oBullets.oSpell = this.oSpell;

                            int[] arrBulletsExpectedParas = TransformToLocal(this.arrExpectedParagraphs);

                                // Tests 46 and 47 also need the phrases in capitals. When none are
                                // stored, the acronym list is built first if missing, because the
                                // capitals pass takes it as input. Unlike tests 35 and 36, this
                                // pass gets string.Empty as the defined phrases.
                                if (TestNumber == 46 |
                                    TestNumber == 47)
                                {
                                    if (string.IsNullOrEmpty(strPhrasesInCaps))
                                    {
                                        if (string.IsNullOrEmpty(ListOfAllAcronyms))
                                        {
                                            // get acronym versions
                                            PerfectItTests.Abbreviations.AbbreviationsBase oBullAcronyms = new PerfectItTests.Abbreviations.AbbreviationsBase((Configuration.TestTypes) this.TestNumber);
                                            oBullAcronyms.InputText = text;
                                            oBullAcronyms.docTextForRegex = this.docTextForRegex;

                                            oBullAcronyms.OnProgressUpdated += this.UpdateFormAction;

                                            this.RegexPattern = oBullAcronyms.GetInitialList(ref arrStringResults, ref arrCountResults, TestNumber);
                                            this.ListOfAllAcronyms = oBullAcronyms.ListOfAllAcronyms;
                                        }

                                        PerfectItTests.Capitals.CapitalsBase oCapsBullets = new PerfectItTests.Capitals.CapitalsBase((Configuration.TestTypes) this.TestNumber);
                                        oCapsBullets.InputText = this.docTextForRegex;
                                        oCapsBullets.oStyle = this.oStyle;
                                        oCapsBullets.oSpell = this.oSpell;
                                        oCapsBullets.OnProgressUpdated += this.UpdateFormAction;
                                        int[] arrCapsExpectedParas = TransformToLocal(this.arrExpectedParagraphs);

                                        this.strPhrasesInCaps = oCapsBullets.GetInitialList(ref arrStringResults, ref arrCountResults, arrCapsExpectedParas, this.ListOfAllAcronyms, string.Empty, this.arrParagraphStrings, false);
                                    }
                                }

                                oBullets.oStyle = this.oStyle;

                                // Tests 44 and 46 pass 6 and tests 45 and 47 pass 7; all other
                                // arguments are the same.
                                if (TestNumber == 44 | 
                                    TestNumber == 46)
                                    this.RegexPattern = oBullets.GetInitialList(ref arrStringResults, ref arrCountResults, arrBulletsExpectedParas, TestNumber, 6, this.strPhrasesInCaps, this.arrParagraphStrings, this.arrLngParaStop, this.arrLngParaTableCell, this.arrBlnBoldBullet, this.arrParaPunctuationCode, this.arrLngTypeOfCharacter, this.arrStrFirstWordsSplit);
                                else
                                    this.RegexPattern = oBullets.GetInitialList(ref arrStringResults, ref arrCountResults, arrBulletsExpectedParas, TestNumber, 7, this.strPhrasesInCaps, this.arrParagraphStrings, this.arrLngParaStop, this.arrLngParaTableCell, this.arrBlnBoldBullet, this.arrParaPunctuationCode, this.arrLngTypeOfCharacter, this.arrStrFirstWordsSplit);

                            break;

                        case 48:
                            PerfectItTests.Tables.TablePunctuation paraStopWords = new PerfectItTests.Tables.TablePunctuation();
                            paraStopWords.InputText = text;
                            paraStopWords.OnProgressUpdated += this.UpdateFormAction;
                            int[] arrPunctuationExpectedParas = TransformToLocal(this.arrExpectedParagraphs);

                            // Needs every table-related array and intNumberOfTablesInDoc to be
                            // filled by the caller before the run.
                            this.RegexPattern = paraStopWords.GetInitialList(ref arrStringResults, ref arrCountResults, arrPunctuationExpectedParas, this.arrParagraphStrings, this.arrIntRangeCountWords, this.arrParaPunctuationCode, this.arrBlnNumeric, this.arrColumnNumber, this.arrRowNumber, this.arrPlaceInTable, this.arrStrFirstWordsSplit, intNumberOfTablesInDoc);

                            break;

                        case 50:
                        case 52:


                            // Tests 50 and 52 run the header checker with the flag argument true.
                            PerfectItTests.Tables.TableHeaders oHeaders = new PerfectItTests.Tables.TableHeaders((Configuration.TestTypes) this.TestNumber);
                            oHeaders.InputText = text;

                            oHeaders.OnProgressUpdated += this.UpdateFormAction;
                            oHeaders.arrAsposeFigures = arrAsposeFigures;

                            this.RegexPattern = oHeaders.GetInitialList(ref arrStringResults, ref arrCountResults, this.arrExpectedParagraphs, this.arrParagraphStrings, this.arrTrackGraphics, this.arrColumnNumber, this.arrRowNumber, this.arrLngRangeEnd, this.arrPlaceInTable, arrLngInABorder, this.arrBorderColour, true, this.TestNumber);

                            break;

                        case 51:

                            // Reuses the variable declared in case 50, which a C# switch allows
                            // because all cases share one scope. Test 51 runs the header checker
                            // with false, then a table order check.
                            oHeaders = new PerfectItTests.Tables.TableHeaders((Configuration.TestTypes) this.TestNumber);
                            oHeaders.InputText = text;

                            oHeaders.OnProgressUpdated += this.UpdateFormAction;
                            oHeaders.arrAsposeFigures = arrAsposeFigures;

                            this.RegexPattern = oHeaders.GetInitialList(ref arrStringResults, ref arrCountResults, this.arrExpectedParagraphs, this.arrParagraphStrings, this.arrTrackGraphics, this.arrColumnNumber, this.arrRowNumber, this.arrLngRangeEnd, this.arrPlaceInTable, arrLngInABorder, this.arrBorderColour, false, this.TestNumber);

                            PerfectItTests.Tables.TableOrder oHeadersOrder = new PerfectItTests.Tables.TableOrder();
                            oHeadersOrder.InputText = text;

                            oHeadersOrder.OnProgressUpdated += this.UpdateFormAction;
                            // The order check needs arrTableHeaderTracker from the header run just
                            // above, so the two calls must stay in this order. Its pattern
                            // replaces the header checker's.
                            this.RegexPattern = oHeadersOrder.GetInitialList(ref arrStringResults, ref arrCountResults, this.arrExpectedParagraphs, this.arrParagraphStrings, oHeaders.arrTableHeaderTracker);

                            break;

                        case 54:

                            PerfectItTests.CommentCheck checkFixes = new PerfectItTests.CommentCheck();
                            checkFixes.InputText = this.docTextForRegex;

                            checkFixes.OnProgressUpdated += this.UpdateFormAction;
                            checkFixes.oStyle = this.oStyle;

                            // Receives the upper-case first-word array instead of the plain one
                            // used by other tests.
                            this.RegexPattern = checkFixes.GetInitialList(ref arrStringResults, ref arrCountResults, this.arrStrUcaseFirstWordsSplit, this.arrParagraphStrings);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // The exception message, stack trace and test id are appended to ErrorLog and
                    // a debug entry is logged. The result arrays keep whatever state they had
                    // reached when the exception was thrown.
                    ErrorLog += "\r\n" + ex.Message + ex.StackTrace + " - " + this.TestNumber;
                    
                    string strMessageErrorInTest = "Error in test " + Convert.ToString(TestNumber) + "\r\n";
                    strMessageErrorInTest += "StackTrace = \r\n";
                    strMessageErrorInTest += ex.StackTrace + "\r\n";
                    me.LogDebug(strMessageErrorInTest);
                    this.HitError = true;
                }
            }

            // The instance takes the local arrays, which may be partly filled if a checker threw.
            this.arrResultsString = arrStringResults;
            this.arrResultsCount = arrCountResults;

            // A null count array from a checker is turned into empty string and count arrays.
            if (this.arrResultsCount == null)
            {
                this.arrResultsString = new string[0, 0];
                this.arrResultsCount = new int[0, 0];
            }

            // A result that is exactly 2x2 with zero in column 0 of both rows counts as no results
            // and becomes 0x0. Example: empty text leaves the default int[2,2] of zeros, so
            // arrResultsCount ends with Length 0. The string array is not inspected for this rule.
            if (this.arrResultsCount.GetUpperBound(0) == 1)
            {
                if (this.arrResultsCount.GetUpperBound(1) == 1)
                {
                    if (arrResultsCount[0,0] == 0)
                    {
                        if (this.arrResultsCount[1, 0] == 0)
                        {
                            this.arrResultsString = new string[0, 0];
                            this.arrResultsCount = new int[0, 0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a copy of the expected-paragraph codes with some codes remapped for the current
        /// test; the input array is left unchanged. It throws on a null array, so tests 35, 36 and
        /// 44 to 49 need arrExpectedParagraphs set.
        /// </summary>
        public int[] TransformToLocal(int[] arrExpectedParas)
        {
            int[] returnArray = new int[arrExpectedParas.Length];

            // first, copy in the ones we don't need to change
            for (int k = 0; k <= arrExpectedParas.GetUpperBound(0); k++)
            {
                returnArray[k] = arrExpectedParas[k];
            }

            // Index 0 is always copied unchanged, because remapping starts at 1.
            for (int i = 1; i <= arrExpectedParas.GetUpperBound(0); i++)
            {
                // Only codes 31 to 35 and 41 are remapped, and only for the tests named in each
                // branch. Example: for test 44, code 31 becomes 6 and 34 becomes 7. For test 49,
                // codes 31, 32, 33 and 41 become 12, while 34 and 35 stay.
                switch (returnArray[i])
                {
                    case 32:
                        switch (TestNumber)
                        {
                            case 48:
                                returnArray[i] = 12;
                                break;
                            case 35:
                                returnArray[i] = 10;
                                break;
                            case 49:
                                returnArray[i] = 12;
                                break;
                        }
                        break;
                    case 31:
                        switch (TestNumber)
                        {
                            case 44:
                            case 45:
                                returnArray[i] = 6;
                                break;
                            case 46:
                            case 47:
                                returnArray[i] = 6;
                                break;
                            case 48:
                                returnArray[i] = 12;
                                break;
                            case 49:
                                returnArray[i] = 12;
                                break;
                            case 35:
                                returnArray[i] = 12;
                                break;
                        }
                        break;
                    case 33:
                        if (TestNumber == 49)
                            returnArray[i] = 12;
                        break;
                    case 34:
                        switch (TestNumber)
                        {
                            case 35:
                                returnArray[i] = 10;
                                break;
                            case 44:
                            case 45:
                                returnArray[i] = 7;
                                break;
                        }
                        break;
                    case 35:
                        switch (TestNumber)
                        {
                            case 35:
                                returnArray[i] = 10;
                                break;
                            case 44:
                            case 45:
                                returnArray[i] = 6;
                                break;
                        }
                        break;
                    case 41:
                        if (TestNumber == 49)
                            returnArray[i] = 12;
                        break;
                }
            }

            return returnArray;
        }

        /// <summary>
        /// Builds the HTML for oTest's results. The run type argument and this instance's
        /// TestRunType property are each checked in different branches, as noted below.
        /// </summary>
        public string PresentResults(Configuration.TestRunTypes testRunType, Test oTest, bool Solriza, string docPath = "")
        {
            string strResults = string.Empty;

            // A non-empty pattern always produces the displayed results. Single-file runs then add
            // a line break after them.
            if (!string.IsNullOrEmpty(oTest.RegexPattern))
            {
                strResults += Results.DisplayResults(me, oTest, testRunType, Solriza, docPath);
                if (testRunType == Configuration.TestRunTypes.SingleFile)
                {
                    if (!string.IsNullOrEmpty(strResults)) strResults += "<br />";
                }
            }
            else if (TestRunType == Configuration.TestRunTypes.MultipleFile)
            {
                // Reached only with an empty pattern. This check reads this instance's
                // TestRunType, not the testRunType argument.
                strResults += "<p>No locations found.</p>";
            }
            else if (testRunType == Configuration.TestRunTypes.SingleFile)
            {
                // With an empty pattern but non-empty count results, single-file runs still show
                // them, formatted with this instance's TestRunType.
                if (oTest.arrResultsCount != null && oTest.arrResultsCount.Length > 0)
                {
                    strResults += Results.DisplayResults(me, oTest, TestRunType, Solriza, docPath);
                    if (testRunType == Configuration.TestRunTypes.SingleFile)
                    {
                        if (!string.IsNullOrEmpty(strResults)) strResults += "<br />";
                    }
                }
                else
                {
                    // No results at all: cycling or logOfFix always show the empty report. With no
                    // app type only tests 2, 9, 13 and 21 show it, and other app types show it for
                    // every test except 16, 18 and 23. If no branch matches, the method returns an
                    // empty string.
                    bool blnShowResults = false;
                    if (!oTest.cycleAllTests && !oTest.logOfFix)
                    {
                        if (appType == AppTestType.Nothing)
                        {
                            switch (oTest.TestNumber)
                            {
                                case 2:
                                case 9:
                                case 13:
                                case 21:
                                    blnShowResults = true;
                                    break;
                            }
                        }
                        else
                        {
                            blnShowResults = true;
                            switch (oTest.TestNumber)
                            {
                                case 16:
                                case 18:
                                case 23:
                                    blnShowResults = false;
                                    break;
                            }
                        }
                    }
                    else blnShowResults = true;

                    if (blnShowResults)
                    {
                        strResults += Results.DisplayResults(me, oTest, TestRunType, Solriza, docPath);
                        if (!string.IsNullOrEmpty(strResults)) strResults += "<br />";
                    }
                }
            }

            return strResults;
        }

        /// <summary>
        /// Test 36 and every unlisted id return the same sentence; only test 23 gets the longer
        /// two-table text.
        /// </summary>
        public string DescriptionForBonusLocations()
        {
            // Bonus locations are available on tests 23 and 36
            switch (TestNumber)
            {
                case 23:
                    return "The following tables show the fixes for each 'failure to list definition' and also the fixes for " +
                        "each 'sentence case decision' that differs from the document's first use.";
                case 36:
                    return "The table below lists the fixes for each 'sentence case decision' that differs from the " +
                        "document's first use.";
            }

            return "The table below lists the fixes for each 'sentence case decision' that differs from the document's first use.";
        }

        public string TestDescriptionForSelector(Configuration.TestTypes testType, bool checking)
        {
            // Example: checking true gives "TEST CHECKING: '<description>'. Options for FIXES
            // available.", while false gives "TEST FIXES: '<description>'. Options for FIXING
            // available.".
            string strCheckingOrFixing = (checking ? "CHECKING" : "FIXES");
            string strFixOrFixes = (checking ? "FIXES" : "FIXING");
            string strTraining = string.Format(@"TEST {0}: '{1}'. Options for {2} available.",
                strCheckingOrFixing,
                testType.SelectorDescription,
                strFixOrFixes);

            // from here on, some are training set specific
            if (testType == Configuration.TestTypes.StylePoints)
            {
                if (oStyle != null)
                {
                    if (oStyle.Settings != null)
                    {
                        // The override depends on both the testType argument and this instance's
                        // own TestNumber being 14.
                        if (TestNumber == 14)
                        {
                            bool blnDefault = true;
                            // Empty entries in column 1 are skipped. The first non-empty entry
                            // that differs from the default wording keeps the generic label. No
                            // rows, or only default or empty rows, switch to the spelled-out
                            // numbers label.
                            for (int i = 0; i <= oStyle.Settings.GetUpperBound(0); i++)
                            {
                                if (string.IsNullOrEmpty(oStyle.Settings[i, 1])) { }
                                else if (oStyle.Settings[i, 1] != "Only for numbers from 1 to 9 and if "
                                        + "the number begins a sentence.")
                                {
                                    blnDefault = false;
                                    break;
                                }
                            }

                            if (blnDefault == true)
                                strTraining = "TEST CHECKING: 'Checking: Numbers that " +
                                    "are spelled out'.";
                        }
                    }
                }
            }
            else if (testType == Configuration.TestTypes.OxfordComma)
            {
                if (oStyle != null)
                {
                    if (oStyle.Settings != null)
                    {
                        if (TestNumber == 39)
                        {
                            for (int i = 0; i <= oStyle.Settings.GetUpperBound(0); i++)
                            {
                                // The first row named as the Oxford comma setting decides the
                                // label, and the loop stops there. Only "Prefer Use" in column 3
                                // replaces the generic text.
                                if (oStyle.Settings[i, 0] == "Oxford comma setting")
                                {
                                    if (oStyle.Settings[i, 3] == "Prefer Use")
                                        strTraining = "TEST CHECKING: 'University Serial Comma (other " +
                                            "instances). For use where style preference is to use Oxford commas, and " +
                                            "previously get results (even where there are no " +
                                            "issues) so can then see if any instances of missing " +
                                            "or incorrect Oxford commas'.";
                                    break;
                                }

                            }
                        }
                    }
                }
            }
            else if (testType == Configuration.TestTypes.AdditionalTasks)
            {
                // Additional tasks show their selector description on its own, without the
                // CHECKING or FIXES wrapper.
                strTraining = testType.SelectorDescription;
            }

            return strTraining;
        }

        /// <summary>
        /// Builds labels for ids 1 to 60 using the casts from each id; index 0 is left null.
        /// </summary>
        public string[] TestDescriptionsForSelector(bool checking)
        {
            string[] arrDescriptions = new string[61];

            for (int i = 1; i < 61; i++)
            {
                arrDescriptions[i] = TestDescriptionForSelector((TorvoTor.PerfectIt.Core.Configuration.TestTypes)i, checking);
            }

            return arrDescriptions;
        }

        /// <summary>
        /// StartTest does not clear this before a run, so a case that assigns nothing keeps the
        /// previous value. PresentResults treats any non-empty value as results found.
        /// </summary>
        public string RegexPattern = string.Empty;
        /// <summary>
        /// Filled by test 21 or by the first abbreviation, phrase or bullet test that needs it,
        /// then reused by later tests on this instance.
        /// </summary>
        public string ListOfAllAcronyms;
        /// <summary>
        /// Set by callers running every test in turn. It allows the hyphen and sentence caches to
        /// be reused and forces empty reports to be shown.
        /// </summary>
        public bool cycleAllTests = false;
        /// <summary>
        /// Acronym definitions shared across tests. They are rebuilt when missing or holding a
        /// single element.
        /// </summary>
        public string[,] arrAcronymDefinitions;
        /// <summary>
        /// Definitions list produced for tests 35, 36 and 49 and passed to their capitals pass.
        /// </summary>
        public string strDefinedPhrases;
        /// <summary>
        /// Phrases found in capitals. While it is non-empty, tests 36, 49, 46 and 47 skip their own
        /// capitals pass.
        /// </summary>
        public string strPhrasesInCaps;

        /// <summary>
        /// Collects the message and stack trace of each exception caught in StartTest, and anything
        /// the hyphenation checker appends, across runs.
        /// </summary>
        public string ErrorLog = string.Empty;
        /// <summary>
        /// Final results of the last StartTest call: either the checker's arrays or 0x0 arrays when
        /// nothing was found.
        /// </summary>
        public string[,] arrResultsString;
        public int[,] arrResultsCount;
        
        /// <summary>
        /// Per-document input arrays, from here to arrAsposeFigures, that StartTest forwards
        /// unchanged to the checkers that use them. Callers must fill the ones a test needs before
        /// calling StartTest.
        /// </summary>
        public int[] arrExpectedParagraphs;
        public string[] arrStrFirstWordsSplit;
        public string[] arrStrUcaseFirstWordsSplit;
        public string[] arrParagraphStrings;
        public string[] arrStringFontName;
        public int[] arrHeaderNumbers;
        public int[,] arrTableNoAndHeading;
        public bool[] arrOutsideBorder;
        public int[] arrLngParaStop;
        public int[] arrLngParaTableCell;
        public bool[] arrBlnBoldBullet;
        public int[] arrParaPunctuationCode;
        public int[] arrLngTypeOfCharacter;
        public int[] arrIntRangeCountWords;
        public bool[] arrBlnNumeric;
        public int[] arrColumnNumber;
        public int[] arrRowNumber;
        public int[] arrPlaceInTable;
        public int intNumberOfTablesInDoc;
        public bool[] arrBlnColouredCell;
        public bool[] arrBorderColour;
        public int[] arrLngInABorder;
        public int[] arrLngRangeEnd;
        public int[] arrTrackGraphics;
        public int[] arrAsposeFigures;
        

        /// <summary>
        /// Set by tests 37 and 38 and left on the instance after the run.
        /// </summary>
        public PerfectItTests.LongSentencesBase oLongSentences;

        /// <summary>
        /// Returns an overall progress percentage. Each selected test has an equal share, and the
        /// running test adds part of its share in proportion to the errors it has handled.
        /// arrTestsSelected must have at least 58 entries because ids 1 to 57 are read.
        /// </summary>
        public int UpdateProgress(double FunctionChooser, double iErrorInFunction, double intCountTotalErrorsFoundInTest, bool[] arrTestsSelected)
        {
            double dblProportionPerTest;

            // first, need to know the proportion per test

            double dblTotalTestsSelected = 0;
            // Id 57 always counts toward the total, selected or not. Example: ids 1, 2, 9 and 13
            // selected gives 4 + 1 = 5 tests, so each test's share is 20.
            for (int k = 1; k <= 57; k++)
            {
                if (arrTestsSelected[k]) dblTotalTestsSelected++;
                else if (k == 57) dblTotalTestsSelected++;
            }

            if (dblTotalTestsSelected > 0) dblProportionPerTest = 100 / dblTotalTestsSelected;
            else dblProportionPerTest = 0;

            double dblTestsCompletedSoFar = 0;

            // calc how many tests have been completed
            for (int k = 1; k <= 57; k++)
            {
                // Counts selected ids up to and including FunctionChooser. Continuing the example,
                // FunctionChooser 9 counts ids 1, 2 and 9, giving 3 completed tests, or 60.
                if (k <= FunctionChooser)
                {
                    if (arrTestsSelected[k]) dblTestsCompletedSoFar++;
                }
                else
                {
                    break;
                }
            }

            // The partial share is errors handled divided by total errors plus one. Example: 2 of
            // 3 gives 2 / 4 * 20 = 10, so the method returns 70. No errors handled adds nothing.
            if (iErrorInFunction > 0)
                dblProportionPerTest = (iErrorInFunction / (intCountTotalErrorsFoundInTest + 1)) * dblProportionPerTest;
            else dblProportionPerTest = 0;


            double dblNrToReturn = 0;

            if (dblTotalTestsSelected > 0)
                dblNrToReturn = (dblTestsCompletedSoFar / dblTotalTestsSelected * 100) + dblProportionPerTest;

            // The cast truncates, so 69.9 becomes 69.
            return (int)dblNrToReturn;

        }

        /// <summary>
        /// Builds an HTML summary with one paragraph per test row that has locations. Row i of each
        /// array is test id i; counts come from column 2 for totals, columns 0 and 1 for the two
        /// bar counts, and columns 0 and 1 of the fixed array added together. Both arrays need at
        /// least 57 rows.
        /// </summary>
        public string LogSummary(int[,] arrCountTotalLocations, int[,] arrCountFixedLocations, bool Solriza, int wordCount, DateTime startTime, DateTime endTime)
        {
            string strName = ProgramProperties.PerfectItName(Solriza);
            string strMessage = @"<h3>" + strName.ToUpper() + @" SUMMARY</h3>";

            // The time line is added only with a non-zero word count and both times set.
            if (wordCount != 0 && startTime != DateTime.MinValue && endTime != DateTime.MinValue)
            {
                TimeSpan elapsed = endTime - startTime;
                // Rounded up, so 61 seconds shows as 2 minutes and a zero span as 0 minutes.
                int iMinutes = (int)Math.Ceiling(elapsed.TotalMinutes);

                string strPlural = @" minutes";
                if (iMinutes == 1)
                    strPlural = @" minute";

                strMessage += @"<p>Processing time: " + iMinutes + strPlural + @" for analysing " + Convert.ToString(wordCount) + @" words</p>";
            }

            // Covers ids 0 to 56 only, and rows with no total locations are skipped.
            for (int i = 0; i < 57; i++)
            {
                int iTotalLocations = arrCountTotalLocations[i, 2];
                if (iTotalLocations > 0)
                {
                    // vars
                    int iAboveBar = arrCountTotalLocations[i, 0];
                    int iEqualBar = arrCountTotalLocations[i, 1];
                    int iFixedLocations = arrCountFixedLocations[i, 0] + arrCountFixedLocations[i, 1];

                    // Swaps the two bar counts so that iAboveBar is never larger than iEqualBar.
                    // Some formats below print only the larger one.
                    if (iEqualBar < iAboveBar)
                    {
                        int iSwap = iAboveBar;
                        iAboveBar = iEqualBar;
                        iEqualBar = iSwap;
                    }

                    string strClosingP, strSpan1, strSpan2, strSpan3;
                    strClosingP = @".";
                    strSpan1 = @"location";
                    strSpan2 = @" location";
                    strSpan3 = @" location";

                    if (iTotalLocations != 1)
                        strSpan1 += @"s";
                    if (iEqualBar + iAboveBar != 1)
                        strSpan2 += @"s";
                    // Any fixed count other than 1, including 0, adds the note about the selector
                    // range.
                    if (iFixedLocations != 1)
                    {
                        strSpan3 += @"s";
                        strClosingP = @" (any others were outside the selector range for counting).";
                    }

                    // Built only to read DisplayName for this id.
                    Test oTest = new Test(me, (TorvoTor.PerfectIt.Core.Configuration.TestTypes) i, Configuration.TestRunTypes.SingleFile, string.Empty);

                    // Ids not listed in any case, such as 0, 5, 10 and 11, produce no paragraph
                    // even when they have locations.
                    switch (i)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 6:
                        case 9:
                        case 12:
                        case 13:
                        case 19:
                        case 21:
                        case 35:
                        case 36:
                        case 44:
                        case 45:
                        case 46:
                        case 47:
                        case 48:
                        case 49:
                            // Example: totals 4 with bar counts 2 and 1 and one fix gives "4 other
                            // locations, at or above the bar: 3 locations, fixed: 1 location.".
                            if (iTotalLocations != 1)
                                strSpan1 = @"other locations";
                            else
                                strSpan1 = @"other location";

                            string strBarTotal = Convert.ToString(iAboveBar + iEqualBar);

                            strMessage += @"<p>Possible <b>" + oTest.TestType.DisplayName + "</b> " + strName + @" locations for this document: " + iTotalLocations + " " +
                                strSpan1 + @", at or above the bar: " + strBarTotal + strSpan2 + @", fixed: " + iFixedLocations + strSpan3 + strClosingP + @"</p>";
                            break;

                        case 29:
                        case 54:
                            // Tests 29 and 54 print the larger bar count as their location count
                            // and leave out the total and the bar figure.
                            if (iEqualBar != 1)
                                strSpan1 = @"locations";
                            else
                                strSpan1 = @"location";

                            strMessage += @"<p>Possible <b>" + oTest.TestType.DisplayName + "</b> " + strName + @" locations for this document: " + iEqualBar + " " +
                                strSpan1 + @", fixed: " + iFixedLocations + strSpan3 + strClosingP + @"</p>";
                            break;

                        case 7:
                        case 8:
                        case 14:
                        case 16:
                        case 17:
                        case 18:
                        case 20:
                        case 23:
                        case 25:
                        case 27:
                        case 31:
                        case 33:
                        case 39:
                        case 41:
                        case 42:
                        case 51:
                        case 59:
                            // This group prints only the larger bar count as "at or above the
                            // bar", not the sum used above.
                            strMessage += @"<p>Possible <b>" + oTest.TestType.DisplayName + "</b> " + strName + @" locations for this document: " + iTotalLocations + " " +
                                strSpan1 + @", at or above the bar: " + iEqualBar + strSpan2 + @", fixed: " + iFixedLocations + strSpan3 + strClosingP + @"</p>";
                            break;

                        case 50:
                        case 52:
                            strMessage += @"<p>Possible <b>" + oTest.TestType.DisplayName + "</b> " + strName + @" locations in tables for this document: " + iTotalLocations + " " +
                                strSpan1 + @", at or above the bar: " + iEqualBar + strSpan2 + @", fixed: " + iFixedLocations + strSpan3 + strClosingP + @"</p>";
                            break;
                    }
                }
            }

            // clean up end of strMessage
            strMessage += @"<p style='color:red'>(<span style='font-style:italic;'>For the following tests you can fix all current locations, but you should not fix " +
                    strName + @" without checking each individual location:</span> Tests 10,11,15,18-19,37-38,40,41,43,50-52,54,55)</p>";
            // Strips any empty paragraph tags from the finished message.
            strMessage = strMessage.Replace(@"<p></p>", string.Empty);
            return strMessage;
        }

        /// <summary>
        /// Tells whether result group iGroup counts as a bespoke entry. Each test reads a different
        /// column of arrCountResults. Example: test 13 with arrCountResults[iGroup, 5] equal to 3
        /// gives true. Tests 8 and 14 always give true, and every other id gives false.
        /// </summary>
        public bool IsItBespoke(int[,] arrCountResults, int iGroup)
        {
            bool blnToReturn = false;
            switch (TestNumber)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 6:
                case 12:
                case 21:
                    // For this group only an exact value of 1 in column 2 counts.
                    if (arrCountResults[iGroup, 2] == 1)
                        blnToReturn = true;
                    break;
                case 9:
                case 19:
                case 20:
                case 35:
                case 42:
                    if (arrCountResults[iGroup, 3] > 0)
                        blnToReturn = true;
                    break;
                case 13:
                    if (arrCountResults[iGroup, 5] > 0)
                        blnToReturn = true;
                    break;
                case 44:
                case 45:
                case 46:
                case 47:
                    if (arrCountResults[iGroup, 4] > 0)
                        blnToReturn = true;
                    break;
                case 36:
                    if (arrCountResults[iGroup, 6] > 0)
                        blnToReturn = true;
                    break;
                case 8:
                case 14:
                    blnToReturn = true;
                    break;
                case 5:
                    break;
                case 7:
                    break;
                case 10:
                    break;
                case 11:
                    break;
                case 15:
                    break;
                case 16:
                    break;
                case 17:
                    break;
                case 18:
                    break;
                case 37:
                    break;
                case 38:
                    break;
                case 39:
                    break;
                case 40:
                    break;
                case 41:
                    break;
                case 43:
                    break;
                default:
                    blnToReturn = false;
                    break;
            }

            return blnToReturn;
        }

        /// <summary>
        /// Reads the comment for result group iGroup from the column CommentIndex chooses. It
        /// returns an empty string for null arrays or empty entries.
        /// </summary>
        public string GetComment(int iGroup, string[,] arrStringResults, bool includeExceptFor)
        {
            string strComment = string.Empty;
            if (arrStringResults != null)
            {
                int iIndex = CommentIndex();
                if (!string.IsNullOrEmpty(arrStringResults[iGroup, iIndex]))
                {
                    strComment = arrStringResults[iGroup, iIndex];
                    if (!includeExceptFor)
                    {
                        string strQuote = Convert.ToString(Convert.ToChar(34));
                        // Removes each ' changes "..."' clause, stopping at the first closing
                        // quote. Example: 'Kept changes "x-y" in titles' becomes 'Kept in titles'.
                        strComment = System.Text.RegularExpressions.Regex.Replace(strComment, @" changes " + strQuote + ".*?" + strQuote, string.Empty);
                    }
                }
            }

            return strComment;
        }

        /// <summary>
        /// Stores a copy of commentToWrite in the comment column for iGroup. Null or empty comments
        /// leave the existing entry unchanged.
        /// </summary>
        public void WriteToComment(int iGroup, ref string[,] arrStringResults, string commentToWrite)
        {
            if (arrStringResults != null)
            {
                int iIndex = CommentIndex();
                if (!string.IsNullOrEmpty(commentToWrite))
                    arrStringResults[iGroup, iIndex] = string.Copy(commentToWrite);
            }
        }

        /// <summary>
        /// Gives the column of the string results that holds a group's comment: 2, 3, 4 or 5 for
        /// the listed tests and 0 for every other id.
        /// </summary>
        public int CommentIndex()
        {
            int iToReturn = 0;
            switch (TestNumber)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                case 12:
                case 14:
                case 16:
                case 17:
                case 20:
                case 21:
                case 42:
                    iToReturn = 2;
                    break;
                case 13:
                case 19:
                    iToReturn = 5;
                    break;
                case 9:
                    iToReturn = 4;
                    break;
                case 35:
                    iToReturn = 3;
                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 10:
                    break;
                case 11:
                    break;
                case 15:
                    break;
                case 18:
                    break;
            }

            return iToReturn;
        }

        public void BringTogetherAbbrevDefinitions()
        {
        }

    }

}
