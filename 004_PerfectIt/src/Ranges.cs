/*
 * Finds the places in a Word document that a numbered test flags and writes chosen replacement
 * text back into ranges. Every finding goes into caller-owned two-dimensional arrays indexed by
 * result group. SearchRange takes each regex match and finds it again in the document through
 * SelectionFind and RunSelection. It drops hits that sit inside longer words, lie in skipped
 * sections or fail the checks for the current FunctionChooser, and stores the rest as main,
 * reverse or extra ranges; SearchHighlight does the same for highlighted text.
 * HaveWeFoundPointBefore, EmergencyEscapeJump and fnTrackChangeEnd record visited start positions
 * and jump past tables, paragraphs or tracked changes so the find loops do not circle.
 * SlideArraysAlong then packs and shrinks the result arrays, and ReplaceFunction with
 * ReplacePunctuation edits ranges; the public fields must be set first because most branches read
 * them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using TorvoTor.Logging;
using Word = Microsoft.Office.Interop.Word;

using Core = TorvoTor.PerfectIt.Core;
using CoreConfig = TorvoTor.PerfectIt.Core.Configuration;
using Gather = TorvoTor.PerfectIt.Core.Gather;

namespace IxvoTro
{
    public partial class Ranges
    {
        /// <summary>
        /// Set once by the constructor; used for debug notes and passed to the GatherInfo,
        /// Core.Test and WildcardFR objects created here.
        /// </summary>
        private readonly ILoggerService logger;

        /// <summary>
        /// Progress callback shape. SearchRange raises it with count 1 and zeros once for each
        /// regex match; OnUpdateForm forwards all four values unchanged.
        /// </summary>
        public delegate void UpdateFormHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
        /// <summary>
        /// Every raise first checks for null, so having no subscriber is allowed.
        /// </summary>
        public event UpdateFormHandler UpdateForm;

        /// <summary>
        /// Set to true when SearchRange meets a match it cannot place in a group, or when
        /// ReplaceFunction catches a COM error while writing text; no method here clears it, so the
        /// owner must read and reset it.
        /// </summary>
        public bool blnHitError;
        /// <summary>
        /// When true, RunSelection searches with WordApp.Selection instead of Range.Find;
        /// SearchRange also passes it to BeforeAndAfter for function 9.
        /// </summary>
        public bool blnSelectionSearch = false;
        /// <summary>
        /// Test number read throughout. It picks the filter case in SearchRange, the cell rule in
        /// SelectionFind, case folding in GetComments and the strategy in ReplaceFunction.
        /// </summary>
        public int FunctionChooser;
        /// <summary>
        /// Needed for Selection-based finds, for switching ScreenUpdating off during replacements,
        /// and for selecting the changed text.
        /// </summary>
        public Word.Application WordApp;
        /// <summary>
        /// The document searched and edited. Its Content.End bounds every forward jump, and its
        /// Paragraphs collection drives the paragraph jumps in EmergencyEscapeJump.
        /// </summary>
        public Word.Document docTesting;
        /// <summary>
        /// Only FastMode is read here: when it is set, SearchRange skips the table-of-contents test
        /// for each hit.
        /// </summary>
        public Core.Preferences.UserPreferences oPrefs;
        /// <summary>
        /// Passed to RangeHasToc. ReplaceFunction compares it with 9: at that value,
        /// character-by-character replacement also requires track changes to be off.
        /// </summary>
        public int gbLngWordVer;
        /// <summary>
        /// Supplies TextSectionPreferences (footnotes, references, italics, no-proofing and style
        /// filters) and Name. SearchRange reads it for every hit, so it must be assigned before any
        /// search.
        /// </summary>
        public Core.StyleResults oStyle;

        /// <summary>
        /// Stores only the logger; FunctionChooser, docTesting, WordApp, oPrefs and oStyle must be
        /// assigned by the caller before searching or replacing.
        /// </summary>
        public Ranges(ILoggerService logger)
        {
            this.logger = logger;
        }

        // looks through the test document
        #region ranges
        public void SearchHighlight(Word.Range rng, ref int[,] arrCountResults, ref string[,] arrStringResults, ref int[,] arrExtraCountResults,
          ref Word.Range[,] arrMainMatches, Core.SectionsOfDocument oSections, ref int iGroup, int[] arrExpected)
        {
            // Scans highlighted text and stores each accepted run as a match of group iGroup in
            // arrMainMatches, adding one to arrCountResults[iGroup, 0]. lngErrorCount counts runs
            // rejected as too long, empty after trimming or a single character; once it passes 20
            // the method returns, so the 21st such run ends the scan.
            int lngErrorCount = 0;
            // Concatenated texts of the sentences already stored; a new hit whose sentence text
            // already appears in it is not stored again.
            string strPassed = string.Empty;
            // Loop flag. It is cleared, with a return, when Find fails, when an empty hit repeats,
            // or when EmergencyEscapeJump reports it has nowhere left to jump.
            bool blnHFindPoint = true;
            // Start positions already visited, consulted by HaveWeFoundPointBefore. Slot 0 is
            // never used, and the array is replaced through the ref parameter by a larger one when
            // it fills.
            int[] arrLongArrayPoints = new int[5000];
            // Index of the last used slot in arrLongArrayPoints; 0 means nothing has been recorded
            // yet.
            int lngTopPoint = 0;
            // blnFirstHit, blnSecondHit and lngCountOfPara carry EmergencyEscapeJump's state
            // between repeats; HaveWeFoundPointBefore clears all three whenever it meets a new
            // position.
            bool blnSecondHit = false;
            bool blnFirstHit = false;
            int lngCountOfPara = 0;

            try
            {
                // A range in the main text story is replaced by an empty range at position 0, so
                // the whole body is searched; ranges in other stories are searched from where they
                // are. A COM error while reading StoryType leaves rng as passed.
                if (rng.StoryType == Word.WdStoryType.wdMainTextStory)
                {
                    rng = docTesting.Range();
                    rng.Start = 0;
                    rng.End = 0;
                }
            }
            catch (Exception) { }

            while (blnHFindPoint)
            {
                // Highlight = 1 with Format = true makes Find look only for highlighted text. The
                // search stops at the end instead of wrapping, so a failed Execute means no
                // highlighted text is left.
                rng.Find.Highlight = 1;
                rng.Find.Forward = true;
                rng.Find.Wrap = Word.WdFindWrap.wdFindStop;
                rng.Find.Format = true;

                // Called only for its side effect: a range ending in an end-of-cell character
                // (code 7) loses that character before the next find; the return value is ignored.
                if (this.CheckForTableRange(ref rng)) { }

                // Execute moves rng onto the next highlighted run, starting from wherever the
                // previous pass collapsed or jumped it.
                if (rng.Find.Execute())
                {
                    // Hits with text are processed here; a hit without text (an empty paragraph)
                    // goes to the else branch further down.
                    if (!string.IsNullOrEmpty(rng.Text))
                    {
                        // A start position already recorded means the search has come round to the
                        // same place; the else branch then asks EmergencyEscapeJump to move on.
                        if (!this.HaveWeFoundPointBefore(ref arrLongArrayPoints, ref lngTopPoint, rng.Start, ref blnFirstHit, ref blnSecondHit, ref lngCountOfPara))
                        {
                            // iGetBack is Length - 1, the most characters the trim loop may
                            // remove, so at least one always remains.
                            int iGetBack = rng.Text.Length;
                            iGetBack--;

                            if (rng.Text.Length < 500) // don't bother trimming if a large selection
                            {
                                // Removes trailing characters with codes below 32 one at a time.
                                // Example: "Total" followed by a paragraph mark and character 7
                                // has length 7, so iGetBack is 6; two characters are removed and
                                // the loop stops at "l".
                                for (int i = 0; i < iGetBack; i++)
                                {
                                    if (!string.IsNullOrEmpty(rng.Text))
                                    {
                                        Core.TextAdjuster oText = new Core.TextAdjuster(rng.Text.Substring(rng.Text.Length - 1, 1));
                                        if (oText.IsCharacterSymbolBelow32(0))
                                        {
                                            // Moves the end back one character; the next pass
                                            // reads rng.Text again and so sees the new last
                                            // character.
                                            rng.MoveEnd(Word.WdUnits.wdCharacter, -1);
                                        }
                                        // when we've moved the end 1 character - we're past the last blank character
                                        else break;
                                    }
                                    else break;
                                }

                                // After trimming, an empty text or a single character is not
                                // stored and adds one to lngErrorCount instead.
                                if (!string.IsNullOrEmpty(rng.Text))
                                {
                                    if (rng.Text.Length > 1)
                                    {
                                        bool blnGood = false;
                                        // The trimmed text must be 2 to 799 characters long.
                                        // Whitespace-only runs fail this test without being
                                        // counted as errors.
                                        string strTestText = rng.Text.Trim();
                                        if (!string.IsNullOrEmpty(strTestText))
                                        {
                                            if (strTestText.Length > 1)
                                            {
                                                if (strTestText.Length < 800)
                                                {
                                                    blnGood = true;
                                                }
                                            }
                                        }
                                        if (blnGood)
                                        {
                                            if (rng.HighlightColorIndex != Word.WdColorIndex.wdGray25) // avoid highlighted ones used in the test
                                            {
                                                if (rng.Text.IndexOf(Convert.ToString(Convert.ToChar(7))) == -1) // do not mark tracked changes that are just end of cell/row markers
                                                {
                                                    // Expands a copy to its sentence, so the duplicate
                                                    // check works on whole sentences and rng itself is
                                                    // left on the hit.
                                                    Word.Range rngPass = rng.Duplicate;
                                                    rngPass.Expand(Word.WdUnits.wdSentence);

                                                    // strPassed is searched as plain text. A sentence
                                                    // already stored, or any sentence whose text occurs
                                                    // inside the concatenation, is therefore skipped.
                                                    if (strPassed.IndexOf(rngPass.Text) == -1)
                                                    {
                                                        bool blnCheckIfItsAlreadyIn = true;
                                                        // For group 1, a hit lying strictly inside a range
                                                        // already stored for group 0 is dropped; a hit that
                                                        // shares that range's start or end is still kept.
                                                        if (iGroup == 1)
                                                        {
                                                            for (int i = 0; i < arrCountResults[0, 0]; i++)
                                                            {
                                                                if (rng.Start > arrMainMatches[0, i].Start)
                                                                {
                                                                    if (rng.End < arrMainMatches[0, i].End) blnCheckIfItsAlreadyIn = false;
                                                                }
                                                            }
                                                        }

                                                        // IsRangeAllowed decides from the range's start and
                                                        // end whether that part of the document is checked
                                                        // at all.
                                                        if (!oSections.IsRangeAllowed(rng.Start, rng.End)) blnCheckIfItsAlreadyIn = false;

                                                        if (blnCheckIfItsAlreadyIn)
                                                        {
                                                            strPassed += rngPass.Text;

                                                            // The current count doubles as the next free column.
                                                            // Example: with 3 ranges stored, the new range goes
                                                            // into column 3 and the count becomes 4, so
                                                            // arrMainMatches must have room for every
                                                            // highlighted run.
                                                            int lngTopOfSection = arrCountResults[iGroup, 0];
                                                            arrMainMatches[iGroup, lngTopOfSection] = rng.Duplicate;
                                                            arrCountResults[iGroup, 0]++;
                                                            // Column 1 of the group's strings is set to the
                                                            // literal "FAULT" whenever a run is stored.
                                                            arrStringResults[iGroup, 1] = "FAULT";
                                                        }
                                                    } // don't write if already there
                                                } // don't write into table row endings that are tracked changes
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Hit reduced to one character by trimming.
                                        lngErrorCount++;
                                        if (lngErrorCount > 20) return;
                                    }
                                }
                                else
                                {
                                    // Hit became empty while trimming.
                                    lngErrorCount++;
                                    if (lngErrorCount > 20) return;
                                }

                            }
                            else
                            {
                                // Runs of 500 characters or more are neither trimmed nor stored;
                                // they only count toward the limit of 20.
                                lngErrorCount++;
                                if (lngErrorCount > 20) return;
                            }

                            // Collapsing to the end makes the next Execute start after this run,
                            // whichever branch above was taken.
                            rng.Collapse(Word.WdCollapseDirection.wdCollapseEnd); //continue search
                        }
                        else
                        {
                            // A repeated start: EmergencyEscapeJump moves rng further on, and when
                            // it returns true there is nowhere left to go, so the loop ends.
                            bool blnCleared = this.EmergencyEscapeJump(docTesting, ref blnFirstHit, ref blnSecondHit, ref rng, arrExpected, lngCountOfPara, string.Empty);
                            if (blnCleared) blnHFindPoint = false;
                        }
                    }
                    else
                    {
                        // empty para
                        if (!this.HaveWeFoundPointBefore(ref arrLongArrayPoints, ref lngTopPoint, rng.Start, ref blnFirstHit, ref blnSecondHit, ref lngCountOfPara)) // the paragraph mark can be found many times, so this catches the one at the end of the document
                            rng.SetRange(this.fnTrackChangeEnd(rng), docTesting.Content.End);
                        else
                        {
                            // An empty hit at a new position is passed over by restarting from
                            // just past any tracked change around it (fnTrackChangeEnd) to the
                            // document end; a repeated empty hit ends the scan here.
                            blnHFindPoint = false;
                            return;
                        }
                    }
                }
                else
                {
                    // Find found no further highlighted text from the current position, so the
                    // scan is finished.
                    blnHFindPoint = false;
                    return;
                }
            }
        } // searches whole document per type

        /// <summary>
        /// Tests each regex match against the document. The match text is found again from rng's
        /// current position, checked for word boundaries, sections, styles and the rules of
        /// FunctionChooser, and stored in the main, reverse or extra arrays of its group. Main and
        /// reverse counts live in columns 0 and 1 of arrCountResults, extra counts in
        /// arrExtraCountResults; columns 2 to 4 hold per-group settings that the cases read and,
        /// for function 20, write.
        /// </summary>
        public void SearchRange(Word.Range rng, bool blnMatchingCase, bool blnCheckBefore, Core.SearchFunctions oSearch,
          MatchCollection oMatches, bool blnAllowApostropheOrS, Core.SectionsOfDocument oSections, string strTitles,
          ref string[,] arrStringResults, ref int[,] arrCountResults, ref int[,] arrExtraCountResults,
          ref Word.Range[,] arrMainMatches, ref Word.Range[,] arrReverseRanges, ref Word.Range[,] arrExtraMainMatches,
          ref Word.Range[,] arrExtraReverseRanges, int[] arrExpected, Regex basesearch, string strTitle)
        {
            // Declared outside the match loop, but every match resets lngTopPoint to 0, so each
            // match's record overwrites earlier entries from slot 1. It is sized from the total
            // element count of arrStringResults.
            int[] arrLongArrayPoints = new int[arrStringResults.Length];
            string strPassed = string.Empty;

            // Unless footnotes are ignored, the oMatches passed in is replaced by matching
            // basesearch against this range's own text.
            if (!oStyle.TextSectionPreferences.IgnoreFootnotes)
            {
                string strFootnoteSearch = rng.Text;
                // Empty range text is replaced by a fixed phrase, so Matches always receives a
                // non-empty string.
                if (string.IsNullOrEmpty(strFootnoteSearch)) strFootnoteSearch = "not possible text";

                oMatches = basesearch.Matches(strFootnoteSearch);
            }

            foreach (Match m in oMatches)
            {
                // Raises the progress event once per match, with count 1 and zeros for the other
                // values.
                if (UpdateForm != null) UpdateForm(1, 0, 0, 0);

                // blnCheckAfter starts from the search object's setting for every match; functions
                // 8, 9 and 14 may change it below.
                bool blnCheckAfter = oSearch.blnCheckAfter;

                // Loop-guard state is per match: each new match starts with cleared escape flags
                // and an empty visit record.
                bool blnFirstHit = false;
                bool blnSecondHit = false;
                int lngCountOfPara = 0;
                int lngTopPoint = 0;
                bool blnCanBeReversed = false;
                string strToTest = m.Value.ToString();
                // GetTester may rewrite strToTest through ref and returns a second form,
                // strToTestDup, which several function cases below use in place of the find text.
                string strToTestDup = oSearch.GetTester(ref strToTest);

                // blnForward drives the retry loop below. GetGroup and AcroFilter may switch it
                // off, and the filters switch it back on to search again after a rejected hit.
                bool blnForward = true;
                bool blnBitExtraGroup = false;

                // GetGroup returns the result row for this match and sets, through ref, whether it
                // belongs to the extra arrays, whether it is a reverse form and whether to search
                // at all.
                int iGroup = oSearch.GetGroup(ref blnBitExtraGroup, ref blnCanBeReversed, arrCountResults, ref blnForward);
                // A result of 0 that comes with blnForward set and neither flag raised is treated
                // as no group found. FunctionChooser 54 goes on searching anyway; every other
                // function stops searching for this match.
                if (iGroup == 0)
                {
                    if (blnForward)
                    {
                        if (!blnBitExtraGroup & !blnCanBeReversed)
                        {
                            if (this.FunctionChooser != 54)
                            {
                                blnForward = false;
                                if (FunctionChooser == 25)
                                {
                                    if (strToTest == strToTest.ToLower()) blnForward = false;
                                }
                                else
                                {
                                    // Functions 1, 2 and 25 skip an unplaced match silently; any
                                    // other function also writes a debug note naming it and sets
                                    // blnHitError.
                                    if (FunctionChooser != 1 & FunctionChooser != 2)
                                    {
                                        string strNote = "There is an issue with this function - Function=" + Convert.ToString(FunctionChooser) + " toTest" + strToTest + " cannot be found";
                                        logger.LogDebug(strNote);
                                        blnHitError = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // Function 9: subtype 14 in column 2 checks both sides; other subtypes ask
                // BeforeAndAfter, which receives blnSelectionSearch and returns the before flag,
                // while blnCheckAfter is read from the search object again.
                if (FunctionChooser == 9)
                {
                    if (arrCountResults[iGroup, 2] == 14)
                    {
                        blnCheckBefore = true;
                        blnCheckAfter = true;
                    }
                    else
                    {
                        blnCheckBefore = oSearch.BeforeAndAfter(blnSelectionSearch);
                        blnCheckAfter = oSearch.blnCheckAfter;
                    }
                }

                // AcroFilter may switch blnForward off for this match; it receives strPassed,
                // which case 25/29 extends on earlier matches.
                oSearch.AcroFilter(ref blnForward, arrCountResults, iGroup, strPassed, blnCanBeReversed);

                while (blnForward) // loop for double result - if the first result fails we try again
                {
                    // Cleared at the start of every pass; the loop repeats only when a filter or
                    // an escape sets it again, for example after a hit found inside a longer word.
                    blnForward = false;
                    // blnGoodTime becomes true once a hit has passed the find and boundary checks;
                    // only then is it filtered and stored.
                    bool blnGoodTime = false;

                    bool blnCheckFromBeginning = false;

                    // Calls SelectionFind until a usable hit is found, nothing more is found, or a
                    // case mismatch lands on a position already visited.
                    while (!blnCheckFromBeginning)
                    {
                        if (this.SelectionFind(docTesting, ref rng, strToTest, strTitle, blnMatchingCase))
                        {
                            // Without case matching, any non-empty hit is accepted as it stands.
                            if (!blnMatchingCase)
                            {
                                if (!string.IsNullOrEmpty(rng.Text))
                                {
                                    blnGoodTime = true;
                                    blnCheckFromBeginning = true;
                                }
                                else
                                {
                                    // An empty hit is skipped by collapsing to its end and
                                    // searching again.
                                    rng.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
                                }
                            }
                            else
                            {
                                // RunSelection always ignores case, so case matching is checked
                                // here by comparing the first strToTest.Length characters exactly.
                                // Example: strToTest "May" and hit "may" differ, so the range
                                // collapses and the search continues.
                                bool blnYy = true;

                                if (!string.IsNullOrEmpty(rng.Text))
                                {
                                    if (rng.Text.Length >= strToTest.Length)
                                    {
                                        if (rng.Text.Substring(0, strToTest.Length) == strToTest)
                                        {
                                            blnGoodTime = true;
                                            blnCheckFromBeginning = true;
                                            blnYy = false;
                                        }
                                        else
                                        {
                                            // A mismatch at a start position already recorded ends
                                            // the inner loop without a good hit, so the search
                                            // cannot circle.
                                            if (this.HaveWeFoundPointBefore(ref arrLongArrayPoints, ref lngTopPoint, rng.Start, ref blnFirstHit, ref blnSecondHit, ref lngCountOfPara))
                                            {
                                                blnCheckFromBeginning = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // A mismatch or a hit shorter than strToTest collapses the range,
                                // so the next find starts after it.
                                if (blnYy)
                                {
                                    rng.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
                                }
                            }
                        }
                        else blnCheckFromBeginning = true;
                    }
                    if (blnGoodTime)
                    {
                        // Function 42 checks the character before only when the tester does not
                        // start with a space.
                        if (FunctionChooser == 42)
                        {
                            if (strToTest.Substring(0, 1) == " ") blnCheckBefore = false;
                            else blnCheckBefore = true;
                        }
                        else if (FunctionChooser == 14) // font area - where we need to be able to box a group
                        {
                            // For function 14 only groups 7, 8 and 9 skip the boundary check;
                            // every other group performs it.
                            switch (iGroup)
                            {
                                case 7:
                                case 8:
                                case 9:
                                    blnCheckBefore = false; // don't match text spanning the start/end of the number ranges
                                    break;
                                default:
                                    blnCheckBefore = true;
                                    break;
                            }
                        }

                        if (blnCheckBefore)
                        {
                            // For functions 8 and 14 the following character is checked only when
                            // the lower-cased big pattern holds the lower-cased match directly
                            // followed by "<generic>".
                            if (FunctionChooser == 8 || FunctionChooser == 14)
                            {
                                string strSearchBrackets = oSearch.strBigPattern.ToLower();
                                string strSearchAgainst = m.Value.ToLower();

                                if (strSearchBrackets.IndexOf(strSearchAgainst + "<generic>") == -1) blnCheckAfter = false;
                                else blnCheckAfter = true;
                            }

                            bool blnOddSymbol = false;
                            // IsCharacterBeforeRangeALetterOrNumber returns false when no letter
                            // or digit touches the hit on the sides checked, so the hit stands as
                            // a word of its own; it sets blnOddSymbol when the character before is
                            // "^".
                            if (!IsCharacterBeforeRangeALetterOrNumber(rng, ref blnOddSymbol, blnCheckAfter))
                            {
                                if (!blnAllowApostropheOrS)
                                {
                                    // Without the apostrophe allowance the hit is good unless it
                                    // follows "^".
                                    blnGoodTime = true;
                                    if (blnOddSymbol) blnGoodTime = false;
                                }
                                else
                                {
                                    switch (FunctionChooser)
                                    {
                                        case 21:
                                        case 23:
                                        case 25:
                                        case 27:
                                        case 29:
                                        case 31:
                                        case 33:
                                            // For the listed functions, a tester under 16
                                            // characters whose second form contains "<P>" may take
                                            // in a following "<": the end is widened by one and
                                            // kept only when that new character is "<".
                                            if (strToTestDup.IndexOf("<P>") > -1 & strToTest.Length < 16)
                                            {
                                                rng.End = rng.End + 1;
                                                if (rng.Text.Substring(rng.Text.Length - 1, 1) != "<")
                                                {
                                                    rng.End = rng.End - 1;
                                                }
                                                else
                                                {
                                                    // Keeps the "<" only when it is followed by a
                                                    // printable character, or by one space and then a
                                                    // printable non-space character; every other path
                                                    // moves the end back to where it was before the "<"
                                                    // was added.
                                                    int iHere = 0;
                                                    for (int i = 1; i <= 2; i++)
                                                    {
                                                        rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                                        iHere = Convert.ToInt32(Convert.ToChar(rng.Text.Substring(rng.Text.Length - 1, 1)));
                                                        if (iHere < 32)
                                                        {
                                                            rng.MoveEnd(Word.WdUnits.wdCharacter, -1 - i);
                                                            break;
                                                        }
                                                        else if (iHere == 32) // check for space after the item...
                                                        {
                                                            if (i == 2)
                                                            {
                                                                rng.MoveEnd(Word.WdUnits.wdCharacter, -i - 1);
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            rng.MoveEnd(Word.WdUnits.wdCharacter, -i);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }

                                    // True when the hit ends before a space, punctuation, "^" or
                                    // "?", or ends with an apostrophe or "s" that no letter or
                                    // digit follows; in that last case the range has gained the
                                    // apostrophe or "s".
                                    if (IsCharacterAfterAnApostropheOrSOrPunc(ref rng))
                                    {
                                        if (FunctionChooser == 25)
                                        {
                                            try
                                            {
                                                if (rng.Text.ToUpper() == rng.Text && rng.Text.Length <= 8) // acronyms of up to 8 characters
                                                {
                                                    int iStart = rng.Start;
                                                    int iEnd = rng.End;
                                                    // Looks two characters further on. Unless they are
                                                    // "'s" or "s'", the range returns to its first
                                                    // bounds, so only a possessive ending stays in the
                                                    // stored range; errors near the document end are
                                                    // ignored.
                                                    rng.MoveEnd(Word.WdUnits.wdCharacter, 2);
                                                    string strTest = rng.Text.Substring(rng.Text.Length - 2, 2);
                                                    if (strTest != "'s" & strTest != "s'")
                                                    {
                                                        rng.SetRange(iStart, iEnd);
                                                    }
                                                }
                                            }
                                            catch (Exception) { }
                                        }

                                        blnGoodTime = true;
                                    }
                                    else
                                    {
                                        // A letter or digit follows, so the hit continues a longer
                                        // word. For functions 23, 25, 31 and 33 a hit longer than
                                        // 10 characters is still accepted; any other hit is
                                        // collapsed and dropped, and searching stops for this
                                        // match.
                                        bool bytebyByte = true;
                                        if (FunctionChooser == 31 | FunctionChooser == 23 | FunctionChooser == 25 | FunctionChooser == 33)
                                        {
                                            if (rng.Text.Length > 10) bytebyByte = false;
                                        }

                                        if (bytebyByte)
                                        {
                                            rng.Collapse(Word.WdCollapseDirection.wdCollapseEnd);

                                            blnGoodTime = false; // force us back off to retry
                                            blnForward = false;
                                        }
                                    }
                                }
                            }
                            else if (FunctionChooser == 14 && strToTest == "but")
                            {
                                // "but" can be part of "button" - so check the end
                                blnForward = false;
                                blnGoodTime = true;

                                // Widens by one character. If the text changes and the new last
                                // character is a letter of either case, a foreign letter or a
                                // digit, the hit is dropped; the bounds are restored either way
                                // and no further search follows.
                                int iStart = rng.Start;
                                int iEnd = rng.End;

                                string strBase = rng.Text;
                                rng.End = rng.End + 1;
                                if (strBase != rng.Text)
                                {
                                    Core.TextAdjuster oTextx = new Core.TextAdjuster(rng.Text.Substring(rng.Text.Length - 1, 1));
                                    if (oTextx.IsCharacterUppercase(0)) blnGoodTime = false;
                                    else if (oTextx.IsCharacterLowercase(0)) blnGoodTime = false;
                                    else if (oTextx.IsCharacterNumeric(0)) blnGoodTime = false;
                                    else if (oTextx.IsCharacterForeignLetter(0)) blnGoodTime = false;
                                }

                                rng.Start = iStart;
                                rng.End = iEnd;
                            }
                            else
                            {
                                // A letter or digit before the hit: collapse and search again. For
                                // function 9 subtype 14 blnForward stays false, so its search ends
                                // at the first such hit.
                                rng.Collapse(Word.WdCollapseDirection.wdCollapseEnd);

                                blnGoodTime = false;
                                if (FunctionChooser == 9 && arrCountResults[iGroup, 2] == 14)
                                {
                                }
                                else blnForward = true;
                            }
                        }

                        if (blnGoodTime)
                        {
                            // Any hit that contains character code 30 is dropped.
                            if (rng.Text.IndexOf(Convert.ToString(Convert.ToChar(30))) > -1) blnGoodTime = false;
                        }
                    }

                    // Range-by-range loop
                    if (blnGoodTime)
                    {
                        // blnOldandBusted means the hit will be stored. The filters below only
                        // clear it, and later filters do nothing once it is cleared. blnExtraMatch
                        // sends the hit to the extra arrays and is set only in case 23.
                        bool blnOldandBusted = false;
                        bool blnExtraMatch = false;

                        if (!string.IsNullOrEmpty(rng.Text))
                        {
                            // A new GatherInfo is built for every hit; case 35 later calls
                            // BlnTestNoFullStop on it.
                            GatherInfo oGather = new GatherInfo(logger, docTesting);
                            // In fast mode, or when the hit is not in a table of contents, a first
                            // visit to this start position makes the hit a candidate.
                            if (oPrefs.FastMode || !oGather.RangeHasToc(rng, gbLngWordVer, 0, 0, FunctionChooser))
                            {
                                if (!this.HaveWeFoundPointBefore(ref arrLongArrayPoints, ref lngTopPoint, rng.Start, ref blnFirstHit, ref blnSecondHit, ref lngCountOfPara))
                                {
                                    blnOldandBusted = true;
                                }
                                else // if we've been here before it's because we've hit what would have been the search end
                                {
                                    blnForward = true; // jump away and start the selection gather again as we lost our bearings
                                    // Its return value is ignored; because blnForward is true, the
                                    // retry loop searches again from wherever the jump left rng.
                                    bool blnCleared = this.EmergencyEscapeJump(docTesting, ref blnFirstHit, ref blnSecondHit, ref rng, arrExpected, lngCountOfPara, strToTest);
                                }
                            }
                            else
                            {
                                // Inside a table of contents a repeated position still triggers
                                // the escape; otherwise only functions 37 and 38 accept such hits.
                                if (this.HaveWeFoundPointBefore(ref arrLongArrayPoints, ref lngTopPoint, rng.Start, ref blnFirstHit, ref blnSecondHit, ref lngCountOfPara))
                                {
                                    blnForward = true;
                                    bool blnCleared = this.EmergencyEscapeJump(docTesting, ref blnFirstHit, ref blnSecondHit, ref rng, arrExpected, lngCountOfPara, strToTest);
                                }
                                else if (FunctionChooser == 38 | FunctionChooser == 37)
                                {
                                    blnOldandBusted = true;
                                }
                            }

                            if (blnOldandBusted)
                            {
                                // Hits outside the sections the user chose to check are not
                                // stored.
                                if (!oSections.IsRangeAllowed(rng.Start, rng.End)) blnOldandBusted = false;

                                if (blnOldandBusted)
                                {
                                    // With the no-proofing preference on, text marked as not to be
                                    // proofed is skipped.
                                    if (oStyle.TextSectionPreferences.IgnoreSectionsWithDoNotCheckSpelling)
                                    {
                                        if (rng.NoProofing == (int)Word.WdTrueFalse.wdTrue) blnOldandBusted = false;
                                    }
                                }

                                if (blnOldandBusted)
                                {
                                    if (FunctionChooser != 20) // italics consistency looks for the italic ones itself
                                    {
                                        // Italic hits are skipped when the preference says so;
                                        // function 12 skips them even when it does not.
                                        if (oStyle.TextSectionPreferences.IgnoreItalics)
                                        {
                                            if (rng.Font.Italic == (int)Word.WdTrueFalse.wdTrue) blnOldandBusted = false;
                                        }
                                        else if (FunctionChooser == 12)
                                        {
                                            if (rng.Font.Italic == (int)Word.WdTrueFalse.wdTrue) blnOldandBusted = false;
                                        }
                                    }
                                }

                                if (blnOldandBusted)
                                {
                                    // The ignore setting is a slash-separated list of style names,
                                    // compared in upper case; the value "style/theme" switches the
                                    // check off. Example: "Quote/Heading 1" becomes
                                    // "/QUOTE/HEADING 1/", which contains "/HEADING 1/", so a hit
                                    // in Heading 1 is dropped.
                                    if (!string.IsNullOrEmpty(oStyle.TextSectionPreferences.StyleToIgnore) && oStyle.TextSectionPreferences.StyleToIgnore != "style/theme")
                                    {
                                        Word.Style oStyl = rng.Style as Word.Style;
                                        if (!string.IsNullOrEmpty(oStyl.NameLocal))
                                        {
                                            string strStyleTest = "/" + oStyle.TextSectionPreferences.StyleToIgnore.ToUpper() + "/";
                                            if (strStyleTest.IndexOf("/" + oStyl.NameLocal.ToUpper() + "/") > -1) blnOldandBusted = false;
                                        }
                                    }
                                }

                                if (blnOldandBusted)
                                {
                                    // Function 21, and group 0 of function 14, always drop hits in
                                    // the references section; other functions do so only when
                                    // IgnoreReferences is set, and only those listed below.
                                    if (FunctionChooser == 21 || (FunctionChooser == 14 && iGroup == 0))
                                    {
                                        if (!oSections.IsRangeOutsideOfReferences(rng.Start, rng.End)) blnOldandBusted = false;
                                    }
                                    else if (oStyle.TextSectionPreferences.IgnoreReferences)
                                    {
                                        switch (FunctionChooser)
                                        {
                                            case 1:
                                            case 2:
                                            case 3:
                                            case 4:
                                            case 7:
                                            case 9:
                                            case 12:
                                            case 13:
                                            case 14:
                                            case 16:
                                            case 18:
                                            case 19:
                                            case 20:
                                            case 23:
                                            case 25:
                                            case 27:
                                            case 29:
                                            case 31:
                                            case 33:
                                            case 35:
                                            case 39:
                                            case 41:
                                                if (!oSections.IsRangeOutsideOfReferences(rng.Start, rng.End)) blnOldandBusted = false;
                                                break;
                                            case 8:
                                                // Function 8 checks references only when the style
                                                // name lacks the abbreviation marker of
                                                // MultifunctionFormatStyle.
                                                if (oStyle.Name.IndexOf(Core.PerfectItTests.MultifunctionFormatStyle.abbreviation) == -1)
                                                {
                                                    if (!oSections.IsRangeOutsideOfReferences(rng.Start, rng.End)) blnOldandBusted = false;
                                                }
                                                break;
                                        }
                                    }
                                }
                            }


                            if (blnOldandBusted)
                            {
                                // Per-function filters. A case may widen or shift rng to look at
                                // nearby text; most restore the saved bounds afterwards, so the
                                // stored range is the hit itself unless a case leaves it changed
                                // on purpose.
                                switch (FunctionChooser)
                                {
                                    case 1:
                                    case 2:
                                        // a place at the document's start has no character before it to look at
                                        if (rng.MoveStart(Word.WdUnits.wdCharacter, -1) == 0) break;
                                        // The range now starts one character earlier; a "^" there
                                        // drops the hit, and the start is then moved forward
                                        // again.
                                        if (rng.Text.Substring(0, 1) == "^") blnOldandBusted = false;
                                        rng.MoveStart(Word.WdUnits.wdCharacter, 1);
                                        break;
                                    case 8: // caps headings - unusual words
                                        // Function 8: when the hit is one of the titles (a slash
                                        // list, compared in upper case), it is dropped if some
                                        // group's column 1 text equals the hit plus "^" and a "^"
                                        // really follows it; otherwise the end is put back.
                                        if (strTitles.IndexOf("/" + rng.Text.ToUpper() + "/") > -1)
                                        {
                                            for (int i = 0; i <= arrStringResults.GetUpperBound(0); i++)
                                            {
                                                if (!string.IsNullOrEmpty(arrStringResults[i, 1]))
                                                {
                                                    if (rng.Text + "^" == arrStringResults[i, 1])
                                                    {
                                                        rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                                        if (rng.Text.Substring(rng.Text.Length - 1, 1) == "^") blnOldandBusted = false;
                                                        else rng.MoveEnd(Word.WdUnits.wdCharacter, -1);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise the group's stored text in column 1 is
                                            // compared with the document around the hit, to find
                                            // hits that are only part of that longer text. A zero
                                            // in column 2 of arrCountResults makes the first
                                            // search ignore case.
                                            string strash = arrStringResults[iGroup, 1];
                                            string strOrig = strash.ToUpper();
                                            int iHere = 0;
                                            if (arrCountResults[iGroup, 2] == 0) iHere = strOrig.IndexOf(strToTest.ToUpper());
                                            else iHere = strash.IndexOf(strToTest);

                                            if (iHere > -1) // if the match is in there somewhere
                                            {
                                                int iStart = rng.Start;
                                                int iEnd = rng.End;
                                                bool blnTestExtended = true;

                                                // iPreSearch is how many characters the stored text
                                                // has beyond the tester, capped at rng.Start so the
                                                // range cannot move before the document start.
                                                // Example: stored "NEW YORK CITY" (13) and tester
                                                // "YORK" (4) give 9, or 5 if the hit starts at
                                                // position 5.
                                                int iPreSearch = strOrig.Length - strToTest.Length;
                                                if (iPreSearch > rng.Start) iPreSearch = rng.Start;

                                                // Tester at the start of the stored text: widen
                                                // forward; at its end: widen backward; in the
                                                // middle: move back by its offset and forward by
                                                // what follows. Example: "YORK" in "NEW YORK CITY"
                                                // sits at offset 4, so the start moves back 4 and
                                                // the end forward 13 - 4 - 4 = 5.
                                                if (iHere == 0)
                                                {
                                                    int iNew = rng.End;
                                                    rng.MoveEnd(Word.WdUnits.wdCharacter, iPreSearch);
                                                    // If Word could not move the full distance because
                                                    // the document ended, iPreSearch is cut to the
                                                    // distance actually moved.
                                                    if (rng.End < iNew + iPreSearch) iPreSearch = rng.End - iNew;
                                                }
                                                else if (iHere == (strash.Length - strToTest.Length))
                                                {
                                                    rng.MoveStart(Word.WdUnits.wdCharacter, -iPreSearch);
                                                }
                                                else
                                                {
                                                    rng.MoveStart(Word.WdUnits.wdCharacter, -iHere);
                                                    rng.MoveEnd(Word.WdUnits.wdCharacter, (strash.Length - iHere - strToTest.Length));
                                                }

                                                // Widened text equal to the stored text in upper
                                                // case: when case is ignored the hit is dropped;
                                                // otherwise it is dropped only on an exact match,
                                                // and a difference in case keeps the widened range
                                                // as the hit.
                                                if (rng.Text.ToUpper() == strOrig)
                                                {
                                                    if (arrCountResults[iGroup, 2] == 0) blnOldandBusted = false;
                                                    else if (rng.Text == strash) blnOldandBusted = false;
                                                    // tests the same, but cases are different
                                                    else blnTestExtended = false;
                                                }
                                                else if (iHere > 0 && iHere + strToTest.Length < rng.Text.Length)
                                                {
                                                    // A partial agreement up to the end of the tester
                                                    // moves the end back, so the range runs from the
                                                    // stored text's start to the tester's end, and that
                                                    // range is kept.
                                                    if (rng.Text.ToUpper().Substring(0, iHere + strToTest.Length) == strOrig.Substring(0, iHere + strToTest.Length))
                                                    {
                                                        rng.MoveEnd(Word.WdUnits.wdCharacter, -strash.Length + iHere + strToTest.Length);
                                                        blnTestExtended = false;
                                                    }
                                                }

                                                // In every other case the hit's own bounds come
                                                // back.
                                                if (blnTestExtended)
                                                {
                                                    rng.Start = iStart;
                                                    rng.End = iEnd;
                                                }
                                            }
                                        }
                                        break;
                                    case 9:
                                        // Function 9 drops common cases by the subtype in column 2
                                        // of arrCountResults: subtype 9 drops a hit that is one of
                                        // the slash-separated literal values, subtype 12 the
                                        // single letters "i", "a" and "e", subtype 13 the letter
                                        // "u".
                                        if (arrCountResults[iGroup, 2] == 9)
                                        {
                                            string strBullets = "^7/^8/(/";
                                            if (strBullets.IndexOf("/" + rng.Text.ToLower() + "/") > -1) blnOldandBusted = false;
                                        }
                                        else if (arrCountResults[iGroup, 2] == 12)
                                        {
                                            if (rng.Text.ToLower() == "i") blnOldandBusted = false;
                                            else if (rng.Text.ToLower() == "a") blnOldandBusted = false;
                                            else if (rng.Text.ToLower() == "e") blnOldandBusted = false;
                                            else if (rng.Text.ToLower() == "o")
                                            {
                                                rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                                if (rng.Text.ToLower() == "h")
                                                {
                                                    blnOldandBusted = false;
                                                }
                                                rng.MoveEnd(Word.WdUnits.wdCharacter, -1);
                                            }
                                        }
                                        else if (arrCountResults[iGroup, 2] == 13)
                                        {
                                            if (rng.Text.ToLower() == "u") blnOldandBusted = false;
                                        }
                                        else if (arrCountResults[iGroup, 2] == 5)
                                        {
                                            // Subtype 5, hit "..": the three, then four, then six
                                            // characters before it are read, trimmed and wrapped
                                            // in slashes; the hit is dropped when that text occurs
                                            // in the literal list for that slice. SetRange then
                                            // restores the bounds.
                                            if (rng.Text.ToLower() == "..")
                                            {
                                                int iStartHere = rng.Start;
                                                int iEndHere = rng.End;
                                                rng.MoveStart(Word.WdUnits.wdCharacter, -3);
                                                string lngLast5 = rng.Text.Substring(0, 3).ToLower().Trim();
                                                if (("/,/check/" + Convert.ToChar(13)).IndexOf("/" + lngLast5 + "/") > -1) blnOldandBusted = false;
                                                else
                                                {
                                                    rng.MoveStart(Word.WdUnits.wdCharacter, -1);
                                                    lngLast5 = rng.Text.Substring(0, 4).ToLower().Trim();
                                                    if ("/Verify/".IndexOf("/" + lngLast5 + "/") > -1) blnOldandBusted = false;
                                                    else
                                                    {
                                                        rng.MoveStart(Word.WdUnits.wdCharacter, -2);
                                                        lngLast5 = rng.Text.Substring(0, 6).ToLower().Trim();
                                                        if ("/confirm/".IndexOf("/" + lngLast5 + "/") > -1) blnOldandBusted = false;
                                                    }
                                                }
                                                rng.SetRange(iStartHere, iEndHere);
                                            }
                                        }
                                        else if (arrCountResults[iGroup, 2] == 7)
                                        {
                                            if (rng.Text.ToLower() == "lease")
                                            {
                                                rng.MoveEnd(Word.WdUnits.wdCharacter, 4);
                                                if (rng.Text.ToLower() == "please") blnOldandBusted = false;
                                                rng.MoveEnd(Word.WdUnits.wdCharacter, -4);
                                            }
                                        }
                                        else if (arrCountResults[iGroup, 2] == 3)
                                        {
                                            string lngLast5 = rng.Text.ToLower();
                                            // Subtype 3, a hit containing "<there": the same
                                            // three-, four- and six-character look-back against
                                            // its own literal lists, with the bounds restored
                                            // afterwards.
                                            if (lngLast5.IndexOf("<there") > -1)
                                            {
                                                int iStartHere = rng.Start;
                                                int iEndHere = rng.End;
                                                rng.MoveStart(Word.WdUnits.wdCharacter, -3);
                                                lngLast5 = rng.Text.Substring(0, 3).ToLower().Trim();
                                                if (("/w/to/b").IndexOf("/" + lngLast5 + "/") > -1) blnOldandBusted = false;
                                                else
                                                {
                                                    rng.MoveStart(Word.WdUnits.wdCharacter, -1);
                                                    lngLast5 = rng.Text.Substring(0, 4).ToLower().Trim();
                                                    if ("/are/is".IndexOf("/" + lngLast5 + "/") > -1) blnOldandBusted = false;
                                                    else
                                                    {
                                                        rng.MoveStart(Word.WdUnits.wdCharacter, -2);
                                                        lngLast5 = rng.Text.Substring(0, 6).ToLower().Trim();
                                                        if ("/were/i".IndexOf("/" + lngLast5 + "/") > -1) blnOldandBusted = false;
                                                    }
                                                }
                                                rng.SetRange(iStartHere, iEndHere);
                                            }
                                        }
                                        break;
                                    case 18:
                                        int iStart18 = rng.Start;
                                        int iEnd18 = rng.End;

                                        // Notes whether the hit itself holds a straight double
                                        // quote (34) or apostrophe (39) before the range is
                                        // widened.
                                        bool blnQuotes = false;
                                        if (rng.Text.IndexOf(Convert.ToString(Convert.ToChar(34))) > -1) blnQuotes = true;
                                        else if (rng.Text.IndexOf(Convert.ToString(Convert.ToChar(39))) > -1) blnQuotes = true;


                                        // Function 18 judges the whole sentence: IsNotAQuote on
                                        // its text decides whether the hit is kept, and a wholly
                                        // italic sentence drops it.
                                        rng.Expand(Word.WdUnits.wdSentence);

                                        string strRangeText = rng.Text;
                                        Core.SearchFunctions oSeaf = new Core.SearchFunctions();
                                        blnOldandBusted = oSeaf.IsNotAQuote(strRangeText);
                                        if (blnOldandBusted)
                                        {
                                            if (rng.Font.Italic == (int)Word.WdTrueFalse.wdTrue) blnOldandBusted = false;
                                            if (blnOldandBusted & blnQuotes)
                                            {
                                                // When the hit held a straight quote, the hit is
                                                // also dropped if the sentence's first space is in
                                                // its last two characters; a sentence with no space
                                                // at all is kept.
                                                if (!(strRangeText.IndexOf(Convert.ToString(Convert.ToChar(32))) < strRangeText.Length - 2))
                                                {
                                                    blnOldandBusted = false;
                                                }
                                            }
                                        }

                                        // The sentence bounds are replaced by the hit's own
                                        // bounds.
                                        rng.SetRange(iStart18, iEnd18);
                                        break;
                                    case 19:
                                        if (arrCountResults[iGroup, 2] == 4)
                                        {
                                            int iStart19 = rng.Start;
                                            int iEnd19 = rng.End;

                                            string strBythree = rng.Text.ToLower();
                                            if (strBythree.Substring(0, 3) == "no ")
                                            {
                                                rng.MoveStart(Word.WdUnits.wdCharacter, -4);
                                                strBythree = rng.Text.ToLower();
                                                if (strBythree.Substring(0, 3) == ", no") blnOldandBusted = false;
                                            }

                                            rng.SetRange(iStart19, iEnd19);
                                        }
                                        break;
                                    case 14:
                                        switch (iGroup)
                                        {
                                            case 0:
                                                // Group 0 of function 14 keeps only hits written
                                                // wholly in capitals.
                                                if (rng.Text.ToUpper() != rng.Text) blnOldandBusted = false;
                                                break;
                                            case 9:
                                                // Hit "IN": letters (English or foreign) are
                                                // collected going back up to six characters. If the
                                                // first non-letter comes on the third step or later,
                                                // the collected word, lower-cased and wrapped in
                                                // slashes, is looked up in the group's column 1
                                                // list, and a listed word drops the hit.
                                                if (rng.Text == "IN")
                                                {
                                                    int iStart = rng.Start;
                                                    int iEnd = rng.End;
                                                    string strAppend = string.Empty;
                                                    for (int i = 0; i < 6; i++)
                                                    {
                                                        rng.MoveStart(Word.WdUnits.wdCharacter, -1);
                                                        string strBy4r = rng.Text.Substring(0, 1);
                                                        Core.TextAdjuster oText = new Core.TextAdjuster(strBy4r);
                                                        if (oText.IsCharacterALetterInEnglish(0) | oText.IsCharacterForeignLetter(0))
                                                        {
                                                            strAppend = strBy4r.ToLower() + strAppend;
                                                        }
                                                        else
                                                        {
                                                            if (i > 1)
                                                            {
                                                                strAppend = strAppend.Trim();
                                                                if (!string.IsNullOrEmpty(strAppend))
                                                                {
                                                                    if (arrStringResults[iGroup, 1].IndexOf("/" + strAppend.ToLower() + "/") > -1) blnOldandBusted = false;
                                                                }
                                                            }
                                                            break;
                                                        }
                                                    }

                                                    if (blnOldandBusted)
                                                    {
                                                        strAppend = string.Empty;
                                                        // The same collection going forward; a following
                                                        // word found in the literal list drops the hit. The
                                                        // bounds are restored at the end.
                                                        for (int i = 0; i < 6; i++)
                                                        {
                                                            rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                                            string strBy4r = rng.Text.Substring(rng.Text.Length - 1, 1);
                                                            Core.TextAdjuster oText = new Core.TextAdjuster(strBy4r);
                                                            if (oText.IsCharacterALetterInEnglish(0) | oText.IsCharacterForeignLetter(0))
                                                            {
                                                                strAppend += strBy4r.ToLower();
                                                            }
                                                            else
                                                            {
                                                                if (i > 1)
                                                                {
                                                                    strAppend = strAppend.Trim();
                                                                    if (!string.IsNullOrEmpty(strAppend))
                                                                    {
                                                                        if (("/in/a/" + Convert.ToChar(13) + "/.").IndexOf("/" + strAppend.ToLower() + "/") > -1) blnOldandBusted = false;
                                                                    }
                                                                }
                                                                break;
                                                            }
                                                        }
                                                    }

                                                    rng.Start = iStart;
                                                    rng.End = iEnd;
                                                }
                                                break;
                                            case 8:
                                                // Group 8 with subtype 1 or 3 deals with lone dashes
                                                // between "^" marks.
                                                if (arrCountResults[iGroup, 3] == 1 || arrCountResults[iGroup, 3] == 3)
                                                {
                                                    int iStart = rng.Start;
                                                    int iEnd = rng.End;
                                                    bool blnInteger = false;

                                                    // One-character hit: take in a "^" on each side
                                                    // where present, then test the code: 8211 (en dash)
                                                    // for subtype 1, 8212 (em dash) for subtype 3.
                                                    // Example: "^–^" with subtype 1 grows to three
                                                    // characters, so the hit is dropped and its bounds
                                                    // restored.
                                                    if (rng.Text.Length == 1)
                                                    {
                                                        int iProcess = Convert.ToInt32(Convert.ToChar(rng.Text));
                                                        rng.Start = rng.Start - 1;
                                                        if (rng.Text.Substring(0, 1) != "^") rng.Start = rng.Start + 1;

                                                        rng.End = rng.End + 1;
                                                        if (rng.Text.Substring(rng.Text.Length - 1, 1) != "^") rng.End = rng.End - 1;

                                                        if ((arrCountResults[iGroup, 3] == 1 && iProcess == 8211) ||
                                                            (arrCountResults[iGroup, 3] == 3 && iProcess == 8212))
                                                        {
                                                            if (rng.Text.Length == 3)
                                                            {
                                                                blnOldandBusted = false;
                                                                blnInteger = true;
                                                            }
                                                        }
                                                    }
                                                    else if (rng.Text.Length == 2)
                                                    {
                                                        // Two-character hit: the character code comes from
                                                        // the trimmed text, and the range takes in one more
                                                        // "^" on the side opposite the one already there.
                                                        int iProcess = Convert.ToInt32(Convert.ToChar(rng.Text.Trim())); // gets rid of space box at front
                                                        if (rng.Text.Substring(1, 1) == "^")
                                                        {
                                                            rng.Start = rng.Start - 1;
                                                            if (rng.Text.Substring(0, 1) != "^") rng.Start = rng.Start + 1;
                                                        }
                                                        else if (rng.Text.Substring(0, 1) == "^")
                                                        {
                                                            rng.End = rng.End + 1;
                                                            if (rng.Text.Substring(rng.Text.Length - 1, 1) != "^") rng.End = rng.End - 1;
                                                        }

                                                        if ((arrCountResults[iGroup, 3] == 1 && iProcess == 8211) ||
                                                            (arrCountResults[iGroup, 3] == 3 && iProcess == 8212))
                                                        {
                                                            if (rng.Text.Length == 3)
                                                            {
                                                                blnOldandBusted = false;
                                                                blnInteger = true;
                                                            }
                                                        }
                                                    }

                                                    // Only a dropped dash gets its bounds back;
                                                    // otherwise any "^" taken in stays in the stored
                                                    // range.
                                                    if (blnInteger)
                                                    {
                                                        rng.End = iEnd;
                                                        rng.Start = iStart;
                                                    }
                                                }
                                                break;
                                            case 5:
                                                // For subtypes 3 and 4, a hit longer than three
                                                // characters takes in a "^" directly before it when
                                                // there is one.
                                                if (arrCountResults[iGroup, 3] == 3)
                                                {
                                                    if (rng.Text.Length > 3)
                                                    {
                                                        rng.Start = rng.Start - 1;
                                                        if (rng.Text.Substring(0, 1) != "^") rng.Start = rng.Start + 1;
                                                    }
                                                }
                                                if (arrCountResults[iGroup, 3] == 4)
                                                {
                                                    if (rng.Text.Length > 3)
                                                    {
                                                        rng.Start = rng.Start - 1;
                                                        if (rng.Text.Substring(0, 1) != "^") rng.Start = rng.Start + 1;
                                                    }
                                                    else if (rng.Text == "in")
                                                    {
                                                        // Subtype 4 with the hit "in": a non-breaking space
                                                        // (code 160) directly before drops it; the start is
                                                        // moved forward again afterwards.
                                                        rng.Start = rng.Start - 1;
                                                        if (rng.Text.Substring(0, 1) == Convert.ToString(Convert.ToChar(160))) blnOldandBusted = false;
                                                        rng.Start = rng.Start + 1;
                                                    }
                                                }

                                                bool blnIsNowWhole = false;
                                                if (!string.IsNullOrEmpty(arrStringResults[iGroup, 1]))
                                                {
                                                    // For this group column 1 must hold text that
                                                    // Convert.ToBoolean accepts ("True" or "False");
                                                    // true turns on the number check below.
                                                    blnIsNowWhole = Convert.ToBoolean(arrStringResults[iGroup, 1]);

                                                    int iNSF1 = rng.Start;
                                                    int iNSF2 = rng.End;
                                                    if (blnIsNowWhole)
                                                    {
                                                        if (arrCountResults[iGroup, 3] == 1 || arrCountResults[iGroup, 3] == 2)
                                                        {
                                                            // Two steps back, one character each: a "^" is
                                                            // passed over, a numeric character drops the hit,
                                                            // and an English letter ends the scan.
                                                            for (int i = 0; i < 2; i++)
                                                            {
                                                                rng.MoveStart(Word.WdUnits.wdCharacter, -1);
                                                                string strNumCheck = rng.Text.Substring(0, 1);
                                                                if (strNumCheck == "^")
                                                                {
                                                                }
                                                                else
                                                                {
                                                                    Core.TextAdjuster oText = new Core.TextAdjuster(strNumCheck);
                                                                    if (oText.IsNumeric()) blnOldandBusted = false;
                                                                    else if (oText.IsCharacterALetterInEnglish(0)) break;
                                                                }
                                                            }

                                                            if (blnOldandBusted)
                                                            {
                                                                rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                                                if (rng.Text.Substring(rng.Text.Length - 1, 1) == "(") blnOldandBusted = false; // leave (b) alone
                                                            }

                                                            rng.Start = iNSF1;
                                                            rng.End = iNSF2;
                                                        }
                                                    }

                                                    // Subtypes 3 and 4 look back in two jumps (two
                                                    // characters, then five): an English or foreign
                                                    // letter drops the hit and a digit ends the scan;
                                                    // the bounds are then restored.
                                                    if (arrCountResults[iGroup, 3] == 3 || arrCountResults[iGroup, 3] == 4)
                                                    {
                                                        for (int i = 1; i < 3; i++)
                                                        {
                                                            rng.MoveStart(Word.WdUnits.wdCharacter, -i - 1);
                                                            string strNumCheck = rng.Text.Substring(0, 1);
                                                            if (strNumCheck == "^")
                                                            {
                                                            }
                                                            else
                                                            {
                                                                Core.TextAdjuster oText = new Core.TextAdjuster(strNumCheck);
                                                                if (oText.IsCharacterALetterInEnglish(0) || oText.IsCharacterForeignLetter(0))
                                                                {
                                                                    blnOldandBusted = false;
                                                                    break;
                                                                }
                                                                else if (oText.IsCharacterNumeric(0))
                                                                {
                                                                    break;
                                                                }
                                                            }
                                                        }

                                                        rng.Start = iNSF1;
                                                        rng.End = iNSF2;
                                                    }
                                                }
                                                break;
                                            // Group 6 looks at the hit together with the three
                                            // characters before it. strBeforeK is the character
                                            // directly before the hit, and strXnB the two before
                                            // that with spaces removed. Everything runs inside try
                                            // because the Substring calls fail where there is too
                                            // little text; the bounds are restored afterwards.
                                            case 6:
                                                int iCurrentStart = rng.Start;
                                                int iCurrentEnd = rng.End;

                                                try
                                                {
                                                    string strCarriageReturnerspOredObjects = rng.Text;
                                                    rng.MoveStart(Word.WdUnits.wdCharacter, -3);
                                                    string strBeforeK = rng.Text.Substring(2, 1);
                                                    // Four-character hits after "^", a paragraph mark, a
                                                    // non-breaking space or "<" are dropped when strXnB
                                                    // is numeric, or when the hit and strXnB match the
                                                    // literal pairings below.
                                                    if (strCarriageReturnerspOredObjects.Length == 4 &&
                              (strBeforeK == "^" || strBeforeK == Convert.ToString(Convert.ToChar(13)) || strBeforeK == Convert.ToString(Convert.ToChar(160)) || strBeforeK == "<"))
                                                    {
                                                        string strXnB = rng.Text.Substring(0, 2).Replace(Convert.ToString(Convert.ToChar(32)), string.Empty);
                                                        Core.TextAdjuster oTextrr = new Core.TextAdjuster(strXnB);
                                                        if (oTextrr.IsNumeric()) blnOldandBusted = false;
                                                        else if (strCarriageReturnerspOredObjects == "1)(a)")
                                                        {
                                                            if (strXnB == "11" || strXnB == "--") blnOldandBusted = false;
                                                        }
                                                        else if (("/E8/d8/L8/ix82/8x/8i/Tg/(a/8\"/8'.").IndexOf("/" + strCarriageReturnerspOredObjects + "/") > -1)
                                                        {
                                                            if (strXnB == "Q8" || strXnB == "q8" || strXnB == "HE" || strXnB == "he") blnOldandBusted = false;
                                                        }
                                                    }
                                                    else if (strCarriageReturnerspOredObjects.Length == 5 &&
                              (strBeforeK == "^" || strBeforeK == Convert.ToString(Convert.ToChar(13)) || strBeforeK == Convert.ToString(Convert.ToChar(160)) || strBeforeK == "<"))
                                                    {
                                                        // Five-character hits: for hits in the first literal
                                                        // list, strXnB decides. Other hits read four and
                                                        // then six characters back, comparing each trimmed
                                                        // slice with the literal text, and the start is
                                                        // moved part of the way forward again.
                                                        string strXnB = rng.Text.Substring(0, 2).Replace(Convert.ToString(Convert.ToChar(32)), string.Empty);
                                                        if (("/Hi8x/hi8x/Th8x/th8x/HE8x/he8x/Q8x/q8x/I8x/18x").IndexOf("/" + strCarriageReturnerspOredObjects + "/") > -1)
                                                        {
                                                            if (strXnB == "Q8" || strXnB == "q8" || strXnB == "--" || strXnB == "HE") blnOldandBusted = false;
                                                        }
                                                        else
                                                        {
                                                            rng.MoveStart(Word.WdUnits.wdCharacter, -1);
                                                            string strXnn = rng.Text.Substring(0, 4).Trim();
                                                            if (("~" + Convert.ToChar(160) + "(~" + Convert.ToChar(160) + ")~" + Convert.ToChar(160) + ".").IndexOf("/" + strXnn + "/") > -1) blnOldandBusted = false;
                                                            else
                                                            {
                                                                rng.MoveStart(Word.WdUnits.wdCharacter, -3);
                                                                strXnn = rng.Text.Substring(0, 6).Trim();
                                                                if (("~" + Convert.ToChar(160) + "(~" + Convert.ToChar(160) + "(~" + Convert.ToChar(160) + "(" + Convert.ToChar(160)).IndexOf("/" + strXnn + "/") > -1) blnOldandBusted = false;
                                                                rng.MoveStart(Word.WdUnits.wdCharacter, 3);
                                                            }
                                                            rng.MoveStart(Word.WdUnits.wdCharacter, 1);
                                                        }
                                                    }
                                                    else if ((strCarriageReturnerspOredObjects.Length >= 6 & strCarriageReturnerspOredObjects.Length <= 8) &&
                              (strBeforeK == "^" || strBeforeK == Convert.ToString(Convert.ToChar(13)) || strBeforeK == Convert.ToString(Convert.ToChar(160))))
                                                    {
                                                        // Hits of six to eight characters after "^", a
                                                        // paragraph mark or a non-breaking space are dropped
                                                        // when strXnB is numeric.
                                                        string strXnB = rng.Text.Substring(0, 2).Replace(Convert.ToString(Convert.ToChar(32)), string.Empty);
                                                        Core.TextAdjuster oText11 = new Core.TextAdjuster(strXnB);
                                                        if (oText11.IsNumeric()) blnOldandBusted = false;
                                                    }

                                                    if (blnOldandBusted)
                                                    {
                                                        // A hit still marked is dropped when strBeforeK
                                                        // occurs anywhere in this literal text.
                                                        if (("/)/.^9^13^160").IndexOf(strBeforeK) > -1) blnOldandBusted = false;
                                                    }

                                                    if (blnOldandBusted)
                                                    {
                                                        // The hit is also dropped when the text starts with
                                                        // the literal "IN" and, one character further back,
                                                        // reads "IS1".
                                                        if (rng.Text.Substring(0, 2).ToUpper() == "IN")
                                                        {
                                                            rng.MoveStart(Word.WdUnits.wdCharacter, -1);
                                                            if (rng.Text.Substring(0, 3).ToUpper() == "IS1") blnOldandBusted = false;
                                                        }
                                                    }

                                                    if (blnOldandBusted)
                                                    {
                                                        // Then three characters past the hit are read. A
                                                        // full stop (46) or closing bracket (41) there drops
                                                        // the hit, as does one of the listed marks in the
                                                        // first of those three places.
                                                        rng.MoveEnd(Word.WdUnits.wdCharacter, 3);
                                                        if (strCarriageReturnerspOredObjects != rng.Text)
                                                        {
                                                            if (rng.Text.IndexOf(Convert.ToString(Convert.ToChar(46))) > -1) blnOldandBusted = false;
                                                            else if (rng.Text.IndexOf(Convert.ToString(Convert.ToChar(41))) > -1) blnOldandBusted = false;

                                                            if (blnOldandBusted)
                                                            {
                                                                strCarriageReturnerspOredObjects = rng.Text.Substring(rng.Text.Length - 3, 1);
                                                                if (("/’/\"/?/!/-/").IndexOf(strCarriageReturnerspOredObjects) > -1) blnOldandBusted = false;
                                                            }
                                                        }

                                                        if (blnOldandBusted)
                                                        {
                                                            // Lastly the start moves three more characters back,
                                                            // and a character 12 anywhere in the widened span
                                                            // drops the hit.
                                                            rng.MoveStart(Word.WdUnits.wdCharacter, -3);
                                                            if (rng.Text.IndexOf(Convert.ToString(Convert.ToChar(12))) > -1) blnOldandBusted = false;
                                                        }
                                                    }
                                                }
                                                catch { }

                                                rng.Start = iCurrentStart;
                                                rng.End = iCurrentEnd;
                                                break;
                                            case 3:
                                                int iCurrentStartf = rng.Start;
                                                int iCurrentEndf = rng.End;
                                                // Lengths are compared, so a step across something
                                                // that adds nothing to Text is not treated as a
                                                // following character; a digit after the hit drops
                                                // it.
                                                int iLength = rng.Text.Length;

                                                rng.MoveEnd(Word.WdUnits.wdCharacter, 1); // allow it to expand to decimal fraction
                                                if (rng.Text.Length == iLength + 1)
                                                {
                                                    Core.TextAdjuster oText = new Core.TextAdjuster(rng.Text.Substring(rng.Text.Length - 1, 1));
                                                    if (oText.IsNumeric()) blnOldandBusted = false;
                                                }
                                                rng.Start = iCurrentStartf;
                                                rng.End = iCurrentEndf;
                                                break;
                                            case 10:
                                                string strBack1 = "0";
                                                int iCurrentStartdash = rng.Start;
                                                int iCurrentEnddash = rng.End;
                                                string strResult = string.Empty;
                                                bool blnUndefined = false;
                                                // blnUndefined marks a three-character hit ending in
                                                // "s" whose middle character is not "^".
                                                if (rng.Text.Length == 3)
                                                {
                                                    if (rng.Text.Substring(2, 1).ToLower() == "s" && rng.Text.Substring(1, 1) != "^") blnUndefined = true;
                                                }
                                                // Group 10 drops a hit whose first character is
                                                // superscript; otherwise it reads the characters
                                                // before the hit right to left.
                                                if (rng.Characters.First.Font.Superscript == (int)Word.WdTrueFalse.wdTrue) blnOldandBusted = false;
                                                if (blnOldandBusted)
                                                {
                                                    for (int i = 0; i < 20; i++)
                                                    {
                                                        // Step 0 looks at the character directly before:
                                                        // unless it is code 5, the hit is dropped when that
                                                        // character is in the literal list, and the scan
                                                        // ends. Later steps gather letters (and an
                                                        // apostrophe at step 1) into the preceding word, and
                                                        // a listed symbol at step 1 drops the hit.
                                                        rng.MoveStart(Word.WdUnits.wdCharacter, -1);
                                                        if (i > 0)
                                                        {
                                                            string strCharCode = rng.Text.Substring(0, 1);
                                                            Core.TextAdjuster oText = new Core.TextAdjuster(strCharCode);
                                                            if (oText.IsCharacterALetterInEnglish(0) | oText.IsCharacterForeignLetter(0)) strResult = strCharCode.ToLower() + strResult;
                                                            else if (i == 1 && strCharCode == "'") strResult = strCharCode.ToLower() + strResult;
                                                            else if (i == 1 && ("^?@#$&=\",.:;").IndexOf(strCharCode) > -1)
                                                            {
                                                                blnOldandBusted = false;
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                if (i > 1)
                                                                {
                                                                    strResult = strResult.Trim();
                                                                    if (!string.IsNullOrEmpty(strResult))
                                                                    {
                                                                        if (strBack1.IndexOf("/" + strResult.ToLower() + "/") > -1) blnOldandBusted = false;
                                                                        else if (blnUndefined)
                                                                        {
                                                                            // With blnUndefined set, a preceding word found in
                                                                            // this literal list drops the hit.
                                                                            if (("/press/supports/supported/accredited").IndexOf("/" + strResult.ToLower() + "/") > -1) blnOldandBusted = false;
                                                                        }
                                                                    }
                                                                }
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            string strCheckbackC = rng.Text.Substring(0, 1);
                                                            if (strCheckbackC != "\x0005")
                                                            {
                                                                if (("71X3OT").IndexOf(strCheckbackC) > -1) blnOldandBusted = false;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }

                                                rng.Start = iCurrentStartdash;
                                                rng.End = iCurrentEnddash;

                                                if (blnOldandBusted)
                                                {
                                                    string strResults = string.Empty;

                                                    // When the hit holds a character 5 after its first
                                                    // position and before its last, the text after that
                                                    // mark starts strResults. Reading forward goes on
                                                    // only if the character after the hit is also code
                                                    // 5; the letters gathered are looked up as "/text/"
                                                    // in the group's column 1 list, and a match drops
                                                    // the hit.
                                                    int iRegCheck = rng.Text.IndexOf("\x0005");
                                                    if (iRegCheck > 0 && iRegCheck != rng.Text.Length - 1)
                                                    {
                                                        strResults = rng.Text.Substring(iRegCheck + 1, rng.Text.Length - iRegCheck - 1);
                                                        int iAppended = 0;

                                                        for (int i = 0; i < 20; i++)
                                                        {
                                                            rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                                            if (i > 0)
                                                            {
                                                                string strCharCode = rng.Text.Substring(rng.Text.Length - 1, 1);
                                                                Core.TextAdjuster oText = new Core.TextAdjuster(strCharCode);
                                                                if (oText.IsCharacterALetterInEnglish(0) | oText.IsCharacterForeignLetter(0)) strResults += strCharCode.ToLower();
                                                                else
                                                                {
                                                                    if (i > 1)
                                                                    {
                                                                        strResults = strResults.Trim();
                                                                        if (!string.IsNullOrEmpty(strResults))
                                                                        {
                                                                            if (arrStringResults[iGroup, 1].IndexOf("/" + strResults.ToLower() + "/") > -1) blnOldandBusted = false;
                                                                        }
                                                                    }

                                                                    if (iAppended > 0)
                                                                    {
                                                                        break;
                                                                    }

                                                                    strResults += Convert.ToString(Convert.ToChar(27));
                                                                    iAppended++;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                string strCharCodeFail = rng.Text.Substring(rng.Text.Length - 1, 1);
                                                                if (strCharCodeFail != "\x0005")
                                                                {
                                                                    break;
                                                                }

                                                                if (i == 0)
                                                                {
                                                                    strResults += Convert.ToString(Convert.ToChar(27));
                                                                    iAppended++;
                                                                }
                                                            }
                                                        }

                                                        rng.Start = iCurrentStartdash;
                                                        rng.End = iCurrentEnddash;
                                                    }
                                                }
                                                break;
                                            case 4:
                                                string strFirstChar = rng.Text.Substring(0, 1);
                                                Core.TextAdjuster oFirst = new Core.TextAdjuster(strFirstChar);
                                                // Group 4, hit starting with a digit: subtype 2
                                                // drops hits ending in superscript, subtype 3 drops
                                                // hits that do not.
                                                if (oFirst.IsCharacterNumeric(0))
                                                {
                                                    bool blnLastSuperscript = false;
                                                    if (rng.Characters.Last.Font.Superscript == (int)Word.WdTrueFalse.wdTrue) blnLastSuperscript = true;
                                                    if (arrCountResults[iGroup, 3] == 2)
                                                    {
                                                        if (blnLastSuperscript) blnOldandBusted = false;
                                                    }
                                                    else if (arrCountResults[iGroup, 3] == 3)
                                                    {
                                                        if (!blnLastSuperscript) blnOldandBusted = false;
                                                    }

                                                    // With a list in column 1, the word after the hit
                                                    // (read only when a "^" directly follows) and the
                                                    // word before it (read only past a "^" directly
                                                    // before) are looked up as "/word/"; a listed word
                                                    // drops the hit.
                                                    if (!string.IsNullOrEmpty(arrStringResults[iGroup, 1]))
                                                    {
                                                        int iStart4 = rng.Start;
                                                        int iEnd4 = rng.End;
                                                        string strAfter = string.Empty;
                                                        int iAppended = 0;
                                                        for (int i = 0; i < 20; i++)
                                                        {
                                                            rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                                            if (i > 0)
                                                            {
                                                                string strCharCode = rng.Text.Substring(rng.Text.Length - 1, 1);
                                                                Core.TextAdjuster oText = new Core.TextAdjuster(strCharCode);
                                                                if (oText.IsCharacterALetterInEnglish(0) | oText.IsCharacterForeignLetter(0)) strAfter += strCharCode.ToLower();
                                                                else
                                                                {
                                                                    if (i > 1)
                                                                    {
                                                                        strAfter = strAfter.Trim();
                                                                        if (!string.IsNullOrEmpty(strAfter))
                                                                        {
                                                                            if (arrStringResults[iGroup, 1].IndexOf("/" + strAfter.ToLower() + "/") > -1) blnOldandBusted = false;
                                                                        }
                                                                    }

                                                                    // At the first non-letter after the word a "^" is
                                                                    // added and reading continues, so the second check
                                                                    // covers the word plus "^" plus the next letters.
                                                                    if (iAppended > 0)
                                                                    {
                                                                        break;
                                                                    }

                                                                    strAfter += "^";
                                                                    iAppended++;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (rng.Text.Substring(rng.Text.Length - 1, 1) != "^")
                                                                {
                                                                    break;
                                                                }
                                                            }
                                                        }

                                                        if (blnOldandBusted)
                                                        {
                                                            string strBefore = string.Empty;
                                                            for (int i = 0; i < 20; i++)
                                                            {
                                                                rng.MoveStart(Word.WdUnits.wdCharacter, -1);
                                                                if (i > 0)
                                                                {
                                                                    string strCharCode = rng.Text.Substring(0, 1);
                                                                    Core.TextAdjuster oText = new Core.TextAdjuster(strCharCode);
                                                                    if (oText.IsCharacterALetterInEnglish(0) | oText.IsCharacterForeignLetter(0)) strBefore = strCharCode.ToLower() + strBefore;
                                                                    else
                                                                    {
                                                                        if (i > 1)
                                                                        {
                                                                            strBefore = strBefore.Trim();
                                                                            if (!string.IsNullOrEmpty(strBefore))
                                                                            {
                                                                                if (arrStringResults[iGroup, 1].IndexOf("/" + strBefore.ToLower() + "/") > -1) blnOldandBusted = false;
                                                                            }
                                                                        }
                                                                        break;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (rng.Text.Substring(0, 1) != "^")
                                                                    {
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // The look-around is undone before the next filter.
                                                        rng.Start = iStart4;
                                                        rng.End = iEnd4;
                                                    }
                                                }
                                                else
                                                {
                                                    // Hit starting with a letter: blnUpper notes a
                                                    // capital first letter, and the characters before
                                                    // the hit are read right to left.
                                                    bool blnUpper = false;
                                                    int iSpaces = 0;
                                                    if (oFirst.IsCharacterUppercase(0)) blnUpper = true;
                                                    int iStart4 = rng.Start;
                                                    int iEnd4 = rng.End;
                                                    // Up to 99 steps back. For a capitalised hit, a
                                                    // control character or one of ".?!:" within the
                                                    // three characters before drops it. The scan stops
                                                    // at the second space or hyphen (32, 45) or at a
                                                    // control character.
                                                    for (int i = 1; i < 100; i++)
                                                    {
                                                        rng.Start = rng.Start - 1;
                                                        strFirstChar = rng.Text.Substring(0, 1);
                                                        oFirst = new Core.TextAdjuster(strFirstChar);
                                                        int iCharCode = Convert.ToInt32(Convert.ToChar(strFirstChar));
                                                        if (blnUpper)
                                                        {
                                                            if (i <= 3)
                                                            {
                                                                if (iCharCode < 32) blnOldandBusted = false;
                                                                else if ((".?!:").IndexOf(strFirstChar) > -1) blnOldandBusted = false;
                                                            }
                                                        }

                                                        if (blnOldandBusted)
                                                        {
                                                            if (iCharCode == 32 | iCharCode == 45)
                                                            {
                                                                iSpaces++;
                                                                if (iSpaces > 1)
                                                                {
                                                                    break;
                                                                }
                                                            }
                                                            else if (iCharCode < 32)
                                                            {
                                                                break;
                                                            }
                                                        }

                                                        if (!blnOldandBusted)
                                                        {
                                                            break;
                                                        }
                                                    }

                                                    // If the text read back holds a character 5, or else
                                                    // "(", after its first position, the part before it
                                                    // is searched for "(italics removed)" in any case,
                                                    // and a find drops the hit.
                                                    if (blnOldandBusted)
                                                    {
                                                        int iRegCheck = rng.Text.LastIndexOf("\x0005");
                                                        if (iRegCheck <= 0) iRegCheck = rng.Text.LastIndexOf("(");
                                                        if (iRegCheck > -1)
                                                        {
                                                            string strResults = rng.Text.Substring(0, iRegCheck).Trim();
                                                            if (!string.IsNullOrEmpty(strResults))
                                                            {
                                                                Regex myRegexc = new Regex(@"\((italics removed)\)", RegexOptions.IgnoreCase);
                                                                MatchCollection matchesFound = myRegexc.Matches(strResults);
                                                                if (matchesFound.Count > 0) blnOldandBusted = false;
                                                            }
                                                        }
                                                    }

                                                    // The range is put back on the hit whatever the scan
                                                    // found.
                                                    rng.Start = iStart4;
                                                    rng.End = iEnd4;
                                                }
                                                break;
                                        }
                                        break;

                                    case 39:
                                        int iStart39 = rng.Start;
                                        int iEnd39 = rng.End;
                                        string strTest39 = rng.Text;

                                        bool blnGoodMerchant = false;
                                        int iGrab39 = 0;

                                        // Function 39 steps the start forward one character at a
                                        // time across the hit; steps that leave Text unchanged are
                                        // ignored. From the third changed step on, when more than
                                        // eight characters remain, the leading text is compared
                                        // with the literal tokens for the Oxford comma preference
                                        // held in column 2.
                                        int lngCount22 = iEnd39 - iStart39;
                                        for (int i = 0; i < lngCount22; i++)
                                        {
                                            rng.MoveStart(Word.WdUnits.wdCharacter, 1);
                                            if (strTest39 != rng.Text)
                                            {
                                                strTest39 = rng.Text;

                                                if (i > 1)
                                                {
                                                    if (!string.IsNullOrEmpty(rng.Text))
                                                    {
                                                        string strToTest39 = rng.Text.ToLower();
                                                        if (strToTest39.Length > 8)
                                                        {
                                                            string strFirstCharacters39 = rng.Text.Substring(0, 6);
                                                            // With UseOxfordComma, a token starting with "<"
                                                            // narrows the range to the token at this point,
                                                            // grown with MoveEnd until it shows enough text. A
                                                            // "^" in front records iGrab39, so a token starting
                                                            // right after it is ignored.
                                                            if ((Core.Configuration.OxfordCommaPreferenceTypes)arrCountResults[iGroup, 2] == Core.Configuration.OxfordCommaPreferenceTypes.UseOxfordComma)
                                                            {
                                                                if (strFirstCharacters39.Substring(0, 1) == "<")
                                                                {
                                                                    strFirstCharacters39 = rng.Text.Substring(0, 5);
                                                                    if (strFirstCharacters39 == "<.and" || strFirstCharacters39 == "<.AND") // and first
                                                                    {
                                                                        if (rng.Start != iGrab39 + 1)
                                                                        {
                                                                            rng.SetRange(rng.Start, rng.Start + 4);
                                                                            if (string.IsNullOrEmpty(rng.Text))
                                                                            {
                                                                                // If the four-character range holds no text, it is
                                                                                // regrown in steps of four characters, up to 76,
                                                                                // until some text appears.
                                                                                for (int ii = 2; ii < 20; ii++)
                                                                                {
                                                                                    rng.SetRange(rng.Start, rng.Start + (ii * 4));
                                                                                    if (!string.IsNullOrEmpty(rng.Text)) break;
                                                                                }
                                                                            }

                                                                            // Then the end is extended until four characters
                                                                            // show, with at most ten tries.
                                                                            for (int j = 0; j < 10; j++)
                                                                            {
                                                                                if (!string.IsNullOrEmpty(rng.Text))
                                                                                {
                                                                                    if (rng.Text.Length < 4)
                                                                                    {
                                                                                        rng.MoveEnd(Word.WdUnits.wdCharacter, 4 - rng.Text.Length);
                                                                                    }
                                                                                    else break;
                                                                                }
                                                                                else break;
                                                                            }
                                                                            blnGoodMerchant = true;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        strFirstCharacters39 = rng.Text.Substring(0, 4);
                                                                        if (strFirstCharacters39 == "<on") // or first
                                                                        {
                                                                            if (rng.Start != iGrab39 + 1)
                                                                            {
                                                                                rng.SetRange(rng.Start, rng.Start + 3);
                                                                                for (int j = 0; j < 10; j++)
                                                                                {
                                                                                    if (rng != null)
                                                                                    {
                                                                                        if (!string.IsNullOrEmpty(rng.Text))
                                                                                        {
                                                                                            if (rng.Text.Length < 3)
                                                                                            {
                                                                                                rng.MoveEnd(Word.WdUnits.wdCharacter, 3 - rng.Text.Length);
                                                                                            }
                                                                                            else break;
                                                                                        }
                                                                                        else rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                                                                    }
                                                                                }
                                                                                blnGoodMerchant = true;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            strFirstCharacters39 = rng.Text.Substring(0, 8);
                                                                            if (strFirstCharacters39 == "<and<on") // both first
                                                                            {
                                                                                if (rng.Start != iGrab39 + 1)
                                                                                {
                                                                                    rng.SetRange(rng.Start, rng.Start + 7);
                                                                                    if (string.IsNullOrEmpty(rng.Text))
                                                                                    {
                                                                                        for (int ii = 2; ii < 20; ii++)
                                                                                        {
                                                                                            rng.SetRange(rng.Start, rng.Start + (ii * 4));
                                                                                            if (!string.IsNullOrEmpty(rng.Text)) break;
                                                                                        }
                                                                                    }

                                                                                    for (int j = 0; j < 10; j++)
                                                                                    {
                                                                                        if (!string.IsNullOrEmpty(rng.Text))
                                                                                        {
                                                                                            if (rng.Text.Length < 4)
                                                                                            {
                                                                                                rng.MoveEnd(Word.WdUnits.wdCharacter, 4 - rng.Text.Length);
                                                                                            }
                                                                                            else break;
                                                                                        }
                                                                                        else break;
                                                                                    }
                                                                                    blnGoodMerchant = true;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                else if (strFirstCharacters39.Substring(0, 1) == "^") iGrab39 = rng.Start;

                                                            }
                                                            else if ((Core.Configuration.OxfordCommaPreferenceTypes)arrCountResults[iGroup, 2] == Core.Configuration.OxfordCommaPreferenceTypes.DoNotUseOxfordComma)
                                                            {
                                                                // With DoNotUseOxfordComma the literal tokens end in
                                                                // "^"; when one matches, the range narrows to its
                                                                // length (5, 4 or 8 characters) in the same way.
                                                                if (strFirstCharacters39.Substring(0, 1) == "<")
                                                                {
                                                                    strFirstCharacters39 = rng.Text.Substring(0, 5);
                                                                    if (strFirstCharacters39 == "<and^" || strFirstCharacters39 == "<AND^") // and first
                                                                    {
                                                                        rng.SetRange(rng.Start, rng.Start + 5);
                                                                        if (rng.Text == null)
                                                                        {
                                                                            for (int ii = 0; ii < lngCount22; ii++)
                                                                            {
                                                                                rng.SetRange(rng.End, rng.Start + 5);
                                                                                if (rng.Text != null) break;
                                                                            }
                                                                        }
                                                                        blnGoodMerchant = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        strFirstCharacters39 = rng.Text.Substring(0, 5);
                                                                        if (strFirstCharacters39 == "<onn^") // or first
                                                                        {
                                                                            if (rng.Start != iGrab39 + 1)
                                                                            {
                                                                                rng.SetRange(rng.Start, rng.Start + 4);
                                                                                if (rng.Text == null)
                                                                                {
                                                                                    for (int ii = 0; ii < lngCount22; ii++)
                                                                                    {
                                                                                        rng.SetRange(rng.End, rng.Start + 4);
                                                                                        if (rng.Text != null) break;
                                                                                    }
                                                                                }
                                                                                blnGoodMerchant = true;
                                                                            }
                                                                        }
                                                                        else if (rng.Text.Length > 8)
                                                                        {
                                                                            strFirstCharacters39 = rng.Text.Substring(0, 8);
                                                                            if (strFirstCharacters39 == "<and^on^") // both first
                                                                            {
                                                                                if (rng.Start != iGrab39 + 1)
                                                                                {
                                                                                    rng.SetRange(rng.Start, rng.Start + 8);
                                                                                    if (rng.Text == null)
                                                                                    {
                                                                                        for (int ii = 0; ii < lngCount22; ii++)
                                                                                        {
                                                                                            rng.SetRange(rng.End, rng.Start + 8);
                                                                                            if (rng.Text != null) break;
                                                                                        }
                                                                                    }
                                                                                    blnGoodMerchant = true;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            // The first accepted token ends the walk and leaves
                                                            // rng on it; if none is accepted, the hit's bounds
                                                            // are restored below.
                                                            if (blnGoodMerchant) break;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (!blnGoodMerchant) rng.SetRange(iStart39, iEnd39);
                                        break;
                                    case 42: // FindFootnoterefX
                                        // Function 42 keeps only hits equal to the group's column
                                        // 0 text that are not directly followed by character code
                                        // 5.
                                        if (arrStringResults[iGroup, 0] != rng.Text) blnOldandBusted = false;

                                        rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                        if (rng.Text.Substring(rng.Text.Length - 1, 1) == "\x0005") blnOldandBusted = false; // to get rid of autonumbered stuff
                                        rng.MoveEnd(Word.WdUnits.wdCharacter, -1);


                                        if (blnOldandBusted)
                                        {
                                            bool blnTestForHalt = false;
                                            bool blnSubOrSuper = false;
                                            bool blnStringAppearsBoth = false;

                                            // Characters are read from last to first, and the
                                            // first superscript or subscript one found decides:
                                            // superscript sets blnTestForHalt, subscript sets
                                            // blnStringAppearsBoth, and either sets blnSubOrSuper.
                                            for (int i = rng.Characters.Count; i > 0; i--)
                                            {
                                                if (rng.Characters.Item(i).Font.Superscript == (int)Word.WdTrueFalse.wdTrue)
                                                {
                                                    blnTestForHalt = true;
                                                    blnSubOrSuper = true;
                                                    break;
                                                }
                                                else if (rng.Characters.Item(i).Font.Subscript == (int)Word.WdTrueFalse.wdTrue)
                                                {
                                                    blnStringAppearsBoth = true;
                                                    blnSubOrSuper = true;
                                                    break;
                                                }
                                            }

                                            // Column 3 is the preference: 0 makes a superscript or
                                            // subscript hit a reverse match, 1 drops subscript
                                            // hits, 2 drops superscript hits, and 3 drops hits
                                            // that have neither.
                                            if (arrCountResults[iGroup, 3] == 0)
                                            {
                                                blnCanBeReversed = blnSubOrSuper;
                                            }
                                            else if (arrCountResults[iGroup, 3] == 1)
                                            {
                                                if (blnStringAppearsBoth) blnOldandBusted = false;
                                            }
                                            else if (arrCountResults[iGroup, 3] == 2)
                                            {
                                                if (blnTestForHalt) blnOldandBusted = false;
                                            }
                                            else if (arrCountResults[iGroup, 3] == 3)
                                            {
                                                if (!blnSubOrSuper) blnOldandBusted = false;
                                            }
                                        }
                                        break;
                                    case 41:
                                        // Function 41 counts bracket and quote symbols from the
                                        // hit's start to the end of its paragraph. GetSymbolType
                                        // classifies the hit's first character, and each symbol
                                        // the regex finds is counted in iCountsNested, whose 9
                                        // slots cover types 0 to 8.
                                        string strCheckFirstChar41 = rng.Text.Substring(0, 1);
                                        Core.PerfectItTests.OpenBracketsAndQuotes oCommieThing = new Core.PerfectItTests.OpenBracketsAndQuotes();
                                        Core.PerfectItTests.OpenBracketsAndQuotes.OpenAndClosedSymbols oSymbol = oCommieThing.GetSymbolType(strCheckFirstChar41);

                                        int[] iCountsNested = new int[9];

                                        int iStart41 = rng.Start;
                                        int iEnd41 = rng.End;
                                        rng.Expand(Word.WdUnits.wdParagraph);
                                        rng.Start = iStart41;

                                        string lngSpaceFirst = "(( )|\x0005|\x0007|^14^13^38)";
                                        string lngPatternCheck = "(^14|^15)";
                                        string strSingle41 = "(^14|^15|^13|;|,)";
                                        // The pattern is built from Word-style codes, with "?"
                                        // (code 63) making the middle group optional, and
                                        // WordCodesForRegex turns it into a .NET regex.
                                        string splitcheck = lngPatternCheck + lngSpaceFirst + Convert.ToString(Convert.ToChar(63)) + lngSpaceFirst + lngPatternCheck + "|" + strSingle41;

                                        splitcheck = new Core.TextAdjuster(splitcheck).WordCodesForRegex();
                                        Regex splitchecker = new Regex(splitcheck);
                                        MatchCollection lngCounts = splitchecker.Matches(rng.Text);
                                        foreach (Match mSymbol in lngCounts)
                                        {
                                            Core.PerfectItTests.OpenBracketsAndQuotes.OpenAndClosedSymbols aGrump = oCommieThing.GetSymbolType(mSymbol.Value);
                                            iCountsNested[(int)aGrump] += 1;
                                        }

                                        // For a type other than 8, the hit is dropped when symbols
                                        // of its own type number no more than those of the type
                                        // one above it. Example: 2 of each gives 2 <= 2, so the
                                        // hit is dropped.
                                        if ((int)oSymbol != 8)
                                        {
                                            if (iCountsNested[(int)oSymbol] <= iCountsNested[(int)oSymbol + 1]) blnOldandBusted = false;
                                        }

                                        rng.Start = iStart41; // rng has expanded by paragraph - so needs to be set back
                                        rng.End = iEnd41;

                                        if (blnOldandBusted)
                                        {
                                            // A hit that starts with "<" and a digit, at least
                                            // nine characters long, is dropped when it contains
                                            // "<P>" in any case.
                                            if (rng.Text.Substring(0, 1) == "<" && rng.Text.Length >= 9)
                                            {
                                                Core.TextAdjuster oTextr = new Core.TextAdjuster(rng.Text.Substring(1, 1));
                                                if (oTextr.IsNumeric())
                                                {
                                                    if (rng.Text.ToUpper().IndexOf("<P>") > -1) blnOldandBusted = false;
                                                }
                                            }
                                        }

                                        break;
                                    case 20: // consistency of italics function
                                        bool blnItalic = Convert.ToBoolean(rng.Font.Italic);

                                        int iStart20 = rng.Start;
                                        int iEnd20 = rng.End;
                                        // An italic hit is dropped when the third character after
                                        // it and the third character before it are italic too, so
                                        // it lies inside a longer italic stretch.
                                        if (blnItalic)
                                        {
                                            rng.MoveEnd(Word.WdUnits.wdCharacter, 3);
                                            if (rng.Characters.Last.Font.Italic == (int)Word.WdTrueFalse.wdTrue)
                                            {
                                                rng.MoveStart(Word.WdUnits.wdCharacter, -3);
                                                if (rng.Characters.First.Font.Italic == (int)Word.WdTrueFalse.wdTrue) blnOldandBusted = false;
                                            }

                                            rng.Start = iStart20;
                                            rng.End = iEnd20;
                                        }

                                        // Column 3 is the preference. At 0, italic hits become
                                        // reverse matches; the first hit sets column 4 to 6 if
                                        // italic or 5 if not, and later italic hits set it to 5.
                                        // At 1 only italic hits are kept, at 2 only non-italic
                                        // ones; at 3 a hit made while the main count is still 0
                                        // sets column 4, and after that only italic hits are kept.
                                        if (arrCountResults[iGroup, 3] == 0) // default preference, fix all italics
                                        {
                                            blnCanBeReversed = blnItalic;

                                            if (arrCountResults[iGroup, 0] == 0 && arrCountResults[iGroup, 1] == 0)
                                            {
                                                if (blnItalic) arrCountResults[iGroup, 4] = 6;
                                                else arrCountResults[iGroup, 4] = 5;
                                            }
                                            else
                                            {
                                                if (blnItalic) arrCountResults[iGroup, 4] = 5;
                                            }
                                        }
                                        else if (arrCountResults[iGroup, 3] == 1)
                                        {
                                            if (!blnItalic) blnOldandBusted = false; // italics is the only one to worry about
                                        }
                                        else if (arrCountResults[iGroup, 3] == 2)
                                        {
                                            if (blnItalic) blnOldandBusted = false;
                                        }
                                        else if (arrCountResults[iGroup, 3] == 3)
                                        {
                                            if (arrCountResults[iGroup, 0] == 0)
                                            {
                                                if (!blnItalic)
                                                {
                                                    arrCountResults[iGroup, 4] = 5;
                                                }
                                                else arrCountResults[iGroup, 4] = 6;
                                            }
                                            else
                                            {
                                                if (!blnItalic) blnOldandBusted = false;
                                            }
                                        }

                                        if (blnOldandBusted)
                                        {
                                            // A one-character hit directly after "^" is dropped;
                                            // the bounds are then restored.
                                            if (rng.Text.Length == 1)
                                            {
                                                string strCheckThis = rng.Text;
                                                rng.MoveStart(Word.WdUnits.wdCharacter, -1);
                                                if (rng.Text.Substring(0, 1) == "^") blnOldandBusted = false;

                                                switch (strCheckThis)
                                                {
                                                    case "(":
                                                    case ")":
                                                    case "[":
                                                    case "]":
                                                    case ",":
                                                    case ".":
                                                    case ":":
                                                    case ";":
                                                    case "?":
                                                    case "!":
                                                    case "-":
                                                    case "/":
                                                    case "+":
                                                    case "=":
                                                    case "*":
                                                    case ">":
                                                    case "¿":
                                                    case "¡":
                                                        if (blnOldandBusted)
                                                        {
                                                            if (rng.Text.Substring(0, 1) == "^") blnOldandBusted = false;
                                                        }
                                                        break;
                                                }

                                                rng.Start = iStart20;
                                                rng.End = iEnd20;
                                            }
                                        }
                                        break;
                                    case 13:
                                        // Function 13 splits the tester's second form on
                                        // whitespace and looks at its first and last words.
                                        string[] strInclusives = strToTestDup.Split();

                                        int iStart13 = rng.Start;
                                        int iEnd13 = rng.End;

                                        // When the last word is "to", "on", "in", "from" or
                                        // "between", the character directly after the hit is
                                        // skipped and the next one read; a non-breaking space
                                        // there takes in one more character. A numeric result
                                        // drops the hit.
                                        if (("/to/on/in/from/between/").IndexOf("/" + strInclusives[strInclusives.GetUpperBound(0)].ToLower() + "/") > -1)
                                        {
                                            if (!string.IsNullOrEmpty(strInclusives[strInclusives.GetUpperBound(0)]))
                                            {
                                                rng.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
                                                rng.MoveStart(Word.WdUnits.wdCharacter, 1);
                                                rng.MoveEnd(Word.WdUnits.wdCharacter, 1);

                                                if (rng.Text == Convert.ToString(Convert.ToChar(160)))
                                                {
                                                    rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                                    if (!string.IsNullOrEmpty(rng.Text.Trim()))
                                                    {
                                                        Core.TextAdjuster oTexty = new Core.TextAdjuster(rng.Text.Trim());
                                                        if (oTexty.IsNumeric()) blnOldandBusted = false;
                                                    }
                                                }
                                                else
                                                {
                                                    if (!string.IsNullOrEmpty(rng.Text))
                                                    {
                                                        string strNum = rng.Text.Trim();
                                                        if (!string.IsNullOrEmpty(strNum))
                                                        {
                                                            Core.TextAdjuster oTextNum = new Core.TextAdjuster(strNum);
                                                            if (oTextNum.IsNumeric()) blnOldandBusted = false;
                                                        }
                                                    }
                                                }

                                                rng.SetRange(iStart13, iEnd13);
                                            }
                                        }
                                        else if (("/from/between/").IndexOf("/" + strInclusives[0].ToLower() + "/") > -1)
                                        {
                                            // When the first word is "from" or "between", the same
                                            // test reads the character two before the hit instead;
                                            // the bounds are restored after either test.
                                            if (!string.IsNullOrEmpty(strInclusives[0]))
                                            {
                                                rng.Collapse(Word.WdCollapseDirection.wdCollapseStart);
                                                rng.MoveEnd(Word.WdUnits.wdCharacter, -1);
                                                rng.MoveStart(Word.WdUnits.wdCharacter, -1);

                                                if (rng.Text == Convert.ToString(Convert.ToChar(160)))
                                                {
                                                    rng.MoveStart(Word.WdUnits.wdCharacter, -1);
                                                    if (!string.IsNullOrEmpty(rng.Text.Trim()))
                                                    {
                                                        Core.TextAdjuster oTextf = new Core.TextAdjuster(rng.Text.Trim());
                                                        if (oTextf.IsNumeric()) blnOldandBusted = false;
                                                    }
                                                }
                                                else
                                                {
                                                    if (!string.IsNullOrEmpty(rng.Text))
                                                    {
                                                        string strNum = rng.Text.Trim();
                                                        if (!string.IsNullOrEmpty(strNum))
                                                        {
                                                            Core.TextAdjuster oTextNum = new Core.TextAdjuster(strNum);
                                                            if (oTextNum.IsNumeric()) blnOldandBusted = false;
                                                        }
                                                    }
                                                }

                                                rng.SetRange(iStart13, iEnd13);
                                            }
                                        }

                                        if (blnOldandBusted)
                                        {
                                            // intRange is the first non-breaking space or, if
                                            // earlier, the first space. Text before it that
                                            // matches none of the number patterns in strOctal is
                                            // cut from the front, a leading hyphen or en dash is
                                            // skipped, and the last number-pattern match in what
                                            // remains is kept in strNumberes.
                                            int intRange = rng.Text.IndexOf(Convert.ToString(Convert.ToChar(160)));
                                            int intSpace = rng.Text.IndexOf(Convert.ToString(Convert.ToChar(32)));
                                            if (intSpace > -1 && intSpace < intRange) intRange = intSpace;

                                            string strNumberes = string.Empty;

                                            if (intRange > -1)
                                            {
                                                string strtTestss = rng.Text.Substring(0, intRange);
                                                string strOctal = "^d^d|^d|R^d|L^d|I^d^d|^d^d^d|^d^d^d^d|M^d|D^d^d|D^d^d^d|C^d^d^d|C^d|X^d^d|X^d^d^d|Q^d|Q^d^d|Q^d^d^d|P^d|P^d^d|P^d^d^d|Ni^d|Ni^d^d|Ni^d^d^d|MM^d^d^d^d|^d^d^d^d^d^d|^d^d^d^d^d|xc^d^d^d|^d^d^d^d^d";
                                                Regex myRegexr = new Regex(strOctal, RegexOptions.IgnoreCase);
                                                MatchCollection numberMatches = myRegexr.Matches(strtTestss);
                                                if (numberMatches.Count == 0)
                                                {
                                                    rng.MoveStart(Word.WdUnits.wdCharacter, intRange + 1);
                                                }

                                                if (("-–").IndexOf(rng.Text.Substring(0, 1)) > -1)
                                                {
                                                    rng.MoveStart(Word.WdUnits.wdCharacter, 1);
                                                }

                                                numberMatches = myRegexr.Matches(rng.Text);
                                                foreach (Match numberMatch in numberMatches)
                                                {
                                                    strNumberes = numberMatch.Value;
                                                }
                                            }

                                            // The end is cut at the last non-breaking space, or at
                                            // a character 12 or the listed literal marks just
                                            // before it, when that point lies at or beyond
                                            // strNumberes's length; otherwise, with a dash found
                                            // and a digit first, the cut happens only when more
                                            // than two characters follow the dash, and strNumberes
                                            // is then cleared.
                                            intRange = rng.Text.LastIndexOf(Convert.ToString(Convert.ToChar(160)));
                                            int intDash = rng.Text.LastIndexOf(Convert.ToString(Convert.ToChar(12)));
                                            if (intDash == -1)
                                            {
                                                intDash = rng.Text.LastIndexOf("ç hyphen");
                                                if (intDash == -1) intDash = rng.Text.LastIndexOf("ç");
                                            }
                                            if (intDash > 0 && intDash == intRange - 1) intRange = intDash;

                                            if (intRange > 0)
                                            {
                                                if (intRange >= strNumberes.Length)
                                                {
                                                    rng.MoveEnd(Word.WdUnits.wdCharacter, -(rng.Text.Length - intRange));
                                                }
                                                else if (intDash > -1)
                                                {
                                                    string strTheNo = rng.Text.Substring(0, 1);
                                                    Core.TextAdjuster oTextt = new Core.TextAdjuster(strTheNo);
                                                    if (oTextt.IsCharacterNumeric(0))
                                                    {
                                                        if (rng.Text.Length > intDash + 2)
                                                        {
                                                            rng.MoveEnd(Word.WdUnits.wdCharacter, -(rng.Text.Length - intRange));
                                                            strNumberes = string.Empty;
                                                        }
                                                    }
                                                }
                                            }

                                            // Second pass at the last non-breaking space: endings
                                            // "to", "and" and "or" are left alone. "I", "II",
                                            // "III" or a number are kept, and the start moves past
                                            // the first non-breaking space when the range holds
                                            // that space followed by the ending; any other ending
                                            // is cut off.
                                            intRange = rng.Text.LastIndexOf(Convert.ToString(Convert.ToChar(160)));
                                            if (intRange > 0)
                                            {
                                                if (intRange >= strNumberes.Length && rng.Text.LastIndexOf(Convert.ToString(Convert.ToChar(2))) != intRange - 1)
                                                {
                                                    if (rng.Text.Length > intRange + 1)
                                                    {
                                                        string strEnding = rng.Text.Substring(intRange + 1, rng.Text.Length - intRange - 1);
                                                        if (("/to/and/or/").IndexOf("/" + strEnding.ToLower() + "/") == -1)
                                                        {
                                                            bool blnKeepEnding = false;
                                                            if (("/I/II/III/").IndexOf("/" + strEnding + "/") == -1)
                                                            {
                                                                Core.TextAdjuster oTextEnding = new Core.TextAdjuster(strEnding);
                                                                if (!oTextEnding.IsNumeric())
                                                                {
                                                                    rng.MoveEnd(Word.WdUnits.wdCharacter, -(rng.Text.Length - intRange));
                                                                }
                                                                else blnKeepEnding = true;
                                                            }
                                                            else blnKeepEnding = true;

                                                            if (blnKeepEnding)
                                                            {
                                                                if (rng.Text.IndexOf(Convert.ToString(Convert.ToChar(160)) + strEnding) > -1)
                                                                {
                                                                    intRange = rng.Text.IndexOf(Convert.ToString(Convert.ToChar(160)));
                                                                    rng.MoveStart(Word.WdUnits.wdCharacter, intRange + 1);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // When that space comes too early or directly
                                                    // follows a character code 2, and the range ends in
                                                    // a digit, the start moves to two past the last code
                                                    // 2 (or, failing that, the last en dash).
                                                    int iLastBreak = rng.Text.LastIndexOf(Convert.ToString(Convert.ToChar(2)));
                                                    if (iLastBreak == -1) iLastBreak = rng.Text.LastIndexOf("–");
                                                    if (iLastBreak > 0)
                                                    {
                                                        Core.TextAdjuster oTextd = new Core.TextAdjuster(rng.Text.Substring(rng.Text.Length - 1, 1));
                                                        if (oTextd.IsCharacterNumeric(0))
                                                        {
                                                            intRange = iLastBreak;
                                                            rng.MoveStart(Word.WdUnits.wdCharacter, intRange + 2);
                                                        }
                                                    }
                                                }
                                            }

                                            // Reverse hits, or hits where a number was found, lose
                                            // one trailing character that is not an English
                                            // letter, as long as more than one character remains.
                                            if (blnCanBeReversed || !string.IsNullOrEmpty(strNumberes))
                                            {
                                                string strTestChar = rng.Text.Substring(rng.Text.Length - 1, 1);
                                                Core.TextAdjuster oTextChar = new Core.TextAdjuster(strTestChar);
                                                if (!oTextChar.IsCharacterALetterInEnglish(0))
                                                {
                                                    if (rng.Text.Length > 1)
                                                    {
                                                        rng.MoveEnd(Word.WdUnits.wdCharacter, -1);
                                                    }
                                                }
                                            }

                                            // A leading hyphen or en dash is left out of the
                                            // stored range.
                                            string strFind13 = rng.Text.Substring(0, 1);
                                            if (strFind13 == "-" | strFind13 == "–")
                                            {
                                                rng.MoveStart(Word.WdUnits.wdCharacter, 1);
                                            }
                                        }
                                        break;
                                    case 35:
                                        bool blnUpperAnd = true;
                                        bool blnMixedCase = false;

                                        // Function 35: blnUpperAnd is true when every word of the
                                        // tester's second form starts with a capital letter.
                                        string[] lngFindSplitsL = strToTestDup.Split();
                                        for (int i = 0; i < lngFindSplitsL.Length; i++)
                                        {
                                            if (!string.IsNullOrEmpty(lngFindSplitsL[i]))
                                            {
                                                Core.TextAdjuster oTextj = new Core.TextAdjuster(lngFindSplitsL[i].Substring(0, 1));
                                                if (!oTextj.IsCharacterUppercase(0))
                                                {
                                                    blnUpperAnd = false;
                                                    break;
                                                }
                                            }
                                        }

                                        if (blnUpperAnd)
                                        {
                                            // Inside headers, a tester that is not all capitals
                                            // survives only when the rest of it has both lower-
                                            // and upper-case letters. An all-capitals tester is
                                            // dropped when the text three characters either side
                                            // is all capitals too. Example: "NASA" in "THE NASA
                                            // TEAM" reads "HE NASA TE", so the hit is dropped.
                                            if (!oSections.IsRangeOutsideOfHeaders(rng.Start, rng.End))
                                            {
                                                if (strToTestDup.ToUpper() != strToTestDup) // all caps is let go here
                                                {
                                                    if (strToTestDup.Substring(1, strToTestDup.Length - 1).ToLower() != strToTestDup.Substring(1, strToTestDup.Length - 1) // there is some lowercase involved
                                          && strToTestDup.Substring(1, strToTestDup.Length - 1).ToUpper() != strToTestDup.Substring(1, strToTestDup.Length - 1)) blnMixedCase = true;
                                                    else blnOldandBusted = false;
                                                }
                                                else
                                                {
                                                    rng.MoveStart(Word.WdUnits.wdCharacter, -3);
                                                    rng.MoveEnd(Word.WdUnits.wdCharacter, 3);
                                                    if (rng.Text.ToUpper() == rng.Text) blnOldandBusted = false;
                                                    rng.MoveStart(Word.WdUnits.wdCharacter, 3);
                                                    rng.MoveEnd(Word.WdUnits.wdCharacter, -3);
                                                }
                                            }
                                        }

                                        if (blnOldandBusted)
                                        {
                                            if (rng.Text.ToLower() != rng.Text)
                                            {
                                                string strFMSR = rng.Text.Trim();
                                                if (strFMSR.IndexOf(".") == -1)
                                                {
                                                    // Hits with capitals and no full stop:
                                                    // BlnTestNoFullStop decides from the range, and when
                                                    // it returns false only a mixed-case hit survives.
                                                    if (oGather.BlnTestNoFullStop(rng))
                                                    {
                                                    }
                                                    else if (!blnMixedCase) blnOldandBusted = false;
                                                }
                                                else
                                                {
                                                    if (oGather.BlnTestNoFullStop(rng))
                                                    {
                                                    }
                                                    else
                                                    {
                                                        string strOrUCaseCheck = string.Empty;
                                                        // With a full stop and BlnTestNoFullStop false, the
                                                        // other form's upper-case string is used: the main
                                                        // one for a reverse hit, otherwise the reverse one.
                                                        // The hit is dropped when that form starts lower
                                                        // case, or when it starts upper case and matches the
                                                        // hit from the second character on.
                                                        if (blnCanBeReversed) strOrUCaseCheck = oSearch.arrMainStringsUCase[iGroup];
                                                        else strOrUCaseCheck = oSearch.arrReverseStringsUCase[iGroup];

                                                        string strTestCase = strOrUCaseCheck.Substring(0, 1);
                                                        Core.TextAdjuster oText = new Core.TextAdjuster(strTestCase);
                                                        if (oText.IsCharacterUppercase(0))
                                                        {
                                                            if (strOrUCaseCheck.Substring(1, strOrUCaseCheck.Length - 1) == strFMSR.Substring(1, strFMSR.Length - 1)) blnOldandBusted = false;
                                                        }
                                                        else
                                                        {
                                                            blnOldandBusted = false;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (blnOldandBusted)
                                        {
                                            bool blnMayExpand = false;
                                            int iLastPointe = rng.Start;
                                            int iCurrEnd = rng.End;

                                            // When column 2 is above 0, the group's "|"-separated
                                            // longer forms in arrStringResults column 2 are
                                            // searched for in the hit's sentence, in upper case.
                                            if (arrCountResults[iGroup, 2] > 0)
                                            {
                                                string strCompareChar = rng.Text.Trim();
                                                rng.Expand(Word.WdUnits.wdSentence);
                                                string strText = rng.Text.ToUpper();

                                                string[] lngFindSplits = arrStringResults[iGroup, 2].Split(new char[] { '|' });
                                                for (int i = 0; i < lngFindSplits.Length; i++)
                                                {
                                                    if (!string.IsNullOrEmpty(lngFindSplits[i]))
                                                    {
                                                        int iStart = strText.IndexOf(lngFindSplits[i].ToUpper());
                                                        if (iStart > -1)
                                                        {
                                                            int iEnd = strText.LastIndexOf(lngFindSplits[i].ToUpper());
                                                            int iBeginning = rng.Start;

                                                            // An occurrence covers the hit when, allowing for
                                                            // the tester's length, it does not end before the
                                                            // hit starts and does not begin after the hit ends.
                                                            // The first and last occurrences are tested, and one
                                                            // that covers the hit drops it, with blnMayExpand
                                                            // set.
                                                            if (iBeginning + iStart + lngFindSplits[i].Length - strToTest.Length < iLastPointe)
                                                            {
                                                                if (iEnd == iStart) blnMayExpand = false;
                                                                else
                                                                {
                                                                    if (iBeginning + iEnd + lngFindSplits[i].Length - strToTest.Length < iLastPointe) blnMayExpand = false;
                                                                    else if (iBeginning + iEnd > iCurrEnd) blnMayExpand = false;
                                                                    else
                                                                    {
                                                                        blnMayExpand = true;
                                                                        blnOldandBusted = false;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            else if (iBeginning + iStart > iCurrEnd) blnMayExpand = false;
                                                            else
                                                            {
                                                                blnMayExpand = true;
                                                                blnOldandBusted = false;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }

                                                // A sentence holding the hit's text directly
                                                // followed by "¶" drops the hit.
                                                if (rng.Text.IndexOf(strCompareChar + "¶") > -1) blnOldandBusted = false;
                                            }

                                            rng.SetRange(iLastPointe, iCurrEnd);

                                            // When no longer form covers the hit, All Caps or
                                            // Small Caps font formatting drops it.
                                            if (!blnMayExpand)
                                            {
                                                if (rng.Font.AllCaps == (int)Word.WdTrueFalse.wdTrue) blnOldandBusted = false; // allcaps function acronym
                                                else if (rng.Font.SmallCaps == (int)Word.WdTrueFalse.wdTrue) blnOldandBusted = false;
                                            }
                                        }

                                        // In the abbreviation style, a tester starting with a
                                        // lower-case letter is compared with literal lead-ins read
                                        // 6, 8 and 9 characters back; a match drops the hit, and
                                        // the bounds are then restored.
                                        if (blnOldandBusted && oStyle != null && oStyle.Name != null && oStyle.Name.IndexOf(Core.PerfectItTests.MultifunctionFormatStyle.abbreviation) > -1)
                                        {
                                            Core.TextAdjuster oCheck = new Core.TextAdjuster(strToTest.Substring(0, 1));
                                            if (oCheck.IsCharacterLowercase(0))
                                            {
                                                int iCurrentStart = rng.Start;
                                                int iCurrentEnd = rng.End;

                                                rng.MoveStart(Word.WdUnits.wdCharacter, -6);
                                                string strBufferTest = rng.Text.Substring(0, 6);
                                                if (strBufferTest == "mean: ") blnOldandBusted = false;
                                                else
                                                {
                                                    rng.MoveStart(Word.WdUnits.wdCharacter, -2);
                                                    strBufferTest = rng.Text.Substring(0, 8);
                                                    if (strBufferTest == "means as ") blnOldandBusted = false;
                                                    else
                                                    {
                                                        rng.MoveStart(Word.WdUnits.wdCharacter, -1);
                                                        strBufferTest = rng.Text.Substring(0, 9);
                                                        if (strBufferTest == "'s to be " || strBufferTest == "tan for “") blnOldandBusted = false;
                                                    }
                                                }

                                                rng.SetRange(iCurrentStart, iCurrentEnd);
                                            }
                                        }
                                        break;
                                    case 21:
                                    case 23:
                                        // Functions 21 and 23: a hit not written in capitals is
                                        // dropped when its font is set to All Caps.
                                        if (rng.Text.ToUpper() != rng.Text)
                                        {
                                            if (rng.Font.AllCaps == (int)Word.WdTrueFalse.wdTrue) blnOldandBusted = false;
                                        }
                                        else if (FunctionChooser == 21)
                                        {
                                            // For function 21, an all-capitals hit containing a
                                            // space and starting after position 2 is looked at
                                            // further: for four-character hits, the text before it
                                            // decides whether the hit follows lower-case text
                                            // (blnLowerCase) or an apostrophe (dropped).
                                            if (rng.Text.IndexOf(Convert.ToString(Convert.ToChar(32))) > -1)
                                            {
                                                int iStart = rng.Start;
                                                int iEnd = rng.End;

                                                if (rng.Start > 2)
                                                {
                                                    bool blnLowerCase = false;

                                                    if (rng.Text.Length == 4)
                                                    {
                                                        rng.MoveStart(Word.WdUnits.wdCharacter, -2);
                                                        if (rng.Text.Substring(0, 2) == Convert.ToString(Convert.ToChar(32)))
                                                        {
                                                            rng.MoveStart(Word.WdUnits.wdCharacter, -1);
                                                            string strProcess = rng.Text.Substring(0, 1);
                                                            Core.TextAdjuster oText = new Core.TextAdjuster(strProcess);
                                                            if (oText.IsCharacterLowercase(0)) blnLowerCase = true;
                                                        }
                                                        else
                                                        {
                                                            Core.TextAdjuster oText = new Core.TextAdjuster(rng.Text.Substring(0, 1));
                                                            if (oText.IsCharacterLowercase(0))
                                                            {
                                                                // A lower-case first character: the range expands to
                                                                // its whole word (less a trailing "^"). If that word
                                                                // starts upper case, an apostrophe before it drops
                                                                // the hit; otherwise the hit counts as lower-case
                                                                // context.
                                                                rng.Expand(Word.WdUnits.wdWord);
                                                                if (rng.Text.Substring(rng.Text.Length - 1, 1) == "^") rng.MoveEnd(Word.WdUnits.wdCharacter, -1);
                                                                string strProcess = rng.Text;
                                                                strProcess = strProcess.Trim();

                                                                oText = new Core.TextAdjuster(strProcess.Substring(0, 1));
                                                                if (oText.IsCharacterUppercase(0))
                                                                {
                                                                    rng.MoveStart(Word.WdUnits.wdCharacter, -1);
                                                                    if (rng.Text.Substring(0, 1) == "'") blnOldandBusted = false;
                                                                    else blnLowerCase = true;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // In lower-case context the next character decides.
                                                    // After "^", a numeric first character among the
                                                    // next three, or exactly "123", drops the hit; after
                                                    // "<", an upper-case second character drops it. The
                                                    // bounds are restored afterwards.
                                                    if (blnLowerCase)
                                                    {
                                                        string strBack = rng.Text;
                                                        rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                                        if (strBack != rng.Text)
                                                        {
                                                            string strEnd = rng.Text.Substring(rng.Text.Length - 1, 1);
                                                            if (strEnd == "^")
                                                            {
                                                                rng.MoveEnd(Word.WdUnits.wdCharacter, 3);
                                                                strEnd = rng.Text.Substring(rng.Text.Length - 3, 3);

                                                                Core.TextAdjuster oText = new Core.TextAdjuster(strEnd);
                                                                if (oText.IsCharacterNumeric(0)) blnOldandBusted = false;
                                                                else if (strEnd == "123") blnOldandBusted = false;
                                                            }
                                                            else if (strEnd == "<")
                                                            {
                                                                rng.MoveEnd(Word.WdUnits.wdCharacter, 2);
                                                                if (rng.Text.Substring((rng.Text.Length - 2), 1) == "^")
                                                                {
                                                                }
                                                                strEnd = rng.Text.Substring(rng.Text.Length - 1, 1);
                                                                Core.TextAdjuster oText = new Core.TextAdjuster(strEnd);
                                                                if (oText.IsCharacterUppercase(0)) blnOldandBusted = false;
                                                            }
                                                        }
                                                    }
                                                }

                                                rng.Start = iStart;
                                                rng.End = iEnd;
                                            }
                                        }

                                        // Function 23 sends a tester under 9 characters that
                                        // begins the group's column 4 text to the extra arrays
                                        // instead of the main ones.
                                        if (FunctionChooser == 23)
                                        {
                                            if (strToTestDup.Length < 9)
                                            {
                                                if (("^" + arrStringResults[iGroup, 4]).IndexOf("^" + strToTestDup) == 0)
                                                {
                                                    if (strToTestDup.Length < arrStringResults[iGroup, 4].Length + 3) blnExtraMatch = true;
                                                }
                                            }
                                        }
                                        break;
                                    // Function 27 has no extra filter.
                                    case 27:
                                        break;
                                    case 33:
                                        // Function 33 drops hits with no capitals. Otherwise it
                                        // widens to two characters before and one after. When the
                                        // next character is a paragraph mark, the two before are
                                        // tabs and no space follows the first position, the
                                        // widened range is kept as the hit; otherwise the hit's
                                        // bounds return.
                                        if (rng.Text == rng.Text.ToLower()) blnOldandBusted = false;
                                        else
                                        {
                                            // remove page numbers and chapter stuff
                                            int iStart = rng.Start;
                                            int iEnd = rng.End;
                                            bool blnTrxt = true;
                                            rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                            rng.MoveStart(Word.WdUnits.wdCharacter, -2);

                                            if (rng.Text.Substring(rng.Text.Length - 1, 1) == Convert.ToString(Convert.ToChar(13)))
                                            {
                                                if (rng.Text.Substring(0, 2) == Convert.ToString(Convert.ToChar(9)) + Convert.ToString(Convert.ToChar(9)))
                                                {
                                                    if (rng.Text.LastIndexOf(Convert.ToString(Convert.ToChar(32))) <= 0) blnTrxt = false;
                                                }
                                            }

                                            if (blnTrxt)
                                            {
                                                rng.Start = iStart;
                                                rng.End = iEnd;
                                            }
                                        }
                                        break;
                                    case 25:
                                    case 29:
                                        if (blnBitExtraGroup)
                                        {
                                            int iStart = rng.Start;
                                            int iEnd = rng.End;

                                            // Functions 25 and 29, extra group: a hit that
                                            // CheckIfBracketed finds in brackets within its
                                            // sentence is dropped. When the hit's text equals the
                                            // tester's second form, that form is added to
                                            // strPassed between slashes for AcroFilter on later
                                            // matches.
                                            Core.TextAdjuster oSpaceChec = new Core.TextAdjuster(rng.Text);
                                            rng.Expand(Word.WdUnits.wdSentence);
                                            string strCheckPara = rng.Text;
                                            rng.SetRange(iStart, iEnd);
                                            if (oSpaceChec.CheckIfBracketed(strCheckPara))
                                            {
                                                // issue with the bit after in a bracket at the end of the sentence.
                                                blnOldandBusted = false;
                                                if (rng.Text.ToUpper() == strToTestDup) strPassed += "/" + strToTestDup + "/";
                                            }

                                            if (blnOldandBusted)
                                            {
                                                // The sentence is upper-cased and searched for the
                                                // tester followed by the listed separators (tab, "!"
                                                // before a tab or dash, and bar or angle-bracket
                                                // tokens); a match clears blnBusted, while "^"
                                                // directly before or after the tester drops the hit
                                                // outright.
                                                string strCLCheck = strCheckPara.ToUpper();
                                                bool blnBusted = true;
                                                strToTestDup = strToTestDup.ToUpper();

                                                if (strCLCheck.IndexOf(strToTestDup + Convert.ToString(Convert.ToChar(9))) > -1) blnBusted = false;
                                                else if (strCLCheck.IndexOf(strToTestDup + Convert.ToString(Convert.ToChar(33)) + Convert.ToString(Convert.ToChar(9))) > -1) blnBusted = false;
                                                else if (strCLCheck.IndexOf(strToTestDup + "| AND") > -1) blnBusted = false;
                                                else if (strCLCheck.IndexOf(strToTestDup + "<OR<") > strCLCheck.IndexOf(strToTestDup)) blnBusted = false;
                                                else if (strCLCheck.IndexOf(strToTestDup + "|THE") > -1) blnBusted = false;
                                                else if (strCLCheck.IndexOf(strToTestDup + Convert.ToString(Convert.ToChar(33)) + Convert.ToString(Convert.ToChar(8212))) > -1) blnBusted = false;
                                                else if (strCLCheck.IndexOf(strToTestDup + Convert.ToString(Convert.ToChar(33)) + Convert.ToString(Convert.ToChar(8211))) > -1) blnBusted = false;
                                                else if (strCLCheck.IndexOf("^" + strToTestDup) > -1) blnOldandBusted = false;
                                                else if (strCLCheck.IndexOf(strToTestDup + "^") > -1) blnOldandBusted = false;

                                                if (blnBusted)
                                                {
                                                    if (strCLCheck.IndexOf(strToTestDup + Convert.ToString(Convert.ToChar(32)) + Convert.ToString(Convert.ToChar(9))) > -1) blnBusted = false;
                                                    else if (strCLCheck.IndexOf(strToTestDup + "<TABLE" + Convert.ToString(Convert.ToChar(9))) > -1) blnBusted = false;
                                                    else if (strCLCheck.IndexOf(strToTestDup + "|OR") > -1) blnBusted = false;
                                                    else if (strCLCheck.IndexOf(strToTestDup + "|AND|" + Convert.ToString(Convert.ToChar(9))) > strCLCheck.IndexOf(strToTestDup)) blnBusted = false;
                                                    else if (strCLCheck.IndexOf(strToTestDup + "<AND<") > -1) blnBusted = false;
                                                    else if (strCLCheck.IndexOf(strToTestDup + Convert.ToString(Convert.ToChar(32)) + Convert.ToString(Convert.ToChar(8212))) > -1) blnBusted = false;
                                                    else if (strCLCheck.IndexOf(strToTestDup + Convert.ToString(Convert.ToChar(32)) + Convert.ToString(Convert.ToChar(8211))) > -1) blnBusted = false;
                                                }

                                                // With blnBusted cleared, a tab followed by the
                                                // tester's first letter later in the sentence drops
                                                // the hit, as does "<" plus that letter within 12
                                                // characters of the tester's start. With blnBusted
                                                // still set, a tab plus the first letter within the
                                                // tester's length plus 10 drops it.
                                                if (!blnBusted)
                                                {
                                                    if (strCLCheck.LastIndexOf(Convert.ToString(Convert.ToChar(9)) + strToTestDup.Substring(0, 1)) > strCLCheck.IndexOf(strToTestDup)) blnOldandBusted = false;
                                                    else if (strCLCheck.LastIndexOf("<" + strToTestDup.Substring(0, 1)) > strCLCheck.IndexOf(strToTestDup))
                                                    {
                                                        if (strCLCheck.LastIndexOf("<" + strToTestDup.Substring(0, 1)) < strCLCheck.IndexOf(strToTestDup) + 12) blnOldandBusted = false;
                                                    }
                                                }
                                                else if (strCLCheck.LastIndexOf(Convert.ToString(Convert.ToChar(9)) + strToTestDup.Substring(0, 1)) > strCLCheck.IndexOf(strToTestDup))
                                                {
                                                    if (strCLCheck.LastIndexOf(Convert.ToString(Convert.ToChar(9)) + strToTestDup.Substring(0, 1)) < strCLCheck.IndexOf(strToTestDup) + strToTestDup.Length + 10) blnOldandBusted = false;
                                                }

                                                if (blnOldandBusted)
                                                {
                                                    // A "#" (code 35) right after the hit counts as a
                                                    // footnote reference. When the sentence is just the
                                                    // tester, a paragraph mark and character 7, the
                                                    // range widens past them, the sentence is read
                                                    // again, and the hit is dropped if the tester
                                                    // follows that break.
                                                    rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                                    if (rng.Text.IndexOf(Convert.ToString(Convert.ToChar(35))) > -1) // a footnote ref
                                                    {
                                                        if (strCLCheck == strToTestDup + Convert.ToString(Convert.ToChar(13)) + Convert.ToString(Convert.ToChar(7)))
                                                        {
                                                            rng.MoveEnd(Word.WdUnits.wdCharacter, 1); // widen test to include the footnote mark and return
                                                            rng.Expand(Word.WdUnits.wdSentence);
                                                            strCheckPara = rng.Text;
                                                            strCLCheck = strCheckPara.ToUpper();
                                                            if (strCLCheck.IndexOf(strToTestDup + Convert.ToString(Convert.ToChar(13)) + Convert.ToString(Convert.ToChar(7)) + strToTestDup.Substring(0, 1)) > -1) blnOldandBusted = false;
                                                        }
                                                    }
                                                    rng.SetRange(iStart, iEnd);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // Functions 25 and 29 outside the extra group adjust
                                                // the end. A following space is taken in; a
                                                // following "^" or "’" is taken in together with a
                                                // space after it, or undone when no space follows;
                                                // any other character is undone.
                                                if (rng.Text.Substring(rng.Text.Length - 1, 1) != Convert.ToString(Convert.ToChar(32)))
                                                {
                                                    rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                                    string strNextChar = rng.Text.Substring(rng.Text.Length - 1, 1);
                                                    if (strNextChar != Convert.ToString(Convert.ToChar(32)))
                                                    {
                                                        if (strNextChar == "^" | strNextChar == "’")
                                                        {
                                                            rng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                                            strNextChar = rng.Text.Substring(rng.Text.Length - 1, 1);
                                                            if (strNextChar != Convert.ToString(Convert.ToChar(32)))
                                                            {
                                                                rng.MoveEnd(Word.WdUnits.wdCharacter, -2);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            rng.MoveEnd(Word.WdUnits.wdCharacter, -1);
                                                        }
                                                    }
                                                }
                                            }
                                            catch { }
                                        }

                                        break;
                                    case 31:
                                        int iStart31 = rng.Start;
                                        int iEnd31 = rng.End;
                                        // Function 31 reads the hit's sentence. Inside a table the
                                        // start steps back one character and the sentence is read
                                        // again, so strPara1b may differ from strUpplyCase, which
                                        // keeps the first reading in upper case.
                                        rng.Expand(Word.WdUnits.wdSentence);
                                        string strPara1b = rng.Text;
                                        string strUpplyCase = strPara1b.ToUpper();

                                        if (rng.Tables.Count > 0)
                                        {
                                            rng.MoveStart(Word.WdUnits.wdCharacter, -1);
                                            rng.Expand(Word.WdUnits.wdSentence);
                                            strPara1b = rng.Text;
                                        }

                                        // Once the group has main hits, the word in column 2 of
                                        // arrStringResults blocks this hit when it occurs in the
                                        // sentence and a wildcard find for "^14" plus that word
                                        // succeeds, unless the two are more than 175 characters
                                        // apart. Example: tester at 10 (length 5) and word at 200:
                                        // 200 > 10 + 5 + 175, so the hit is kept.
                                        if (arrCountResults[iGroup, 0] > 0)
                                        {
                                            if (strPara1b.IndexOf(arrStringResults[iGroup, 2]) > -1) // 2 is the previous word found in the search
                                            {
                                                if (this.CheckForTableRange(ref rng))
                                                {
                                                    rng.Find.MatchWildcards = true;
                                                    rng.Find.Execute("^14" + arrStringResults[iGroup, 2], Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                                                    if (rng.Find.Found)
                                                    {
                                                        bool blnCareAboutDistance = true;
                                                        int iItem2 = strPara1b.IndexOf(strToTest);
                                                        int iLowGroup = strPara1b.IndexOf(arrStringResults[iGroup, 2]);
                                                        if (iLowGroup > -1 && iItem2 > -1)
                                                        {
                                                            if (iLowGroup > iItem2 + strToTest.Length + 175) blnCareAboutDistance = false;
                                                            else if (iItem2 > iLowGroup + (arrStringResults[iGroup, 2]).Length + 175) blnCareAboutDistance = false;
                                                        }

                                                        if (blnCareAboutDistance) // only care if the blocking word is close by
                                                        {
                                                            blnOldandBusted = false;
                                                            rng.SetRange(iStart31, iEnd31);
                                                        }
                                                    }
                                                }
                                            }

                                            if (blnOldandBusted)
                                            {
                                                // A tester with a space in it also tries the
                                                // blocking word with its spaces removed.
                                                if (strToTestDup.IndexOf(Convert.ToString(Convert.ToChar(32))) > -1)
                                                {
                                                    if (this.CheckForTableRange(ref rng)) // reduce risk with tables...
                                                    {
                                                        rng.Find.MatchWildcards = true;
                                                        rng.Find.Execute("^14" + arrStringResults[iGroup, 2].Replace(Convert.ToString(Convert.ToChar(32)), string.Empty), Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                                                        if (rng.Find.Found)
                                                        {
                                                            blnOldandBusted = false;
                                                            rng.SetRange(iStart31, iEnd31);
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (blnOldandBusted)
                                        {
                                            // Searches the other groups' "|"-separated column 1
                                            // lists for an entry that contains the tester after
                                            // its first position; the entry from the last group
                                            // that has one, in upper case, becomes strLaTestch.
                                            string strLaTestch = string.Empty;

                                            for (int i = 0; i < arrStringResults.GetUpperBound(0); i++)
                                            {
                                                if (i != iGroup)
                                                {
                                                    if (!string.IsNullOrEmpty(arrStringResults[i, 1]))
                                                    {
                                                        string[] lngFindSplit = arrStringResults[i, 1].Split(new char[] { '|' });

                                                        for (int iCt = 0; iCt <= lngFindSplit.GetUpperBound(0); iCt++)
                                                        {
                                                            if (lngFindSplit[iCt].IndexOf(strToTestDup) > 0) // other results ending in this item are worth avoiding
                                                            {
                                                                strLaTestch = lngFindSplit[iCt].ToUpper();
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            if (!string.IsNullOrEmpty(strLaTestch))
                                            {
                                                // If that entry occurs in the sentence after its
                                                // first character and its em-dash form (en dashes
                                                // swapped) occurs later still, and the first
                                                // occurrence reaches to within two characters of the
                                                // tester's end or further, the hit is dropped as
                                                // part of the longer entry.
                                                int iLow = strUpplyCase.IndexOf(strLaTestch);
                                                if (iLow > 0)
                                                {
                                                    strLaTestch = strLaTestch.ToUpper();
                                                    strLaTestch = strLaTestch.Replace(Convert.ToString(Convert.ToChar(8211)), Convert.ToString(Convert.ToChar(8212)));
                                                    int iHigh = strUpplyCase.IndexOf(strLaTestch);

                                                    if (iLow < iHigh)
                                                    {
                                                        if (iLow + strLaTestch.Length + 2 > strUpplyCase.IndexOf(strToTestDup) + strToTestDup.Length)
                                                        {
                                                            blnOldandBusted = false;
                                                            rng.SetRange(iStart31, iEnd31);
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        rng.SetRange(iStart31, iEnd31); // to sort out the table thing above
                                        // Once the group has main hits, a hit is kept only if one
                                        // of the listed Word codes, converted for regex, occurs in
                                        // the three characters after it.
                                        if (blnOldandBusted && arrCountResults[iGroup, 0] > 0)
                                        {
                                            rng.MoveEnd(Word.WdUnits.wdCharacter, 3);
                                            string strLastBitc = rng.Text.Substring(rng.Text.Length - 3, 3);
                                            string strThreeChars = "^13|^14|^7|^15|^9|^11|^12";
                                            strThreeChars = new Core.TextAdjuster(strThreeChars).WordCodesForRegex();
                                            Regex myRegexc = new Regex(strThreeChars);
                                            MatchCollection matchesFound = myRegexc.Matches(strLastBitc);
                                            if (matchesFound.Count == 0) blnOldandBusted = false;

                                            rng.SetRange(iStart31, iEnd31);
                                        }

                                        break;

                                    case 54:
                                        try
                                        {
                                            // Function 54 drops a single trailing "^" from the
                                            // hit; errors while reading the last character are
                                            // ignored.
                                            if (rng.Characters.Last.Text == "^")
                                            {
                                                rng.MoveEnd(Word.WdUnits.wdCharacter, -1);
                                            }
                                        }
                                        catch { }
                                        break;
                                }
                            }

                            if (blnOldandBusted)
                            {
                                // GetComments clears blnOldandBusted when the group's comment
                                // lists contexts that exclude this hit; the text it returns is not
                                // used here.
                                string strFootnoteNeedsCheck = this.GetComments(rng, ref blnOldandBusted, arrStringResults, iGroup, strToTest, FunctionChooser);
                            }

                            if (blnOldandBusted)
                            {
                                // Storage: reverse hits go to arrReverseRanges and column 1,
                                // others to arrMainMatches and column 0; extra hits use the extra
                                // arrays and counts the same way.
                                if (!blnExtraMatch)
                                {
                                    if (!blnCanBeReversed)
                                    {
                                        int iNow = arrCountResults[iGroup, 0];

                                        // The count is also the next column. When the row is full
                                        // (count equals the last index plus one), the hit is not
                                        // stored and a note goes into the group's comment through
                                        // the Core.Test built for this function; the count does
                                        // not change.
                                        if (iNow <= arrMainMatches.GetUpperBound(1))
                                        {
                                            arrMainMatches[iGroup, iNow] = rng.Duplicate;
                                            arrCountResults[iGroup, 0]++;
                                        }
                                        else if (iNow == arrMainMatches.GetUpperBound(1) + 1)
                                        {
                                            Core.Test k = new Core.Test(logger, (CoreConfig.TestTypes)this.FunctionChooser, CoreConfig.TestRunTypes.SingleFile, string.Empty);
                                            k.WriteToComment(iGroup, ref arrStringResults, "We've had to stop label array from getting big");
                                        }
                                    }
                                    else
                                    {
                                        int iTopical = arrCountResults[iGroup, 1];

                                        if (iTopical <= arrReverseRanges.GetUpperBound(1))
                                        {
                                            arrReverseRanges[iGroup, iTopical] = rng.Duplicate;
                                            arrCountResults[iGroup, 1]++;
                                        }
                                        else if (iTopical == arrReverseRanges.GetUpperBound(1) + 1)
                                        {
                                            Core.Test k = new Core.Test(logger, (CoreConfig.TestTypes)this.FunctionChooser, CoreConfig.TestRunTypes.SingleFile, string.Empty);
                                            k.WriteToComment(iGroup, ref arrStringResults, "We've had to stop reverse label array from getting big");
                                        }
                                    }
                                }
                                else
                                {
                                    if (!blnCanBeReversed)
                                    {
                                        // Extra hits have no overflow note; when the row is full
                                        // they are not stored.
                                        int iNow = arrExtraCountResults[iGroup, 0];

                                        if (iNow <= arrExtraMainMatches.GetUpperBound(1))
                                        {
                                            arrExtraMainMatches[iGroup, iNow] = rng.Duplicate;
                                            arrExtraCountResults[iGroup, 0]++;
                                        }
                                    }
                                    else
                                    {
                                        int iTopical = arrExtraCountResults[iGroup, 1];

                                        if (iTopical <= arrExtraReverseRanges.GetUpperBound(1))
                                        {
                                            arrExtraReverseRanges[iGroup, iTopical] = rng.Duplicate;
                                            arrExtraCountResults[iGroup, 1]++;
                                        }
                                    }
                                }
                            }

                            // Collapsing to the end makes the next pass search after this hit,
                            // whether or not it was stored.
                            rng.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
                        }
                        else
                        {
                            // A found range with no text: at a new position the search jumps past
                            // any tracked change there and carries on; at a repeated one it calls
                            // the escape jump and ignores its result.
                            if (!this.HaveWeFoundPointBefore(ref arrLongArrayPoints, ref lngTopPoint, rng.Start, ref blnFirstHit, ref blnSecondHit, ref lngCountOfPara))
                            {
                                blnGoodTime = false;
                                rng.SetRange(this.fnTrackChangeEnd(rng), docTesting.Content.End);
                                blnForward = true;
                            }
                            else
                            {
                                bool blnCleared = this.EmergencyEscapeJump(docTesting, ref blnFirstHit, ref blnSecondHit, ref rng, arrExpected, lngCountOfPara, string.Empty);
                            }
                        }
                    }
                }
            } // loops through each selected bit in a range find collection
        }

        /// <summary>
        /// Moves groups down over earlier rows that GoPastResults reports true for, so kept groups
        /// fill the lowest rows, then cuts the count, string and extra-count arrays to
        /// iCountMatches rows. The range arrays keep their size; only their rows are overwritten.
        /// </summary>
        public void SlideArraysAlong(ref int[,] arrCountResults, ref string[,] arrStringResults, ref int[,] arrExtraCountResults, ref int iCountMatches,
          ref Word.Range[,] arrMainMatches, ref Word.Range[,] arrReverseRanges, ref Word.Range[,] arrExtraMainMatches,
          ref Word.Range[,] arrExtraReverseRanges, bool blnReverseExists, Core.SearchFunctions oSearch)
        {
            for (int i = 0; i <= arrCountResults.GetUpperBound(0); i++)
            {
                // For a row i reported true, the first later row ii reported false is moved into i
                // and its counts and strings emptied, so it cannot move twice. iCountMatches rises
                // by one for each move and for each row kept in place. Example: rows 0 true and 1
                // false: row 1's ranges, counts and strings go to row 0.
                bool blnRunComplete = oSearch.GoPastResults(i, arrCountResults, false);
                if (blnRunComplete)
                {
                    for (int ii = i + 1; ii <= arrCountResults.GetUpperBound(0); ii++)
                    {
                        if (!oSearch.GoPastResults(ii, arrCountResults, false))
                        {
                            iCountMatches = iCountMatches + 1;

                            // Ranges are copied with Duplicate, so row i gets its own copies; only
                            // as many as the moved count are copied, and any of row i's ranges
                            // beyond that stay as they were.
                            for (int j = 0; j < arrCountResults[ii, 0]; j++)
                            {
                                if (arrMainMatches[ii, j] != null) arrMainMatches[i, j] = arrMainMatches[ii, j].Duplicate;
                            }

                            // Reverse ranges, extra main ranges and extra reverse ranges are
                            // copied the same way: the first and last only when blnReverseExists,
                            // the extra main ones only when the extra array has more than one row.
                            if (blnReverseExists)
                            {
                                for (int j = 0; j < arrCountResults[ii, 1]; j++)
                                {
                                    arrReverseRanges[i, j] = arrReverseRanges[ii, j].Duplicate;
                                }
                            }
                            if (arrExtraCountResults.GetUpperBound(0) > 0)
                            {
                                for (int j = 0; j < arrExtraCountResults[ii, 0]; j++)
                                {
                                    arrExtraMainMatches[i, j] = arrExtraMainMatches[ii, j].Duplicate;
                                }
                            }
                            if (blnReverseExists)
                            {
                                for (int j = 0; j < arrExtraCountResults[ii, 1]; j++)
                                {
                                    arrExtraReverseRanges[i, j] = arrExtraReverseRanges[ii, j].Duplicate;
                                }
                            }

                            // Every count column moves to row i, and row ii's counts become 0.
                            for (int j = 0; j <= arrCountResults.GetUpperBound(1); j++)
                            {
                                arrCountResults[i, j] = arrCountResults[ii, j];
                                arrCountResults[ii, j] = 0;
                            }

                            // Non-empty strings are copied and cleared at the source; an empty
                            // source leaves row i's entry empty.
                            for (int jj = 0; jj <= arrStringResults.GetUpperBound(1); jj++)
                            {
                                if (!string.IsNullOrEmpty(arrStringResults[ii, jj]))
                                {
                                    arrStringResults[i, jj] = string.Copy(arrStringResults[ii, jj]);
                                    arrStringResults[ii, jj] = string.Empty;
                                }
                                else arrStringResults[i, jj] = string.Empty;
                            }

                            if (arrExtraCountResults.GetUpperBound(1) > 0)
                            {
                                for (int j = 0; j <= arrExtraCountResults.GetUpperBound(1); j++)
                                {
                                    arrExtraCountResults[i, j] = arrExtraCountResults[ii, j];
                                    arrExtraCountResults[ii, j] = 0;
                                }
                            }

                            break;
                        }
                    }
                }
                else iCountMatches = iCountMatches + 1;
            }

            // redefine arrays afterwards
            if (iCountMatches < arrCountResults.Length)
            {
                // New arrays with iCountMatches rows. arrExtraCount takes its column count from
                // arrCountResults, and rows beyond arrExtraCountResults's own last row stay zero.
                int[,] arrCount = new int[iCountMatches, arrCountResults.GetUpperBound(1) + 1];
                int[,] arrExtraCount = new int[iCountMatches, arrCountResults.GetUpperBound(1) + 1];
                string[,] arrStringz = new string[iCountMatches, arrStringResults.GetUpperBound(1) + 1];

                for (int i = 0; i <= arrCount.GetUpperBound(0); i++)
                {
                    for (int j = 0; j <= arrCountResults.GetUpperBound(1); j++)
                    {
                        arrCount[i, j] = arrCountResults[i, j];
                    }
                    if (i <= arrExtraCountResults.GetUpperBound(0))
                    {
                        for (int j = 0; j <= arrExtraCountResults.GetUpperBound(1); j++)
                        {
                            arrExtraCount[i, j] = arrExtraCountResults[i, j];
                        }
                    }

                    for (int j = 0; j <= arrStringResults.GetUpperBound(1); j++)
                    {
                        if (!string.IsNullOrEmpty(arrStringResults[i, j])) arrStringz[i, j] = string.Copy(arrStringResults[i, j]);
                    }
                }

                // Assigned through ref, so the caller's variables now refer to the smaller arrays.
                arrCountResults = arrCount;
                arrStringResults = arrStringz;
                arrExtraCountResults = arrExtraCount;
            }
        }

        /// <summary>
        /// Finds strFindText from the start of rng and, on success, sets rng by ref to the hit.
        /// Text over 255 characters is cut to 255, and RunSelection adds the cut length back to the
        /// hit's end. Example: 300 characters search with the first 255, and the hit is widened by
        /// 45.
        /// </summary>
        public bool SelectionFind(Word.Document docTesting, ref Word.Range rng, string strFindText, string strTitle, bool blnMatchCase = false, bool blnMatchWild = false)
        {
            bool blnGoodSearch = false;

            Word.Range rngTest = rng.Duplicate;
            // A collapsed copy is used to ask whether the search starts inside a table.
            rngTest.Collapse(Word.WdCollapseDirection.wdCollapseStart);
            int iExtraSelection = 0;
            if (strFindText.Length > 255)
            {
                iExtraSelection = strFindText.Length - 255;
                strFindText = strFindText.Substring(0, 255);
            }

            // we first see if wildcards are really needed
            if (strFindText.IndexOf("*") > -1)
            {
                // With wildcards on, "*" becomes "^534" only when the text has no "^534", contains
                // only letters, digits, "*" and "?", and has no "?". Without wildcards it is
                // replaced whenever "^534" is absent.
                if (blnMatchWild)
                {
                    // will look wild if it contains anything other than letters and numbers
                    if (strFindText.IndexOf("^534") == -1)
                    {
                        Regex myRegexc = new Regex(@"[^\da-zA-Z\*\?]");
                        MatchCollection croerCount = myRegexc.Matches(strFindText);
                        if (croerCount.Count == 0)
                        {
                            myRegexc = new Regex(@"(\?)");
                            croerCount = myRegexc.Matches(strFindText);
                            if (croerCount.Count == 0) strFindText = strFindText.Replace("*", "^534");
                        }
                    }
                }
                else
                {
                    if (strFindText.IndexOf("^534") == -1) strFindText = strFindText.Replace("*", "^534");
                }
            }

            // if table move out of it
            if (rngTest.Tables.Count > 0)
            {
                // Starting inside a table before its end: the start moves forward one character at
                // a time until it lies in a cell, and the first search is limited to that cell,
                // ending one character before the cell's end.
                if (rngTest.End < rngTest.Tables.Item(1).Range.End)
                {
                    try
                    {
                        while (rngTest.Cells.Count == 0) rngTest.Move(Word.WdUnits.wdCharacter, 1);
                        if (rngTest.Start >= rngTest.Cells.Item(1).Range.Start)
                        {
                            rngTest.End = rngTest.Cells.Item(1).Range.End - 1;
                            if (this.RunSelection(docTesting, ref rngTest, strFindText, iExtraSelection, strTitle, blnMatchCase, blnMatchWild))
                            {
                                rng = rngTest.Duplicate;
                                blnGoodSearch = true;
                            }
                            else
                            {
                                if (FunctionChooser != 35) // do not continue past the end of the cell for this test
                                {
                                    // Otherwise the search goes on from the next cell to the
                                    // original end of rng.
                                    rngTest.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
                                    rngTest.Move(Word.WdUnits.wdCell, 1);
                                    rngTest.End = rng.End;
                                    if (this.RunSelection(docTesting, ref rngTest, strFindText, iExtraSelection, strTitle, blnMatchCase, blnMatchWild))
                                    {
                                        rng = rngTest.Duplicate;
                                        blnGoodSearch = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (this.RunSelection(docTesting, ref rng, strFindText, iExtraSelection, strTitle, blnMatchCase, blnMatchWild)) blnGoodSearch = true;
                        }
                    }
                    catch
                    {
                        // Any COM error while handling cells falls back to a plain search over
                        // rng.
                        if (this.RunSelection(docTesting, ref rng, strFindText, iExtraSelection, strTitle, blnMatchCase, blnMatchWild)) blnGoodSearch = true;
                    }
                }
                else
                {
                    if (this.RunSelection(docTesting, ref rng, strFindText, iExtraSelection, strTitle, blnMatchCase, blnMatchWild)) blnGoodSearch = true;
                }
            }
            else
            {
                // Outside tables the search runs over rng as it is.
                if (this.RunSelection(docTesting, ref rng, strFindText, iExtraSelection, strTitle, blnMatchCase, blnMatchWild)) blnGoodSearch = true;
            }
            return blnGoodSearch;
        }

        /// <summary>
        /// Reads the comment text Core.Test gives for this group and, when it holds context
        /// markers, clears blnMarkMatch if the hit lies inside one of the listed contexts. Values
        /// are separated by double quotes, and a lone "/" or "^" is ignored; comparison is in upper
        /// case except for function 35. The comment, with its markers cut off, is returned.
        /// </summary>
        public string GetComments(Word.Range range, ref bool blnMarkMatch, string[,] arrStringResults, int iGroup, string strToTest, int testNumber)
        {
            Core.Test k = new Core.Test(logger, (CoreConfig.TestTypes)testNumber, CoreConfig.TestRunTypes.SingleFile, string.Empty);
            string strComment = k.GetComment(iGroup, arrStringResults, true);
            if (!string.IsNullOrEmpty(strComment))
            {
                bool blnNot = false;
                bool blnStart = false;
                bool blnEnd = false;
                int iMightBe = -1;
                int iMightBe1 = -1;
                // Three marker forms turn on "not" mode, in which a listed value containing the
                // hit excludes it when the text around the hit spells that value out; each form
                // cuts a fixed number of leading characters.
                if (strComment.IndexOf("^Not--do not start") == 0)
                {
                    blnNot = true;
                    strComment = strComment.Substring(11, strComment.Length - 11);
                }
                else if (strComment.IndexOf("If NOT--start") == 0)
                {
                    blnNot = true;
                    strComment = strComment.Substring(8, strComment.Length - 8);
                }
                else if (strComment.IndexOf("^either") > 0) // if not part of the general text at the start
                {
                    blnNot = true;
                    int iPos = strComment.IndexOf("^either") + 12;
                    strComment = strComment.Substring(iPos, strComment.Length - iPos);
                }
                else
                {
                    // Otherwise the /"start and /"end markers select start mode (the value must
                    // come directly before the hit) or end mode (directly after); the text is cut
                    // after whichever marker comes first.
                    iMightBe1 = strComment.IndexOf("/\"start");
                    iMightBe = strComment.IndexOf("/\"end");
                    if (iMightBe1 >= 0 && (iMightBe == -1 || iMightBe > iMightBe1)) // just start is there or it's before end
                    {
                        blnStart = true;
                        int iBack = strComment.IndexOf("/\"start") + 13;
                        strComment = strComment.Substring(iBack, strComment.Length - iBack);
                    }

                    if (iMightBe >= 0 && (iMightBe1 == -1 || iMightBe1 > iMightBe)) // just end is there or it's before start
                    {
                        blnEnd = true;
                        int iGoBack = strComment.IndexOf("/\"end") + 14;
                        strComment = strComment.Substring(iGoBack, strComment.Length - iGoBack);
                    }
                }

                if (blnNot || blnStart || blnEnd)
                {
                    if (FunctionChooser != 35) strComment = strComment.ToUpper();

                    int iIDs = 1;
                    string strSubString = string.Empty;

                    // With both markers present, the text is split at /"endOR"/"start (or, for the
                    // first part, at /">>) and the two parts are checked in turn, each in the mode
                    // of its own marker, earlier marker first.
                    if (iMightBe1 > -1 && iMightBe > -1) iIDs = 2;

                    for (int i = 0; i < iIDs; i++)
                    {
                        if (iIDs == 1) strSubString = string.Copy(strComment);
                        else if (iIDs == 2)
                        {
                            int iLength = strComment.IndexOf("/\"endOR\"/\"start");
                            if (i == 0)
                            {
                                if (iLength > -1) strSubString = strComment.Substring(0, iLength);
                                else strSubString = strComment.Substring(0, strComment.IndexOf("/\">>"));
                            }
                            else if (i == 1)
                            {
                                if (iLength > -1) strSubString = strComment.Substring(iLength + 15, strComment.Length - iLength - 15);
                                else strSubString = string.Copy(strComment);
                            }

                            if (iMightBe < iMightBe1)
                            {
                                if (i == 0)
                                {
                                    blnEnd = true;
                                    blnStart = false;
                                }
                                else
                                {
                                    blnEnd = false;
                                    blnStart = true;
                                }
                            }
                            else if (iMightBe1 < iMightBe)
                            {
                                if (i == 0)
                                {
                                    blnEnd = false;
                                    blnStart = true;
                                }
                                else
                                {
                                    blnEnd = true;
                                    blnStart = false;
                                }
                            }
                        }

                        string[] strAllowedValues = strSubString.Split(new char[] { '\"' });

                        for (int ii = 0; ii <= strAllowedValues.GetUpperBound(0); ii++)
                        {
                            if (strAllowedValues[ii] == "/" || strAllowedValues[ii] == "^") strAllowedValues[ii] = string.Empty;

                            if (!string.IsNullOrEmpty(strAllowedValues[ii]))
                            {
                                string strComparison = range.Text;
                                int iHi = range.Start; int iLo = range.End;
                                if (FunctionChooser != 35) strComparison = strComparison.ToUpper();

                                if (blnNot)
                                {
                                    // Not-mode example: value "NEW YORK", tester "YORK", hit
                                    // "YORK": the range grows 4 characters back (fewer near the
                                    // document start) and 4 forward, and if that wider text
                                    // contains "NEW YORK" the hit is not marked.
                                    int iPosi = strAllowedValues[ii].IndexOf(strComparison);

                                    if (iPosi > -1)
                                    {
                                        int iAdjust = strAllowedValues[ii].Length - strToTest.Length;
                                        int iFullAdjust = iAdjust;
                                        if (iAdjust > range.Start) iAdjust = range.Start;

                                        range.MoveStart(Word.WdUnits.wdCharacter, -iAdjust);
                                        range.MoveEnd(Word.WdUnits.wdCharacter, iFullAdjust);
                                        strComparison = range.Text;
                                        if (FunctionChooser != 35) strComparison = strComparison.ToUpper();

                                        if (strComparison.IndexOf(strAllowedValues[ii]) > -1) blnMarkMatch = false;
                                        range.SetRange(iHi, iLo); // change back
                                    }
                                }
                                else if (blnStart)
                                {
                                    // Start mode reads the value's length before the hit. If that
                                    // does not match and the value does not end in "^", one more
                                    // character is read and the slice is trimmed, which allows one
                                    // space between value and hit.
                                    range.MoveStart(Word.WdUnits.wdCharacter, -strAllowedValues[ii].Length);

                                    if (strAllowedValues[ii].Length <= range.Text.Length)
                                    {
                                        if (range.Text.Substring(0, strAllowedValues[ii].Length).ToUpper() == strAllowedValues[ii]) blnMarkMatch = false;
                                        else if (strAllowedValues[ii].Substring(strAllowedValues[ii].Length - 1, 1) != "^")
                                        {
                                            range.MoveStart(Word.WdUnits.wdCharacter, -1);
                                            if (range.Text.Substring(0, strAllowedValues[ii].Length).ToUpper().Trim() == strAllowedValues[ii]) blnMarkMatch = false;
                                        }
                                    }
                                    range.SetRange(iHi, iLo);
                                }
                                else if (blnEnd)
                                {
                                    // End mode does the same after the hit, allowing one character
                                    // more when the value does not start with "^".
                                    range.MoveEnd(Word.WdUnits.wdCharacter, strAllowedValues[ii].Length);

                                    if (strAllowedValues[ii].Length <= range.Text.Length)
                                    {
                                        if (range.Text.Substring(range.Text.Length - strAllowedValues[ii].Length, strAllowedValues[ii].Length).ToUpper() == strAllowedValues[ii]) blnMarkMatch = false;
                                        else if (strAllowedValues[ii].Substring(0, 1) != "^")
                                        {
                                            range.MoveEnd(Word.WdUnits.wdCharacter, 1);
                                            if (range.Text.Substring(range.Text.Length - strAllowedValues[ii].Length, strAllowedValues[ii].Length).ToUpper().Trim() == strAllowedValues[ii]) blnMarkMatch = false;
                                        }
                                    }
                                    range.SetRange(iHi, iLo);
                                }

                                // The first context that excludes the hit ends the search of this
                                // part.
                                if (!blnMarkMatch)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return strComment;
        }

        /// <summary>
        /// Runs one Find from the start of rng, or over rng as it is when blnOverRideCollapse is
        /// set, and on success leaves rng on the hit, extended by iExtraSelection. Case is always
        /// ignored here, and SearchRange compares case afterwards.
        /// </summary>
        public bool RunSelection(Word.Document docTesting, ref Word.Range rng, string strFindText, int iExtraSelection, string strTitle, bool blnMC = false, bool blnMW = false, bool blnOverRideCollapse = false)
        {
            bool blnGoodSearch = false;

            // A new SearchFunctions given the current FunctionChooser decides MatchWholeWord.
            Core.SearchFunctions oSearch = new Core.SearchFunctions();
            oSearch.FunctionChooser = FunctionChooser; // use this to minimise the options of the find...

            if (!blnSelectionSearch)
            {
                try
                {
                    rng.Find.MatchWholeWord = oSearch.AllowWholeWordSearch();
                    rng.Find.MatchCase = false; // don't match case - better finding
                    rng.Find.MatchWildcards = blnMW;
                    rng.Find.Wrap = Word.WdFindWrap.wdFindStop;
                    if (!blnOverRideCollapse) rng.Collapse(Word.WdCollapseDirection.wdCollapseStart);
                    if (rng.Find.Execute(strFindText))
                    {
                        blnGoodSearch = true;
                        if (iExtraSelection > 0) // the search text was cut to 255 characters
                        {
                            // Adds the characters cut by SelectionFind back onto the end of the
                            // hit.
                            rng.MoveEnd(Word.WdUnits.wdCharacter, iExtraSelection);
                        }
                    }
                    else
                    {
                        if (blnMW) // wildcard errors
                        rng.Find.Execute("^13", null, null, false);
                    }
                }
                catch (Exception e)
                {
                    // A COM error whose message contains "pattern is not valid" after its first
                    // few characters shows the user a dialog naming the search text and test
                    // title; other errors are ignored, and the result stays false.
                    if (e.Message.IndexOf("pattern is not valid") > 3)
                    {
                        ShowMessageBox(@"Error 13: the terms we're looking for in """ + strFindText + @""" are in some way invalid, so the " + strTitle + @" test has not completed. If this affects the right option, re-test by changing option in the " + strTitle + " tab and submitting again. Use # 4 for large numbers, digit for digit (without commas) and * for words with different numbers of characters (e.g. low* for low, lower, lowest)...", string.Empty, false);
                    }
                }
            }
            else
            {
                // Selection mode: with blnOverRideCollapse the whole of rng is selected; otherwise
                // the selection moves to the main story when it is elsewhere and is then placed
                // empty at rng.Start.
                if (blnOverRideCollapse) rng.Select();
                else
                {
                    try
                    {
                        if (WordApp.Selection.StoryType != Word.WdStoryType.wdMainTextStory) WordApp.Selection.HomeKey(Word.WdUnits.wdStory);
                    }
                    catch (Exception) { }

                    WordApp.Selection.SetRange(rng.Start, rng.Start);
                }

                // Formatting, case and wildcards are all switched off for this find, whatever
                // blnMW says.
                WordApp.Selection.Find.ClearFormatting();
                WordApp.Selection.Find.MatchCase = false;
                WordApp.Selection.Find.MatchWildcards = false;
                WordApp.Selection.Find.Wrap = Word.WdFindWrap.wdFindStop;
                if (WordApp.Selection.Find.Execute(strFindText))
                {
                    // The hit's bounds are copied from the selection into rng.
                    rng.SetRange(WordApp.Selection.Start, WordApp.Selection.End);
                    blnGoodSearch = true;
                    if (iExtraSelection > 0) // the search text was cut to 255 characters
                    {
                        rng.MoveEnd(Word.WdUnits.wdCharacter, iExtraSelection);
                    }
                }
            }

            return blnGoodSearch;
        }

        #endregion


        #region helpful methods
        /// <summary>
        /// Shows the Msgbox form modally, centred on its parent, and returns the button the user
        /// chose.
        /// </summary>
        private DialogResult ShowMessageBox(string sPrompt, string sTitle, bool useFixedFont)
        {
            Msgbox Box = new Msgbox(sPrompt, sTitle, useFixedFont);
            Box.StartPosition = FormStartPosition.CenterParent;
            Box.ShowDialog();
            return Box.DialogResult;
        }

        /// <summary>
        /// Returns true when the character just before rng, or with blnCheckAfterAsWell the one
        /// just after, is a letter (English or foreign) or a digit. rng is moved while testing and
        /// always put back on its own bounds.
        /// </summary>
        public bool IsCharacterBeforeRangeALetterOrNumber(Word.Range rng, ref bool blnOddSymbol, bool blnCheckAfterAsWell = false)
        {
            bool blnOut = false;

            string strBack = rng.Text;
            int iBack = rng.Start;
            int iBackup = rng.End;

            // The character before is checked only for ranges starting after position 1, and only
            // when the hit does not itself start with one of the listed punctuation marks.
            if (rng.Start > 1)
            {
                string strGet = rng.Text.Substring(0, 1);
                if (("&,;-<>/‘’“”$>?@:(.").IndexOf(strGet) == -1)
                {
                    rng.Start = rng.Start - 1;
                    // If moving the start changes Text by exactly one character, that new first
                    // character is classified, and "^" sets blnOddSymbol. If Text grew by more,
                    // the character just before the original text inside the new text is
                    // classified instead.
                    if (strBack != rng.Text)
                    {
                        if (strBack.Length == rng.Text.Length - 1)
                        {
                            Core.TextAdjuster oTexty = new Core.TextAdjuster(rng.Text.Substring(0, 1));
                            if (oTexty.IsCharacterUppercase(0)) blnOut = true;
                            else if (oTexty.IsCharacterLowercase(0)) blnOut = true;
                            else if (oTexty.IsCharacterNumeric(0)) blnOut = true;
                            else if (oTexty.IsCharacterForeignLetter(0)) blnOut = true;
                            else if (("^").IndexOf(oTexty.strStartText) > -1)
                            {
                                blnOut = false;
                                blnOddSymbol = true;
                            }
                            else blnOut = false;
                        }
                        else
                        {
                            int iHere = rng.Text.IndexOf(strBack);
                            if (iHere > 0)
                            {
                                iHere--;

                                Core.TextAdjuster oTextz = new Core.TextAdjuster(rng.Text.Substring(iHere, 1));
                                if (oTextz.IsCharacterUppercase(0)) blnOut = true;
                                else if (oTextz.IsCharacterLowercase(0)) blnOut = true;
                                else if (oTextz.IsCharacterNumeric(0)) blnOut = true;
                                else if (oTextz.IsCharacterForeignLetter(0)) blnOut = true;
                                else blnOut = false;
                            }
                        }
                    }
                }
            }

            // The character after is checked only when nothing was found before, and not for a hit
            // ending in "^" or "?".
            if (blnCheckAfterAsWell)
            {
                if (!blnOut)
                {
                    rng.Start = iBack;
                    rng.End = iBackup;
                    string strTest = rng.Text.Substring(rng.Text.Length - 1, 1);

                    if (strTest != "^" && strTest != "?")
                    {
                        rng.End = rng.End + 1;
                        if (strBack != rng.Text)
                        {
                            Core.TextAdjuster oTexty = new Core.TextAdjuster(rng.Text.Substring(rng.Text.Length - 1, 1));
                            if (oTexty.IsCharacterUppercase(0)) blnOut = true;
                            else if (oTexty.IsCharacterLowercase(0)) blnOut = true;
                            else if (oTexty.IsCharacterNumeric(0)) blnOut = true;
                            else if (oTexty.IsCharacterForeignLetter(0)) blnOut = true;
                            else blnOut = false;
                        }
                    }
                }
            }

            rng.Start = iBack;
            rng.End = iBackup;

            return blnOut;
        }

        /// <summary>
        /// Decides whether the hit ends where a word ends. The end moves one character at a time,
        /// up to 20, until Text grows; yetAnother counts those steps. Example: "NASA" followed by
        /// "s " reads the "s" and then the space, so the result is true and the range ends after
        /// the "s"; followed by "'s", the "s" after the apostrophe is a letter, so the result is
        /// false and the end returns.
        /// </summary>
        public bool IsCharacterAfterAnApostropheOrSOrPunc(ref Word.Range rng)
        {
            bool blnYes = false;
            string strStart = rng.Text;
            int iMoveBack = rng.Start;
            int iWasIt = rng.End;
            int yetAnother = 0;

            for (int i = 0; i < 20; i++)
            {
                rng.End = rng.End + 1;
                yetAnother = i + 1;
                if (rng.Text.Length > strStart.Length) break;
            }

            string strGot = rng.Text.Substring(rng.Text.Length - 1, 1);
            if (strGot == "'" || strGot == "s")
            {
                rng.End = rng.End + 1;
                if (strStart != rng.Text)
                {
                    Core.TextAdjuster oTexty = new Core.TextAdjuster(rng.Text.Substring(rng.Text.Length - 1, 1));
                    if (oTexty.IsCharacterUppercase(0)) blnYes = false;
                    else if (oTexty.IsCharacterLowercase(0)) blnYes = false;
                    else if (oTexty.IsCharacterNumeric(0)) blnYes = false;
                    else if (oTexty.IsCharacterForeignLetter(0)) blnYes = false;
                    else blnYes = true;

                    // On false the end moves back over both reads to where it began; on true it
                    // keeps one more position, holding the apostrophe or "s".
                    if (!blnYes) rng.End = rng.End - (yetAnother + 1);
                    else rng.End = rng.End - yetAnother;
                }
            }
            else if (strGot == "^" || strGot == "?")
            {
                // A following "^" or "?" counts as a word end; the end returns to its first place.
                rng.End = rng.End - yetAnother; // back down but say yes
                blnYes = true;
            }
            else
            {
                // Any other next character: a letter or digit means the hit continues a word
                // (false), anything else (space, punctuation) means true; the end is restored
                // either way.
                if (strStart != rng.Text)
                {
                    Core.TextAdjuster oTexty = new Core.TextAdjuster(rng.Text.Substring(rng.Text.Length - 1, 1));
                    if (oTexty.IsCharacterUppercase(0)) blnYes = false;
                    else if (oTexty.IsCharacterLowercase(0)) blnYes = false;
                    else if (oTexty.IsCharacterNumeric(0)) blnYes = false;
                    else if (oTexty.IsCharacterForeignLetter(0)) blnYes = false;
                    else blnYes = true;
                }

                rng.End = rng.End - yetAnother;
            }
            return blnYes;
        }

        /// <summary>
        /// Records lngPointToCheck and reports whether it was already there. Slots start at 1 and
        /// lngTopPoint is the last used slot. Position 0 found in slot 1 does not count as a
        /// repeat, so the document's first position recorded first is not taken for a loop. Any
        /// non-repeat clears both hit flags and lngPara.
        /// </summary>
        public bool HaveWeFoundPointBefore(ref int[] arrLongArrayPoints, ref int lngTopPoint, int lngPointToCheck, ref bool blnFirstHit, ref bool blnSecondHit, ref int lngPara)
        {
            bool blnOurs = false;

            // Growth example: length 5000 and lngTopPoint 4999 give a new array of 9999 entries
            // with the old ones copied; the ref parameter hands it back to the caller.
            if (lngTopPoint >= arrLongArrayPoints.GetUpperBound(0)) // redim of array if it has filled up
            {
                int[] arrLongArrayPoints2 = new int[arrLongArrayPoints.Length + lngTopPoint];

                for (int i = 0; i < arrLongArrayPoints.Length; i++)
                {
                    arrLongArrayPoints2[i] = arrLongArrayPoints[i];
                }

                arrLongArrayPoints = arrLongArrayPoints2;
            }

            if (lngTopPoint != 0)
            {
                // Linear scan of slots 1 to lngTopPoint; when the last slot is reached without a
                // match, the point is appended after it.
                for (int j = 1; j <= lngTopPoint; j++)
                {
                    if (arrLongArrayPoints[j] == lngPointToCheck)
                    {
                        if (lngPointToCheck != 0) blnOurs = true;
                        else if (j != 1) blnOurs = true;
                        break;
                    }
                    else
                    {
                        blnOurs = false;
                        if (j == lngTopPoint)
                        {
                            lngTopPoint = lngTopPoint + 1;
                            arrLongArrayPoints[lngTopPoint] = lngPointToCheck;
                            break;
                        }
                    }
                }
            }
            else
            {
                lngTopPoint = lngTopPoint + 1;
                arrLongArrayPoints[lngTopPoint] = lngPointToCheck;
                blnOurs = false;
            }

            if (blnOurs == false)
            {
                blnFirstHit = false;
                blnSecondHit = false;
                lngPara = 0;
            }

            return blnOurs;
        }

        /// <summary>
        /// Moves currentRng forward after a find loop has come back to a position it already
        /// visited. It works in up to two rounds tracked by blnFirstHit and blnSecondHit: near a
        /// table it searches pieces of the table for strToFind or jumps past the table's end;
        /// otherwise it jumps by paragraphs using the layout GatherMethods derives from
        /// arrExpected. Returns true when nothing is left to try, and the flags are then cleared.
        /// </summary>
        public bool EmergencyEscapeJump(Word.Document docTesting, ref  bool blnFirstHit, ref bool blnSecondHit, ref Word.Range currentRng, int[] arrExpected, int lngCountOfPara = 0, string strToFind = "")
        {
            bool blnNothingInTable = true;
            bool blnBreakCuzWeNotUsing = false;
            bool blnNotworksAtTables = false;

            // The table route is taken on a first visit when the range touches a table, or on a
            // second visit whatever the range holds.
            if (!blnFirstHit)
            {
                if (currentRng.Tables.Count > 0) blnNotworksAtTables = true;
            }
            else
            {
                if (!blnSecondHit) blnNotworksAtTables = true;
            }

            if (blnNotworksAtTables)
            {
                bool blnLookAtTable = false;
                bool blnLookatSplits = false;

                // A second visit goes straight past the table. A first visit with search text
                // splits the table first, and a first visit without search text also goes past the
                // table.
                if (blnFirstHit)
                {
                    blnSecondHit = true;
                    blnLookAtTable = true;
                }
                else
                {
                    blnFirstHit = true;
                    if (string.IsNullOrEmpty(strToFind)) blnLookAtTable = true;
                    else blnLookatSplits = true;
                }

                int iInt = 0;

                if (blnLookatSplits)
                {
                    int iStart6 = currentRng.Start;
                    int iEnd6 = currentRng.End;

                    foreach (Word.Table objTable2 in currentRng.Tables)
                    {
                        iInt = objTable2.Range.End;
                        break;
                    }

                    // Example: 300 characters from the range end to the table end give 4 pieces of
                    // 75, searched in order; under 100 gives 2 pieces, 500 or more gives 8.
                    int iDifference = iInt - iEnd6;
                    int lngSplit = 0;
                    if (iDifference < 100) lngSplit = 2;
                    else if (iDifference < 500) lngSplit = 4;
                    else lngSplit = 8;

                    int lngUnit = iDifference / lngSplit;

                    for (int i = 1; i <= lngSplit; i++)
                    {
                        int ilowPoint = iEnd6 + ((i - 1) * lngUnit);
                        int iHighPoint = ilowPoint + lngUnit;
                        currentRng.SetRange(ilowPoint, iHighPoint);
                        currentRng.Find.MatchWildcards = true;

                        // The search text gets "^14" in front, after "^013" is swapped for "^42",
                        // once, when it lacks "^14".
                        if (strToFind.IndexOf("^14") == -1)
                        {
                            strToFind = strToFind.Replace("^013", "^42");
                            strToFind = "^14" + strToFind;
                        }

                        if (this.CheckForTableRange(ref currentRng))
                        {
                            // A hit past the original end leaves currentRng on that piece; no hit
                            // on the last piece falls back to jumping past the table.
                            if (currentRng.Find.Execute(strToFind))
                            {
                                int iIfMatches = currentRng.Start;
                                if (iIfMatches > iEnd6)
                                {
                                    currentRng.SetRange(ilowPoint, iHighPoint);
                                    blnLookAtTable = false;
                                    blnNothingInTable = false;
                                    break;
                                }
                                else
                                {
                                    if (i == lngSplit) blnLookAtTable = true;
                                }
                            }
                            else
                            {
                                if (i == lngSplit) blnLookAtTable = true;
                            }
                        }
                    }
                }

                // Jumps to one past the end of the first table touching the range, running to the
                // document end.
                if (blnLookAtTable)
                {
                    if (iInt == 0)
                    {
                        foreach (Word.Table objTable in currentRng.Tables)
                        {
                            iInt = objTable.Range.End;
                            break;
                        }
                    }
                    currentRng.SetRange(iInt + 1, docTesting.Content.End);
                    blnNothingInTable = false;
                }
            }

            if (blnNothingInTable)
            {
                Gather.GatherMethods oGather = new Gather.GatherMethods();
                // arrNonBlank is built from arrExpected; column 2 of its rows gives the paragraph
                // numbers used as jump targets below.
                int[,] arrGaph = oGather.intPreviousNonBlank(arrExpected, arrExpected.Length - 2);
                int[,] arrNonBlank = oGather.fnGroupExpectedTypes(arrExpected, arrGaph);

                int lngJump = 0;


                // The paragraph to jump from is lngCountOfPara when given, else the number of
                // paragraphs between the document start and the start of the current paragraph.
                if (lngCountOfPara > 0) lngJump = lngCountOfPara;
                else
                {
                    lngJump = docTesting.Range(0, currentRng.Paragraphs.Item(1).Range.Start).Paragraphs.Count; // must be a footnote or something...
                }

                bool blnInhibitReset = false;
                if (!blnFirstHit)
                {
                    blnFirstHit = true;
                    blnInhibitReset = true;
                }
                else if (!blnSecondHit)
                {
                    blnSecondHit = true;
                    blnInhibitReset = true;
                }

                // Example from paragraph 10: if arrNonBlank[10, 2] is 14 the range starts at the
                // end of paragraph 14. If it is not beyond 10 and row 60 exists, the jump goes to
                // arrNonBlank[11, 2] when that exceeds 60, else to paragraph 60; with fewer rows
                // the method gives up and returns true.
                if (blnInhibitReset)
                {
                    if (arrNonBlank[lngJump, 2] > lngJump)
                    {
                        lngJump = arrNonBlank[lngJump, 2];
                        lngCountOfPara = lngJump;
                    }
                    else if (lngJump + 50 <= arrNonBlank.GetUpperBound(0))
                    {
                        if (arrNonBlank[lngJump + 1, 2] > lngJump + 50)
                        {
                            lngJump = arrNonBlank[lngJump + 1, 2];
                        }
                        else lngJump += 50;

                        lngCountOfPara = lngJump;
                    }
                    else
                    {
                        blnBreakCuzWeNotUsing = true;
                        blnFirstHit = false;
                        blnSecondHit = false;
                    }

                    if (!blnBreakCuzWeNotUsing)
                        currentRng.SetRange(docTesting.Paragraphs.Item(lngJump).Range.End, docTesting.Content.End);
                }
                else
                {
                    // Third visit: both flags were already set, so the state is cleared and true
                    // reports that no jump is left.
                    blnFirstHit = false;
                    blnSecondHit = false;
                    blnBreakCuzWeNotUsing = true;
                }
            }

            return blnBreakCuzWeNotUsing;
        }

        /// <summary>
        /// Returns one past the end of tracked-change text around the range: the end of the first
        /// revision that starts before and ends after the original range, or else the end of the
        /// paragraph. The range is expanded to its paragraph as a side effect. Example: range
        /// 100-105 inside a revision 90-120 gives 121; with no such revision and the paragraph
        /// ending at 200, 201.
        /// </summary>
        public int fnTrackChangeEnd(Word.Range rngInTrackedChange)
        {
            int iFinishing = 0;

            int iLastFounder = 0;
            int iLastFounder2 = 0;

            int iTCSPointer = rngInTrackedChange.Start;
            int iTCEPointer = rngInTrackedChange.End;

            rngInTrackedChange.Expand(Word.WdUnits.wdParagraph);

            int iCount = 0;

            // The loop stops after twice the revision count, or when a revision repeats the
            // previous one's start or end; a COM error leaves the paragraph-end result.
            int iMaxCount = 2 * rngInTrackedChange.Revisions.Count;
            try
            {

                foreach (Word.Revision HeRevised in rngInTrackedChange.Revisions)
                {
                    iCount += 1;

                    int iStart = HeRevised.Range.Start;
                    int iEnd = HeRevised.Range.End;

                    if (iStart == iLastFounder) break; // recursive
                    else if (iEnd == iLastFounder2) break;
                    else if (iCount > iMaxCount && iMaxCount != 0) break;

                    if (iStart < iTCSPointer)
                    {
                        if (iEnd > iTCEPointer)
                        {
                            iFinishing = HeRevised.Range.End;
                            break;// found clean end of everything tracked in this piece of text
                        }
                    }

                    iLastFounder = HeRevised.Range.Start;
                    iLastFounder2 = HeRevised.Range.End;
                }
            }
            catch (Exception) { }

            if (iFinishing == 0) iFinishing = rngInTrackedChange.End;

            return iFinishing + 1;
        }

        // checks for a range ending in an end of cell marker
        public bool CheckForTableRange(ref Word.Range rngToCheck)
        {
            // Returns false only when removing the end-of-cell character leaves the range empty;
            // the range is changed through ref. Empty text returns true unchanged. Example: "Name"
            // plus character 7 becomes "Name" and returns true, while a lone character 7 becomes
            // empty and returns false.
            bool bln13 = true;
            string lngTestString = rngToCheck.Text;
            if (!string.IsNullOrEmpty(lngTestString))
            {
                if (Convert.ToInt32(Convert.ToChar(lngTestString.Substring(lngTestString.Length - 1, 1))) == 7)
                {
                    rngToCheck.MoveEnd(Word.WdUnits.wdCharacter, -1);
                    if (string.IsNullOrEmpty(rngToCheck.Text)) bln13 = false;
                }
            }
            return bln13;
        }
        #endregion

        // executes general function replaces 
        public void ReplaceFunction(ref Word.Range ReplaceRng, string strToUse)
        {
            // Writes strToUse into ReplaceRng by one of three routes chosen from FunctionChooser
            // and the text lengths, then selects the result. Character by character is used only
            // for equal-length text longer than one character, with no revisions in the range,
            // outside functions 7, 59 and 60, and, when gbLngWordVer is 9, with track changes off.
            bool blnOneByOne = false;
            int lngOld = 0;

            if (!string.IsNullOrEmpty(ReplaceRng.Text))
            {
                lngOld = ReplaceRng.Text.Length;
                if (ReplaceRng.Revisions.Count == 0)
                {
                    if (lngOld == strToUse.Length)
                    {
                        if (FunctionChooser != 7 && FunctionChooser != 59 && FunctionChooser != 60)
                        {
                            if (lngOld > 1)
                            {
                                if (gbLngWordVer != 9)
                                    blnOneByOne = true;
                                else if (!docTesting.TrackRevisions) blnOneByOne = true;
                            }
                        }
                    }
                }
            }
            else blnOneByOne = false;

            if (blnOneByOne)
            {
                // Screen updating is off while characters are rewritten and switched back on
                // afterwards.
                WordApp.ScreenUpdating = false;
                string strOriginal = ReplaceRng.Text;
                int lngLooseAdj = 1;

                for (int i = 0; i < lngOld; i++)
                {
                    // lngLooseAdj counts how many of the first two Characters have null Text,
                    // shifting the 1-based Characters index. Example: Characters(1) null and
                    // Characters(2) not give 2, so string index 0 maps to Characters(2).
                    if (i == 0)
                    {
                        for (int j = 0; j < 2; j++)
                        {

                            if (ReplaceRng.Characters.Item(i + j + 1).Text == null)
                                lngLooseAdj++;
                            else
                            {
                                break;
                            }
                        }

                    }

                    string strWas = strOriginal.Substring(i, 1);
                    // Only characters that differ are written, so unchanged characters keep their
                    // formatting. Example: "colour" to "Colour" writes one character.
                    if (strWas != strToUse.Substring(i, 1))
                    {
                        // When a character's text equals the whole range text, as in a
                        // one-character range, the range's Text is set instead.
                        if (ReplaceRng.Characters.Item(i + lngLooseAdj).Text != ReplaceRng.Text)
                        {
                            ReplaceRng.Characters.Item(i + lngLooseAdj).Text = strToUse.Substring(i, 1);
                        }
                        else ReplaceRng.Text = strToUse.Substring(i, 1);
                    }
                }

                // only do the next bit if it's been inserted - need to cut out the last character or you overwrite
                if (ReplaceRng.Text.Length != strOriginal.Length)
                {
                    // The end is widened by one character and kept unless that character's code is
                    // 32 or below.
                    ReplaceRng.MoveEnd(Word.WdUnits.wdCharacter, 1);
                    string strIts = ReplaceRng.Text.Substring(ReplaceRng.Text.Length - 1, 1);
                    if (Convert.ToInt32(Convert.ToChar(strIts)) <= 32) ReplaceRng.MoveEnd(Word.WdUnits.wdCharacter, -1); // its a tab/cr/whitespace
                }
                ReplaceRng.Select();
                WordApp.ScreenUpdating = true;
            }
            else
            {
                // we are removing/fixing inappropriate dot bits in the ellipsis functions
                if (FunctionChooser == 44 || FunctionChooser == 45 || FunctionChooser == 48)
                {
                    string strPunct = string.Empty;

                    Core.TextAdjuster oTextre = new Core.TextAdjuster(ReplaceRng.Text);
                    if (!string.IsNullOrEmpty(ReplaceRng.Text))
                    {
                        // GetGatherPunctuationCode classifies the range's ending, and the code
                        // indexes strSignts, whose full stop, semicolon, comma and and/or slots
                        // are overwritten below.
                        int iCodeit = oTextre.GetGatherPunctuationCode();
                        Core.PunctuationSigns oSign = new Core.PunctuationSigns();
                        string[] strSignts = oSign.PunctuationSymbols(false);
                        strSignts[(int)Core.FinalPunctuation.FullStop] = "."; // the place's own closing punctuation, as Fix's lists give it (the table's slots hold quotes and dashes)
                        strSignts[(int)Core.FinalPunctuation.SemiColon] = ";";
                        strSignts[(int)Core.FinalPunctuation.Comma] = ",";
                        // a closing "and" or "or" as the place writes it, with the marks before it ("; and", ",and", " AND")
                        strSignts[(int)Core.FinalPunctuation.AndAtEnd] = strSignts[(int)Core.FinalPunctuation.Or] = Regex.Match(ReplaceRng.Text, @"[\s,;]*\w+$").Value;

                        strPunct = strSignts[iCodeit];
                    }

                    // ReplacePunctuation turns the found ending into the complete replacement
                    // text.
                    strToUse = this.ReplacePunctuation(ReplaceRng, strPunct, strToUse);

                    bool blnAddOnLetter = false;
                    bool blnDeleteLetter = false;

                    // The edit is then classed: an empty replacement deletes one character, an
                    // empty range appends one, and otherwise the current text's last character
                    // decides.
                    if (string.IsNullOrEmpty(strToUse)) blnDeleteLetter = true;
                    else if (string.IsNullOrEmpty(ReplaceRng.Text)) blnAddOnLetter = true;
                    else
                    {
                        string strToTestEnding = ReplaceRng.Text.Substring(ReplaceRng.Text.Length - 1, 1);
                        oTextre = new Core.TextAdjuster(strToTestEnding);
                        // An upper-case ending appends. A lower-case ending appends unless the
                        // range holds "!" or "." and the replacement holds neither; then it
                        // appends only when the replacement does not start the range text, the
                        // range does not start with "^" or "<", and, for replacements over 3
                        // characters, the first three characters differ.
                        if (oTextre.IsCharacterUppercase(0)) blnAddOnLetter = true;
                        else if (oTextre.IsCharacterLowercase(0))
                        {
                            if (ReplaceRng.Text.IndexOf(Convert.ToString(Convert.ToChar(33))) > -1 | ReplaceRng.Text.IndexOf(Convert.ToString(Convert.ToChar(46))) > -1)
                            {
                                if (strToUse.IndexOf(Convert.ToString(Convert.ToChar(33))) == -1 && strToUse.IndexOf(Convert.ToString(Convert.ToChar(46))) == -1)
                                {
                                    string strBegins = ReplaceRng.Text.Substring(0, 1);
                                    if (ReplaceRng.Text.IndexOf(strToUse) == 0)
                                    {
                                    }
                                    else if (strBegins != "^" & strBegins != "<")
                                    {
                                        if (strToUse.Length > 3)
                                        {
                                            if (strToUse.Substring(0, 3) == ReplaceRng.Text.Substring(0, 3))
                                            {
                                            }
                                            else blnAddOnLetter = true;
                                        }
                                        else blnAddOnLetter = true;
                                    }
                                }
                                else blnAddOnLetter = true;
                            }
                            else blnAddOnLetter = true;

                        }
                        else if (oTextre.IsCharacterForeignLetter(0)) blnAddOnLetter = true;
                        else if (strToUse.IndexOf(Convert.ToString(Convert.ToChar(33))) > -1 | strToUse.IndexOf(Convert.ToString(Convert.ToChar(46))) > -1)
                        {
                            // With another ending, a replacement holding "!" or "." appends only
                            // after "^" or "<", and a replacement holding neither deletes the last
                            // character.
                            if (strToTestEnding == "^" | strToTestEnding == "<") blnAddOnLetter = true;
                        }
                        else blnDeleteLetter = true;
                    }

                    // A planned append stands only when EndPuncForFix holds for the replacement
                    // and EndLetterForFix for the current text; a planned delete needs the
                    // reverse. Otherwise the whole text is set.
                    if (blnAddOnLetter)
                    {
                        blnAddOnLetter = false;
                        oTextre = new Core.TextAdjuster(strToUse);
                        if (oTextre.EndPuncForFix())
                        {
                            oTextre = new Core.TextAdjuster(ReplaceRng.Text);
                            if (oTextre.EndLetterForFix()) blnAddOnLetter = true;
                        }
                    }
                    else if (blnDeleteLetter)
                    {
                        blnDeleteLetter = false;
                        oTextre = new Core.TextAdjuster(ReplaceRng.Text);
                        if (oTextre.EndPuncForFix())
                        {
                            oTextre = new Core.TextAdjuster(strToUse);
                            if (oTextre.EndLetterForFix()) blnDeleteLetter = true;
                        }
                    }

                    // Appending adds only the replacement's last character after the range.
                    if (blnAddOnLetter) ReplaceRng.InsertAfter(strToUse.Substring(strToUse.Length - 1, 1));
                    else if (blnDeleteLetter)
                    {
                        // Deleting removes the range's last character, then sets the range one
                        // character shorter.
                        int iStart = ReplaceRng.Start;
                        int iEnd = ReplaceRng.End;

                        ReplaceRng.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
                        ReplaceRng.MoveStart(Word.WdUnits.wdCharacter, -1);
                        ReplaceRng.Delete();

                        ReplaceRng.SetRange(iStart, iEnd - 1);
                    }

                    else
                    {
                        ReplaceRng.Text = strToUse;
                    }

                    ReplaceRng.Select();
                }
                else if (FunctionChooser == 33) // sentence case fix rather than the text style fix below
                {
                    // Function 33 replaces the whole text in one step.
                    ReplaceRng.Text = strToUse;
                    ReplaceRng.Select();
                }
                else
                {
                    WordApp.ScreenUpdating = false;
                    string strdis = ReplaceRng.Text;
                    int lngStartHere = ReplaceRng.Start;
                    Core.SearchFunctions oSearchFn = new Core.SearchFunctions();

                    string[,] arrGoodPately = new string[0, 0];
                    int[,] arrGoodPatation = new int[0, 0];

                    // takes out the formatting tags and reallocates the attribute where needed
                    if (Properties.Settings.Default.Solriza)
                    {
                        if (FunctionChooser == 7 || FunctionChooser == 59 || FunctionChooser == 60)
                        {
                            // PatternFormats splits the pattern into chunks: column 0 holds the
                            // chunk text and column 1 what is later handed to
                            // WildcardFR.ChangeRange.
                            arrGoodPately = oSearchFn.PatternFormats(strToUse);
                            if (arrGoodPately.GetUpperBound(0) > 0)
                            {
                                arrGoodPatation = new int[arrGoodPately.GetUpperBound(0) + 1, 2];
                                // arrGoodPatation[i, 0] is the position of chunk i's last
                                // character in the plain text and [i, 1] its length. Example:
                                // chunks "ab" then "cde" give (1, 2) and (4, 3).
                                for (int i = 0; i <= arrGoodPately.GetUpperBound(0); i++)
                                {
                                    if (!string.IsNullOrEmpty(arrGoodPately[i, 0]))
                                    {
                                        if (i == 0) arrGoodPatation[i, 0] = arrGoodPately[i, 0].Length - 1;
                                        else arrGoodPatation[i, 0] = arrGoodPatation[i - 1, 0] + arrGoodPately[i, 0].Length;

                                        arrGoodPatation[i, 1] = arrGoodPately[i, 0].Length;
                                    }
                                }
                            }

                            strToUse = oSearchFn.PatternWithoutFormatting(strToUse);
                        }
                    }

                    // iLength is the shorter of old and new text, raised to the range width if
                    // that is larger. Example: old 5, new 3, range 5 wide gives 5.
                    int iLength = lngOld;
                    if (strToUse.Length < iLength) iLength = strToUse.Length;

                    int iNew = ReplaceRng.End - ReplaceRng.Start;
                    if (iNew > iLength) iLength = iNew;

                    int iAddToNumberArray = 0;

                    // Function 60 with nothing to compare clears the range.
                    if (iLength == 0 && FunctionChooser == 60)
                    {
                        ReplaceRng.Text = string.Empty;
                    }

                    int iCount = 0;
                    // Walks the document one position at a time from the start. Positions whose
                    // Text is null are skipped without advancing iCount, which indexes both the
                    // old and the new string.
                    Word.Range rngTestDummy = ReplaceRng.Duplicate;
                    for (int i = 0; i < iLength; i++)
                    {
                        rngTestDummy.SetRange(lngStartHere + i, lngStartHere + i + 1);
                        if (rngTestDummy.Text != null)
                        {
                            string strOldCheck = strdis.Substring(iCount, 1);

                            // At the first differing character the rest is rewritten. If the
                            // document from here to the range end still equals the rest of the old
                            // text, only that tail is replaced, except in main-story text holding
                            // footnotes, which is logged instead; otherwise the whole range is
                            // replaced.
                            if (iCount < strToUse.Length && strOldCheck != strToUse.Substring(iCount, 1))
                            {
                                ReplaceRng.SetRange(lngStartHere + i, ReplaceRng.End);
                                if (ReplaceRng.Text == strdis.Substring(iCount, strdis.Length - iCount))
                                {
                                    try
                                    {
                                        if (ReplaceRng.StoryType == Word.WdStoryType.wdFootnotesStory || ReplaceRng.StoryType == Word.WdStoryType.wdEndnotesStory || ReplaceRng.Footnotes.Count == 0)
                                            ReplaceRng.Text = strToUse.Substring(iCount, strToUse.Length - iCount);
                                        else logger.LogDebug("Attempt to set footnote because of interaction with foot here StaticReplace - got all the way to replacerange logic\r\n");
                                    }
                                    catch (System.Runtime.InteropServices.COMException le)
                                    {
                                        // COM errors while writing are logged and set blnHitError;
                                        // error code -2146823036 in footnote or endnote text gets
                                        // its own message.
                                        blnHitError = true;
                                        if (ReplaceRng.StoryType == Word.WdStoryType.wdFootnotesStory || ReplaceRng.StoryType == Word.WdStoryType.wdEndnotesStory)
                                        {
                                            if (le.ErrorCode == -2146823036) logger.LogDebug("Too many enters in foonote - not quite sure why\r\n");
                                            else logger.LogDebug(le.Message + le.StackTrace);
                                        }
                                        else logger.LogDebug(le.Message + le.StackTrace);
                                    }
                                }
                                else
                                {
                                    ReplaceRng.SetRange(lngStartHere, ReplaceRng.End);
                                    ReplaceRng.Text = strToUse;
                                }

                                // overwrite does not take the format, so reapply it
                                if (Properties.Settings.Default.Solriza)
                                {
                                    if (FunctionChooser == 7 || FunctionChooser == 59 || FunctionChooser == 60)
                                    {
                                        if (arrGoodPatation.GetUpperBound(0) >= 0)
                                        {
                                            // When the rewritten text reaches the end of strToUse,
                                            // formats are applied from the end backward: each
                                            // chunk's span is counted back from the range end by
                                            // the lengths already handled.
                                            if (iCount + ReplaceRng.Text.Length == strToUse.Length)
                                            {
                                                int iHere = ReplaceRng.End;
                                                int lngMustDos = 0;
                                                for (int ii = arrGoodPatation.GetUpperBound(0); ii >= 0; ii--)
                                                {
                                                    if (arrGoodPatation[ii, 0] > 0)
                                                    {
                                                        if (!string.IsNullOrEmpty(arrGoodPately[ii, 1]))
                                                        {
                                                            Word.Range RepRng = ReplaceRng.Duplicate;
                                                            RepRng.SetRange(iHere - lngMustDos - arrGoodPatation[ii, 1], iHere - lngMustDos);

                                                            WildcardFR WFR = new WildcardFR(logger);
                                                            WFR.ChangeRange(RepRng, arrGoodPately[ii, 1]);
                                                        }

                                                        lngMustDos += arrGoodPatation[ii, 1];
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            }

                            // At the last position with the texts still different (the replacement
                            // is longer), the rest after iCount is written after that position, or
                            // the whole text if the range is already longer.
                            if (i == iLength - 1 && strToUse != ReplaceRng.Text)
                            {
                                if (ReplaceRng.Text.Length <= strToUse.Length)
                                {
                                    ReplaceRng.SetRange(lngStartHere + i + 1, ReplaceRng.End);
                                    ReplaceRng.Text = strToUse.Substring(iCount + 1, strToUse.Length - iCount - 1);
                                }
                                else ReplaceRng.Text = strToUse;

                                if (Properties.Settings.Default.Solriza)
                                {
                                    if (FunctionChooser == 7 || FunctionChooser == 59 || FunctionChooser == 60)
                                    {
                                        if (arrGoodPatation.GetUpperBound(0) > 0)
                                        {
                                            if (iCount <= arrGoodPatation[iAddToNumberArray, 0])
                                            {
                                                Word.Range RepRng = ReplaceRng.Duplicate;
                                                RepRng.SetRange(ReplaceRng.End - arrGoodPatation[iAddToNumberArray, 1], ReplaceRng.End);

                                                WildcardFR WFR = new WildcardFR(logger);
                                                WFR.ChangeRange(RepRng, arrGoodPately[iAddToNumberArray, 1]);

                                                iAddToNumberArray++;
                                            }
                                        }
                                    }
                                }

                                break;
                            }


                            // While walking, when iCount reaches a chunk's end position, that
                            // chunk's format is applied to the text just passed.
                            if (Properties.Settings.Default.Solriza)
                            {
                                if (FunctionChooser == 7 || FunctionChooser == 59 || FunctionChooser == 60)
                                {
                                    if (arrGoodPatation.GetUpperBound(0) >= 0)
                                    {
                                        if (iCount == arrGoodPatation[iAddToNumberArray, 0])
                                        {
                                            if (!string.IsNullOrEmpty(arrGoodPately[iAddToNumberArray, 1]))
                                            {
                                                int lngMustDos = arrGoodPatation[iAddToNumberArray, 1];
                                                Word.Range RepRng = ReplaceRng.Duplicate;
                                                RepRng.SetRange(lngStartHere + iCount + 1 - lngMustDos, lngStartHere + i + 1);

                                                WildcardFR WFR = new WildcardFR(logger);
                                                WFR.ChangeRange(RepRng, arrGoodPately[iAddToNumberArray, 1]);
                                            }

                                            iAddToNumberArray++;
                                        }
                                    }
                                }
                            }

                            iCount++;
                        }
                    }

                    // The range is anchored again at the original start, so it covers the new text
                    // before it is selected.
                    ReplaceRng.SetRange(lngStartHere, ReplaceRng.End); // sets back to start and end
                    ReplaceRng.Select();

                    WordApp.ScreenUpdating = true;
                }
            }
        }


        /// <summary>
        /// Builds the replacement text for a range by swapping its ending strPunctuationBefore for
        /// strPunctuationAfter; it returns the new text and does not edit the document. An empty
        /// before-text means append, and lngOptionalReverseCode picks the closing quote added ahead
        /// of a full stop or ellipsis.
        /// </summary>
        public string ReplacePunctuation(Word.Range rngSelected, string strPunctuationBefore, string strPunctuationAfter, int lngOptionalReverseCode = 0)
        {
            string strDough = string.Empty;
            bool blnToSee = false;

            if (string.IsNullOrEmpty(strPunctuationBefore)) blnToSee = true;
            else
            {
                string strTm = strPunctuationBefore.Trim();
                string strAf = strPunctuationAfter.Trim();
                // Full stop or ellipsis ending: when the range is under 5 characters longer and
                // the extra characters are spaces, commas or semicolons, the whole range becomes
                // the text to replace. Example: range ", ." with before "." gives before ", .".
                // Longer ranges take in a "^013", "^011" or "^" marker before it when present.
                if (strTm == "." || strTm == "…")
                {
                    string strTestRng = rngSelected.Text;
                    int iLengthRng = strTestRng.Length;
                    int iLengthPunct = strPunctuationBefore.Length;
                    if (iLengthRng > iLengthPunct)
                    {
                        if (iLengthRng < iLengthPunct + 5) // confirm its certainly just one end
                        {
                            string strNoDots = strTestRng.Replace(strPunctuationBefore, string.Empty);
                            bool blnSkip = true;

                            for (int i = 0; i < strNoDots.Length; i++)
                            {
                                switch (Convert.ToInt32(Convert.ToChar(strNoDots.Substring(i, 1))))
                                {
                                    case 32:
                                    case 44:
                                    case 59:
                                        break;
                                    default:
                                        blnSkip = false;
                                        break;
                                }
                            }

                            if (blnSkip) strPunctuationBefore = string.Copy(strTestRng);
                        }
                        else
                        {
                            if (rngSelected.Text.IndexOf("^013" + strPunctuationBefore) > -1) strPunctuationBefore = "^013" + strPunctuationBefore;
                            else if (rngSelected.Text.IndexOf("^011" + strPunctuationBefore) > -1) strPunctuationBefore = "^011" + strPunctuationBefore;
                            else if (rngSelected.Text.IndexOf("^" + strPunctuationBefore) > -1) strPunctuationBefore = "^" + strPunctuationBefore;
                        }
                    }
                }
                else if (strTm == ";" || strTm == "," || Regex.IsMatch(strTm, @"^[\s,;]*(and|or)$", RegexOptions.IgnoreCase)) { } // a list item's own semicolon, comma, "and" or "or" (44, 45), in any case and with the marks before it, is no closing quote: it is replaced as it is, below
                // for quotes - always add the closing ones before the end
                else if (strAf == "." || strAf == "…")
                {
                    // An after-text of "." or "…" with no surrounding space gets "^" in front.
                    // Then an apostrophe before-text is put ahead of it, or else a quote chosen by
                    // lngOptionalReverseCode: "’" for 0, 1, 2 and 9, "‘" for 7, and none for other
                    // codes.
                    if (strAf == strPunctuationAfter) strPunctuationAfter = "^" + strPunctuationAfter;
                    if (strPunctuationBefore == "'" || strPunctuationBefore == "’") strPunctuationAfter = strPunctuationBefore + strPunctuationAfter;
                    else
                    {
                        switch (lngOptionalReverseCode)
                        {
                            case 0:
                            case 1:
                            case 2:
                                strPunctuationAfter = "’" + strPunctuationAfter;
                                break;
                            case 7:
                                strPunctuationAfter = "‘" + strPunctuationAfter;
                                break;
                            case 9:
                                strPunctuationAfter = "’" + strPunctuationAfter;
                                break;
                        }
                    }
                }
            }

            string strOldSelect = rngSelected.Text;

            if (!blnToSee) // a valid replace of two/three bits only
            {
                // Before-text found in the range: if after followed by before already occurs,
                // before is removed; when both texts are over 5 characters and share their first
                // three, the common start is walked; otherwise every occurrence of before is
                // replaced by after.
                if (strOldSelect.IndexOf(strPunctuationBefore) > -1)
                {
                    if (strOldSelect.IndexOf(strPunctuationAfter + strPunctuationBefore) == -1)
                    {
                        if (strOldSelect.Length > 5 & strPunctuationAfter.Length > 5) // more than apostrophes
                        {
                            if (strOldSelect.Substring(0, 3) == strPunctuationAfter.Substring(0, 3))
                            {
                                string strJump = string.Empty;
                                int lngCount = strOldSelect.Length;
                                if (strPunctuationAfter.Length < lngCount) lngCount = strPunctuationAfter.Length;
                                // Compares growing prefixes from length 2. At a difference,
                                // strJump takes the rest of the replacement from one place
                                // earlier; where they agree, a non-letter in the old text ends the
                                // walk with strDough set to the replacement's first i + 1
                                // characters.
                                for (int i = 2; i <= lngCount; i++)
                                {
                                    if (strOldSelect.Substring(0, i) != strPunctuationAfter.Substring(0, i)) strJump = strPunctuationAfter.Substring(i - 1, strPunctuationAfter.Length - i + 1);
                                    else
                                    {
                                        string strCharCode = strOldSelect.Substring(i, 1);
                                        Core.TextAdjuster oText = new Core.TextAdjuster(strCharCode);
                                        if (oText.IsCharacterALetterInEnglish(0)) continue;
                                        else if (oText.IsCharacterForeignLetter(0)) continue;
                                        else
                                        {
                                            strDough = strPunctuationAfter.Substring(0, i + 1);
                                            break;
                                        }
                                    }
                                }

                                // A set strJump replaces every occurrence of before.
                                if (!string.IsNullOrEmpty(strJump)) strDough = strOldSelect.Replace(strPunctuationBefore, strJump);
                            }
                            else strDough = strOldSelect.Replace(strPunctuationBefore, strPunctuationAfter);
                        }
                        else strDough = strOldSelect.Replace(strPunctuationBefore, strPunctuationAfter);
                    }
                    else strDough = strOldSelect.Replace(strPunctuationBefore, string.Empty);
                }
                else
                {
                    // Before-text not found: counts how many final characters of both agree,
                    // ignoring case, reading from the end. Example: range "item," and before "a,":
                    // the commas agree, "m" and "a" do not, so the count is 1.
                    int lngChars = 0;
                    for (int i = 0; i < strOldSelect.Length; i++)
                    {
                        if (i < strPunctuationBefore.Length)
                        {
                            string strOldCh = strOldSelect.Substring(strOldSelect.Length - i - 1, 1).ToUpper();
                            string strNewCh = strPunctuationBefore.Substring(strPunctuationBefore.Length - i - 1, 1).ToUpper();
                            if (strOldCh == strNewCh) lngChars++;
                            else break;
                        }
                        else break;
                    }

                    // With some agreement, up to three characters at the cut point are examined: a
                    // space widens the cut and goes on, one of ?!.,:;… widens it and stops,
                    // anything else stops. The result is the kept start plus strPunctuationAfter;
                    // with no agreement the result stays empty.
                    if (lngChars > 0)
                    {
                        if (strOldSelect.Length - lngChars > 0)
                        {
                            for (int i = 1; i <= 3; i++)  //punct can't be more than 3 characters
                            {
                                bool blnGoodType = false;

                                int iCharCode = Convert.ToInt32(Convert.ToChar(strOldSelect.Substring(strOldSelect.Length - lngChars, 1)));
                                switch (iCharCode)
                                {
                                    case 32:
                                        lngChars++;
                                        break;
                                    case 63:
                                    case 33:
                                    case 46:
                                    case 44:
                                    case 58:
                                    case 59:
                                    case 8230:
                                        lngChars++;
                                        blnGoodType = true;
                                        break;
                                    default:
                                        blnGoodType = true;
                                        break;
                                }

                                if (blnGoodType)
                                {
                                    break;
                                }
                            }

                            strDough = strOldSelect.Substring(0, strOldSelect.Length - lngChars) + strPunctuationAfter;
                        }
                    }
                }
            }
            else
            {
                // Append mode over several words: a last "word" longer than one character gets the
                // after-text added at the end; a one-character control last word gets it inserted
                // after the word before, by text replacement.
                if (rngSelected.Words.Count > 1)
                {
                    string strPrior = rngSelected.Words.Item(rngSelected.Words.Count).Text;
                    if (strPrior.Length > 1)
                    {
                        strDough = rngSelected.Text + strPunctuationAfter;
                    }
                    else
                    {
                        Core.TextAdjuster oChara = new Core.TextAdjuster(strPrior.Substring(0, 1));
                        if (oChara.IsCharacterSymbolBelow32(0))
                            strDough = rngSelected.Text.Replace(rngSelected.Words.Item(rngSelected.Words.Count - 1).Text, rngSelected.Words.Item(rngSelected.Words.Count - 1).Text + strPunctuationAfter);
                        else
                            strDough = rngSelected.Text + strPunctuationAfter;
                    }
                }
                else
                {
                    // Single word: a two-character after-text whose first character matches the
                    // range's first character is used alone; otherwise it is added after the
                    // trimmed last word. An empty range yields just the after-text.
                    if (!string.IsNullOrEmpty(rngSelected.Text))
                    {
                        if (strPunctuationAfter.Length == 2)
                        {
                            if (strPunctuationAfter.Substring(0, 1) == rngSelected.Text.Substring(0, 1)) strDough = strPunctuationAfter;
                            else strDough = rngSelected.Text.Replace(rngSelected.Words.Item(rngSelected.Words.Count).Text.Trim(), rngSelected.Words.Item(rngSelected.Words.Count).Text.Trim() + strPunctuationAfter);

                        }
                        else strDough = rngSelected.Text.Replace(rngSelected.Words.Item(rngSelected.Words.Count).Text.Trim(), rngSelected.Words.Item(rngSelected.Words.Count).Text.Trim() + strPunctuationAfter);
                    }
                    else strDough = strPunctuationAfter;
                }
            }

            return strDough;
        }

        /// <summary>
        /// Raises UpdateForm with the given values when a handler is attached.
        /// </summary>
        private void OnUpdateForm(int count, int topValue, int proportionOfBar, int countDirect)
        {
            if (UpdateForm != null) UpdateForm(count, topValue, proportionOfBar, countDirect);
        }
    }
}
