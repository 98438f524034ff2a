/*
 * Finds the caption or heading paragraph for each table, graphic and bordered block in a document,
 * then reports headings whose placement or first word differs from the others of their kind. The
 * document arrives as parallel per-paragraph arrays. GetInitialList first numbers the tables,
 * counts words, and records page breaks and graphics. It then builds a numbered list of candidates
 * (table starts, graphics and bordered runs) and links each one to a type 8 paragraph before it
 * and after it. Shared, overlapping and redundant links are resolved by removal rules, a
 * before/after preference score and distance, and one paragraph per candidate is written to the
 * public arrTableHeaderTracker. When bookmarks are requested, the chosen headings are classified
 * as type 1 or 2, groups that agree are cleared, and the rest are returned through the ref arrays;
 * arrAsposeFigures must be set before the call to replace graphics tracking, and arrLngInABorder
 * is rewritten in place.
 */
namespace TorvoTor.PerfectIt.Core.PerfectItTests.Tables
{
    #region Using

    using TorvoTor.PerfectIt.Core.Configuration;
    using TorvoTor.PerfectIt.Core.Gather;
    using TorvoTor.PerfectIt.Core.Logging;
    using TorvoTor.PerfectIt.Core.TextEvaluation;
    using TorvoTor.PerfectIt.Core.Wrappers;
    using System;
    using System.Linq;
    using System.Text.RegularExpressions;

    #endregion Using

    /// <summary>
    /// Perfect It Consistency Checker Tables - Splitting Headers happens when text in a table header is split badly over a page break,
    /// Merging Headers check is when text on body text side of a table is formatted in the table, end result is repeating headers badly done.
    /// </summary>
    public class TableHeaders : PerfectItTest
    {
        /// <summary>
        /// The whole cleaned text of a graphics heading is wrapped in ExcludedParagraphSeparator
        /// and looked up here, so only an exact, case-sensitive match of an entire entry counts;
        /// for example "Source" is found as "|Source|", but "Sources of data" or "SOURCE" is not.
        /// </summary>
        private const string ExcludedParagraphTexts = "|Source|Sources|Note|Notes|Key|Continued|(continued)|";

        /// <summary>
        /// Must stay the same character that delimits ExcludedParagraphTexts, including its leading
        /// and trailing occurrences, otherwise the first and last entries can no longer be matched
        /// as whole texts.
        /// </summary>
        private const string ExcludedParagraphSeparator = "|";

        /// <summary>
        /// Body word list for the type 1 versus type 2 classification of table headings: a table
        /// heading stays type 1 only if its first word passes this list and the table is large
        /// enough. NOTE is removed from the working copy when a long table is headed by an
        /// appendix-style word.
        /// </summary>
        private const string BodyTableTitleWords = "±NOTE±SOURCE±";

        /// <summary>
        /// Passed to TextAdjuster.CheckTitleIsReallyATable to decide whether a heading's first word
        /// marks a title; LongTableTitleWords is appended to a working copy of it, never to this
        /// constant.
        /// </summary>
        private const string TableTitleWords = "±TABLE±FIGURE±FIG±CHART±EXHIBIT±BOX±DIAGRAM±GRAPH±ILLUSTRATION±MAP±PLATE±SCHEME±PHOTO±";

        /// <summary>
        /// Looked up with the first word wrapped in strSeparator; a hit on the heading of a table
        /// with more than two counted rows widens the working title list and narrows the working
        /// body list.
        /// </summary>
        private const string LongTableTitleWords = "±APPENDIX±ANNEX±SCHEDULE±";

        /// <summary>
        /// Includes its trailing delimiter so removing it from BodyTableTitleWords leaves a
        /// well-formed list: "±NOTE±SOURCE±" becomes "±SOURCE±".
        /// </summary>
        private const string BodyTitleWordToRemove = "NOTE±";

        /// <summary>
        /// Searched with the bare first word, not a wrapped one, so CONT, CONTD and CONTINUED are
        /// all found, as is any shorter piece of them.
        /// </summary>
        private const string ContinuationWords = "±CONTINUED±CONT±CONTD±";

        /// <summary>
        /// The heading paragraph chosen for each table heading candidate.
        /// </summary>
        public int[,] arrTableHeaderTracker;

        /// <summary>
        /// graphics markers supplied when the document is loaded with Aspose, used instead of the tracked graphics.
        /// </summary>
        public int[] arrAsposeFigures;

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TableHeaders"/> class.
        /// </summary>
        /// <param name="testType">
        /// The test type.
        /// </param>
        public TableHeaders(TestTypes testType)
            : base(testType)
        {
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        /// <summary>
        /// Every parameter has a default so progress can be stepped with just OnProgressUpdated(1);
        /// a call with count 0 passes the paragraph total and a share of the bar (30 or 20) before
        /// each long loop.
        /// </summary>
        public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);

        /// <summary>
        /// Raised only when a handler is attached; there are four phases, the first pass and the
        /// candidate pass with share 30 and the two tie-breaking loops with share 20. Each phase
        /// starts with a reset call and is followed by one step call per item.
        /// </summary>
        public event ProgressUpdateHandler OnProgressUpdated;

        /// <summary>
        /// function to get suggested text for original incoming text.
        /// </summary>
        /// <param name="arrString">
        /// list of paragraphs to be tested.
        /// </param>
        /// <param name="arrInt">
        /// list of integers with one value per paragraph.
        /// </param>
        /// <param name="ArrExpected">
        /// list of integer expected or reason for special handling in tests,, for no expected use 999
        /// </param>
        /// <param name="arrDocumentText">
        /// list of paragraph texts as passed in from vba, usually contains an extra first line
        /// </param>
        /// <param name="arrTrackGraphics">
        /// array contains figures length of the paragraph where the graphics are
        /// </param>
        /// <param name="arrColumnNumber">
        /// column number of table paragraphs
        /// </param>
        /// <param name="arrRowNumber">
        /// row number of table paragraphs
        /// </param>
        /// <param name="arrLngRangeEnd">
        /// character count of the range at the end of the paragraph.
        /// </param>
        /// <param name="arrPlaceInTable">
        /// place in relevant table
        /// </param>
        /// <param name="arrLngInABorder">
        /// char length of any colour marking range that stretches over the top of the row or column contents
        /// </param>
        /// <param name="arrBorderColour">
        /// array shows whether the paragraph text is black (False) or another colour
        /// </param>
        /// <param name="blnNeedBookmarks">
        /// whether the heading paragraphs are to be classified and returned
        /// </param>
        /// <returns>
        /// An empty string, the results are returned in arrString and arrInt.
        /// </returns>
        public string GetInitialList(ref string[,] arrString, ref int[,] arrInt, int[] ArrExpected, string[] arrDocumentText, int[] arrTrackGraphics, int[] arrColumnNumber, int[] arrRowNumber, int[] arrLngRangeEnd, int[] arrPlaceInTable, int[] arrLngInABorder, bool[] arrBorderColour, bool blnNeedBookmarks, int FunctionChooser)
        {
            // Works on a copy so that table starts can be marked with 2 without touching the
            // caller's array; index 0 is left at 0, so the first-row test at paragraph 1 sees its
            // predecessor as outside a table.
            int[] arrPlaceInTableHolder = new int[arrPlaceInTable.GetUpperBound(0) + 1];
            for (int x = 1; x <= arrPlaceInTable.GetUpperBound(0); x++)
            {
                arrPlaceInTableHolder[x] = arrPlaceInTable[x];
            }

            // FunctionChooser 50 switches to first-word comparison: candidates with no linked
            // heading get no default paragraph, empty first words are not counted as titles, and
            // an extra consistency pass on first words runs. FunctionChooser 52 is tested
            // separately near the end.
            bool blnDoThisForOcString = false;
            if (FunctionChooser == 50) blnDoThisForOcString = true;

            // Word lookups in this method wrap the word in strSeparator on both sides so that only
            // whole entries of the delimited lists are matched, not fragments of them.
            string strSeparator = Convert.ToString(Convert.ToChar(177));
            // Holds a single wrapped word, so IndexOf returns 0 when a paragraph's first word is
            // RECOMMENDATIONS and -1 for any other word, including a null one (the lookup string
            // then becomes two separators, which is not present).
            string strRejectCrosReference = string.Format("{0}{1}{0}", strSeparator, "RECOMMENDATIONS");
            // Paragraphs are indexed from 1 to intMaxNumber; for an ArrExpected of length 102 that
            // is 1 to 100. The per-paragraph work arrays below are sized intMaxNumber + 1 to
            // match.
            int intMaxNumber = ArrExpected.Length - 2;
            GatherMethods objGatherMethods = new GatherMethods();
            // Column 0 of the result is compared with type codes and column 1 is used as a
            // paragraph index throughout the candidate pass, so each row gives the previous
            // non-blank paragraph's type and position.
            int[,] intPreviousNonBlankParaTypeAndPlace = objGatherMethods.intPreviousNonBlank(ArrExpected, intMaxNumber);

            // intGraphicsCount is filled by addToGraphicsArray and, when no arrAsposeFigures are
            // set, scanned for the value 30, which is what makes a paragraph a graphics candidate
            // below.
            int[] intGraphicsCount = new int[intMaxNumber + 1];
            // Holds the 1-based position of the first page-break character in each paragraph, or 0
            // when there is none.
            int[] intPageBreakPos = new int[intMaxNumber + 1];
            // arrTableParaType maps a paragraph to the number of the table it lies in, while
            // arrTableRowNumber and arrTableFirstPara are indexed by table number, not by
            // paragraph.
            int[] arrTableParaType = new int[intMaxNumber + 1];
            int[] arrTableRowNumber = new int[intMaxNumber + 1];
            int[] arrTableFirstPara = new int[intMaxNumber + 1];

            // Upper-cased first word of each paragraph's cleaned text; it stays null for empty
            // paragraphs, which several later tests treat as having no word.
            string[] strTableFirstResultWord = new string[intMaxNumber + 1];
            int[] intTableParaWordCount = new int[intMaxNumber + 1];

            #region "first pass"

            // this is the first pass.
            // number the tables and count their rows, do a word count for all the paras,
            // track the graphics and track the page breaks.

            // set an overall graphics counter, if we know we only want to count bookmarks related to graphics.
            int intGraphicsCountOverall = 0;
            // With no Aspose markers, the upper bound of arrTrackGraphics is taken as the number
            // of graphics to place; with markers, the non-zero entries are counted instead, and
            // the per-paragraph graphics tracking below is skipped.
            if (arrAsposeFigures == null)
                intGraphicsCountOverall = arrTrackGraphics.GetUpperBound(0);
            else
            {
                // Index 0 of arrAsposeFigures is not counted, matching the 1-based paragraph
                // indexing.
                for (int x = 1; x < arrAsposeFigures.Length; x++)
                {
                    if (arrAsposeFigures[x] != 0) ++intGraphicsCountOverall;
                }
            }
            // When there are no graphics to place, addToGraphicsArray is never called in the main
            // loop.
            bool blnCountOccurred = false;
            if (intGraphicsCountOverall > 0) blnCountOccurred = true;

            // The loop stops one short, so paragraph intMaxNumber keeps a word count of 0.
            for (int x = 1; x < intMaxNumber; x++)
            {
                if (!String.IsNullOrEmpty(arrDocumentText[x]))
                {
                    string[] arrSplitter = arrDocumentText[x].Split();
                    // Split() with no arguments splits on whitespace, and GetUpperBound is one
                    // less than the piece count. "seven words of text here in total" stores 6, so
                    // the later "> 8" test needs at least ten pieces.
                    intTableParaWordCount[x] = arrSplitter.GetUpperBound(0);
                }
            }

            // find the first body text paragraph of more than 8 words.
            int intDOCXParaCount = 0;
            // Picks the first paragraph of expected type 10 whose count exceeds 8; it stays 0 when
            // none exists, and the candidate loops later start from this index.
            for (int x = 1; x < intMaxNumber; x++)
            {
                if (ArrExpected[x] == 10)
                {
                    if (intTableParaWordCount[x] > 8)
                    {
                        intDOCXParaCount = x;
                        break;
                    }
                }
            }

            int intGraphicsTracker = 0;
            int intTableCount = 0;
            if (OnProgressUpdated != null) OnProgressUpdated(0, intMaxNumber, 30);
            for (int x = 1; x <= intMaxNumber; x++)
            {
                // Visits every index from 1 to intMaxNumber, including the last, unlike the
                // word-count loops above. First-word capture, start adjustment, graphics tracking,
                // page breaks and table numbering all happen in this single pass.
                if (OnProgressUpdated != null) OnProgressUpdated(1);
                if (!String.IsNullOrEmpty(arrDocumentText[x]))
                {
                    // The first word is taken from the cleaned text, not the raw paragraph, and
                    // upper-cased so the later list lookups, which hold upper-case words, can
                    // match it.
                    TextAdjuster objTextAdjuster = new TextAdjuster(arrDocumentText[x]);
                    string strText = objTextAdjuster.CleanUpParaText();
                    if (!String.IsNullOrEmpty(strText))
                    {
                        string[] strSplitter = strText.Split();
                        objTextAdjuster = new TextAdjuster(strText);
                        strTableFirstResultWord[x] = objTextAdjuster.getStrFirstWordFromSplit(strSplitter).ToUpper();
                    }
                }

                // Because the loop later reaches any new intDOCXParaCount, the test repeats on the
                // replacement paragraph until one passes. If no later long type 10 paragraph
                // exists, the value is left unchanged.
                if (x == intDOCXParaCount)
                {
                    // if this paragraph does not count as body text, move on to the next long body text paragraph.
                    Regex objRegEx1 = new Regex(@"(one|two|three|four|five|six|seven|eight|nine|ten)", RegexOptions.IgnoreCase);
                    // The pattern has no word boundaries, so it also matches inside words such as
                    // "someone" or "often"; any match moves the start to the next long type 10
                    // paragraph.
                    MatchCollection objMatch1 = objRegEx1.Matches(arrDocumentText[x]);
                    if (objMatch1.Count > 0)
                    {
                        for (int y = intDOCXParaCount + 1; y <= intMaxNumber; y++)
                        {
                            if (ArrExpected[y] == 10)
                            {
                                if (intTableParaWordCount[y] > 8)
                                {
                                    intDOCXParaCount = y;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The first word is searched as a plain substring of the joined,
                        // separator-wrapped list, so "TABLES" or "FIGURES" alone also match,
                        // because they occur inside ALLTABLES and ALLFIGURES.
                        if (String.Concat(new string[] { "CONTENTS", "ALLFIGURES", "ALLTABLES", "ALLTABLESFIGURES", "FIGURES" }.Select(w => String.Concat(strSeparator, w, strSeparator))).IndexOf(strTableFirstResultWord[x]) > -1)
                        {
                            for (int y = intDOCXParaCount + 1; y <= intMaxNumber; y++)
                            {
                                if (ArrExpected[y] == 10)
                                {
                                    if (intTableParaWordCount[y] > 8)
                                    {
                                        intDOCXParaCount = y;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Graphics are tracked per paragraph only without Aspose markers, using the
                // paragraph's range end from arrLngRangeEnd.
                if (arrAsposeFigures == null)
                {
                    if (blnCountOccurred == true)
                    {
                        // addToGraphicsArray receives the shared intGraphicsCount array and
                        // advances intGraphicsTracker by reference. Once it reports true with the
                        // tracker past the overall count, blnCountOccurred turns off and later
                        // paragraphs are not checked.
                        bool blnTestThis1 = objGatherMethods.addToGraphicsArray(arrTrackGraphics, intGraphicsCount, arrLngRangeEnd[x], ref intGraphicsTracker, x);
                        if (blnTestThis1 == true)
                        {
                            if (intGraphicsTracker > intGraphicsCountOverall) blnCountOccurred = false; // save some time on the try.
                        }
                    }
                }

                if (!String.IsNullOrEmpty(arrDocumentText[x]))
                {
                    // Char 12 is the form feed treated as a page break. The stored value adds 1 so
                    // that a break at the very start gives 1, which the graphics rule tests later,
                    // and 0 still means none.
                    int intPageBreakEntry = arrDocumentText[x].IndexOf(Convert.ToString(Convert.ToChar(12)));
                    if (intPageBreakEntry > -1)
                    {
                        intPageBreakPos[x] = intPageBreakEntry + 1;
                    }
                }

                // Only paragraphs marked 1 or 3 in the copy are numbered. A paragraph in row 1,
                // column 1 whose predecessor is 0 starts a new table and is marked 2 in the copy,
                // which the candidate loop reads as a table start.
                if ((arrPlaceInTableHolder[x] == 1) | (arrPlaceInTableHolder[x] == 3))
                {
                    bool blnTestThis = false;
                    if (arrRowNumber[x] == 1)
                    {
                        if (arrColumnNumber[x] == 1)
                        {
                            // first paragraph of a table.
                            if (arrPlaceInTableHolder[x - 1] == 0)
                            {
                                arrPlaceInTableHolder[x] = 2;
                                blnTestThis = true;
                            }
                        }
                    }

                    if (blnTestThis == true)
                    {
                        // Table numbers start at 1; the new table's cell counter starts at 1, and
                        // arrTableParaType ties the paragraph to its table.
                        ++intTableCount;
                        arrTableParaType[x] = intTableCount;
                        arrTableFirstPara[intTableCount] = x;
                        arrTableRowNumber[intTableCount] = 1;
                    }
                    else
                    {
                        arrTableParaType[x] = intTableCount;
                        // The counter grows when the row number or the column number steps up by
                        // one from the previous paragraph, so it counts cell steps: a 2 x 2 table
                        // with one paragraph per cell goes 1, 2, 3, 4. Later tests compare this
                        // counter with 2 and 3.
                        if (arrRowNumber[x] == arrRowNumber[x - 1] + 1)
                        {
                            ++arrTableRowNumber[intTableCount];
                        }
                        else if (arrColumnNumber[x] == arrColumnNumber[x - 1] + 1)
                        {
                            ++arrTableRowNumber[intTableCount];
                        }
                    }
                }
            }

            // this identifies tables, graphics, borders.
            int[] ArrText = intGraphicsCount;
            // Graphics markers are read from arrAsposeFigures when it is set, otherwise from
            // intGraphicsCount. Both are indexed by paragraph, so arrAsposeFigures must cover
            // every paragraph index read below.
            if (arrAsposeFigures != null) ArrText = arrAsposeFigures;
            int intCount = 0;
            // Stops three short of intMaxNumber because the start of each bordered run looks up to
            // three paragraphs ahead. arrLngInABorder belongs to the caller, so the values
            // rewritten here are visible to it afterwards.
            for (int intParagraphCounter = 1; intParagraphCounter <= intMaxNumber - 3; intParagraphCounter++)
            {
                // Only the first paragraph of a run of border-marked paragraphs (value 1 with the
                // previous value 0) is examined. It ends up either 0, which keeps it out of the
                // candidate loop, or equal to the running count intCount.
                if (arrLngInABorder[intParagraphCounter] == 1)
                {
                    if (arrLngInABorder[intParagraphCounter - 1] == 0)
                    {
                        // y measures how far the run extends. At the first y where the run has
                        // ended, a coloured paragraph clears the whole run from
                        // intParagraphCounter to intParagraphCounter + y - 1, and no count is
                        // taken.
                        for (int y = 1; y <= 3; y++)
                        {
                            if (arrLngInABorder[intParagraphCounter + y] == 0)
                            {
                                if (arrBorderColour[intParagraphCounter] == true)
                                {
                                    // coloured paragraph
                                    for (int z = 0; z <= y - 1; z++)
                                    {
                                        arrLngInABorder[intParagraphCounter + z] = 0;
                                    }
                                    break;
                                }
                                else
                                {
                                    // For a non-coloured run whose first paragraph has expected
                                    // type 14, 17 or above 100, the run counts only if a graphics
                                    // marker lies within seven paragraphs on either side. Near the
                                    // document ends, where that window would fall outside the
                                    // paragraph range, it counts without the check.
                                    if ((ArrExpected[intParagraphCounter] == 14) | (ArrExpected[intParagraphCounter] > 100) | (ArrExpected[intParagraphCounter] == 17))
                                    {
                                        // if this is any kind of table/figure heading, count only if there is a graphic before or after it.
                                        if ((intParagraphCounter + 7 <= intMaxNumber) & (intParagraphCounter - 7 > 0))
                                        {
                                            for (int w = intParagraphCounter - 7; w <= intParagraphCounter + 7; w++)
                                            {
                                                // Example: a run starting at paragraph 40 is counted
                                                // if any of paragraphs 33 to 47 carries 30.
                                                // Otherwise intCount is unchanged, and the break
                                                // after the window still ends the y loop.
                                                if (ArrText[w] == 30)
                                                {
                                                    ++intCount;
                                                    break;
                                                }
                                            }
                                            break;
                                        }
                                        else
                                        {
                                            ++intCount;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        ++intCount;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // While the run continues, a type 17 paragraph inside it is passed
                                // over and adds a count only when reached at y = 3; any other type
                                // adds a count at once and ends the look-ahead.
                                if (ArrExpected[intParagraphCounter + y] == 17)
                                {
                                    if (y == 3) ++intCount;
                                }
                                else
                                {
                                    ++intCount;
                                    break;
                                }
                            }
                        }
                    }

                    // A run cleared as coloured keeps 0; otherwise its first paragraph takes the
                    // current count, which is also 0 when nothing has been counted yet. Example:
                    // the first run in the document, found with no nearby graphic, is set to 0 and
                    // dropped.
                    if (arrLngInABorder[intParagraphCounter] != 0) arrLngInABorder[intParagraphCounter] = intCount;
                }
            }

            // Candidates are numbered from 1 in document order through y1. headerParatype,
            // intHeaderTrailerPosition and blnFooterPara are indexed by candidate number, while
            // intParaHeaderType and intTableHeaderTrailerTracker are indexed by paragraph.
            bool[] blnHeaderPara = new bool[intMaxNumber + 1]; // track the selected heading para;
            bool[] blnFooterPara = new bool[intMaxNumber + 1]; // track the footer para;
            int[] headerParatype = new int[intMaxNumber + 1];
            int[,] intHeaderTrailerPosition = new int[intMaxNumber + 1, 3];
            // For candidate n, column 1 holds the paragraph linked before it as its heading and
            // column 2 the paragraph linked after it; 0 means none. intTableHeaderTrailerTracker
            // maps each linked paragraph back to its candidate number.
            int[,] intTableHeaderTracker = new int[intMaxNumber + 1, 3];
            int[] intParaHeaderType = new int[intMaxNumber + 1];
            int[] intTableHeaderTrailerTracker = new int[intMaxNumber + 1];

            // The scans below start at intDOCXParaCount. When no long type 10 paragraph was found,
            // or it lies at or past a third of the way through, they start at paragraph 3 instead.
            // Example: with 90 paragraphs, a start of 40 is not below 30, so 3 is used.
            if (intDOCXParaCount > 0)
            {
                if (intDOCXParaCount >= intMaxNumber / 3) intDOCXParaCount = 3;
            }
            else
                intDOCXParaCount = 3;

            int y1 = 0;
            // Builds candidates of three kinds, each with a start and an end paragraph: bordered
            // run starts (type 3), graphics-marked paragraphs outside tables (type 2) and table
            // starts (type 1). The loop ends before intMaxNumber - 1, so the read of the next
            // border value stays in range.
            for (int intParagraphCounter = intDOCXParaCount; intParagraphCounter < intMaxNumber - 1; intParagraphCounter++)
            {
                // track headers when they come in in runs
                if (arrPlaceInTableHolder[intParagraphCounter] == 0)
                {
                    if (arrLngInABorder[intParagraphCounter] > 0)
                    {
                        // A new type 3 candidate begins where the previous paragraph has no border
                        // value. Its end is written where the next paragraph has none, so a
                        // one-paragraph run gets equal start and end.
                        if (arrLngInABorder[intParagraphCounter - 1] == 0)
                        {
                            ++y1;
                            intParaHeaderType[intParagraphCounter] = 3;
                            headerParatype[y1] = 3;
                            intHeaderTrailerPosition[y1, 1] = intParagraphCounter;
                        }
                        if (arrLngInABorder[intParagraphCounter + 1] == 0) intHeaderTrailerPosition[y1, 2] = intParagraphCounter;
                    }
                    else if (ArrText[intParagraphCounter] == 30)
                    {
                        // A graphics candidate spans a single paragraph, so its start and end are
                        // set together.
                        ++y1;
                        intParaHeaderType[intParagraphCounter] = 2;
                        headerParatype[y1] = 2;
                        intHeaderTrailerPosition[y1, 1] = intParagraphCounter;
                        intHeaderTrailerPosition[y1, 2] = intParagraphCounter;
                    }
                }
                else if (arrPlaceInTableHolder[intParagraphCounter] == 2)
                {
                    // A table candidate's end is then moved to each later paragraph marked 3 in
                    // the copy, leaving it on the last such paragraph before the next candidate
                    // begins.
                    ++y1;
                    intParaHeaderType[intParagraphCounter] = 1;
                    headerParatype[y1] = 1;
                    intHeaderTrailerPosition[y1, 1] = intParagraphCounter;
                }
                else if (arrPlaceInTableHolder[intParagraphCounter] == 3) intHeaderTrailerPosition[y1, 2] = intParagraphCounter;

                // A graphics marker inside the latest table or bordered candidate sets
                // blnFooterPara. This later lets a three-count table be a title and places its
                // heading in the trailer group.
                if (ArrText[intParagraphCounter] == 30)
                {
                    if (headerParatype[y1] == 1 | headerParatype[y1] == 3) blnFooterPara[y1] = true;
                }
            }

            // second stage on first pass, track the previous and/or next para from the paras already identified as candidates.
            int z2 = y1;
            int type_of_header = 0;
            // The public tracker is rebuilt on each call with one row per candidate, so earlier
            // contents are discarded even when no candidate is found.
            arrTableHeaderTracker = new int[z2 + 1, 3];
            // blnFooterElsewhere and blnHeaderElsewhere are per candidate; they mark candidates
            // for removal in the clearing loops further down.
            bool[] blnFooterElsewhere = new bool[z2 + 1];
            bool[] blnHeaderElsewhere = new bool[z2 + 1];
            // parasAdjustedForTrailerTable and strAdjustedText become the output arrays; when
            // there are no candidates they are returned holding only zeros and nulls.
            int[,] parasAdjustedForTrailerTable = new int[intMaxNumber + 1, 3];
            string[,] strAdjustedText = new string[intMaxNumber + 1, 3];
            if (z2 > 0)
            {
                // second pass, figure out what the identified candidate paragraph is supposed to be.
                y1 = 0;
                // iTemp is where the backward heading search starts, jTemp the paragraph it
                // reaches, and kTemp the forward scan's first offset. They live across candidates
                // but are reset before each use.
                int iTemp = 0;
                int jTemp = 0;
                int kTemp = 0;
                if (OnProgressUpdated != null) OnProgressUpdated(0, intMaxNumber, 30);

                // Visits each candidate's start paragraph in the same order and within the same
                // bounds as the building loop. This makes y1 arrive at the same candidate numbers,
                // which every per-candidate array relies on.
                for (int intParagraphCounter = intDOCXParaCount; intParagraphCounter < intMaxNumber - 1; intParagraphCounter++)
                {
                    if (OnProgressUpdated != null) OnProgressUpdated(1);
                    if (intParaHeaderType[intParagraphCounter] > 0)
                    {
                        type_of_header = intParaHeaderType[intParagraphCounter];
                        y1 = y1 + 1;
                        bool blnTestIntertwined = false;
                        jTemp = -1;

                        // Tries the paragraph after (xLoop -1), the paragraph itself (0) and the
                        // one before (1), in that order, and takes the first of expected type 8
                        // that passes. The paragraph after is tried only when this paragraph and
                        // the one before it are both type 17.
                        for (int xLoop = (-1); xLoop <= 1; xLoop++)
                        {
                            bool blnTestThis1 = true;
                            if (xLoop == -1)
                            {
                                blnTestThis1 = false;
                                if (ArrExpected[intParagraphCounter] == 17)
                                {
                                    if (ArrExpected[intParagraphCounter - 1] == 17) blnTestThis1 = true;
                                }
                            }

                            if (blnTestThis1 == true)
                            {
                                if (ArrExpected[intParagraphCounter - xLoop] == 8)
                                {
                                    // True for xLoop 0 and 1, the paragraph itself or the one
                                    // before; the else branch handles the paragraph after.
                                    if (intParagraphCounter >= intParagraphCounter - xLoop)
                                    {
                                        // The paragraph is accepted when PageBreaksBetweenTwoParas
                                        // reports false for the span, or, when testing the
                                        // candidate's own paragraph, when its first word is
                                        // RECOMMENDATIONS.
                                        if (objGatherMethods.PageBreaksBetweenTwoParas(intPageBreakPos, intParagraphCounter - xLoop, intParagraphCounter) == false | (intParagraphCounter == intParagraphCounter - xLoop & strRejectCrosReference.IndexOf(String.Concat(strSeparator, strTableFirstResultWord[intParagraphCounter - xLoop], strSeparator)) > -1))
                                        {
                                            // check it does not fit inappropriately after a table.
                                            if (intPreviousNonBlankParaTypeAndPlace[intParagraphCounter - xLoop, 0] == 8)
                                            {
                                                // When the paragraph follows another type 8
                                                // paragraph, a later candidate takes it only if that
                                                // earlier paragraph is linked and is the previous
                                                // candidate's trailer. Otherwise the neighbour
                                                // search stops unassigned and the backward search
                                                // below runs.
                                                if (y1 > 1)
                                                {
                                                    if (intTableHeaderTrailerTracker[intPreviousNonBlankParaTypeAndPlace[intParagraphCounter - xLoop, 1]] == 0)
                                                        break;
                                                    if (intTableHeaderTracker[y1 - 1, 2] != intPreviousNonBlankParaTypeAndPlace[intParagraphCounter - xLoop, 1])
                                                        break;
                                                    else
                                                    {
                                                        intTableHeaderTracker[y1, 1] = (intParagraphCounter - xLoop);
                                                        intTableHeaderTrailerTracker[intParagraphCounter - xLoop] = y1;
                                                    }
                                                }
                                                else
                                                {
                                                    // The first candidate has no predecessor to compare
                                                    // with, so it takes the paragraph directly.
                                                    intTableHeaderTracker[y1, 1] = (intParagraphCounter - xLoop);
                                                    intTableHeaderTrailerTracker[intParagraphCounter - xLoop] = y1;
                                                }
                                            }
                                            else
                                            {
                                                intTableHeaderTracker[y1, 1] = (intParagraphCounter - xLoop);
                                                intTableHeaderTrailerTracker[intParagraphCounter - xLoop] = y1;
                                            }

                                            // The first accepted neighbour ends the search,
                                            // whether or not it was linked.
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // For the paragraph after, the span is checked from the
                                        // candidate forward. A graphics candidate whose previous
                                        // non-blank paragraph is type 8 does not also take the one
                                        // after it.
                                        if (objGatherMethods.PageBreaksBetweenTwoParas(intPageBreakPos, intParagraphCounter, intParagraphCounter - xLoop) == false)
                                        {
                                            if (xLoop == -1 && (type_of_header == 2 && intPreviousNonBlankParaTypeAndPlace[intParagraphCounter, 1] == 8)) break;

                                            // check it does not fit inappropriately before a table.
                                            if (intPreviousNonBlankParaTypeAndPlace[intParagraphCounter - xLoop, 0] == 8)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                // The paragraph after a graphic fills its trailer
                                                // slot; for a table or bordered candidate it fills
                                                // the heading slot.
                                                if (xLoop == -1 & type_of_header == 2)
                                                {
                                                    intTableHeaderTracker[y1, 2] = (intParagraphCounter - xLoop);
                                                    intTableHeaderTrailerTracker[intParagraphCounter - xLoop] = y1;
                                                }
                                                else
                                                {
                                                    intTableHeaderTracker[y1, 1] = (intParagraphCounter - xLoop);
                                                    intTableHeaderTrailerTracker[intParagraphCounter - xLoop] = y1;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // With no heading yet, the search steps back through previous non-blank
                        // paragraphs. Round 1 starts at the candidate. Round 2 runs only when
                        // round 1 linked a new paragraph whose first word is present and is not
                        // RECOMMENDATIONS, and it steps back from that paragraph.
                        if ((intTableHeaderTracker[y1, 1] == 0) | blnTestIntertwined == true)
                        {
                            bool blnTestThisWillHappen = true;
                            if (blnTestIntertwined == false) iTemp = intParagraphCounter;
                            for (int intLoop = 1; intLoop <= 2; intLoop++)
                            {
                                if (blnTestThisWillHappen == true)
                                {
                                    if (blnTestIntertwined == true && intLoop == 2)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        blnTestThisWillHappen = false;
                                        if (intLoop == 2)
                                        {
                                            // Round 2 gives up when the next previous non-blank
                                            // paragraph lies more than two back: from jTemp 30, a
                                            // previous non-blank paragraph at 27 stops it, while
                                            // one at 28 lets it continue.
                                            if (intPreviousNonBlankParaTypeAndPlace[iTemp, 1] < jTemp - 2)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                jTemp = intPreviousNonBlankParaTypeAndPlace[iTemp, 1];
                                            }
                                        }
                                        else
                                        {
                                            jTemp = intPreviousNonBlankParaTypeAndPlace[iTemp, 1];
                                            if (type_of_header != 2)
                                            {
                                                // For table and bordered candidates, a type 17
                                                // candidate whose previous non-blank paragraph is
                                                // not type 8 may use the type 8 paragraph right
                                                // after it instead.
                                                if (ArrExpected[iTemp] == 17)
                                                {
                                                    if (ArrExpected[jTemp] != 8)
                                                    {
                                                        if (ArrExpected[iTemp + 1] == 8) jTemp = iTemp + 1;
                                                    }
                                                }
                                                // More than five paragraphs back is too far: from
                                                // candidate 40, a jTemp of 34 ends the search, while
                                                // 35 is kept.
                                                if (jTemp < iTemp - 5)
                                                {
                                                    break;
                                                }
                                            }
                                        }

                                        // Only a type 8 paragraph can be linked here; types 25 to
                                        // 27 and type 14 only set the removal flags below.
                                        if (ArrExpected[jTemp] == 8)
                                        {
                                            bool blnTestThis62 = false;
                                            // The found paragraph is usable when
                                            // PageBreaksBetweenTwoParas reports false from it to
                                            // the candidate.
                                            if (objGatherMethods.PageBreaksBetweenTwoParas(intPageBreakPos, jTemp, intParagraphCounter) == false) blnTestThis62 = true;
                                            else if (type_of_header == 2)
                                            {
                                                // A graphic may still use it across a break when it
                                                // is adjacent, or when there is no break up to the
                                                // paragraph before the graphic. It also needs the
                                                // graphic's paragraph to begin with the break
                                                // (position 1) and to have no first word or a
                                                // one-letter one, or the found paragraph's word to
                                                // be RECOMMENDATIONS.
                                                blnTestThis62 = false;
                                                if (!((intParagraphCounter - jTemp) > 1)) blnTestThis62 = true;
                                                else if (objGatherMethods.PageBreaksBetweenTwoParas(intPageBreakPos, jTemp, intParagraphCounter - 1) == false) blnTestThis62 = true;
                                                if (blnTestThis62 == true)
                                                {
                                                    blnTestThis62 = false;
                                                    if (intPageBreakPos[intParagraphCounter] == 1)
                                                    {
                                                        if (String.IsNullOrEmpty(strTableFirstResultWord[intParagraphCounter])) blnTestThis62 = true;
                                                        else if ((strTableFirstResultWord[intParagraphCounter].Length <= 1)) blnTestThis62 = true;
                                                        else if (strRejectCrosReference.IndexOf(String.Concat(strSeparator, strTableFirstResultWord[jTemp], strSeparator)) != -1) blnTestThis62 = true;
                                                    }
                                                }
                                            }
                                            if (blnTestThis62 == true)
                                            {
                                                // When the paragraph is not the previous candidate's
                                                // heading: an existing heading later than it is
                                                // replaced only by a RECOMMENDATIONS paragraph, and
                                                // otherwise a table or bordered candidate links it
                                                // directly. For the first candidate, row 0 is read
                                                // and holds zeros.
                                                if (intTableHeaderTracker[y1 - 1, 1] != jTemp)
                                                {
                                                    if (intTableHeaderTracker[y1, 1] > 0 & intTableHeaderTracker[y1, 1] > jTemp)
                                                    {
                                                        if (strRejectCrosReference.IndexOf(String.Concat(strSeparator, strTableFirstResultWord[jTemp], strSeparator)) != -1)
                                                        {
                                                            // The old heading paragraph is unlinked from this
                                                            // candidate before the new one is linked.
                                                            intTableHeaderTrailerTracker[intTableHeaderTracker[y1, 1]] = 0;
                                                            intTableHeaderTracker[y1, 1] = jTemp;
                                                            intTableHeaderTrailerTracker[jTemp] = y1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (type_of_header != 2)
                                                        {
                                                            intTableHeaderTracker[y1, 1] = jTemp;
                                                            intTableHeaderTrailerTracker[jTemp] = y1;
                                                        }
                                                        else
                                                        {
                                                            blnTestThis62 = false;
                                                            // A graphic close to the previous candidate is
                                                            // tested further. Close means starts under 3 apart,
                                                            // or under 7 apart with only type 17 or 8 paragraphs
                                                            // from the earlier start to this one inclusive.
                                                            // Example: starts 20 and 24 qualify only if
                                                            // paragraphs 20 to 24 are all type 17 or 8.
                                                            if (intHeaderTrailerPosition[y1, 1] - intHeaderTrailerPosition[y1 - 1, 1] < 3) blnTestThis62 = true;
                                                            else if (intHeaderTrailerPosition[y1, 1] - intHeaderTrailerPosition[y1 - 1, 1] < 7)
                                                            {
                                                                for (int x1 = intHeaderTrailerPosition[y1 - 1, 1]; x1 <= intHeaderTrailerPosition[y1, 1]; x1++)
                                                                {
                                                                    if ((ArrExpected[x1] != 17) & (ArrExpected[x1] != 8))
                                                                    {
                                                                        break;
                                                                    }
                                                                    if (x1 == intHeaderTrailerPosition[y1, 1]) blnTestThis62 = true;
                                                                }
                                                            }
                                                            if (blnTestThis62 == true)
                                                            {
                                                                // When the previous candidate's heading is the
                                                                // paragraph just before the found one, the found one
                                                                // is linked if the earlier word is RECOMMENDATIONS,
                                                                // and otherwise only if the found word is not. The
                                                                // != 0 tests rely on IndexOf being 0 only for that
                                                                // word.
                                                                if (intTableHeaderTracker[y1 - 1, 1] == intPreviousNonBlankParaTypeAndPlace[jTemp, 1])
                                                                {
                                                                    if (strRejectCrosReference.IndexOf(String.Concat(strSeparator, strTableFirstResultWord[intPreviousNonBlankParaTypeAndPlace[jTemp, 1]], strSeparator)) != 0)
                                                                    {
                                                                        if (strRejectCrosReference.IndexOf(String.Concat(strSeparator, strTableFirstResultWord[jTemp], strSeparator)) != 0)
                                                                        {
                                                                            intTableHeaderTracker[y1, 1] = jTemp;
                                                                            intTableHeaderTrailerTracker[jTemp] = y1;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        intTableHeaderTracker[y1, 1] = jTemp;
                                                                        intTableHeaderTrailerTracker[jTemp] = y1;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // this is a typical case.
                                                                    intTableHeaderTracker[y1, 1] = jTemp;
                                                                    intTableHeaderTrailerTracker[jTemp] = y1;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // A graphic not close to the previous candidate
                                                                // links the paragraph directly.
                                                                intTableHeaderTracker[y1, 1] = jTemp;
                                                                intTableHeaderTrailerTracker[jTemp] = y1;
                                                            }
                                                        }
                                                    }
                                                    // A present first word other than RECOMMENDATIONS
                                                    // lets round 2 continue from the found paragraph, so
                                                    // a RECOMMENDATIONS paragraph further back can still
                                                    // replace it.
                                                    if (String.IsNullOrEmpty(strTableFirstResultWord[jTemp]) == false)
                                                    {
                                                        if (strRejectCrosReference.IndexOf(String.Concat(strSeparator, strTableFirstResultWord[jTemp], strSeparator)) == -1)
                                                        {
                                                            blnTestThisWillHappen = true;
                                                            iTemp = jTemp;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The found paragraph is already the previous
                                                    // candidate's heading. In round 1, or in round 2
                                                    // while the slot is still empty, it is handed to
                                                    // this candidate and blnFooterElsewhere is set; the
                                                    // candidate is later removed if it ends up without a
                                                    // trailer.
                                                    if (intLoop == 1)
                                                    {
                                                        intTableHeaderTrailerTracker[intTableHeaderTracker[y1, 1]] = intTableHeaderTrailerTracker[intTableHeaderTracker[y1 - 1, 1]];
                                                        intTableHeaderTracker[y1, 1] = jTemp;
                                                        intTableHeaderTrailerTracker[jTemp] = y1;
                                                        blnFooterElsewhere[y1] = true;
                                                    }
                                                    else if (intTableHeaderTracker[y1, 1] == 0)
                                                    {
                                                        intTableHeaderTrailerTracker[intTableHeaderTracker[y1, 1]] = intTableHeaderTrailerTracker[intTableHeaderTracker[y1 - 1, 1]];
                                                        intTableHeaderTracker[y1, 1] = jTemp;
                                                        intTableHeaderTrailerTracker[jTemp] = y1;
                                                        blnFooterElsewhere[y1] = true;
                                                    }
                                                }
                                            }
                                        }
                                        else if (ArrExpected[jTemp] >= 25 & ArrExpected[jTemp] <= 27)
                                        {
                                            // A table or bordered candidate whose previous
                                            // paragraph is type 25 to 27 is marked as headed
                                            // elsewhere and is removed from the candidates below.
                                            if (type_of_header == 1 | type_of_header == 3) blnHeaderElsewhere[y1] = true;
                                        }
                                        else if (ArrExpected[jTemp] == 14)
                                        {
                                            // A type 14 paragraph whose word is RECOMMENDATIONS
                                            // marks the candidate as footed elsewhere.
                                            if (strRejectCrosReference.IndexOf(String.Concat(strSeparator, strTableFirstResultWord[jTemp], strSeparator)) != -1)
                                            {
                                                blnFooterElsewhere[y1] = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Runs when the scan reaches the end paragraph of the latest candidate: for a
                    // graphic this is its own start paragraph, for tables and bordered runs their
                    // last paragraph.
                    if (intHeaderTrailerPosition[y1, 2] == intParagraphCounter)
                    {
                        bool blnTestThis41 = true;
                        // Trailer search order: the previous paragraph (only when this one is type
                        // 17 and past the start), this one, the next, two ahead (only if the next
                        // is type 17 or 16), and three ahead (only if two ahead is type 17 or the
                        // next is 16, and two ahead is not type 10). The first type 8 paragraph is
                        // linked.
                        for (int intLoop = (-1); intLoop <= 3; intLoop++)
                        {
                            blnTestThis41 = true;
                            if (intLoop == 2)
                            {
                                blnTestThis41 = false;
                                if ((ArrExpected[intParagraphCounter + 1] == 17 | ArrExpected[intParagraphCounter + 1] == 16))
                                    blnTestThis41 = true;
                                else
                                {
                                    break;  // no follow up.
                                }
                            }
                            else if (intLoop == -1)
                            {
                                blnTestThis41 = false;
                                if (ArrExpected[intParagraphCounter] == 17)
                                {
                                    if (intParagraphCounter > intHeaderTrailerPosition[y1, 1])
                                        blnTestThis41 = true;
                                }
                            }
                            else if (intLoop == 3)
                            {
                                blnTestThis41 = false;
                                if ((ArrExpected[intParagraphCounter + 2] == 17 | ArrExpected[intParagraphCounter + 1] == 16))
                                {
                                    if (ArrExpected[intParagraphCounter + 2] != 10)
                                        blnTestThis41 = true;
                                }
                            }

                            // Any position at or before the candidate's start is excluded, so a
                            // graphic cannot use its own paragraph, or the one before it, as its
                            // trailer.
                            if (!(intParagraphCounter + intLoop > intHeaderTrailerPosition[y1, 1])) blnTestThis41 = false;
                            if (blnTestThis41 == true)
                            {
                                if (ArrExpected[intParagraphCounter + intLoop] == 8)
                                {
                                    intTableHeaderTracker[y1, 2] = (intParagraphCounter + intLoop);
                                    intTableHeaderTrailerTracker[intParagraphCounter + intLoop] = y1;
                                    break;
                                }
                            }
                        }

                        // With no trailer nearby, the scan walks forward. It passes over type 17
                        // and 16 paragraphs, empty first words and, for a graphic, its own
                        // paragraph. It stops at the next bordered run or at a table paragraph not
                        // marked 4. Otherwise it stops at the first other paragraph, or at
                        // intMaxNumber at the document's end.
                        if (intTableHeaderTracker[y1, 2] == 0)
                        {
                            if (type_of_header != 1)
                                kTemp = 0;
                            else
                                kTemp = 0;
                            int ebLoop = 0;
                            // kTemp is 0 for every candidate type, so the candidate's own end
                            // paragraph is examined first.
                            for (int intloop = kTemp; intloop <= intMaxNumber - intParagraphCounter; intloop++)
                            {
                                if (intParagraphCounter + intloop < intMaxNumber)
                                {
                                    if (arrLngInABorder[intParagraphCounter + intloop] > 0)
                                    {
                                        if (intloop > 0)
                                        {
                                            break;
                                        }
                                    }
                                    else if (arrPlaceInTableHolder[intParagraphCounter + intloop] > 0)
                                    {
                                        if (arrPlaceInTableHolder[intParagraphCounter + intloop] != 4 && intloop > 0)
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (ArrExpected[intParagraphCounter + intloop] == 17) continue;

                                        if (String.IsNullOrEmpty(strTableFirstResultWord[intParagraphCounter + intloop])) continue;

                                        if (ArrExpected[intParagraphCounter + intloop] == 16) continue;

                                        if (intloop == 0 & type_of_header == 2) continue;
                                        ebLoop = intParagraphCounter + intloop;
                                        break;
                                    }
                                }
                                else
                                {
                                    ebLoop = intMaxNumber;
                                    break;
                                }
                            }

                            // The paragraph found is linked as the trailer only if it is type 8,
                            // PageBreaksBetweenTwoParas reports false from the candidate to it,
                            // and it is not already this candidate's heading.
                            if (ebLoop > 0)
                            {
                                if (ArrExpected[ebLoop] == 8)
                                {
                                    if (objGatherMethods.PageBreaksBetweenTwoParas(intPageBreakPos, intParagraphCounter, ebLoop) == false)
                                    {
                                        if (intTableHeaderTracker[y1, 1] != ebLoop)
                                        {
                                            intTableHeaderTracker[y1, 2] = ebLoop;
                                            intTableHeaderTrailerTracker[ebLoop] = y1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // keep track of the paragraphs that are cross reference headings.
                bool[] blnInBreakPathway = new bool[intMaxNumber + 1];
                // Flags each linked paragraph whose first word is RECOMMENDATIONS. The
                // tie-breaking below scores such paragraphs 10 instead of 1 and resolves shared
                // ones by the preferred side rather than by distance.
                for (int x = intDOCXParaCount; x <= intMaxNumber - 2; x++)
                {
                    if (intTableHeaderTrailerTracker[x] > 0)
                    {
                        if (!String.IsNullOrEmpty(strTableFirstResultWord[x]))
                        {
                            if (strRejectCrosReference.IndexOf(String.Concat(strSeparator, strTableFirstResultWord[x], strSeparator)) > -1)
                                blnInBreakPathway[x] = true;
                        }
                    }
                }

                // make sure trailer does not overlap header.
                for (int x = 1; x <= z2; x++)
                {
                    // A trailer at or before the heading is dropped, so every candidate that keeps
                    // both links has its heading before its trailer.
                    if (intTableHeaderTracker[x, 2] != 0)
                    {
                        if (intTableHeaderTracker[x, 2] <= intTableHeaderTracker[x, 1])
                            intTableHeaderTracker[x, 2] = 0;
                    }
                }

                // intSelectedHeading holds the final paragraph per candidate and is 0 until
                // decided. intPositionScore[1] scores headings before their candidate and [2]
                // headings after; index 0 is unused.
                int[] intSelectedHeading = new int[z2 + 1];
                int[] intPositionScore = new int[3];

                for (int x = 1; x <= z2; x++)
                {
                    // Headed-elsewhere candidates are removed outright, footed-elsewhere ones only
                    // when they have no trailer. A removed candidate keeps its links, which the
                    // scoring and pairing loops still read.
                    if (blnHeaderElsewhere[x] == true)
                    {
                        headerParatype[x] = 0;
                        intHeaderTrailerPosition[x, 1] = 0;
                        intHeaderTrailerPosition[x, 2] = 0;
                    }
                    else if (blnFooterElsewhere[x] == true)
                    {
                        if (intTableHeaderTracker[x, 2] == 0)
                        {
                            headerParatype[x] = 0;
                            intHeaderTrailerPosition[x, 1] = 0;
                            intHeaderTrailerPosition[x, 2] = 0;
                        }
                    }
                }

                // for these headers, eliminate redundancies
                for (int intParagraphCounter = 2; intParagraphCounter <= z2; intParagraphCounter++)
                {
                    // Of two consecutive candidates with identical heading and trailer links, only
                    // the later is kept. When both links are empty, the earlier is dropped only if
                    // the starts are adjacent. blnHeaderElsewhere takes effect in the clearing
                    // loop after the graphics step.
                    if (headerParatype[intParagraphCounter] != 0)
                    {
                        if (intTableHeaderTracker[intParagraphCounter, 1] == intTableHeaderTracker[intParagraphCounter - 1, 1])
                        {
                            if (intTableHeaderTracker[intParagraphCounter, 2] == intTableHeaderTracker[intParagraphCounter - 1, 2])
                            {
                                if ((intTableHeaderTracker[intParagraphCounter, 1] != 0 | intTableHeaderTracker[intParagraphCounter - 1, 2] != 0))
                                {
                                    intTableHeaderTracker[intParagraphCounter - 1, 1] = 0;
                                    intTableHeaderTracker[intParagraphCounter - 1, 2] = 0;
                                    blnHeaderElsewhere[intParagraphCounter - 1] = true;
                                }
                                else if ((intHeaderTrailerPosition[intParagraphCounter, 1] - intHeaderTrailerPosition[intParagraphCounter - 1, 1] == 1))
                                {
                                    intTableHeaderTracker[intParagraphCounter - 1, 1] = 0;
                                    intTableHeaderTracker[intParagraphCounter - 1, 2] = 0;
                                    blnHeaderElsewhere[intParagraphCounter - 1] = true;
                                }
                            }
                        }
                    }
                }

                if (OnProgressUpdated != null) OnProgressUpdated(0, intMaxNumber, 20);
                for (int intParagraphCounter = 2; intParagraphCounter <= z2; intParagraphCounter++)
                {
                    if (OnProgressUpdated != null) OnProgressUpdated(1);
                    // where two graphics candidates are close together, drop the previous one.
                    if (headerParatype[intParagraphCounter] == 2)
                    {
                        // Treats two graphics candidates in a row.
                        if (headerParatype[intParagraphCounter - 1] == 2)
                        {
                            bool blnTestThis86 = false;
                            // Starts under 3 apart, or under 6 apart with every paragraph from the
                            // earlier start to the later start of type 17, count as close.
                            if (intHeaderTrailerPosition[intParagraphCounter, 1] - intHeaderTrailerPosition[intParagraphCounter - 1, 1] < 3)
                                blnTestThis86 = true;
                            else if (intHeaderTrailerPosition[intParagraphCounter, 1] - intHeaderTrailerPosition[intParagraphCounter - 1, 1] < 6)
                            {
                                for (int x = intHeaderTrailerPosition[intParagraphCounter - 1, 1]; x <= intHeaderTrailerPosition[intParagraphCounter, 1]; x++)
                                {
                                    if (ArrExpected[x] != 17)
                                    {
                                        break;
                                    }
                                    if (x == intHeaderTrailerPosition[intParagraphCounter, 1]) blnTestThis86 = true;
                                }
                            }

                            if (blnTestThis86 == true)
                            {
                                // If the later graphic has no links, the earlier one is dropped
                                // when only type 17 or 8 paragraphs lie strictly between them, or
                                // when both have the same start.
                                if (intTableHeaderTracker[intParagraphCounter, 1] == 0)
                                {
                                    if (intTableHeaderTracker[intParagraphCounter, 2] == 0)
                                    {
                                        if (intHeaderTrailerPosition[intParagraphCounter, 1] != intHeaderTrailerPosition[intParagraphCounter - 1, 1])
                                        {
                                            blnTestThis86 = true;
                                            for (int x = intHeaderTrailerPosition[intParagraphCounter - 1, 1] + 1; x <= intHeaderTrailerPosition[intParagraphCounter, 1] - 1; x++)
                                            {
                                                if (ArrExpected[x] != 17 & ArrExpected[x] != 8)
                                                {
                                                    blnTestThis86 = false;
                                                    break;
                                                }
                                            }
                                            if (blnTestThis86 == true) blnHeaderElsewhere[intParagraphCounter - 1] = true;
                                        }
                                        else
                                            blnHeaderElsewhere[intParagraphCounter - 1] = true;
                                    }
                                }

                                // If the later graphic survives and the earlier one has no links,
                                // the earlier one is dropped unless a type 10 paragraph lies
                                // between them. With adjacent starts the range is empty and the
                                // earlier one is kept. Example: starts 20 and 22 drop 20 unless
                                // paragraph 21 is type 10.
                                if (blnHeaderElsewhere[intParagraphCounter] == false)
                                {
                                    if (intTableHeaderTracker[intParagraphCounter - 1, 1] == 0)
                                    {
                                        if (intTableHeaderTracker[intParagraphCounter - 1, 2] == 0)
                                        {
                                            if (intHeaderTrailerPosition[intParagraphCounter, 1] != intHeaderTrailerPosition[intParagraphCounter - 1, 1])
                                            {
                                                for (int x = intHeaderTrailerPosition[intParagraphCounter - 1, 1] + 1; x <= intHeaderTrailerPosition[intParagraphCounter, 1] - 1; x++)
                                                {
                                                    if (ArrExpected[x] == 10)
                                                    {
                                                        break;
                                                    }
                                                    if (intHeaderTrailerPosition[intParagraphCounter, 1] - 1 == x) blnHeaderElsewhere[intParagraphCounter - 1] = true;
                                                }
                                            }
                                            else
                                                blnHeaderElsewhere[intParagraphCounter - 1] = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Applies every drop flagged so far. intHeaderTrailerPosition is zeroed too, so
                // later distance reads and the default-position fallback see 0 for removed
                // candidates.
                for (int x = 1; x <= z2; x++)
                {
                    if (blnHeaderElsewhere[x] == true)
                    {
                        headerParatype[x] = 0;
                        intHeaderTrailerPosition[x, 1] = 0;
                        intHeaderTrailerPosition[x, 2] = 0;
                    }
                }

                // score whether the headings before or after the tables fit better.
                int intOtherSide = 0;
                // For each linked paragraph, the inner scan finds the candidate using it. A second
                // user causes a break before the last-candidate check, so shared paragraphs are
                // left to the pairing loops below.
                for (int intParagraphCounter = intDOCXParaCount; intParagraphCounter <= intMaxNumber - 2; intParagraphCounter++)
                {
                    if (intTableHeaderTrailerTracker[intParagraphCounter] > 0)
                    {
                        int intTableParaX = 0;
                        int intTableParaY = 0;

                        for (int intParagraphCounter1 = 1; intParagraphCounter1 <= z2; intParagraphCounter1++)
                        {
                            if (intTableHeaderTracker[intParagraphCounter1, 1] == intParagraphCounter)
                            {
                                if (intTableParaX == 0)
                                {
                                    intTableParaX = intParagraphCounter1;
                                    intTableParaY = 1;
                                    intOtherSide = 2;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (intTableHeaderTracker[intParagraphCounter1, 2] == intParagraphCounter)
                            {
                                if (intTableParaX == 0)
                                {
                                    intTableParaX = intParagraphCounter1;
                                    intTableParaY = 2;
                                    intOtherSide = 1;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (intParagraphCounter1 == z2)
                            {
                                if (intTableParaX > 0)
                                {
                                    // The paragraph is selected when its candidate has nothing on
                                    // the other side, or when it is a RECOMMENDATIONS paragraph
                                    // and the other side is not. Its side then gains 10 for
                                    // RECOMMENDATIONS, else 1. Example: three tables each linked
                                    // only to a heading before give intPositionScore[1] = 3.
                                    if (intTableHeaderTracker[intTableParaX, intOtherSide] == 0 | (blnInBreakPathway[intParagraphCounter] & !blnInBreakPathway[intTableHeaderTracker[intTableParaX, intOtherSide]]))
                                    {
                                        intSelectedHeading[intTableParaX] = intParagraphCounter;
                                        if (blnInBreakPathway[intParagraphCounter])
                                            intPositionScore[intTableParaY] = intPositionScore[intTableParaY] + 10;
                                        else
                                            intPositionScore[intTableParaY] = intPositionScore[intTableParaY] + 1;
                                    }
                                }
                            }
                        }
                    }
                }

                // determine however whether we need the first or second option of the two
                int intnotAnotherArrayName1 = 0;
                int intnotAnotherArrayName2 = 0;
                bool intLogicalTestee = false;
                // intnotAnotherArrayName1 is the preferred side and intnotAnotherArrayName2 the
                // other. Ties, including 0 to 0, prefer headings before (side 1).
                if (!(intPositionScore[1] < intPositionScore[2]))
                {
                    intnotAnotherArrayName1 = 1;
                    intnotAnotherArrayName2 = 2;
                }
                else
                {
                    if (intPositionScore[1] + intPositionScore[2] == 0)
                        intLogicalTestee = true;

                    intnotAnotherArrayName1 = 2;
                    intnotAnotherArrayName2 = 1;
                }

                if (OnProgressUpdated != null) OnProgressUpdated(0, intMaxNumber, 20);
                // For each unselected candidate, ebLoop skips over later candidates with no links,
                // up to z2 - 2, to reach the next linked one. When one paragraph is this
                // candidate's trailer and that candidate's heading, both may take their own
                // far-side links instead.
                for (int intParagraphCounter = 1; intParagraphCounter <= z2 - 1; intParagraphCounter++)
                {
                    if (OnProgressUpdated != null) OnProgressUpdated(1);
                    if (intSelectedHeading[intParagraphCounter] == 0)
                    {
                        int ebLoop = intParagraphCounter + 1;
                        for (int intloop = ebLoop; intloop <= z2 - 2; intloop++)
                        {
                            if (intTableHeaderTracker[intloop, 1] == 0)
                            {
                                if (intTableHeaderTracker[intloop, 2] == 0)
                                    ++ebLoop;
                                else
                                    break;
                            }
                            else
                                break;
                        }

                        // Nothing changes when the next linked candidate already has a selection.
                        if (intSelectedHeading[ebLoop] == 0)
                        {
                            if (intTableHeaderTracker[intParagraphCounter, 2] == intTableHeaderTracker[ebLoop, 1] & intTableHeaderTracker[ebLoop, 1] != 0)
                            {
                                // If this candidate has no heading and the next has a trailer,
                                // both take their trailers and side 2 is scored. If the next has
                                // no trailer and this one has a heading, both take their headings
                                // and side 1 is scored. Either happens only when their
                                // RECOMMENDATIONS flags agree.
                                if (intTableHeaderTracker[intParagraphCounter, 1] == 0)
                                {
                                    if (intTableHeaderTracker[ebLoop, 2] > 0)
                                    {
                                        if (blnInBreakPathway[intTableHeaderTracker[intParagraphCounter, 2]] == blnInBreakPathway[intTableHeaderTracker[ebLoop, 2]])
                                        {
                                            intSelectedHeading[intParagraphCounter] = intTableHeaderTracker[intParagraphCounter, 2];
                                            intSelectedHeading[ebLoop] = intTableHeaderTracker[ebLoop, 2];
                                            if (blnInBreakPathway[intTableHeaderTracker[intParagraphCounter, 2]])
                                                intPositionScore[2] = intPositionScore[2] + 10;
                                            else
                                                ++intPositionScore[2];
                                        }
                                    }
                                }
                                else if (intTableHeaderTracker[ebLoop, 2] == 0)
                                {
                                    if (intTableHeaderTracker[intParagraphCounter, 1] > 0)
                                    {
                                        if (blnInBreakPathway[intTableHeaderTracker[intParagraphCounter, 1]] == blnInBreakPathway[intTableHeaderTracker[ebLoop, 1]])
                                        {
                                            intSelectedHeading[intParagraphCounter] = intTableHeaderTracker[intParagraphCounter, 1];
                                            intSelectedHeading[ebLoop] = intTableHeaderTracker[ebLoop, 1];
                                            if (blnInBreakPathway[intTableHeaderTracker[intParagraphCounter, 1]])
                                                intPositionScore[1] = intPositionScore[1] + 10;
                                            else
                                                ++intPositionScore[1];
                                            // After a side-1 pairing, the candidate before also
                                            // takes its own heading when its trailer is this
                                            // shared heading and its heading is not the trailer of
                                            // the candidate two back.
                                            if (intParagraphCounter > 2)
                                            {
                                                if (intSelectedHeading[intParagraphCounter - 1] == 0)
                                                {
                                                    if (intTableHeaderTracker[intParagraphCounter - 1, 2] == intTableHeaderTracker[intParagraphCounter, 1])
                                                    {
                                                        if (intTableHeaderTracker[intParagraphCounter - 1, 1] != 0)
                                                        {
                                                            if (intTableHeaderTracker[intParagraphCounter - 1, 1] != intTableHeaderTracker[intParagraphCounter - 2, 2])
                                                                intSelectedHeading[intParagraphCounter - 1] = intTableHeaderTracker[intParagraphCounter - 1, 1];
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                int intTrailerDistance = 0;
                int intHeaderDistance = 0;
                // When intLogicalTestee is set, the preference is recomputed from the scores as
                // they stand after the pairing loop.
                if (intLogicalTestee == true)
                {
                    if (!(intPositionScore[1] < intPositionScore[2]))
                    {
                        intnotAnotherArrayName1 = 1;
                        intnotAnotherArrayName2 = 2;
                    }
                    else
                    {
                        intnotAnotherArrayName1 = 2;
                        intnotAnotherArrayName2 = 1;
                    }
                }

                // headings shared between two tables are given to the table they are closest to.
                for (int intParagraphCounter = 1; intParagraphCounter <= z2 - 1; intParagraphCounter++)
                {
                    if (intSelectedHeading[intParagraphCounter] == 0)
                    {
                        int intLoopEnd = intParagraphCounter + 1;
                        for (int intloop = intLoopEnd; intloop <= z2 - 2; intloop++)
                        {
                            if (intTableHeaderTracker[intloop, 1] == 0)
                            {
                                if (intTableHeaderTracker[intloop, 2] == 0)
                                    ++intLoopEnd;
                                else
                                    break;
                            }
                            else
                            {
                                break;
                            }
                        }

                        if (intSelectedHeading[intLoopEnd] == 0)
                        {
                            // The shared paragraph is this candidate's trailer and the next linked
                            // candidate's heading.
                            if (intTableHeaderTracker[intParagraphCounter, 2] == intTableHeaderTracker[intLoopEnd, 1])
                            {
                                // A shared RECOMMENDATIONS paragraph follows the preferred side.
                                // With side 1 it heads the later candidate, and the earlier takes
                                // its own heading if it has one. Otherwise it trails the earlier
                                // candidate, and the later takes its own trailer if it has one.
                                if (blnInBreakPathway[intTableHeaderTracker[intParagraphCounter, 2]])
                                {
                                    if (intnotAnotherArrayName1 == 1)
                                    {
                                        intSelectedHeading[intLoopEnd] = intTableHeaderTracker[intLoopEnd, 1];
                                        if (intTableHeaderTracker[intParagraphCounter, 1] != 0)
                                            intSelectedHeading[intParagraphCounter] = intTableHeaderTracker[intParagraphCounter, 1];
                                    }
                                    else
                                    {
                                        intSelectedHeading[intParagraphCounter] = intTableHeaderTracker[intParagraphCounter, 2];
                                        if (intTableHeaderTracker[intLoopEnd, 2] != 0)
                                            intSelectedHeading[intLoopEnd] = intTableHeaderTracker[intLoopEnd, 2];
                                    }
                                }
                                else
                                {
                                    // Other shared paragraphs go to the nearer candidate: the
                                    // trailer distance from the earlier candidate's end against
                                    // the heading distance to the later one's start, with 1 taken
                                    // off for a table. Example: table ends at 50, shared paragraph
                                    // at 52, next start at 55: 2 - 1 = 1 against 3, so it trails
                                    // the table.
                                    intTrailerDistance = intTableHeaderTracker[intParagraphCounter, 2] - intHeaderTrailerPosition[intParagraphCounter, 2];
                                    intHeaderDistance = intHeaderTrailerPosition[intLoopEnd, 1] - intTableHeaderTracker[intLoopEnd, 1];
                                    if (headerParatype[intParagraphCounter] == 1)
                                    {
                                        --intTrailerDistance;
                                    }

                                    // When it goes to the later candidate and the earlier has no
                                    // heading, the earlier's trailer link is cleared so the
                                    // paragraph is not chosen for it again; the mirror case clears
                                    // the later's heading link.
                                    if (intTrailerDistance > intHeaderDistance)
                                    {
                                        intSelectedHeading[intLoopEnd] = intTableHeaderTracker[intLoopEnd, 1];
                                        if (intTableHeaderTracker[intParagraphCounter, 1] != 0)
                                            intSelectedHeading[intParagraphCounter] = intTableHeaderTracker[intParagraphCounter, 1];
                                        else
                                        {
                                            intTableHeaderTracker[intParagraphCounter, 2] = 0;
                                        }
                                    }
                                    else
                                    {
                                        intSelectedHeading[intParagraphCounter] = intTableHeaderTracker[intParagraphCounter, 2];
                                        if (intTableHeaderTracker[intLoopEnd, 2] != 0)
                                            intSelectedHeading[intLoopEnd] = intTableHeaderTracker[intLoopEnd, 2];
                                        else
                                        {
                                            intTableHeaderTracker[intLoopEnd, 1] = 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // and finally in this round, for each heading paragraph still open, choose the side that fits.
                int intloopOne;
                int intloopTwo;
                // Candidates still unselected but linked on both sides take the paragraph on the
                // preferred side. A paragraph used by two candidates is again skipped, and
                // candidates with a single link are left to the fallback below.
                for (int intParagraphCounter = intDOCXParaCount; intParagraphCounter <= intMaxNumber - 2; intParagraphCounter++)
                {
                    if (intTableHeaderTrailerTracker[intParagraphCounter] > 0)
                    {
                        intloopOne = 0;
                        intloopTwo = 0;
                        for (int int14 = 1; int14 <= z2; int14++)
                        {
                            if (intTableHeaderTracker[int14, 1] == intParagraphCounter)
                            {
                                if (intloopOne == 0)
                                {
                                    intloopOne = int14;
                                    intloopTwo = 1;
                                    intOtherSide = 2;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (intTableHeaderTracker[int14, 2] == intParagraphCounter)
                            {
                                if (intloopOne == 0)
                                {
                                    intloopOne = int14;
                                    intloopTwo = 2;
                                    intOtherSide = 1;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (int14 == z2)
                            {
                                if (intloopOne > 0)
                                {
                                    if (intSelectedHeading[intloopOne] == 0)
                                    {
                                        if (intTableHeaderTracker[intloopOne, intOtherSide] != 0)
                                        {
                                            if (intloopTwo == intnotAnotherArrayName1)
                                                intSelectedHeading[intloopOne] = intParagraphCounter;
                                            else
                                                intSelectedHeading[intloopOne] = intTableHeaderTracker[intloopOne, intOtherSide];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // identify the heading paragraph for each candidate.
                int[] intParaCandidate = new int[intMaxNumber + 1];
                bool[] blnDefaultPosition = new bool[intMaxNumber + 1];
                // Chooses each remaining candidate's heading: the selection, else the preferred
                // side, else the other side. With no link, its start paragraph is used and flagged
                // as a default position, except in FunctionChooser 50 mode, where the candidate
                // gets nothing.
                for (int intParagraphCounter = 1; intParagraphCounter <= z2; intParagraphCounter++)
                {
                    if (headerParatype[intParagraphCounter] != 0)
                    {
                        int intTableX = 0;
                        if (intSelectedHeading[intParagraphCounter] > 0) intTableX = intSelectedHeading[intParagraphCounter];
                        else if (intTableHeaderTracker[intParagraphCounter, intnotAnotherArrayName1] > 0) intTableX = intTableHeaderTracker[intParagraphCounter, intnotAnotherArrayName1];
                        else if (intTableHeaderTracker[intParagraphCounter, intnotAnotherArrayName2] > 0) intTableX = intTableHeaderTracker[intParagraphCounter, intnotAnotherArrayName2];
                        else
                        {
                            if (!blnDoThisForOcString)
                            {
                                intTableX = intHeaderTrailerPosition[intParagraphCounter, 1];
                                blnDefaultPosition[intTableX] = true;
                            }
                        }

                        // If two candidates resolve to the same paragraph, intParaCandidate keeps
                        // the later one. arrTableHeaderTracker records a linked choice but not a
                        // default one.
                        if (!blnDoThisForOcString)
                        {
                            blnHeaderPara[intTableX] = true;
                            intParaCandidate[intTableX] = intParagraphCounter;
                            if (!blnDefaultPosition[intTableX]) arrTableHeaderTracker[intParagraphCounter, 1] = intTableX;
                        }
                        else
                        {
                            if (intTableX != 0)
                            {
                                blnHeaderPara[intTableX] = true;
                                intParaCandidate[intTableX] = intParagraphCounter;
                                arrTableHeaderTracker[intParagraphCounter, 1] = intTableX;
                            }
                        }
                    }
                }

                // intTableType carries over between paragraphs in the classification loops and is
                // reset from the candidate type before each use.
                int intTableType = 0;
                bool blnKeepPara = false;
                string strExcludedText = ExcludedParagraphTexts;
                // Classification and the consistency checks run only when blnNeedBookmarks is set.
                // Otherwise the output arrays stay empty, although arrTableHeaderTracker has been
                // filled.
                if (blnNeedBookmarks)
                {
                    string strBodyTitleWords = BodyTableTitleWords;
                    string strTitleWords = TableTitleWords;
                    // strBodyFirstWord is the body reference word in the FunctionChooser 50 pass,
                    // while strFirstWord and strTrailerFirstWord serve pass 1 of the title check.
                    string strBodyFirstWord = string.Empty;
                    string strFirstWord = string.Empty;
                    string strTrailerFirstWord = string.Empty;
                    bool blnBodySame = true;
                    bool blnTrailerSame = true;
                    // blnBodyTextSame starts true and changes only in the FunctionChooser 50 pass,
                    // where it decides whether body-class headings are removed.
                    bool blnBodyTextSame = true;
                    int intTrailerPlacement = 0;
                    int intBodyPlacement = 0;
                    // Before classifying, a table candidate with more than two counted cells
                    // headed by an appendix-style word removes NOTE from the working body list and
                    // adds LongTableTitleWords to the working title list, for all headings checked
                    // in this call.
                    for (int intParagraphCounter = intDOCXParaCount; intParagraphCounter <= intMaxNumber - 2; intParagraphCounter++)
                    {
                        if (blnHeaderPara[intParagraphCounter])
                        {
                            y1 = intParaCandidate[intParagraphCounter];
                            type_of_header = headerParatype[y1];
                            if (type_of_header == 1)
                            {
                                // The table's counter is reached through the table number of the
                                // candidate's first paragraph.
                                if (arrTableRowNumber[arrTableParaType[intHeaderTrailerPosition[y1, 1]]] > 2)
                                {
                                    if (!String.IsNullOrEmpty(strTableFirstResultWord[intParagraphCounter]))
                                    {
                                        if (LongTableTitleWords.IndexOf(String.Concat(strSeparator, strTableFirstResultWord[intParagraphCounter], strSeparator)) > -1)
                                        {
                                            strBodyTitleWords = strBodyTitleWords.Replace(BodyTitleWordToRemove, string.Empty);
                                            strTitleWords += LongTableTitleWords;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // first pass checks whether the headings agree, second pass drops them when they do.
                    bool blnIsTitle = false;
                    // Pass 1 records, per group, whether the titled headings agree; pass 2 unmarks
                    // titled headings in each group that agrees, so only groups that disagree
                    // remain. The trailer group holds graphics and candidates with a graphic
                    // inside; the body group holds the rest.
                    for (int intPass = 1; intPass < 3; intPass++)
                    {
                        if (intPass == 2)
                        {
                            // Pass 2 is skipped when both groups disagree, or when both agree and
                            // the last heading examined in pass 1 was a title, since blnIsTitle
                            // still holds that last value here.
                            if (blnBodySame == blnTrailerSame)
                            {
                                if (blnIsTitle) break;
                                if (!(blnBodySame & blnTrailerSame)) break;
                            }
                        }

                        for (int intParagraphCounter = intDOCXParaCount; intParagraphCounter <= intMaxNumber - 2; intParagraphCounter++)
                        {
                            if (blnHeaderPara[intParagraphCounter])
                            {
                                y1 = intParaCandidate[intParagraphCounter];
                                type_of_header = headerParatype[y1];
                                blnIsTitle = false;
                                // The adjuster is built from the upper-cased first word only, so
                                // the title check sees that word and not the whole heading.
                                TextAdjuster objTextAdjuster = new TextAdjuster(strTableFirstResultWord[intParagraphCounter]);
                                // A graphic, a bordered candidate or a table with at most two
                                // counted cells is a title when its first word passes the working
                                // title list, or when it has no first word outside FunctionChooser
                                // 50 mode. A three-count table qualifies only with a graphic
                                // inside; larger tables are never titles.
                                if (type_of_header != 1)
                                {
                                    if (!String.IsNullOrEmpty(strTableFirstResultWord[intParagraphCounter]))
                                    {
                                        if (objTextAdjuster.CheckTitleIsReallyATable(strTitleWords)) blnIsTitle = true;
                                    }
                                    else if (!blnDoThisForOcString) blnIsTitle = true;
                                }
                                else if (!(arrTableRowNumber[arrTableParaType[intHeaderTrailerPosition[y1, 1]]] > 2))
                                {
                                    if (!String.IsNullOrEmpty(strTableFirstResultWord[intParagraphCounter]))
                                    {
                                        if (objTextAdjuster.CheckTitleIsReallyATable(strTitleWords)) blnIsTitle = true;
                                    }
                                    else if (!blnDoThisForOcString) blnIsTitle = true;
                                }
                                else if (arrTableRowNumber[arrTableParaType[intHeaderTrailerPosition[y1, 1]]] == 3)
                                {
                                    if (blnFooterPara[y1])
                                    {
                                        if (!String.IsNullOrEmpty(strTableFirstResultWord[intParagraphCounter]))
                                        {
                                            if (objTextAdjuster.CheckTitleIsReallyATable(strTitleWords)) blnIsTitle = true;
                                        }
                                        else if (!blnDoThisForOcString) blnIsTitle = true;
                                    }
                                }

                                if (blnIsTitle)
                                {
                                    if (intPass == 1)
                                    {
                                        // In FunctionChooser 50 mode, agreement means the same
                                        // first word: the first title in a group sets the
                                        // reference word, and any different word clears the
                                        // group's flag.
                                        if (blnDoThisForOcString)
                                        {
                                            if (type_of_header == 2 | blnFooterPara[y1])
                                            {
                                                if (String.IsNullOrEmpty(strTrailerFirstWord)) strTrailerFirstWord = strTableFirstResultWord[intParagraphCounter];
                                                else
                                                {
                                                    if (strTrailerFirstWord != strTableFirstResultWord[intParagraphCounter]) blnTrailerSame = false;
                                                }
                                            }
                                            else
                                            {
                                                if (String.IsNullOrEmpty(strFirstWord)) strFirstWord = strTableFirstResultWord[intParagraphCounter];
                                                else
                                                {
                                                    if (strFirstWord != strTableFirstResultWord[intParagraphCounter]) blnBodySame = false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise agreement means the same placement. The
                                            // first title sets intTrailerPlacement or
                                            // intBodyPlacement to 1 for a default position or 2
                                            // for a linked one, and a title of the other kind
                                            // clears the flag. Example: linked, linked, default in
                                            // the body group sets blnBodySame false.
                                            if (type_of_header == 2 | blnFooterPara[y1])
                                            {
                                                if (intTrailerPlacement == 0)
                                                {
                                                    if (blnDefaultPosition[intParagraphCounter]) intTrailerPlacement = 1;
                                                    else intTrailerPlacement = 2;
                                                }
                                                else
                                                {
                                                    if (blnDefaultPosition[intParagraphCounter])
                                                    {
                                                        if (intTrailerPlacement == 2) blnTrailerSame = false;
                                                    }
                                                    else
                                                    {
                                                        if (intTrailerPlacement == 1) blnTrailerSame = false;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (intBodyPlacement == 0)
                                                {
                                                    if (blnDefaultPosition[intParagraphCounter]) intBodyPlacement = 1;
                                                    else intBodyPlacement = 2;
                                                }
                                                else
                                                {
                                                    if (blnDefaultPosition[intParagraphCounter])
                                                    {
                                                        if (intBodyPlacement == 2) blnBodySame = false;
                                                    }
                                                    else
                                                    {
                                                        if (intBodyPlacement == 1) blnBodySame = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A title in a group whose flag is still true is unmarked
                                        // and is not written to the output.
                                        if (type_of_header == 2 | blnFooterPara[y1])
                                        {
                                            if (blnTrailerSame) blnHeaderPara[intParagraphCounter] = false;
                                        }
                                        else
                                        {
                                            if (blnBodySame) blnHeaderPara[intParagraphCounter] = false;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The extra FunctionChooser 50 pass classifies each remaining heading as body
                    // (1) or trailer (2), compares first words within each class while allowing
                    // continuation words, and then removes headings from classes flagged as
                    // differing.
                    if (blnDoThisForOcString)
                    {
                        strBodyFirstWord = string.Empty;
                        strTrailerFirstWord = string.Empty;
                        bool blnTrailerWordsSame = true;
                        bool blnBodyWordsSame = true;
                        for (int intPass = 1; intPass <= 2; intPass++)
                        {
                            if (intPass == 2)
                            {
                                // The second pass runs only when blnBodyTextSame or blnTrailerSame
                                // is false; blnTrailerSame may still hold its value from the first
                                // consistency loop.
                                if (!(!blnBodyTextSame | !blnTrailerSame)) break;
                            }

                            for (int intParagraphCounter = intDOCXParaCount; intParagraphCounter <= intMaxNumber - 2; intParagraphCounter++)
                            {
                                if (blnHeaderPara[intParagraphCounter])
                                {
                                    y1 = intParaCandidate[intParagraphCounter];
                                    type_of_header = headerParatype[y1];
                                    if (type_of_header == 1) intTableType = 1;
                                    else if (type_of_header == 2) intTableType = 2;
                                    else if (type_of_header == 3) intTableType = 2;
                                    bool blnTestThis45 = false;
                                    if (!String.IsNullOrEmpty(strTableFirstResultWord[intParagraphCounter]))
                                    {
                                        blnTestThis45 = true;
                                        TextAdjuster objTextAdjuster = new TextAdjuster(strTableFirstResultWord[intParagraphCounter]);
                                        // A table heading stays type 1 only when its first word
                                        // passes the body list and the table has more than three
                                        // counts, or exactly three with no graphic inside; other
                                        // tables become type 2. Non-table headings are type 2 when
                                        // their word passes the title list, else 1.
                                        if (intTableType == 1)
                                        {
                                            if (objTextAdjuster.CheckTitleIsReallyATable(strBodyTitleWords))
                                            {
                                                if (arrTableRowNumber[arrTableParaType[intHeaderTrailerPosition[y1, 1]]] > 3) intTableType = 1;
                                                else if (arrTableRowNumber[arrTableParaType[intHeaderTrailerPosition[y1, 1]]] == 3)
                                                {
                                                    if (blnFooterPara[y1]) intTableType = 2;
                                                    else intTableType = 1;
                                                }
                                                else intTableType = 2;
                                            }
                                            else intTableType = 2;
                                        }
                                        else
                                        {
                                            if (objTextAdjuster.CheckTitleIsReallyATable(strTitleWords)) intTableType = 2;
                                            else intTableType = 1;
                                        }
                                    }

                                    if (blnTestThis45)
                                    {
                                        if (intPass == 1)
                                        {
                                            if (intTableType == 2)
                                            {
                                                if (String.IsNullOrEmpty(strTrailerFirstWord)) strTrailerFirstWord = string.Copy(strTableFirstResultWord[intParagraphCounter]);
                                                else
                                                {
                                                    if (strTrailerFirstWord != strTableFirstResultWord[intParagraphCounter])
                                                    {
                                                        // A different word that is not a continuation word
                                                        // sets blnTrailerWordsSame false and blnTrailerSame
                                                        // true. A continuation word while the words have
                                                        // matched so far sets blnTrailerSame false. When
                                                        // both classes have a real mismatch, the rest of
                                                        // this pass's paragraphs are skipped.
                                                        if (ContinuationWords.IndexOf(strTableFirstResultWord[intParagraphCounter]) == -1)
                                                        {
                                                            blnTrailerWordsSame = false;
                                                            blnTrailerSame = true;
                                                            if (!blnBodyWordsSame)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (blnTrailerWordsSame)
                                                            {
                                                                strBodyFirstWord = string.Copy(strTableFirstResultWord[intParagraphCounter]);
                                                                blnTrailerSame = false;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // The body class mirrors the trailer class, using
                                                // blnBodyWordsSame and blnBodyTextSame; a
                                                // continuation word after matching words also
                                                // becomes the new reference word.
                                                if (String.IsNullOrEmpty(strBodyFirstWord)) strBodyFirstWord = string.Copy(strTableFirstResultWord[intParagraphCounter]);
                                                else
                                                {
                                                    if (strBodyFirstWord != strTableFirstResultWord[intParagraphCounter])
                                                    {
                                                        if (ContinuationWords.IndexOf(strTableFirstResultWord[intParagraphCounter]) == -1)
                                                        {
                                                            blnBodyWordsSame = false;
                                                            blnBodyTextSame = true;
                                                            if (!blnTrailerWordsSame)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (blnBodyWordsSame)
                                                            {
                                                                strBodyFirstWord = strTableFirstResultWord[intParagraphCounter];
                                                                blnBodyTextSame = false;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (intTableType == 2)
                                            {
                                                // In pass 2, a heading is unmarked when its class
                                                // flag is false.
                                                if (!blnTrailerSame) blnHeaderPara[intParagraphCounter] = false;
                                            }
                                            else
                                            {
                                                if (!blnBodyTextSame) blnHeaderPara[intParagraphCounter] = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // write the cleaned text and the heading type of the selected paragraphs.
                    for (int intParagraphCounter = 1; intParagraphCounter <= intMaxNumber; intParagraphCounter++)
                    {
                        if (blnHeaderPara[intParagraphCounter])
                        {
                            y1 = intParaCandidate[intParagraphCounter];
                            type_of_header = headerParatype[y1];
                            blnKeepPara = true;
                            // A graphics heading whose whole cleaned text is one of
                            // ExcludedParagraphTexts is not written. Paragraphs of five characters
                            // or fewer skip this check.
                            if (type_of_header == 2)
                            {
                                if (arrDocumentText[intParagraphCounter].Length > 5)
                                {
                                    TextAdjuster objTextAdjuster = new TextAdjuster(arrDocumentText[intParagraphCounter]);
                                    string strCleanText = objTextAdjuster.CleanUpParaText();
                                    if (!String.IsNullOrEmpty(strCleanText))
                                    {
                                        if (strExcludedText.IndexOf(String.Concat(ExcludedParagraphSeparator, strCleanText, ExcludedParagraphSeparator)) > -1) blnKeepPara = false;
                                    }
                                }
                            }

                            if (blnKeepPara)
                            {
                                if (type_of_header == 1) intTableType = 1;
                                else if (type_of_header == 2) intTableType = 2;
                                else if (type_of_header == 3) intTableType = 2;
                                string strText = string.Copy(arrDocumentText[intParagraphCounter]);
                                // Text longer than two characters loses its final character, the
                                // paragraph mark; shorter text is kept whole.
                                if (arrDocumentText[intParagraphCounter].Length > 2)
                                {
                                    // strip the paragraph mark and any control character before it.
                                    strText = strText.Substring(0, strText.Length - 1);
                                    // If the new last character is a control character (code below
                                    // 32), it is removed too. Example: "Table 3" followed by one
                                    // control character and the mark, nine characters in all,
                                    // becomes "Table 3".
                                    if (Convert.ToInt32(Convert.ToChar(strText.Substring(strText.Length - 1, 1))) < 32) strText = strText.Substring(0, strText.Length - 1);
                                }
                                // A leading form feed (char 12) is removed when at least two
                                // characters remain, so the stored text starts at the heading
                                // words.
                                if (strText.Length > 1)
                                {
                                    // strip a leading page break.
                                    if (Convert.ToInt32(Convert.ToChar(strText.Substring(0, 1))) == 12) strText = strText.Substring(1, strText.Length - 1);
                                }
                                // Column 0 of the string output holds the adjusted text; columns 1
                                // and 2 stay null.
                                strAdjustedText[intParagraphCounter, 0] = string.Copy(strText);

                                // The same classification as in the FunctionChooser 50 pass.
                                // Without a first word, a table heading still follows the
                                // cell-count rule and other headings keep type 2.
                                if (!String.IsNullOrEmpty(strTableFirstResultWord[intParagraphCounter]))
                                {
                                    TextAdjuster objTextAdjuster = new TextAdjuster(strTableFirstResultWord[intParagraphCounter]);
                                    if (intTableType == 1)        // body text
                                    {
                                        if (objTextAdjuster.CheckTitleIsReallyATable(strBodyTitleWords))
                                        {
                                            if (arrTableRowNumber[arrTableParaType[intHeaderTrailerPosition[y1, 1]]] > 3) intTableType = 1;
                                            else if (arrTableRowNumber[arrTableParaType[intHeaderTrailerPosition[y1, 1]]] == 3)
                                            {
                                                if (blnFooterPara[y1]) intTableType = 2;
                                                else intTableType = 1;
                                            }
                                            else
                                                intTableType = 2;
                                        }
                                        else
                                            intTableType = 2;
                                    }
                                    else
                                    {
                                        if (objTextAdjuster.CheckTitleIsReallyATable(strTitleWords)) intTableType = 2;
                                        else intTableType = 1;
                                    }
                                }
                                else if (intTableType == 1)
                                {
                                    if (arrTableRowNumber[arrTableParaType[intHeaderTrailerPosition[y1, 1]]] > 3) intTableType = 1;
                                    else if (arrTableRowNumber[arrTableParaType[intHeaderTrailerPosition[y1, 1]]] == 3)
                                    {
                                        if (blnFooterPara[y1]) intTableType = 2;
                                        else intTableType = 1;
                                    }
                                    else
                                        intTableType = 2;
                                }

                                // Column 0 of the integer output is the heading type, 1 or 2. In
                                // FunctionChooser 52 mode, column 1 is 1 for a heading placed by
                                // default, which the last check compares with linked ones.
                                parasAdjustedForTrailerTable[intParagraphCounter, 0] = intTableType;
                                if (FunctionChooser == 52)
                                {
                                    if (blnDefaultPosition[intParagraphCounter])
                                        parasAdjustedForTrailerTable[intParagraphCounter, 1] = 1;
                                }
                            }
                        }
                    }
                }

                // a heading type found only once is not reported.
                for (int y = 1; y <= 2; y++)
                {
                    int intQuickCheckArrayLength = 0;
                    for (int x = 1; x <= intMaxNumber; x++)
                    {
                        if (parasAdjustedForTrailerTable[x, 0] == y)
                            ++intQuickCheckArrayLength;
                    }
                    // A type carried by exactly one paragraph is cleared. Example: if only
                    // paragraph 40 has type 1, its entry is reset to 0, because a lone heading has
                    // nothing to disagree with.
                    if (intQuickCheckArrayLength == 1)
                    {
                        for (int x = 1; x <= intMaxNumber; x++)
                        {
                            if (parasAdjustedForTrailerTable[x, 0] == y)
                                parasAdjustedForTrailerTable[x, 0] = 0;
                        }
                    }
                }

                // bail out when nothing is inconsistent.
                for (int y = 1; y <= 2; y++)
                {
                    // In FunctionChooser 52 mode a type is kept only if it has both default and
                    // linked headings. Otherwise it is kept only if two of its headings have
                    // different first words; headings without a word are passed over until a
                    // reference word is found. Example: TABLE, TABLE, FIGURE keeps the type, while
                    // TABLE, TABLE clears it.
                    int intStringA1Length = 0;
                    int intStringA2Length = 0;
                    string strStringates = string.Empty;
                    for (int x = 1; x <= intMaxNumber; x++)
                    {
                        if (FunctionChooser == 52)
                        {
                            if (parasAdjustedForTrailerTable[x, 0] == y)
                            {
                                if (parasAdjustedForTrailerTable[x, 1] == 1)
                                    ++intStringA1Length;
                                else
                                    ++intStringA2Length;
                            }
                        }
                        else
                        {
                            if (parasAdjustedForTrailerTable[x, 0] == y)
                            {
                                if (String.IsNullOrEmpty(strStringates))
                                {
                                    if (!String.IsNullOrEmpty(strTableFirstResultWord[x])) strStringates = string.Copy(strTableFirstResultWord[x]);
                                }
                                else if (strTableFirstResultWord[x] != strStringates)
                                {
                                    ++intStringA1Length;
                                    ++intStringA2Length;
                                    break;
                                }
                            }
                        }
                    }

                    // A zero in either count means the type shows no inconsistency, so every
                    // heading of that type is cleared from column 0.
                    if (intStringA1Length == 0 | intStringA2Length == 0)
                    {
                        for (int x = 1; x <= intMaxNumber; x++)
                        {
                            if (parasAdjustedForTrailerTable[x, 0] == y)
                                parasAdjustedForTrailerTable[x, 0] = 0;
                        }
                    }
                }
            }
            #endregion

            // write the output.
            arrInt = parasAdjustedForTrailerTable;
            // The ref arrays are replaced by these arrays, each with intMaxNumber + 1 rows and 3
            // columns, rather than filled in place.
            arrString = strAdjustedText;

            // Results travel only through the ref arrays, arrLngInABorder and
            // arrTableHeaderTracker; the return value carries nothing.
            return string.Empty;
        }

        /// <summary>
        /// Returns an empty string for every location, draft and result, so this test supplies no
        /// replacement text.
        /// </summary>
        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            return string.Empty;
        }

        #endregion Public Methods and Operators
    }
}
