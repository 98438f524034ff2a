/*
 * Runs cleanup and find passes over a Word document through the Word interop object model, and
 * records matched ranges and per-item change counts in shared arrays. RunCleanupList maps each
 * enabled setting to a row index. For that row it either edits the document at once, through
 * StorySearcher and RunCleanTest or a document-wide call, or writes find patterns into four
 * pattern tables. It then calls FindMatches four times with FunctionChooser at 60 to run those
 * tables. FindMatches reorders the pattern rows, hands each non-empty pattern to SearchLoop over
 * the whole document or over chosen story ranges, and outside cleanup mode prunes overlapping
 * matches between rows. The row index gblnPositionOne, the count arrays, blnSelectionSearch and
 * FunctionChooser are shared state, so gblnPositionOne must be set before any per-item method
 * runs.
 */
using JetBrains.Annotations;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Preferences;
using System;
using System.Globalization;
using Word = Microsoft.Office.Interop.Word;

namespace IxvoTro
{
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;

    public partial class WildcardFR
    {
        /// <summary>
        /// The logger.
        /// </summary>
        [NotNull]
        private readonly ILoggerService logger;

        /// <summary>
        /// Backing field for HitError. RunCleanTest passes it by reference to RemoveTrailingSpaces,
        /// so that method writes it directly rather than through the property.
        /// </summary>
        private bool _boolHitError;

        /// <summary>
        /// Only stores the logger. WordApp, docTesting, oStyle, the result arrays and docRange must
        /// all be assigned by the caller before any search or cleanup method runs, because nothing
        /// here checks them for null.
        /// </summary>
        public WildcardFR([NotNull] ILoggerService logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Used only for its Selection, which the loops search and edit in place of their own range
        /// when blnSelectionSearch is true.
        /// </summary>
        [NotNull]
        public Word.Application WordApp { get; set; }

        /// <summary>
        /// The document every pass works on. Its StoryRanges feed the story loops, Content.End
        /// bounds the space searches, and its Revisions and ShowRevisions are read and toggled by
        /// the cleanup methods.
        /// </summary>
        [NotNull]
        public Word.Document docTesting { get; set; }

        /// <summary>
        /// Supplies three things. FindReplace is the pattern table that FindMatches reads and
        /// reorders in place. BespokeExists gates the search outside cleanup mode. Settings is the
        /// grid whose rows name the cleanup items and hold, in column 1, a per-item value such as
        /// the highlight colour.
        /// </summary>
        [NotNull]
        public StyleResults oStyle { get; set; }

        /// <summary>
        /// FindMatches checks this array for any nonzero entry and replaces it with a fresh
        /// 300-element array when every entry is zero.
        /// </summary>
        [NotNull]
        public int[] arrExpected { get; set; }

        [NotNull]
        public UserPreferences oPrefs { get; set; }

        [NotNull]
        public SectionsOfDocument oSections { get; set; }

        /// <summary>
        /// Has one row per FindReplace row and 500 columns, and is reallocated by each FindMatches
        /// call. Each cell holds a matched range or null; the duplicate pass nulls cells and then
        /// compacts the row.
        /// </summary>
        [NotNull]
        public Word.Range[,] arrMainMatches;

        /// <summary>
        /// Rows line up with the pattern rows. RunCleanupList writes the setting name into column 0
        /// of the item's row, and the duplicate pass in FindMatches compares rows by their column 1
        /// values.
        /// </summary>
        [NotNull]
        public string[,] arrStringResults;

        /// <summary>
        /// Column 0 is the per-row match count, which the duplicate pass decrements and
        /// RunCleanupList sets to 1 for each item it runs. Column 3 collects how many changes each
        /// cleanup method made. FindMatches does not allocate this array in cleanup mode, so it
        /// must already exist with a row for every cleanup item before RunCleanupList runs.
        /// </summary>
        [NotNull]
        public int[,] arrCountResults;

        /// <summary>
        /// FindMatches sets this to 14 when it is still 0.
        /// </summary>
        public int gbLngWordVer { get; set; }

        /// <summary>
        /// The value 60 puts the class in cleanup mode. FindMatches then always searches and keeps
        /// the existing result arrays, skipping the duplicate pass and the final SlideArraysAlong
        /// call, and the formatting loops widen their range to docRange. RunCleanupList sets it to
        /// 60 and leaves it there afterwards.
        /// </summary>
        public int FunctionChooser { get; set; }

        /// <summary>
        /// Read only in cleanup mode: false makes FindMatches load arrFindReplaceStraight into
        /// oStyle.FindReplace. Any FunctionChooser value other than 60 forces it back to true.
        /// </summary>
        public bool searchWild { get; set; }

        /// <summary>
        /// The range each cleanup loop resets its working range to when FunctionChooser is 60. It
        /// must be assigned before those loops run in that mode.
        /// </summary>
        public Word.Range docRange { get; set; }

        /// <summary>
        /// Progress callback. FindMatches calls it once with (0, last row index, 100) before
        /// searching, then with count 1 before each row.
        /// </summary>
        public delegate void UpdateFormHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);

        public event UpdateFormHandler UpdateForm;

        /// <summary>
        /// The space loops set this to true after a second COM failure in one call or after an
        /// unexpected exception. RemoveTrailingSpaces instead overwrites it with its own result
        /// combined with the old value.
        /// </summary>
        public bool HitError
        {
            get
            {
                return _boolHitError;
            }
            set
            {
                _boolHitError = value;
            }
        }

        /// <summary>
        /// When true, finds run through WordApp.Selection instead of the range itself. Story loops
        /// clear it for text-frame and footnote stories and put the saved value back after each
        /// story.
        /// </summary>
        public bool blnSelectionSearch { get; set; } = false;

        /// <summary>
        /// Row index of the cleanup item being processed. RunCleanupList sets it; every pattern
        /// writer and cleanup loop uses it to pick the row in the pattern tables, arrCountResults
        /// and Settings.
        /// </summary>
        private int gblnPositionOne;

        /// <summary>
        /// The pattern writers fill one row per cleanup item in these tables, with the find text in
        /// column 0 and the replacement in column 1. FindMatches uses this first table in place of
        /// oStyle.FindReplace when searchWild is false.
        /// </summary>
        [NotNull]
        public string[,] arrFindReplaceStraight;
        /// <summary>
        /// Second wild table. RunCleanupList copies it into oStyle.FindReplace for the second
        /// FindMatches pass.
        /// </summary>
        [NotNull]
        public string[,] arrSecondFindReplaceWild;
        /// <summary>
        /// Second straight table. It is moved into arrFindReplaceStraight for the fourth and last
        /// FindMatches pass.
        /// </summary>
        [NotNull]
        public string[,] arrSecondFindReplaceStraight;

        public CleanupChoice cleanFunctions;

        /// <summary>
        /// Selects what StorySearcher and RunCleanTest do with each story. OnlyCheckChanges,
        /// CheckAll, HighlightChanges, CountChanges and the field, hyperlink, hidden-to-visible,
        /// colour, bookmark and table-shading values run on every story type. The remaining seven
        /// values run only on main-text, text-frame and footnote stories.
        /// </summary>
        public enum CleanupChoice
        {
            ChangeAutoTextToPlainTextInWordFieldsLoop,
            RemoveHyperlinksLoop,
            ChangeHiddenTextToVisible,
            ReplaceFontColourToBlack,
            RemoveBookmarksLoop,
            ChangeAllCapsToUppercaseText,
            RemoveTableShadingLoop,
            RemoveHighlightingLoop,
            ReplaceUnderliningToItalicsLoop,
            RemoveMultipleSpacesLoop,
            RemoveSpaceBeforePunctuationLoop,
            OnlyCheckChanges,
            CheckAll,
            HighlightChanges,
            CountChanges,
            RemoveHiddenText,
            RemoveTrailingSpaces
        }

        /// <summary>
        /// Runs every non-empty row of oStyle.FindReplace through SearchLoop and fills
        /// arrMainMatches, and outside cleanup mode arrStringResults and arrCountResults.
        /// allowUserVerify and strTitle go straight through to SearchLoop. blnStorySearch chooses
        /// between one search of the whole document range and a walk over chosen story ranges.
        /// </summary>
        public void FindMatches(bool allowUserVerify, bool blnStorySearch, string strTitle)
        {
            // Outside cleanup mode, the search runs only when the style has bespoke patterns.
            bool FindExec = oStyle.BespokeExists;
            SearchFunctions oStyleChecking = new SearchFunctions();

            var FunctionChooser = this.FunctionChooser;

            // In cleanup mode the search always runs. When searchWild is false, the straight table
            // replaces oStyle.FindReplace, and that assignment is still in place after the method
            // returns.
            if (FunctionChooser == 60)
            {
                FindExec = true;

                if (!searchWild)
                {
                    oStyle.FindReplace = arrFindReplaceStraight;
                }
            }
            else searchWild = true;

            if (FindExec == true)
            {
                // A table with no rows has an upper bound of -1, so an empty table ends the method
                // here with nothing changed.
                if (oStyle.FindReplace.GetUpperBound(0) == -1) FindExec = false;
            }

            if (FindExec == true)
            {
                Ranges findMatch = new Ranges(logger);
                findMatch.docTesting = docTesting;
                bool blnAtLeastOne = false;

                for (int i = 0; i <= arrExpected.GetUpperBound(0); i++)
                {
                    if (arrExpected[i] != 0)
                    {
                        blnAtLeastOne = true;
                        break;
                    }
                }

                // The new array always has 300 entries, whatever length the old one had.
                if (blnAtLeastOne == false) arrExpected = new int[300];

                #region Word versions
                if (gbLngWordVer == 0) gbLngWordVer = 14;
                #endregion

                #region Make sure none of the found texts are substrings of other expressions
                // Holds one row during a swap, sized to the column count of FindReplace, which is
                // 5 for the cleanup tables.
                string[] arrTemp = new string[oStyle.FindReplace.GetUpperBound(1) + 1];
                // Moves each row whose find text contains another row's text ahead of that row.
                // For example, with row 0 'ab' and row 1 'abc', pass i = 0 finds 'abc' at j = 1
                // and swaps the two rows so 'abc' comes first. iFil then becomes 1, so a later
                // swap moves 'ab' from its new place. strFil stays fixed for each i, while j keeps
                // reading the live table.
                for (int i = 0; i <= oStyle.FindReplace.GetUpperBound(0); i++)
                {
                    int iFil = i;
                    if (!string.IsNullOrEmpty(oStyle.FindReplace[i, 0]))
                    {
                        string strFil = string.Copy(oStyle.FindReplace[i, 0]);
                        for (int j = 0; j <= oStyle.FindReplace.GetUpperBound(0); j++)
                        {
                            int jFil = j;
                            if (!string.IsNullOrEmpty(oStyle.FindReplace[j, 0]))
                            {
                                string strCont = string.Copy(oStyle.FindReplace[j, 0]);
                                // This test also skips a row compared with itself, since any text
                                // contains itself and would otherwise swap with its own row.
                                if (strFil != strCont)
                                {
                                    if (strCont.IndexOf(strFil) > -1)
                                    {
                                        #region Swap the rows
                                        // Swaps every column and turns null cells into empty
                                        // strings, so after a swap neither row has a null cell.
                                        for (int k = 0; k <= arrTemp.GetUpperBound(0); k++)
                                        {
                                            if (!string.IsNullOrEmpty(oStyle.FindReplace[iFil, k])) arrTemp[k] = string.Copy(oStyle.FindReplace[iFil, k]);
                                            else arrTemp[k] = string.Empty;

                                            if (!string.IsNullOrEmpty(oStyle.FindReplace[jFil, k])) oStyle.FindReplace[iFil, k] = string.Copy(oStyle.FindReplace[jFil, k]);
                                            else oStyle.FindReplace[iFil, k] = string.Empty;

                                            if (!string.IsNullOrEmpty(arrTemp[k])) oStyle.FindReplace[jFil, k] = string.Copy(arrTemp[k]);
                                            else oStyle.FindReplace[jFil, k] = string.Empty;
                                        }

                                        iFil = j;
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                #region Try to find the matches
                int intWhichToCheck = 0;
                // intMin is the column count of arrMainMatches, so at most 500 ranges can be kept
                // per pattern row.
                int intMin = 500;

                int intMax = oStyle.FindReplace.GetUpperBound(0);

                var FunctionChooser2 = this.FunctionChooser;
                // In cleanup mode the result arrays are kept, so counts already written by the
                // cleanup methods survive the pattern passes.
                if (FunctionChooser2 != 60)
                {
                    arrStringResults = new string[intMax + 1, 4];
                    arrCountResults = new int[intMax + 1, 4];
                }

                // Row k of arrMainMatches belongs to FindReplace row k, because both have intMax +
                // 1 rows.
                arrMainMatches = new Word.Range[intMax + 1, intMin];
                if (UpdateForm != null)
                {
                    UpdateForm(0, intMax, 100);
                }

                for (int k = 0; k <= intMax; k++)
                {
                    if (UpdateForm != null)
                    {
                        UpdateForm(1, 0, 0);
                    }

                    #region Setup find for this search
                    // Empty rows are skipped entirely and do not advance intWhichToCheck.
                    if (!string.IsNullOrEmpty(oStyle.FindReplace[k, 0]))
                    {
                        string strFindReplace = oStyle.FindReplace[k, 0];

                        // Deal with all the wild cards
                        string[,] arrChecking = oStyleChecking.PatternFormats(strFindReplace);
                        strFindReplace = oStyleChecking.PatternWithoutFormatting(strFindReplace);

                        string strWildTemp = string.Copy(strFindReplace);

                        // When the locale's list separator is not a comma, a comma written as
                        // '<trash,>' becomes '<trash' plus the separator plus '>', for example
                        // '<trash;>' under a semicolon locale. Word's wildcard count syntax {n,m}
                        // expects that separator. Only a comma sitting exactly between '<trash'
                        // and '>' is changed.
                        string strChange = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                        if (strChange != ",")
                        {
                            Regex reggie2 = new Regex("(?<=\\<trash)\\,(?=\\>)");
                            strWildTemp = reggie2.Replace(strWildTemp, delegate (Match puntuador)
                            {
                                string strTemp = puntuador.ToString();
                                string strListSep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                                strTemp = strTemp.Replace(",", strListSep);
                                return strTemp;
                            });
                        }
                        #endregion

                        #region Perform search
                        // With blnStorySearch false, one SearchLoop call covers the whole main
                        // document range; with true, StoryRanges is walked instead.
                        if (blnStorySearch == false)
                        {
                            SearchLoop(findMatch, strWildTemp, intWhichToCheck, k, arrChecking, allowUserVerify, intMin,
                                        strTitle, docTesting.Range(Type.Missing, Type.Missing));
                        }
                        else
                        {
                            // StoryRanges yields the first story of each type, and the
                            // NextStoryRange chain reaches the linked stories of that type. Only
                            // main-text, text-frame and footnote stories are searched; every other
                            // story type is skipped.
                            foreach (Word.Range wrdStory in docTesting.StoryRanges)
                            {
                                bool blnRunNext = false;
                                bool blnSelecSearch = blnSelectionSearch;

                                switch (wrdStory.StoryType)
                                {
                                    case Microsoft.Office.Interop.Word.WdStoryType.wdMainTextStory:
                                        blnRunNext = true;
                                        break;
                                    case Microsoft.Office.Interop.Word.WdStoryType.wdTextFrameStory:
                                    case Microsoft.Office.Interop.Word.WdStoryType.wdFootnotesStory:
                                        // Text-frame and footnote stories are searched through
                                        // their own range, never the Selection. The saved flag is
                                        // restored once the story and its chain are done.
                                        blnSelectionSearch = false;
                                        blnRunNext = true;
                                        break;
                                    default:
                                        blnRunNext = false;
                                        break;
                                }

                                if (blnRunNext == true)
                                {
                                    SearchLoop(findMatch, strWildTemp, intWhichToCheck, k, arrChecking, allowUserVerify, intMin,
                                            strTitle, wrdStory);

                                    Word.Range rngNextStory = wrdStory.NextStoryRange;
                                    while (rngNextStory != null)
                                    {
                                        SearchLoop(findMatch, strWildTemp, intWhichToCheck, k, arrChecking, allowUserVerify, intMin,
                                                    strTitle, rngNextStory);
                                        rngNextStory = rngNextStory.NextStoryRange;
                                    }
                                }
                                this.blnSelectionSearch = blnSelecSearch;
                            }
                        }
                        #endregion

                        var FunctionChooser3 = this.FunctionChooser;
                        // intWhichToCheck counts searched rows only outside cleanup mode; in
                        // cleanup mode every SearchLoop call receives 0.
                        if (FunctionChooser3 != 60) intWhichToCheck = intWhichToCheck + 1;
                    }
                }

                var FunctionChooser4 = this.FunctionChooser;
                // The duplicate pass runs only outside cleanup mode, and only when at least one
                // row has a positive count in column 0.
                if (arrCountResults != null && FunctionChooser4 != 60)
                {
                    bool blnAtLeastOne2 = false;
                    for (int i = 0; i <= arrCountResults.GetUpperBound(0); i++)
                    {
                        if (arrCountResults[i, 0] > 0)
                        {
                            blnAtLeastOne2 = true;
                            break;
                        }
                    }

                    if (blnAtLeastOne2 == true)
                    {
                        #region Check for duplicates
                        // Compares each row that has a column 0 string with every later row. Rows
                        // with equal column 1 strings are checked for clashing ranges; two null
                        // values also count as equal.
                        for (int bckupCounter = 0; bckupCounter <= arrStringResults.GetUpperBound(0); bckupCounter++)
                        {
                            if (arrStringResults[bckupCounter, 0] != null)
                            {
                                for (int innerCounter = bckupCounter + 1; innerCounter <= arrStringResults.GetUpperBound(0); innerCounter++)
                                {
                                    if (arrStringResults[bckupCounter, 1] == arrStringResults[innerCounter, 1])
                                    {
                                        #region Check for and remove duplicates
                                        bool nextSearch = false;
                                        int intWhichBlank = innerCounter;
                                        // Two ranges clash when they share a start or an end, and
                                        // the longer text is kept. The shorter cell is nulled and
                                        // its row's count in column 0 drops by one; on equal
                                        // lengths the later row loses. For example, ranges 10–15
                                        // and 10–20 share a start, so the 5-character one goes.
                                        for (int x = 0; x <= arrMainMatches.GetUpperBound(1); x++)
                                        {
                                            for (int y = 0; y <= arrMainMatches.GetUpperBound(1); y++)
                                            {
                                                if (arrMainMatches[innerCounter, y] != null
                                                    && arrMainMatches[bckupCounter, x] != null)
                                                {
                                                    if (arrMainMatches[bckupCounter, x].Start == arrMainMatches[innerCounter, y].Start
                                                        || arrMainMatches[bckupCounter, x].End == arrMainMatches[innerCounter, y].End)
                                                    {
                                                        int intInner = y;
                                                        intWhichBlank = innerCounter;

                                                        if (arrMainMatches[innerCounter, y].Text.Length > arrMainMatches[bckupCounter, x].Text.Length)
                                                        {
                                                            intWhichBlank = bckupCounter;
                                                            intInner = x;
                                                        }
                                                        arrMainMatches[intWhichBlank, intInner] = null;

                                                        arrCountResults[intWhichBlank, 0]--;
                                                        // nextSearch records that the blanked cell left a
                                                        // gap next to a cell that is still set, so the row
                                                        // needs compacting afterwards.
                                                        if (nextSearch == false && intInner > 0
                                                            && arrMainMatches[intWhichBlank, intInner - 1] != null)
                                                        {
                                                            nextSearch = true;
                                                        }
                                                        else if (nextSearch == false && intInner == 0 && intWhichBlank > 0
                                                            && arrMainMatches[intWhichBlank, intInner + 1] != null)
                                                        { nextSearch = true; }
                                                    }
                                                }
                                            }
                                        }

                                        // Shifts later ranges down into null cells in order, so
                                        // [A, null, C, null, E] becomes [A, C, E, null, null].
                                        // Only the row blanked last, intWhichBlank, is compacted.
                                        // Each moved cell receives the range's Duplicate, a new
                                        // Range object over the same span.
                                        if (nextSearch == true)
                                        {
                                            for (int r = 0; r <= arrMainMatches.GetUpperBound(1); r++)
                                            {
                                                if (arrMainMatches[intWhichBlank, r] == null)
                                                {
                                                    for (int s = r + 1; s <= arrMainMatches.GetUpperBound(1); s++)
                                                    {
                                                        if (arrMainMatches[intWhichBlank, s] != null)
                                                        {
                                                            arrMainMatches[intWhichBlank, r] = arrMainMatches[intWhichBlank, s].Duplicate;
                                                            arrMainMatches[intWhichBlank, s] = null;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
                #endregion

                // These single-cell arrays fill the ref parameters of SlideArraysAlong. That call
                // receives the result arrays by reference and runs only outside cleanup mode.
                int intStartingPosition = 0;
                bool blnDisplayResults = false;
                Word.Range[,] arrStartOfRange = new Word.Range[1, 1];
                Word.Range[,] arrEndOfRange = new Word.Range[1, 1];
                Word.Range[,] arrSourceRange = new Word.Range[1, 1];
                int[,] arrNest = new int[1, 1];
                var FunctionChooser5 = this.FunctionChooser;
                if (FunctionChooser5 != 60) findMatch.SlideArraysAlong(ref arrCountResults, ref arrStringResults, ref arrNest,
                                                                    ref intStartingPosition, ref arrMainMatches, ref arrStartOfRange, ref arrEndOfRange,
                                                                    ref arrSourceRange, blnDisplayResults, oStyleChecking);
            }
        }

        #region Change CountCharacter
        /// <summary>
        /// Counts exact char matches with LINQ. An empty string gives 0, and a null string makes
        /// Count throw.
        /// </summary>
        private int CountCharacter(string stringToCount, char characterToCount)
        {
            int counted = stringToCount.Count(c => c == characterToCount);

            return counted;
        }
        #endregion

        public string GetWildVersion(string strFixPattern, Word.Range rng)
        {
            string wildCleanupSearch = string.Empty;

            if (!string.IsNullOrEmpty(strFixPattern))
            {
                if (strFixPattern.IndexOf("<trash") > -1)
                {
                    if (strFixPattern.IndexOf("<replace=") == -1)
                    {
                        string[,] markupArray = GetCurrentFormat(rng);

                        #region Check for/clear blanks in the middle
                        // If some rows that have text carry a marker and others do not, the
                        // unmarked rows get '<trash.n>'. For example, rows ('a', 'M') and ('b',
                        // empty) produce 'MaM<trash.n>b<trash.n>'. When no row has a marker, rows
                        // stay bare and the result is just their text joined.
                        bool startFound = false;
                        bool blnBlankInMiddle = false;

                        for (int i = 0; i <= markupArray.GetUpperBound(0); i++)
                        {
                            if (!string.IsNullOrEmpty(markupArray[i, 0]))
                            {
                                if (string.IsNullOrEmpty(markupArray[i, 1])) blnBlankInMiddle = true;
                                else startFound = true;
                            }
                        }

                        if (startFound && blnBlankInMiddle)
                        {
                            for (int i = 0; i <= markupArray.GetUpperBound(0); i++)
                            {
                                if (!string.IsNullOrEmpty(markupArray[i, 0]))
                                {
                                    if (string.IsNullOrEmpty(markupArray[i, 1])) markupArray[i, 1] = "<trash.n>";
                                }
                            }
                        }
                        #endregion

                        wildCleanupSearch = string.Empty;

                        for (int i = 0; i <= markupArray.GetUpperBound(0); i++)
                        {
                            wildCleanupSearch = wildCleanupSearch + markupArray[i, 1] + markupArray[i, 0] + markupArray[i, 1];
                        }
                    }
                }
            }
            return wildCleanupSearch;
        }

        /// <summary>
        /// Builds the same marker-text-marker string from rng's formatting. When the second
        /// argument holds a phrase tag followed by white space, the string is wrapped in spacing,
        /// font and size markup.
        /// </summary>
        public string GetUndoText(Word.Range rng, string strFixWord)
        {
            string[,] arrMarkForm = GetCurrentFormat(rng);
            #region Make sure there is a pattern marker
            bool blnMarkerFound = false;
            for (int x = 0; x <= arrMarkForm.GetUpperBound(0); x++)
            {
                if (!string.IsNullOrEmpty(arrMarkForm[x, 1]))
                {
                    blnMarkerFound = true;
                    break;
                }
            }

            // If no row has a marker, row 0 gets '<trash.n>', so the output then starts with that
            // marker pair around row 0's text.
            if (!blnMarkerFound) arrMarkForm[0, 1] = "<trash.n>";
            #endregion

            string undoString = string.Empty;

            for (int x = 0; x <= arrMarkForm.GetUpperBound(0); x++)
            {
                undoString = undoString + arrMarkForm[x, 1] + arrMarkForm[x, 0] + arrMarkForm[x, 1];
            }

            // Matches '<phrase=NAME>' followed directly by white space, but only when NAME appears
            // again later on the same line; case is ignored. '<phrase=x> and x' matches, while
            // '<phrase=x> end' does not.
            string strRegEx1 = @"<phrase\=([^\>]+)\>(?=.*\1)";
            Regex reggie2 = new Regex("(" + strRegEx1 + @"(?<space>[\s]{1,})" + ")", RegexOptions.IgnoreCase);
            MatchCollection spaceMatch = reggie2.Matches(strFixWord);

            if (spaceMatch.Count > 0)
            {
                // The style's local name picks the spacing prefix, and the tests run in order. A
                // style named 'Double Space' contains 'Space', so it gets count 1, not 2. Any
                // other name is embedded between '=' signs.
                string styleName = ((Word.Style)(rng.Style)).NameLocal;
                string strOptionalSpacing = string.Empty;
                if (styleName.IndexOf("Sentence beginning") > -1) strOptionalSpacing = "<count>0<tab>";
                else if (styleName.IndexOf("After ") > -1 || styleName.IndexOf("Space") > -1) strOptionalSpacing = "<count>1<tab>";
                else if (styleName.IndexOf("Double") > -1 || styleName.IndexOf("Double-s") > -1) strOptionalSpacing = "<count>2<tab>";
                else if (styleName.IndexOf("Triple") > -1 || styleName.IndexOf("Triple-s") > -1) strOptionalSpacing = "<count>3<tab>";
                else strOptionalSpacing = "<count>=" + styleName + "=<tab>";

                // Font name and size are read from rng as a whole, and the size is turned into
                // text with the current culture. The same spacing, font and size prefix is
                // repeated as a suffix.
                string strFont = "<font>" + rng.Font.Name + "<tab>";
                string strFontSize = "<size>" + rng.Font.Size + "<tab>";
                undoString = strOptionalSpacing + strFont + strFontSize + undoString + strOptionalSpacing + strFont + strFontSize;
            }

            return undoString;
        }

        /// <summary>
        /// Runs every enabled cleanup item in oStyle.Settings, then the four pattern passes. A
        /// Settings row counts as enabled when its name is non-empty and its column 1 value is not
        /// '1000000'. The row index is the name's position among the cleanup descriptions. A name
        /// not found there leaves gblnPositionOne at 0, so it runs the first item.
        /// </summary>
        public void RunCleanupList(string strTitle)
        {
            PunctuationSigns oPunctuationChap = new PunctuationSigns();
            string[] arrItemDescription = oPunctuationChap.BespokeStyleDescriptions(PunctuationSigns.BespokeStyle.Cleanup);
            // All four tables get one row per description and 5 columns. Rows of items that are
            // not enabled stay null, so FindMatches skips them.
            oStyle.FindReplace = new string[arrItemDescription.GetUpperBound(0) + 1, 5];
            arrFindReplaceStraight = new string[arrItemDescription.GetUpperBound(0) + 1, 5];
            arrSecondFindReplaceWild = new string[arrItemDescription.GetUpperBound(0) + 1, 5];
            arrSecondFindReplaceStraight = new string[arrItemDescription.GetUpperBound(0) + 1, 5];

            // Stays true unless item 12 runs. It is passed to FindMatches as blnStorySearch, so
            // item 12 limits all four pattern passes to a single search of the main document
            // range.
            var blnCleanupOnly = true;

            for (int iCount = 0; iCount <= oStyle.Settings.GetUpperBound(0); iCount++)
            {
                if ((!string.IsNullOrEmpty(oStyle.Settings[iCount, 0])) &&
                    oStyle.Settings[iCount, 1] != "1000000")
                {
                    gblnPositionOne = 0;

                    for (int iCount2 = 0; iCount2 <= arrItemDescription.GetUpperBound(0); iCount2++)
                    {
                        if (oStyle.Settings[iCount, 0] == arrItemDescription[iCount2])
                        {
                            gblnPositionOne = iCount2;
                            break;
                        }
                    }

                    int intCount = 0;

                    // Each case either edits the document now (the StorySearcher and document-wide
                    // calls) or only writes patterns into row gblnPositionOne for the passes at
                    // the end.
                    switch (gblnPositionOne)
                    {
                        case 0:
                            RemoveBlankParagraphs();
                            break;
                        case 1:
                            RemoveSectionBreaks();
                            break;
                        case 2:
                            StorySearcher(CleanupChoice.RemoveHyperlinksLoop, ref intCount);
                            break;
                        case 3:
                            RemoveAutoNumbering();
                            break;
                        case 4:
                            RemoveColumnBreaks();
                            break;
                        case 5:
                            RemoveOptionalHyphens();
                            break;
                        case 6:
                            StorySearcher(CleanupChoice.RemoveTableShadingLoop, ref intCount);
                            break;
                        case 7:
                            StorySearcher(CleanupChoice.RemoveBookmarksLoop, ref intCount);
                            break;
                        case 8:
                            RemoveSoftHyphens();
                            break;
                        case 9:
                            StorySearcher(CleanupChoice.RemoveMultipleSpacesLoop, ref intCount);
                            // Only items 9 and 14 copy StorySearcher's running count into column
                            // 3; the other StorySearcher loops add to column 3 themselves.
                            arrCountResults[gblnPositionOne, 3] = intCount;
                            break;
                        case 10:
                            RemovePageBreaks();
                            break;
                        case 11:
                            RemoveSpaceAfterOpeningQuotes();
                            break;
                        case 12:
                            blnCleanupOnly = false;
                            RemoveSpaceAfterBeforeParagraph();
                            break;
                        case 13:
                            RemoveSpaceBetweenNumberAndPercent();
                            break;
                        case 14:
                            StorySearcher(CleanupChoice.RemoveSpaceBeforePunctuationLoop, ref intCount);
                            arrCountResults[gblnPositionOne, 3] = intCount;
                            break;
                        case 15:
                            RemoveSpaceBeforeClosingQuotes();
                            break;
                        case 16:
                            RemoveSpaceAfterOpeningParenthesis();
                            break;
                        case 17:
                            StorySearcher(CleanupChoice.ChangeHiddenTextToVisible, ref intCount);
                            break;
                        case 18:
                            ReplaceNonBreakingSpacesWithSpace();
                            break;
                        case 19:
                            ReplaceNonBreakingHyphensWithHyphen();
                            break;
                        case 20:
                            ReplaceTabToSpace();
                            break;
                        case 21:
                            StorySearcher(CleanupChoice.ChangeAllCapsToUppercaseText, ref intCount);
                            break;
                        case 22:
                            ReplaceManualLineBreaksToSpaces();
                            break;
                        case 23:
                            StorySearcher(CleanupChoice.ChangeAutoTextToPlainTextInWordFieldsLoop, ref intCount);
                            break;
                        case 24:
                            StorySearcher(CleanupChoice.ReplaceFontColourToBlack, ref intCount);
                            break;
                        case 25:
                            ReplaceRangeSeparatorToEndash();
                            break;
                        case 26:
                            ReplaceDoubleSpaceHyphenToDash();
                            break;
                        case 27:
                            ChangeAutomaticListNumberingToText();
                            break;
                        case 28:
                            StorySearcher(CleanupChoice.ReplaceUnderliningToItalicsLoop, ref intCount);
                            break;
                        case 29:
                            AutoFormatSmartQuotes();
                            break;
                        case 30:
                            AcceptTrackedRevisions();
                            break;
                        case 31:
                            StorySearcher(CleanupChoice.RemoveHighlightingLoop, ref intCount);
                            break;
                        case 32:
                            StorySearcher(CleanupChoice.RemoveHiddenText, ref intCount);
                            break;
                    }

                    // Runs after the case has done its work, marking the item as run and recording
                    // its setting name in its row.
                    arrCountResults[gblnPositionOne, 0] = 1;
                    arrStringResults[gblnPositionOne, 0] = string.Copy(oStyle.Settings[iCount, 0]);
                }
            }

            // The four passes run in a fixed order: the first wild table, the second wild table,
            // the first straight table (searchWild false), and then the second straight table
            // moved into arrFindReplaceStraight. After the last pass, oStyle.FindReplace points at
            // the second straight table and FunctionChooser is still 60.
            FunctionChooser = 60;
            searchWild = true;
            FindMatches(false, blnCleanupOnly, strTitle);

            oStyle.FindReplace = arrSecondFindReplaceWild;
            FindMatches(false, blnCleanupOnly, strTitle);

            searchWild = false;
            FindMatches(false, blnCleanupOnly, strTitle);

            arrFindReplaceStraight = arrSecondFindReplaceStraight;
            FindMatches(false, blnCleanupOnly, strTitle);
        }

        /// <summary>
        /// Pattern writers like this one change no text. They fill row gblnPositionOne of the
        /// tables, with the find text in column 0 and the replacement in column 1, for the passes
        /// at the end of RunCleanupList.
        /// </summary>
        public void RemoveBlankParagraphs()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = "<trash.n>^13{2,}<trash.n>";
            oStyle.FindReplace[gblnPositionOne, 1] = "^p";
            arrFindReplaceStraight[gblnPositionOne, 0] = "^p{2,}";
            arrFindReplaceStraight[gblnPositionOne, 1] = "^p";
        }

        /// <summary>
        /// Writes only a straight pattern with an empty replacement, so only the third pass acts on
        /// this item.
        /// </summary>
        public void RemoveSectionBreaks()
        {
            arrFindReplaceStraight[gblnPositionOne, 0] = "^b";
            arrFindReplaceStraight[gblnPositionOne, 1] = string.Empty;
        }

        /// <summary>
        /// Runs ConvertNumbersToText on the whole document and counts only the revisions it adds.
        /// For example, 4 revisions before and 9 after adds 5 to column 3; if the count does not
        /// rise, nothing is added.
        /// </summary>
        public void RemoveAutoNumbering()
        {
            int intCount = 0;
            intCount = docTesting.Revisions.Count;
            docTesting.ConvertNumbersToText();
            if (docTesting.Revisions.Count > intCount)
            {
                arrCountResults[gblnPositionOne, 3] = arrCountResults[gblnPositionOne, 3] +
                    (docTesting.Revisions.Count - intCount);
            }
        }

        /// <summary>
        /// Fills both the wild and the straight table, each with an empty replacement.
        /// </summary>
        public void RemoveColumnBreaks()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = @"<trash.n>^14[\^n0-9]{0,}^14<trash.n>";
            oStyle.FindReplace[gblnPositionOne, 1] = string.Empty;
            arrFindReplaceStraight[gblnPositionOne, 0] = @"^14";
            arrFindReplaceStraight[gblnPositionOne, 1] = string.Empty;
        }

        /// <summary>
        /// The wild and straight tables get different find texts for this item, both with an empty
        /// replacement.
        /// </summary>
        public void RemoveOptionalHyphens()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = "^29";
            oStyle.FindReplace[gblnPositionOne, 1] = string.Empty;
            arrFindReplaceStraight[gblnPositionOne, 0] = "^^29";
            arrFindReplaceStraight[gblnPositionOne, 1] = string.Empty;
        }

        /// <summary>
        /// Only the wild table gets a pattern, so only the first pass acts on this item.
        /// </summary>
        public void RemoveSoftHyphens()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = "^31";
            oStyle.FindReplace[gblnPositionOne, 1] = string.Empty;
        }

        /// <summary>
        /// Straight table only, with an empty replacement, so the third pass handles it.
        /// </summary>
        public void RemovePageBreaks()
        {
            arrFindReplaceStraight[gblnPositionOne, 0] = "^m";
            arrFindReplaceStraight[gblnPositionOne, 1] = string.Empty;
        }

        /// <summary>
        /// Both patterns capture a group named fore followed by a group named space, and the
        /// replacement names only fore.
        /// </summary>
        public void RemoveSpaceAfterOpeningQuotes()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = @"(?<fore>[\p{Ps}[:alpha:]][\p{Sk}\'][[\p{L}-[\p{Lu}]--[MlLlnNZ]\p{M}])(?<space>[\s]{1,})";
            oStyle.FindReplace[gblnPositionOne, 1] = "<fore>";
            arrFindReplaceStraight[gblnPositionOne, 0] = "(?<fore>[‘|’]{1})(?<space>[\\s]{1,})";
            arrFindReplaceStraight[gblnPositionOne, 1] = "<fore>";
        }

        /// <summary>
        /// One of the two items that also fill both second tables, so it takes part in all four
        /// passes. The second pair looks for white space before '^13'.
        /// </summary>
        public void RemoveSpaceAfterBeforeParagraph()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = @"(?<space>[\s]{1,})(?=[\s\p{Zs}]([&]bkmk[\=]y*))";
            oStyle.FindReplace[gblnPositionOne, 1] = "^p";
            arrFindReplaceStraight[gblnPositionOne, 0] = "^w([*]){0,1}(?=[&]bkmk[\\=])";
            arrFindReplaceStraight[gblnPositionOne, 1] = "^p";

            arrSecondFindReplaceWild[gblnPositionOne, 0] = @"(?<space>[\s\p{Zs}]{1,})(?=^13)";
            arrSecondFindReplaceWild[gblnPositionOne, 1] = @"^p";
            arrSecondFindReplaceStraight[gblnPositionOne, 0] = "^w([*]){0,1}(?=^13)";
            arrSecondFindReplaceStraight[gblnPositionOne, 1] = "^p";
        }

        /// <summary>
        /// Wild table only. The replacement keeps the fore group, while the space group before the
        /// lookahead is left out of it.
        /// </summary>
        public void RemoveSpaceBetweenNumberAndPercent()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = @"(?<fore>[[:digit:]%][[:digit:]%\p{Zs}\s,.\-–—\#\{\}\(\)\[\]\/\\\:\^]{0,})(?<space>[\p{Zs}\^w]{1,})(?=[\%])";
            oStyle.FindReplace[gblnPositionOne, 1] = "<fore>";
        }

        /// <summary>
        /// Both patterns capture trailing white space before a lookahead group named aft, and the
        /// replacement names aft.
        /// </summary>
        public void RemoveSpaceBeforeClosingQuotes()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = @"(?<space>[\p{Zs}\s]{1,})(?=(?<aft>[\p{Pe}[:alpha:]][\p{Sk}]))";
            oStyle.FindReplace[gblnPositionOne, 1] = "<aft>";
            arrFindReplaceStraight[gblnPositionOne, 0] = "(?<space>[\\s]{1,})(?=(?<aft>[’|”]))";
            arrFindReplaceStraight[gblnPositionOne, 1] = "<aft>";
        }

        /// <summary>
        /// The wild and straight patterns list the same storage tag names in their alternation, so
        /// both passes match after the same tags.
        /// </summary>
        public void RemoveSpaceAfterOpeningParenthesis()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = @"(?<fore>[\p{Ps}\<?\(spanPerfectItStorage[\=](CaptionNumberText|FigureAddress|HeadingNumber|ParentheticalCitation|NumberOption|Enumeration|ListSequence|ListNumber|StyleBasedNumbering|WholeField)[\>])(?<space>[\s]{1,})";
            oStyle.FindReplace[gblnPositionOne, 1] = "<fore>";
            arrFindReplaceStraight[gblnPositionOne, 0] = "(?<fore>[(|<][\\<\\(spanPerfectItStorage[=](CaptionNumberText|FigureAddress|HeadingNumber|ParentheticalCitation|NumberOption|Enumeration|ListSequence|ListNumber|StyleBasedNumbering|WholeField)[>])(?<space>[\\s]{1,})";
            arrFindReplaceStraight[gblnPositionOne, 1] = "<fore>";
        }

        /// <summary>
        /// The replacement '&lt;trash.c&gt;' is shared with the tab and manual line-break items.
        /// </summary>
        public void ReplaceNonBreakingSpacesWithSpace()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = "<trash.n>^s<trash.n>";
            oStyle.FindReplace[gblnPositionOne, 1] = "<trash.c>";
            arrFindReplaceStraight[gblnPositionOne, 0] = "(?<fore>[\\s\\p{Zs}\\>])[\\^]([\\=0-9]{1,}[\\^]){0,1}s";
            arrFindReplaceStraight[gblnPositionOne, 1] = "<trash.c>";
        }

        /// <summary>
        /// Straight table only, replacing the match with '^45'.
        /// </summary>
        public void ReplaceNonBreakingHyphensWithHyphen()
        {
            arrFindReplaceStraight[gblnPositionOne, 0] = "^[\\=0-9]{0,}^30";
            arrFindReplaceStraight[gblnPositionOne, 1] = "^45";
        }

        /// <summary>
        /// Wild table only, using the same '&lt;trash.c&gt;' replacement as the non-breaking-space
        /// item.
        /// </summary>
        public void ReplaceTabToSpace()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = "^t";
            oStyle.FindReplace[gblnPositionOne, 1] = "<trash.c>";
        }

        public void ReplaceManualLineBreaksToSpaces()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = "^l";
            oStyle.FindReplace[gblnPositionOne, 1] = "<trash.c>";
            arrFindReplaceStraight[gblnPositionOne, 0] = "^11";
            arrFindReplaceStraight[gblnPositionOne, 1] = "<trash.c>";
        }

        /// <summary>
        /// Wild table only; the replacement is the quoted text "'^+'", exactly as written.
        /// </summary>
        public void ReplaceRangeSeparatorToEndash()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = "^25";
            oStyle.FindReplace[gblnPositionOne, 1] = "'^+'";
        }

        /// <summary>
        /// Fills both tables. The straight pattern keeps its fore group through the replacement,
        /// and the wild pattern's replacement is '&lt;trash.h&gt;'.
        /// </summary>
        public void ReplaceDoubleSpaceHyphenToDash()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = @"(?<!\-)\-(?=[\-\p{Zs}[:blank:]]{2,})";
            oStyle.FindReplace[gblnPositionOne, 1] = "<trash.h>";

            arrFindReplaceStraight[gblnPositionOne, 0] = @"(?<fore>[\1]{2,}|[0-9a-zA-Z][\-](?=[\]0-9a-zA-Z]))";
            arrFindReplaceStraight[gblnPositionOne, 1] = "<fore>";
        }

        /// <summary>
        /// Fills all four tables. The first and third tables put the character U+260F before a
        /// comma that follows a letter. The second wild table targets runs of U+260A, and the
        /// second straight table targets commas.
        /// </summary>
        public void AutoFormatSmartQuotes()
        {
            oStyle.FindReplace[gblnPositionOne, 0] = @"(?<before>[[:alpha:]])\,(?=[\p{Pf}\'\`]){1}";
            oStyle.FindReplace[gblnPositionOne, 1] = "<before>" + '\u260F' + ",";

            string char9 = Convert.ToString('\u260A');
            arrSecondFindReplaceWild[gblnPositionOne, 0] = "[" + char9 + "]+(?=(.{5})*$)";
            arrSecondFindReplaceWild[gblnPositionOne, 1] = "”";

            arrFindReplaceStraight[gblnPositionOne, 0] = @"(?<before>[\p{L}])[\,](?=[’`]{1})";
            arrFindReplaceStraight[gblnPositionOne, 1] = "<before>" + '\u260F' + ",";

            arrSecondFindReplaceStraight[gblnPositionOne, 0] = @"(?<!=([^\p{Ps}]))[\,](?=[\p{Zs}[:blank:]\p{Ps}\`]*)";
            arrSecondFindReplaceStraight[gblnPositionOne, 1] = "‚";
        }

        /// <summary>
        /// Runs RunCleanTest on each story that chooseClean allows and on the stories linked to it
        /// through NextStoryRange. iLocations accumulates across all of them.
        /// </summary>
        public void StorySearcher(CleanupChoice chooseClean, ref int iLocations)
        {
            foreach (Word.Range wrdStory in docTesting.StoryRanges)
            {
                bool blnRunNext = false;
                bool blnSelecSearch = blnSelectionSearch;

                switch (chooseClean)
                {
                    case CleanupChoice.ChangeAutoTextToPlainTextInWordFieldsLoop:
                    case CleanupChoice.RemoveHyperlinksLoop:
                    case CleanupChoice.ChangeHiddenTextToVisible:
                    case CleanupChoice.ReplaceFontColourToBlack:
                    case CleanupChoice.RemoveBookmarksLoop:
                    case CleanupChoice.RemoveTableShadingLoop:
                    case CleanupChoice.OnlyCheckChanges:
                    case CleanupChoice.CheckAll:
                    case CleanupChoice.HighlightChanges:
                    case CleanupChoice.CountChanges:
                        blnRunNext = true;
                        break;
                    case CleanupChoice.ChangeAllCapsToUppercaseText:
                    case CleanupChoice.RemoveHighlightingLoop:
                    case CleanupChoice.ReplaceUnderliningToItalicsLoop:
                    case CleanupChoice.RemoveMultipleSpacesLoop:
                    case CleanupChoice.RemoveSpaceBeforePunctuationLoop:
                    case CleanupChoice.RemoveHiddenText:
                    case CleanupChoice.RemoveTrailingSpaces:
                        switch (wrdStory.StoryType)
                        {
                            case Microsoft.Office.Interop.Word.WdStoryType.wdMainTextStory:
                                blnRunNext = true;
                                break;
                            case Microsoft.Office.Interop.Word.WdStoryType.wdTextFrameStory:
                            case Microsoft.Office.Interop.Word.WdStoryType.wdFootnotesStory:
                                blnSelectionSearch = false;
                                blnRunNext = true;
                                break;
                            default:
                                blnRunNext = false;
                                break;
                        }
                        break;
                }

                if (blnRunNext == true)
                {
                    RunCleanTest(wrdStory, chooseClean, ref iLocations);

                    int intMax = 0;

                    Word.Range rngNextStory = wrdStory.NextStoryRange;
                    while (rngNextStory != null)
                    {
                        intMax++;
                        RunCleanTest(rngNextStory, chooseClean, ref iLocations);

                        // intMax rises before each linked call, so the loop stops after the 31st
                        // linked range of a story type.
                        if (intMax > 30)
                        {
                            break;
                        }
                        rngNextStory = rngNextStory.NextStoryRange;
                    }
                }
                // Runs for every story, restoring the value that a text-frame or footnote story
                // may have cleared.
                blnSelectionSearch = blnSelecSearch;
            }
        }

        /// <summary>
        /// Sends one range to the matching loop. The space loops, the revision loops and
        /// CountChanges use iLocations; the other loops add to arrCountResults[gblnPositionOne, 3]
        /// instead.
        /// </summary>
        public void RunCleanTest(Word.Range rng, CleanupChoice chooseClean, ref int iLocations)
        {
            switch (chooseClean)
            {
                case CleanupChoice.ChangeAutoTextToPlainTextInWordFieldsLoop:
                    ChangeAutoTextToPlainTextInWordFieldsLoop(rng);
                    break;
                case CleanupChoice.RemoveHyperlinksLoop:
                    RemoveHyperlinksLoop(rng);
                    break;
                case CleanupChoice.ChangeHiddenTextToVisible:
                    ChangeHiddenTextToVisibleLoop(rng);
                    break;
                case CleanupChoice.ReplaceFontColourToBlack:
                    ReplaceFontColourToBlackLoop(rng);
                    break;
                case CleanupChoice.RemoveBookmarksLoop:
                    RemoveBookmarksLoop(rng);
                    break;
                case CleanupChoice.RemoveTableShadingLoop:
                    RemoveTableShadingLoop(rng);
                    break;
                case CleanupChoice.ChangeAllCapsToUppercaseText:
                    ChangeAllCapsToUppercaseText(rng);
                    break;
                case CleanupChoice.RemoveHighlightingLoop:
                    RemoveHighlightingLoop(rng);
                    break;
                case CleanupChoice.ReplaceUnderliningToItalicsLoop:
                    ReplaceUnderliningToItalicsLoop(rng);
                    break;
                case CleanupChoice.RemoveHiddenText:
                    RemoveHiddenText(rng);
                    break;
                case CleanupChoice.RemoveMultipleSpacesLoop:
                    RemoveMultipleSpacesLoop(ref iLocations, rng);
                    break;
                case CleanupChoice.RemoveTrailingSpaces:
                    RemoveTrailingSpaces(ref iLocations, ref _boolHitError, rng);
                    break;
                case CleanupChoice.RemoveSpaceBeforePunctuationLoop:
                    RemoveSpaceBeforePunctuationLoop(ref iLocations, rng);
                    break;
                case CleanupChoice.HighlightChanges:
                    HighlightChanges(rng, ref iLocations);
                    break;
                case CleanupChoice.OnlyCheckChanges:
                    OnlyCheckChanges(rng, ref iLocations);
                    break;
                case CleanupChoice.CheckAll:
                    CheckAll(rng);
                    break;
                case CleanupChoice.CountChanges:
                    CountRevisions(rng, ref iLocations);
                    break;
            }
        }

        /// <summary>
        /// Highlights each revision that has text in yellow and adds one per revision. Any
        /// exception ends the loop quietly, keeping the count reached so far.
        /// </summary>
        public void HighlightChanges(Word.Range rngStory, ref int iLocations)
        {
            try
            {
                foreach (Word.Revision r in rngStory.Revisions)
                {
                    if (!string.IsNullOrEmpty(r.Range.Text))
                    {
                        r.Range.HighlightColorIndex = Microsoft.Office.Interop.Word.WdColorIndex.wdYellow;
                        iLocations = iLocations + 1;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Adds the story's revision count; on an exception, iLocations stays unchanged.
        /// </summary>
        public void CountRevisions(Word.Range rngStory, ref int iLocations)
        {
            try
            {
                iLocations = iLocations + rngStory.Revisions.Count;
            }
            catch { }
        }

        /// <summary>
        /// Skips deletion, style and property revisions. Each other revision with text gets two
        /// empty bookmarks, 'CHECKT' plus n at its start and 'CHEC' plus n at its end, where n is
        /// the running iLocations (for example 'CHECKT3' and 'CHEC3'). Because iLocations keeps
        /// counting across stories, the names stay unique. Exceptions are swallowed.
        /// </summary>
        public void OnlyCheckChanges(Word.Range rngStory, ref int iLocations)
        {
            try
            {
                foreach (Word.Revision r in rngStory.Revisions)
                {
                    if (r.Type != Microsoft.Office.Interop.Word.WdRevisionType.wdRevisionDelete
                        && r.Type != Microsoft.Office.Interop.Word.WdRevisionType.wdRevisionStyle
                        && r.Type != Microsoft.Office.Interop.Word.WdRevisionType.wdRevisionProperty)
                    {
                        if (!string.IsNullOrEmpty(r.Range.Text))
                        {
                            Word.Range rngTemp = r.Range.Duplicate;
                            rngTemp.SetRange(rngTemp.Start, rngTemp.Start);
                            rngTemp.Bookmarks.Add("CHECKT" + Convert.ToString(iLocations), Type.Missing);
                            rngTemp = r.Range.Duplicate;
                            rngTemp.SetRange(rngTemp.End, rngTemp.End);
                            rngTemp.Bookmarks.Add("CHEC" + Convert.ToString(iLocations), Type.Missing);

                            iLocations = iLocations + 1;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Deletes the bookmarks that OnlyCheckChanges made, matching on the upper-cased name
        /// prefix. Every name starting with 'CHECKT' also starts with 'CHEC', so any bookmark whose
        /// name begins with those four letters, in any case, is deleted.
        /// </summary>
        public void CheckAll(Word.Range rngStory)
        {
            foreach (Word.Bookmark b in rngStory.Bookmarks)
            {
                string strCheck = b.Name.ToUpper();
                int iLenCheck = strCheck.Length;

                if (iLenCheck >= 6 && strCheck.Substring(0, 6) == "CHECKT") b.Delete();

                else if (iLenCheck >= 4 && strCheck.Substring(0, 4) == "CHEC") b.Delete();
            }
        }

        /// <summary>
        /// Clears the texture and both pattern colours when any one of the three differs from none
        /// or automatic, and counts one per changed table.
        /// </summary>
        public void RemoveTableShadingLoop(Word.Range rngStory)
        {
            foreach (Word.Table t in rngStory.Tables)
            {
                if (t.Shading.Texture != Microsoft.Office.Interop.Word.WdTextureIndex.wdTextureNone
                    || (int)t.Shading.ForegroundPatternColor != (int)Microsoft.Office.Interop.Word.WdColor.wdColorAutomatic
                    || (int)t.Shading.BackgroundPatternColor != (int)Microsoft.Office.Interop.Word.WdColor.wdColorAutomatic)
                {
                    t.Shading.Texture = Microsoft.Office.Interop.Word.WdTextureIndex.wdTextureNone;
                    t.Shading.ForegroundPatternColor = Microsoft.Office.Interop.Word.WdColor.wdColorAutomatic;
                    t.Shading.BackgroundPatternColor = Microsoft.Office.Interop.Word.WdColor.wdColorAutomatic;
                    arrCountResults[gblnPositionOne, 3]++;
                }
            }
        }

        /// <summary>
        /// Deletes every bookmark in the range and counts one per bookmark.
        /// </summary>
        public void RemoveBookmarksLoop(Word.Range rngStory)
        {
            foreach (Word.Bookmark b in rngStory.Bookmarks)
            {
                b.Delete();
                arrCountResults[gblnPositionOne, 3]++;
            }
        }

        /// <summary>
        /// Unlinks every field except hyperlinks, turning each into its current result text;
        /// RemoveHyperlinksLoop handles the hyperlinks instead.
        /// </summary>
        public void ChangeAutoTextToPlainTextInWordFieldsLoop(Word.Range rng)
        {
            foreach (Word.Field f in rng.Fields)
            {
                if (f.Type != Microsoft.Office.Interop.Word.WdFieldType.wdFieldHyperlink)
                {
                    f.Unlink();
                    arrCountResults[gblnPositionOne, 3]++;
                }
            }
        }

        public void RemoveHyperlinksLoop(Word.Range rng)
        {
            foreach (Word.Field f in rng.Fields)
            {
                if (f.Type == Microsoft.Office.Interop.Word.WdFieldType.wdFieldHyperlink)
                {
                    f.Unlink();
                    arrCountResults[gblnPositionOne, 3]++;
                }
            }
        }
           
        /// <summary>
        /// Works one paragraph at a time. Any nonzero Hidden value, whole or mixed, clears hidden
        /// text for the whole paragraph and counts once.
        /// </summary>
        public void ChangeHiddenTextToVisibleLoop(Word.Range rngStory)
        {
            foreach (Word.Paragraph p in rngStory.Paragraphs)
            {
                Word.Range rng = p.Range;

                if (rng.Font.Hidden != 0)
                {
                    rng.Font.Hidden = 0;
                    arrCountResults[gblnPositionOne, 3]++;
                }
            }
        }

        /// <summary>
        /// Resets each paragraph whose colour index is not automatic (0) to automatic, and counts
        /// one per paragraph.
        /// </summary>
        public void ReplaceFontColourToBlackLoop(Word.Range rngStory)
        {
            foreach (Word.Paragraph p in rngStory.Paragraphs)
            {
                Word.Range rng = p.Range;

                if ((uint)rng.Font.ColorIndex != 0)
                {
                    rng.Font.ColorIndex = Microsoft.Office.Interop.Word.WdColorIndex.wdAuto;
                    arrCountResults[gblnPositionOne, 3]++;
                }
            }
        }

        /// <summary>
        /// Changes text with AllCaps to uppercase text.
        /// </summary>
        public void ChangeAllCapsToUppercaseText(Word.Range rng)
        {
            // In cleanup mode the story range passed in is replaced by docRange. The Find is set
            // up for formatting only, with empty text and Font.AllCaps on, so each Execute selects
            // the next run that has all caps applied.
            if (FunctionChooser == 60) rng.SetRange(docRange.Start, docRange.End);
            rng.Find.MatchAlefHamza = false;
            rng.Find.MatchCase = false;
            rng.Find.MatchWholeWord = false;
            rng.Find.MatchAllWordForms = false;
            rng.Find.Format = false;
            rng.Find.MatchKashida = false;
            rng.Find.MatchDiacritics = false;
            rng.Find.MatchControl = false;
            rng.Find.MatchSoundsLike = false;
            rng.Find.MatchAllWordForms = false;
            rng.Find.MatchWildcards = false;
            rng.Find.Forward = true;
            rng.Find.Font.AllCaps = 1;

            // Selection.Find is a separate Find object, so it is set up the same way when searches
            // run through the Selection.
            if (blnSelectionSearch)
            {
                WordApp.Selection.Find.ClearFormatting();
                WordApp.Selection.Find.MatchAlefHamza = false;
                WordApp.Selection.Find.MatchCase = false;
                WordApp.Selection.Find.MatchWholeWord = false;
                WordApp.Selection.Find.MatchAllWordForms = false;
                WordApp.Selection.Find.Format = false;
                WordApp.Selection.Find.MatchKashida = false;
                WordApp.Selection.Find.MatchDiacritics = false;
                WordApp.Selection.Find.MatchControl = false;
                WordApp.Selection.Find.MatchSoundsLike = false;
                WordApp.Selection.Find.MatchAllWordForms = false;
                WordApp.Selection.Find.MatchWildcards = false;
                WordApp.Selection.Find.Forward = true;
                WordApp.Selection.Find.Font.AllCaps = 1;
            }

            ChangeAllCapsToUppercaseTextSearchFunction(rng);

            // Walks the NextStoryRange chain itself, so linked stories that StorySearcher also
            // reaches are searched from here as well.
            Word.Range rngNext = rng.NextStoryRange;
            while (rngNext != null)
            {
                rngNext.Find.Font.AllCaps = 1;
                ChangeAllCapsToUppercaseTextSearchFunction(rngNext);
                rngNext = rngNext.NextStoryRange;
            }
        }

        /// <summary>
        /// Loops until Execute finds nothing. Each hit loses AllCaps, has its text rewritten with
        /// ToUpper in the current culture, is counted, and the range moves past it so the next
        /// Execute continues after it. In Selection mode the Selection is set to rng and searched,
        /// and rng copies the hit.
        /// </summary>
        public void ChangeAllCapsToUppercaseTextSearchFunction(Word.Range rng)
        {
            bool blnPhraseFound = true;

            while (blnPhraseFound)
            {
                if (!blnSelectionSearch)
                {
                    if (rng.Find.Execute(String.Empty, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing))
                    {
                        rng.Font.AllCaps = 0;
                        rng.Text = rng.Text.ToUpper();
                        arrCountResults[gblnPositionOne, 3]++;
                        rng.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
                    }
                    else blnPhraseFound = false;
                }
                else
                {
                    WordApp.Selection.SetRange(rng.Start, rng.End);

                    if (WordApp.Selection.Find.Execute(String.Empty, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing))
                    {
                        rng.SetRange(WordApp.Selection.Start, WordApp.Selection.End);
                        rng.Font.AllCaps = 0;
                        rng.Text = rng.Text.ToUpper();
                        arrCountResults[gblnPositionOne, 3]++;
                        rng.SetRange(rng.End, rng.End);
                    }
                    else blnPhraseFound = false;
                }
            }
        }

        /// <summary>
        /// Same steps as RemoveAutoNumbering: ConvertNumbersToText on the whole document, counting
        /// only the revisions it adds.
        /// </summary>
        public void ChangeAutomaticListNumberingToText()
        {
            int intCount = 0;
            intCount = docTesting.Revisions.Count;
            docTesting.ConvertNumbersToText();
            if (docTesting.Revisions.Count > intCount)
            {
                arrCountResults[gblnPositionOne, 3] = arrCountResults[gblnPositionOne, 3] +
                    (docTesting.Revisions.Count - intCount);
            }
        }

        /// <summary>
        /// Records the revision count in column 3 before accepting all revisions. With no
        /// revisions, nothing changes.
        /// </summary>
        public void AcceptTrackedRevisions()
        {
            if (!(docTesting.Revisions.Count < 1))
            {
                arrCountResults[gblnPositionOne, 3] = docTesting.Revisions.Count;
                docTesting.AcceptAllRevisions();
            }
        }

        /// <summary>
        /// Finds runs with single underline, removes the underline, sets italic, counts one per run
        /// and continues after it. Other underline styles are not matched.
        /// </summary>
        public void ReplaceUnderliningToItalicsLoop(Word.Range rng)
        {
            if (FunctionChooser == 60) rng.SetRange(docRange.Start, docRange.End);
            rng.Find.MatchAlefHamza = false;
            rng.Find.MatchCase = false;
            rng.Find.MatchWholeWord = false;
            rng.Find.MatchAllWordForms = false;
            rng.Find.Format = false;
            rng.Find.MatchKashida = false;
            rng.Find.MatchDiacritics = false;
            rng.Find.MatchControl = false;
            rng.Find.MatchSoundsLike = false;
            rng.Find.MatchAllWordForms = false;
            rng.Find.MatchWildcards = false;
            rng.Find.Forward = true;
            rng.Find.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;

            if (blnSelectionSearch)
            {
                WordApp.Selection.Find.ClearFormatting();
                WordApp.Selection.Find.MatchAlefHamza = false;
                WordApp.Selection.Find.MatchCase = false;
                WordApp.Selection.Find.MatchWholeWord = false;
                WordApp.Selection.Find.MatchAllWordForms = false;
                WordApp.Selection.Find.Format = false;
                WordApp.Selection.Find.MatchKashida = false;
                WordApp.Selection.Find.MatchDiacritics = false;
                WordApp.Selection.Find.MatchControl = false;
                WordApp.Selection.Find.MatchSoundsLike = false;
                WordApp.Selection.Find.MatchAllWordForms = false;
                WordApp.Selection.Find.MatchWildcards = false;
                WordApp.Selection.Find.Forward = true;
                WordApp.Selection.Find.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
            }

            bool blnPhraseFound = true;

            while (blnPhraseFound)
            {
                if (!blnSelectionSearch)
                {
                    if (rng.Find.Execute(string.Empty, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                       Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing))
                    {
                        rng.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineNone;
                        rng.Font.Italic = 1;
                        arrCountResults[gblnPositionOne, 3]++;
                        rng.SetRange(rng.End, rng.End);
                    }
                    else blnPhraseFound = false;
                }
                else
                {
                    WordApp.Selection.SetRange(rng.Start, rng.End);
                    if (WordApp.Selection.Find.Execute(string.Empty, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                       Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing))
                    {
                        rng.SetRange(WordApp.Selection.Start, WordApp.Selection.End);
                        rng.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineNone;
                        rng.Font.Italic = 1;
                        arrCountResults[gblnPositionOne, 3]++;
                        rng.SetRange(rng.End, rng.End);
                    }
                    else blnPhraseFound = false;
                }
            }
        }

        public void RemoveHighlightingLoop(Word.Range rng)
        {
            if (FunctionChooser == 60) rng.SetRange(docRange.Start, docRange.End);
            rng.Find.MatchAlefHamza = false;
            rng.Find.MatchCase = false;
            rng.Find.MatchWholeWord = false;
            rng.Find.MatchAllWordForms = false;
            rng.Find.Format = false;
            rng.Find.MatchKashida = false;
            rng.Find.MatchDiacritics = false;
            rng.Find.MatchControl = false;
            rng.Find.MatchSoundsLike = false;
            rng.Find.MatchAllWordForms = false;
            rng.Find.MatchWildcards = false;
            rng.Find.Forward = true;
            rng.Find.Highlight = 1;

            if (blnSelectionSearch)
            {
                WordApp.Selection.Find.ClearFormatting();
                WordApp.Selection.Find.MatchAlefHamza = false;
                WordApp.Selection.Find.MatchCase = false;
                WordApp.Selection.Find.MatchWholeWord = false;
                WordApp.Selection.Find.MatchAllWordForms = false;
                WordApp.Selection.Find.Format = false;
                WordApp.Selection.Find.MatchKashida = false;
                WordApp.Selection.Find.MatchDiacritics = false;
                WordApp.Selection.Find.MatchControl = false;
                WordApp.Selection.Find.MatchSoundsLike = false;
                WordApp.Selection.Find.MatchAllWordForms = false;
                WordApp.Selection.Find.MatchWildcards = false;
                WordApp.Selection.Find.Forward = true;
                WordApp.Selection.Find.Highlight = 1;
            }

            bool blnPhraseFound = true;

            while (blnPhraseFound)
            {
                if (!blnSelectionSearch)
                {
                    if (rng.Find.Execute(string.Empty, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing))
                    {
                        // Settings column 1 of the item's row holds a highlight colour index. A
                        // run is cleared when its colour equals that value, or when the value is
                        // 17. Convert.ToInt32 throws if the setting is not a number.
                        int intColour = Convert.ToInt32(oStyle.Settings[gblnPositionOne, 1]);
                        if (intColour == (int)rng.HighlightColorIndex || intColour == 17)
                        {
                            rng.HighlightColorIndex = Microsoft.Office.Interop.Word.WdColorIndex.wdNoHighlight;
                            arrCountResults[gblnPositionOne, 3]++;
                            rng.SetRange(rng.End, rng.End);
                        }
                        else if ((int)rng.HighlightColorIndex == 9999999)
                        {
                            bool blnChanged = false;
                            for (int i = 1; i <= rng.Characters.Count; i++)
                            {
                                if ((int)rng.Characters.Item(i).HighlightColorIndex == intColour)
                                {
                                    rng.Characters.Item(i).HighlightColorIndex = Microsoft.Office.Interop.Word.WdColorIndex.wdNoHighlight;
                                    blnChanged = true;
                                }
                            }

                            if (blnChanged) arrCountResults[gblnPositionOne, 3]++;
                            rng.SetRange(rng.End, rng.End);
                        }
                    }
                    else blnPhraseFound = false;
                }
                else
                {
                    WordApp.Selection.SetRange(rng.Start, rng.End);

                    if (WordApp.Selection.Find.Execute(string.Empty, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing))
                    {
                        rng.SetRange(WordApp.Selection.Start, WordApp.Selection.End);

                        if (rng.Start < WordApp.Selection.Start) return;
                        rng.End = WordApp.Selection.End;
                        // A hit whose text is '^l' has its highlight cleared without being
                        // counted, and the range collapses to its start.
                        if (rng.Text != "^l")
                        {
                            int intColour = Convert.ToInt32(oStyle.Settings[gblnPositionOne, 1]);
                            if (intColour == (int)rng.HighlightColorIndex || intColour == 17)
                            {
                                rng.HighlightColorIndex = Microsoft.Office.Interop.Word.WdColorIndex.wdNoHighlight;
                                arrCountResults[gblnPositionOne, 3]++;
                            }
                            else if ((int)rng.HighlightColorIndex == 9999999)
                            {
                                bool blnChanged = false;
                                for (int i = 1; i <= rng.Characters.Count; i++)
                                {
                                    if ((int)rng.Characters.Item(i).HighlightColorIndex == intColour)
                                    {
                                        rng.Characters.Item(i).HighlightColorIndex = Microsoft.Office.Interop.Word.WdColorIndex.wdNoHighlight;
                                        blnChanged = true;
                                    }
                                }

                                if (blnChanged) arrCountResults[gblnPositionOne, 3]++;
                            }
                            rng.SetRange(rng.End, rng.End);
                        }
                        else
                        {
                            rng.HighlightColorIndex = Microsoft.Office.Interop.Word.WdColorIndex.wdNoHighlight;
                            rng.SetRange(rng.Start, rng.Start);
                        }
                    }
                    else blnPhraseFound = false;
                }
            }
        }

        /// <summary>
        /// Shrinks each run of two or more spaces to a single space. Outside Selection mode only
        /// the wildcard pass runs. In Selection mode a second pass searches for two literal spaces
        /// and extends over the white space that follows. That second pass is the only one if
        /// turning wildcards on for the Selection throws.
        /// </summary>
        public void RemoveMultipleSpacesLoop(ref int iLocations, Word.Range rng)
        {
            if (FunctionChooser == 60) rng.SetRange(docRange.Start, docRange.End);
            bool wildcardsOkay = false;
            int iSelFind = 0;
            int iSearchRange = blnSelectionSearch ? 2 : 1;

            rng.Find.MatchAlefHamza = false;
            rng.Find.MatchCase = false;
            rng.Find.MatchWholeWord = false;
            rng.Find.MatchAllWordForms = false;
            rng.Find.Format = false;
            rng.Find.MatchKashida = false;
            rng.Find.MatchDiacritics = false;
            rng.Find.MatchControl = false;
            rng.Find.MatchSoundsLike = false;
            rng.Find.MatchAllWordForms = false;
            rng.Find.Forward = true;
            rng.Find.MatchWildcards = true;

            if (blnSelectionSearch)
            {
                WordApp.Selection.Find.ClearFormatting();
                WordApp.Selection.Find.MatchAlefHamza = false;
                WordApp.Selection.Find.MatchCase = false;
                WordApp.Selection.Find.MatchWholeWord = false;
                WordApp.Selection.Find.MatchAllWordForms = false;
                WordApp.Selection.Find.Format = false;
                WordApp.Selection.Find.MatchKashida = false;
                WordApp.Selection.Find.MatchDiacritics = false;
                WordApp.Selection.Find.MatchControl = false;
                WordApp.Selection.Find.MatchSoundsLike = false;
                WordApp.Selection.Find.MatchAllWordForms = false;
                WordApp.Selection.Find.Replacement.Text = string.Empty;
                WordApp.Selection.Find.Forward = true;
                try
                {
                    WordApp.Selection.Find.MatchWildcards = true;
                    wildcardsOkay = true;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    iSelFind = 1;
                }
            }

            bool blnPhraseFound = true;
            // The search runs from 0 to the document's Content.End, whatever range was passed in,
            // and the range is reset to that span at the end.
            int intFindPosition = docTesting.Content.End;
            string strTyped = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            string strSent = string.Empty;
            bool blnRevisionHold = false;

            // Revision display is turned off during the edits. At the end, ShowRevisions is set to
            // the saved flag, which is true only if it was on before.
            if (docTesting.ShowRevisions)
            {
                docTesting.ShowRevisions = false;
                blnRevisionHold = true;
            }

            try
            {
                bool blnFirst = false;

                for (int iSearch = iSelFind; iSearch < iSearchRange; iSearch++)
                {
                    rng.SetRange(0, intFindPosition);
                    blnPhraseFound = true;
                    while (blnPhraseFound)
                    {
                        try
                        {
                            int intBlankCheck;
                            if (iSearch == 0)
                            {
                                if (wildcardsOkay) WordApp.Selection.Find.MatchWildcards = true;
                                rng.Find.MatchWildcards = true;
                                // '( ){2' plus separator plus '}' is the Word wildcard for two or
                                // more spaces. The separator follows the locale, for example '(
                                // ){2;}' when it is a semicolon, and a COM failure swaps ',' and
                                // ';' for the retry.
                                strSent = @"( ){2" + strTyped + @"}";

                                intBlankCheck = FindExecPosition(rng, strSent);
                            }
                            else
                            {
                                if (wildcardsOkay) WordApp.Selection.Find.MatchWildcards = false;
                                rng.Find.MatchWildcards = false;
                                strSent = "  ";
                                intBlankCheck = FindExecPosition(rng, strSent);

                                if (!blnSelectionSearch) rng.MoveEndWhile("^w", Type.Missing);
                                else WordApp.Selection.MoveEndWhile("^w", Type.Missing);
                            }

                            // A hit that follows a carriage return (char 13) is left alone, so
                            // spaces at the start of a paragraph are kept. Otherwise the start
                            // moves one character on so one space stays, and the rest is deleted
                            // if it is all white space; three spaces between words become one. The
                            // next search starts one character after the hit's start.
                            if (intBlankCheck >= 0)
                            {
                                if (!string.IsNullOrEmpty(rng?.Text) && rng.Text.Length > 1)
                                {
                                    bool blnPrecededByBreak = false;
                                    if (rng.Start > 1)
                                    {
                                        rng.MoveStart(Unit: Word.WdUnits.wdCharacter, Count: -1);
                                        if (Convert.ToInt32(Convert.ToChar(rng.Text.Substring(0, 1))) == 13) blnPrecededByBreak = true;
                                        rng.MoveStart(Unit: Word.WdUnits.wdCharacter, Count: 1);
                                    }
                                    int intStart = rng.Start;
                                    if (!blnSelectionSearch)
                                    {
                                        rng.MoveStart(Word.WdUnits.wdCharacter, 1);
                                    }
                                    else
                                    {
                                        WordApp.Selection.MoveStart(Unit: Word.WdUnits.wdCharacter, Count: 1);
                                        rng.SetRange(WordApp.Selection.Start, WordApp.Selection.End);
                                    }
                                    if (!string.IsNullOrEmpty(rng?.Text) && string.IsNullOrEmpty(rng.Text.Trim()) && rng.Start != intStart && blnPrecededByBreak == false)
                                    {
                                        try
                                        {
                                            rng.Text = string.Empty;
                                            iLocations = iLocations + 1;
                                        }
                                        catch (System.Runtime.InteropServices.COMException)
                                        {
                                            // If the deletion throws, the range collapses to its
                                            // end and the search resumes one character past it.
                                            rng.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
                                            intBlankCheck = rng.End;
                                        }
                                    }
                                    intBlankCheck++;
                                }
                                rng.SetRange(intBlankCheck, intBlankCheck);
                            }
                            else blnPhraseFound = false;
                        }
                        catch (System.Runtime.InteropServices.COMException comEx)
                        {
                            if (!blnFirst) blnFirst = true;
                            else
                            {
                                logger.LogDebug("Remove Multiple Spaces - Fail: Search Text: " + strSent + "");
                                logger.LogDebug("Remove Multiple Spaces - Fail: Rng Range Start: " + rng.Start + "");
                                logger.LogDebug("Remove Multiple Spaces - Fail: Rng Range End: " + rng.End + "");
                                logger.LogDebug("Remove Multiple Spaces - Fail: COM Exception:");
                                logger.LogDebug(comEx);
                                HitError = true;
                                LoggerRedirect.RedirectLogger(logger);
                                break;
                            }

                            if (strTyped == ",") strTyped = ";";
                            else if (strTyped == ";") strTyped = ",";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception abandons all passes, is logged and sets HitError. A failure
                // while logging is ignored.
                try
                {
                    if (rng != null)
                    {
                        logger.LogDebug("Remove Multiple Spaces - Fail: Search Text: " + strSent + "");
                        logger.LogDebug("Remove Multiple Spaces - Fail: Rng Range Start: " + rng.Start + "");
                        logger.LogDebug("Remove Multiple Spaces - Fail: Rng Range End: " + rng.End + "");
                        logger.LogDebug("Remove Multiple Spaces - Fail: COM Exception:");
                        logger.LogDebug(ex);
                        HitError = true;
                        LoggerRedirect.RedirectLogger(logger);
                    }
                }
                catch { }
            }

            rng.SetRange(0, intFindPosition);

            docTesting.ShowRevisions = blnRevisionHold;
        }

        /// <summary>
        /// Sets up Find the same way as RemoveMultipleSpacesLoop, then runs RemoveTrailingSpace
        /// once over 0 to Content.End with revision display off. Because the result is combined
        /// with &amp;, hitError ends true only when it was already true and this run also failed.
        /// </summary>
        public void RemoveTrailingSpaces(ref int iLocations, ref bool hitError, Word.Range rng)
        {

            if (FunctionChooser == 60) rng.SetRange(docRange.Start, docRange.End);
            bool wildcardsOkay = false;
            int iSelFind = 0;
            int iSearchRange = blnSelectionSearch ? 2 : 1;

            rng.Find.MatchAlefHamza = false;
            rng.Find.MatchCase = false;
            rng.Find.MatchWholeWord = false;
            rng.Find.MatchAllWordForms = false;
            rng.Find.Format = false;
            rng.Find.MatchKashida = false;
            rng.Find.MatchDiacritics = false;
            rng.Find.MatchControl = false;
            rng.Find.MatchSoundsLike = false;
            rng.Find.MatchAllWordForms = false;
            rng.Find.Forward = true;
            rng.Find.MatchWildcards = true;

            if (blnSelectionSearch)
            {
                WordApp.Selection.Find.ClearFormatting();
                WordApp.Selection.Find.MatchAlefHamza = false;
                WordApp.Selection.Find.MatchCase = false;
                WordApp.Selection.Find.MatchWholeWord = false;
                WordApp.Selection.Find.MatchAllWordForms = false;
                WordApp.Selection.Find.Format = false;
                WordApp.Selection.Find.MatchKashida = false;
                WordApp.Selection.Find.MatchDiacritics = false;
                WordApp.Selection.Find.MatchControl = false;
                WordApp.Selection.Find.MatchSoundsLike = false;
                WordApp.Selection.Find.MatchAllWordForms = false;
                WordApp.Selection.Find.Replacement.Text = string.Empty;
                WordApp.Selection.Find.Forward = true;
                try
                {
                    WordApp.Selection.Find.MatchWildcards = true;
                    wildcardsOkay = true;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    iSelFind = 1;
                }
            }

            bool blnPhraseFound = true;
            int intFindPosition = docTesting.Content.End;
            string strTyped = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            string strSent = string.Empty;
            bool blnRevisionHold = false;

            if (docTesting.ShowRevisions)
            {
                docTesting.ShowRevisions = false;
                blnRevisionHold = true;
            }

            rng.SetRange(0, intFindPosition);
            hitError = RemoveTrailingSpace(rng, wildcardsOkay, strTyped, ref iLocations) & hitError;

            #region Clean Up
            docTesting.ShowRevisions = blnRevisionHold;
            #endregion
        }

        /// <summary>
        /// Walks every white-space run that the non-wildcard '^w' search finds and trims each to
        /// its last character. The run's end moves back one, and the rest is deleted if it is all
        /// white space and holds no comment. A run of three spaces loses two, while a single space
        /// shrinks to nothing and is left as it is. Returns true only after a repeated COM failure
        /// or another exception.
        /// </summary>
        private bool RemoveTrailingSpace(Word.Range rng, bool WildcardsOkay, string strTyped, ref int iLocations)
        {
            bool hitError = false;

            try
            {
                bool blnPhraseFound = true;
                bool blnBeenError = false;
                int intBeenError = 0;

                while (blnPhraseFound)
                {
                    try
                    {
                        if (WildcardsOkay) WordApp.Selection.Find.MatchWildcards = false;
                        rng.Find.MatchWildcards = false;
                        string strSearch = @"^w";
                        int intBlankCheck = FindExecPosition(rng, strSearch);

                        if (intBlankCheck < 0)
                        {
                            break;
                        }

                        // intBeenError holds the previous resume position. A hit found before it
                        // means the search has moved backwards, so the loop stops.
                        if (intBeenError != 0 && intBlankCheck < intBeenError)
                        {
                            break;
                        }

                        if (!string.IsNullOrEmpty(rng.Text))
                        {

                            if (!blnSelectionSearch)
                            {
                                rng.MoveEnd(Unit: Word.WdUnits.wdCharacter, Count: -1);
                            }
                            else
                            {
                                WordApp.Selection.MoveEnd(Unit: Word.WdUnits.wdCharacter, Count: -1);
                                rng.SetRange(WordApp.Selection.Start, WordApp.Selection.End);
                            }

                                try
                                {
                                    if (!string.IsNullOrEmpty(rng.Text) && string.IsNullOrEmpty(rng.Text.Trim()))
                                    {
                                        if (rng.Comments.Count == 0)
                                        {
                                            iLocations = iLocations + 1;
                                            rng.Text = string.Empty;
                                        }
                                    }
                                }
                                catch (System.Runtime.InteropServices.COMException)
                                {
                                    intBlankCheck = rng.End;
                                }
                                // After a trim, the search resumes one character after the hit's
                                // start; after a failed deletion it resumes one past the range
                                // end.
                                intBlankCheck++;
                        }
                        
                        intBeenError = intBlankCheck;
                        rng.SetRange(intBlankCheck, intBlankCheck);
                    }
                    catch (System.Runtime.InteropServices.COMException comEx)
                    {
                        // The first COM failure only flips the separator and retries. A second one
                        // logs, returns true and ends the walk.
                        if (!blnBeenError)
                        {
                            blnBeenError = true;
                        }
                        else
                        {
                            logger.LogDebug("Remove trailing spces - Fail: Search Text: " + strTyped + "");
                            logger.LogDebug("Remove trailing spaces - Fail: Rng Range Start: " + rng.Start + "");
                            logger.LogDebug("Remove trailing spaces - Fail: Rng Range End: " + rng.End + "");
                            logger.LogDebug("Remove trailing spaces - Fail: COM Exception:");
                            logger.LogDebug(comEx);
                            hitError = true;
                            LoggerRedirect.RedirectLogger(logger);
                            break;
                        }
                        if (strTyped == ",")
                        {
                            strTyped = ";";
                        }
                        else if (strTyped == ";")
                        {
                            strTyped = ",";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    if (rng != null)
                    {
                        logger.LogDebug("Spaces before punctuation - Fail: Search Text: " + strTyped + "");
                        logger.LogDebug("Spaces before punctuation - Fail: Rng Range Start: " + rng.Start + "");
                        logger.LogDebug("Spaces before punctuation - Fail: Rng Range End: " + rng.End + "");
                        logger.LogDebug("Spaces before punctuation - Fail: COM Exception:");
                        logger.LogDebug(ex);
                        hitError = true;
                        LoggerRedirect.RedirectLogger(logger);
                    }
                }
                catch
                {

                }
            }
            return hitError;
        }

        /// <summary>
        /// Returns the start of the next match of strSent searching from rng.Start, or -1. Without
        /// Selection mode, the Find redefines rng to the hit. In Selection mode the Selection is
        /// collapsed at rng.Start and searched, and rng is set to the hit. Either way, rng covers
        /// the match afterwards.
        /// </summary>
        private int FindExecPosition(Word.Range rng, string strSent)
        {
            bool blnFindExec;

            if (!blnSelectionSearch)
            {
                blnFindExec = rng.Find.Execute(FindText: strSent);
                if (blnFindExec) return rng.Start;
            }
            else
            {
                WordApp.Selection.SetRange(rng.Start, rng.Start);
                blnFindExec = WordApp.Selection.Find.Execute(FindText: strSent);
                if (blnFindExec)
                {
                    rng.SetRange(WordApp.Selection.Start, WordApp.Selection.End);
                    return rng.Start;
                }
            }
            return -1;
        }

        /// <summary>
        /// Removes (loop) any spaces before punctuation 
        /// (eg. “abc” , and . should be “abc”, and.)
        /// </summary>
        public void RemoveSpaceBeforePunctuationLoop(ref int iLocations, Word.Range rng)
        {
            // iLocations starts from 0 here, so StorySearcher's running total is replaced on each
            // story and item 14 records the count from the last story searched. Outside Selection
            // mode one pass runs. In Selection mode passes 0 to 9 run, or passes 1 to 9 if
            // wildcards cannot be set on the Selection.
            iLocations = 0;
            int iSearchStart = 0;
            int iSearchEnd = 1;
            if (blnSelectionSearch) iSearchEnd = 10;

            if (FunctionChooser == 60) rng.SetRange(docRange.Start, docRange.End);
            rng.Find.MatchAlefHamza = false;
            rng.Find.MatchCase = false;
            rng.Find.MatchWholeWord = false;
            rng.Find.MatchAllWordForms = false;
            rng.Find.Format = false;
            rng.Find.MatchKashida = false;
            rng.Find.MatchDiacritics = false;
            rng.Find.MatchControl = false;
            rng.Find.MatchSoundsLike = false;
            rng.Find.MatchAllWordForms = false;
            rng.Find.Forward = true;
            rng.Find.MatchWildcards = true;

            if (blnSelectionSearch)
            {
                WordApp.Selection.Find.ClearFormatting();
                WordApp.Selection.Find.MatchAlefHamza = false;
                WordApp.Selection.Find.MatchCase = false;
                WordApp.Selection.Find.MatchWholeWord = false;
                WordApp.Selection.Find.MatchAllWordForms = false;
                WordApp.Selection.Find.Format = false;
                WordApp.Selection.Find.MatchKashida = false;
                WordApp.Selection.Find.MatchDiacritics = false;
                WordApp.Selection.Find.MatchControl = false;
                WordApp.Selection.Find.MatchSoundsLike = false;
                WordApp.Selection.Find.MatchAllWordForms = false;
                WordApp.Selection.Find.Replacement.Text = string.Empty;
                WordApp.Selection.Find.Forward = true;
                try
                {
                    WordApp.Selection.Find.MatchWildcards = true;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    iSearchStart = 1;
                    iSearchEnd = 10;
                }
            }

            bool blnPhraseFound = true;
            int intFindPosition = docTesting.Content.End;
            bool blnExceptionFound = false;
            string strTyped = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            string strSent = string.Empty;

            bool blnRevisionHold = false;

            if (docTesting.ShowRevisions)
            {
                docTesting.ShowRevisions = false;
                blnRevisionHold = true;
            }

            try
            {
                for (int iSearch = iSearchStart; iSearch < iSearchEnd; iSearch++)
                {
                    #region Make sure punctuation isn't coming immediately after previous punctuation
                    // Each pass tries five trailing punctuation strings: none, comma, semicolon,
                    // an escaped single quote and an escaped double quote. Pass 0 uses only the
                    // first and breaks out for the rest.
                    for (int counter = 0; counter < 5; counter++)
                    {
                        rng.SetRange(0, intFindPosition);

                        string strPunctuation = string.Empty;
                        switch (counter)
                        {
                            case 0: strPunctuation = ""; break;
                            case 1: strPunctuation = @","; break;
                            case 2: strPunctuation = @";"; break;
                            case 3: strPunctuation = @"\'"; break;
                            case 4: strPunctuation = @"\"""; break;
                        }
                        #endregion

                        blnPhraseFound = true;
                        while (blnPhraseFound)
                        {
                            try
                            {
                                if (iSearch == 0)
                                {
                                    if (counter > 0) break;
                                }

                                int intBlankCheck = 0;

                                // Outside Selection mode the wildcard text is the list separator
                                // in a group followed by the punctuation group, for example
                                // '(,)()' for counter 0 with a comma separator. intBlankCheck
                                // stays 0 when nothing is found, which ends the loop.
                                if (!blnSelectionSearch)
                                {
                                    if (rng.Find.Execute(@"(" + strTyped + @")(" + strPunctuation + ")", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing))
                                    {
                                        intBlankCheck = rng.End;
                                    }
                                }
                                else
                                {
                                    WordApp.Selection.SetRange(rng.Start, rng.Start);
                                    // In Selection mode, pass 0 uses the wildcard form, and passes
                                    // 1, 7 and 8 use '^w' plus the punctuation. The other passes
                                    // prefix '^w' to the previous search text, so it grows by one
                                    // '^w' each time they run.
                                    switch (iSearch)
                                    {
                                        case 0:
                                            WordApp.Selection.Find.MatchWildcards = true;
                                            strSent = @"(" + strTyped + @")(" + strPunctuation + ")";
                                            break;
                                        case 1:
                                            WordApp.Selection.Find.MatchWildcards = false;
                                            strSent = @"^w" + strPunctuation;
                                            break;
                                        case 7:
                                            strSent = @"^w" + strPunctuation;
                                            break;
                                        case 8:
                                            strSent = @"^w" + strPunctuation;
                                            break;
                                        default:
                                            strSent = @"^w" + strSent;
                                            break;
                                    }

                                    if (WordApp.Selection.Find.Execute(strSent, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing))
                                    {
                                        rng.SetRange(WordApp.Selection.Start, WordApp.Selection.End);
                                        intBlankCheck = rng.End;
                                    }

                                    // After a pass 0 hit, the character that follows is checked.
                                    // If it is an English letter the hit is dropped, which also
                                    // ends the loop for that punctuation.
                                    if (intBlankCheck > 0 && iSearch == 0)
                                    {
                                        rng.MoveEnd(Unit: Word.WdUnits.wdCharacter, Count: 1);
                                        string strTestCharacter = rng.Text.Substring(rng.Text.Length - 1, 1);
                                        TextAdjuster oTestSingle = new TextAdjuster(strTestCharacter);
                                        if (oTestSingle.IsCharacterALetterInEnglish(0)) intBlankCheck = 0;

                                        rng.MoveEnd(Unit: Word.WdUnits.wdCharacter, Count: -1);
                                    }

                                }

                                // The hit's last character is dropped and the rest is deleted if
                                // it is all white space. The search then resumes at the hit's
                                // original end, which was saved before the end moved.
                                if (intBlankCheck > 0)
                                {
                                    if (!string.IsNullOrEmpty(rng.Text))
                                    {
                                        if (!blnSelectionSearch)
                                        {
                                            rng.MoveEnd(Unit: Word.WdUnits.wdCharacter, Count: -1);
                                        }
                                        else
                                        {
                                            WordApp.Selection.MoveEnd(Unit: Word.WdUnits.wdCharacter, Count: -1);
                                            rng.SetRange(WordApp.Selection.Start, WordApp.Selection.End);
                                        }

                                        try
                                        {
                                            if (rng != null && rng.Text != null)
                                            {
                                                if (string.IsNullOrEmpty(rng.Text.Trim()))
                                                {
                                                    rng.Text = string.Empty;
                                                    iLocations = iLocations + 1;
                                                }
                                            }
                                        }
                                        catch (System.Runtime.InteropServices.COMException)
                                        {
                                        }
                                    }
                                    rng.SetRange(intBlankCheck, intBlankCheck);
                                }
                                else blnPhraseFound = false;
                            }
                            catch (System.Runtime.InteropServices.COMException comEx)
                            {
                                // The first COM failure swaps the separator and retries. Any later
                                // one logs, sets HitError and leaves the current punctuation loop.
                                if (!blnExceptionFound) blnExceptionFound = true;
                                else
                                {
                                    logger.LogDebug("Remove spaces before punctuation - Fail: Search Text: " + strTyped + @"[\s\p{Zs}]([])");
                                    logger.LogDebug("Remove spaces before punctuation - Fail: Rng Range Start: " + rng.Start + "");
                                    logger.LogDebug("Remove spaces before punctuation - Fail: Rng Range End: " + rng.End + "");
                                    logger.LogDebug("Remove spaces before punctuation - Fail: COM Exception:");
                                    logger.LogDebug(comEx);
                                    HitError = true;
                                    LoggerRedirect.RedirectLogger(logger);
                                    break;
                                }
                                if (strTyped == ",") strTyped = ";";
                                else if (strTyped == ";") strTyped = ",";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception abandons all passes, is logged and sets HitError. A failure
                // while logging is ignored.
                try
                {
                    if (rng != null)
                    {
                        logger.LogDebug("Remove spaces before punctuation - Fail: Search Text: " + strTyped + @"[\s\p{Zs}]([])");
                        logger.LogDebug("Remove spaces before punctuation - Fail: Rng Range Start: " + rng.Start + "");
                        logger.LogDebug("Remove spaces before punctuation - Fail: Rng Range End: " + rng.End + "");
                        logger.LogDebug("Remove spaces before punctuation - Fail: COM Exception:");
                        logger.LogDebug(ex);
                        HitError = true;
                        LoggerRedirect.RedirectLogger(logger);
                    }
                }
                catch
                {
                }
            }

            #region Clean Up
            docTesting.ShowRevisions = blnRevisionHold;
            #endregion
        }

        public void RemoveHiddenText(Word.Range rng)
        {

            // In cleanup mode the range is replaced by docRange. Find runs on formatting only
            // (Format on, empty text, Font.Hidden set), so each Execute selects the next hidden
            // run.
            if (FunctionChooser == 60) rng.SetRange(docRange.Start, docRange.End);
            rng.Find.MatchAlefHamza = false;
            rng.Find.MatchCase = false;
            rng.Find.MatchWholeWord = false;
            rng.Find.MatchAllWordForms = false;
            rng.Find.Format = true;
            rng.Find.MatchKashida = false;
            rng.Find.MatchDiacritics = false;
            rng.Find.MatchControl = false;
            rng.Find.MatchSoundsLike = false;
            rng.Find.MatchAllWordForms = false;
            rng.Find.MatchWildcards = false;
            rng.Find.Forward = true;
            rng.Find.Font.Hidden = 1;

            if (blnSelectionSearch)
            {
                WordApp.Selection.Find.ClearFormatting();
                WordApp.Selection.Find.MatchAlefHamza = false;
                WordApp.Selection.Find.MatchCase = false;
                WordApp.Selection.Find.MatchWholeWord = false;
                WordApp.Selection.Find.MatchAllWordForms = false;
                WordApp.Selection.Find.Format = true;
                WordApp.Selection.Find.MatchKashida = false;
                WordApp.Selection.Find.MatchDiacritics = false;
                WordApp.Selection.Find.MatchControl = false;
                WordApp.Selection.Find.MatchSoundsLike = false;
                WordApp.Selection.Find.MatchAllWordForms = false;
                WordApp.Selection.Find.MatchWildcards = false;
                WordApp.Selection.Find.Forward = true;
                WordApp.Selection.Find.Font.Hidden = 1;
                // The Selection's find text is cleared as well, so only the hidden-font condition
                // applies there.
                WordApp.Selection.Find.Text = string.Empty;
            }
            bool blnPhraseFound = true;

            while (blnPhraseFound)
            {
                if (!blnSelectionSearch)
                {
                    // Each hidden run found is deleted and counted once, and the search continues
                    // from the point where it was removed.
                    if (rng.Find.Execute(String.Empty, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing))
                    {
                        rng.Text = string.Empty;
                        arrCountResults[gblnPositionOne, 3]++;
                        rng.SetRange(rng.End, rng.End);
                    }
                    else blnPhraseFound = false;
                }
                else
                {
                    WordApp.Selection.SetRange(rng.Start, rng.End);

                    if (WordApp.Selection.Find.Execute(String.Empty, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing))
                    {
                        rng.SetRange(WordApp.Selection.Start, WordApp.Selection.End);
                        rng.Text = string.Empty;
                        arrCountResults[gblnPositionOne, 3]++;
                        rng.SetRange(rng.End, rng.End);
                    }
                    else blnPhraseFound = false;
                }
            }
        }
    }
}
