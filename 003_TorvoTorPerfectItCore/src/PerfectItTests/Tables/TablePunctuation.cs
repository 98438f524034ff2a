/*
 * Works out, for each table in a document, which cells' punctuation differs from the kind used by
 * most of their row, column or block, and marks those cells for a fix. GetInitialList takes
 * parallel per-entry arrays and processes them in phases. It groups entries into tables, gives
 * each entry a category code and tidies cells made of several entries. It then picks a row-wise or
 * column-wise reading per table and writes each checked entry's text, label, its own value, its
 * group's chosen value and a fix marker into two ref result arrays. The overrides build the fix
 * text, the option button labels and a summary sentence from an ITextResult. The progress event is
 * raised at the start of each phase and once per step within it.
 */
using System;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Tables
{
	public partial class TablePunctuation : PerfectItTest
	{
		/// <summary>
		/// Only hands the TablePunc test type to the PerfectItTest base constructor; the body sets
		/// nothing.
		/// </summary>
		public TablePunctuation() : base(TorvoTor.PerfectIt.Core.Configuration.TestTypes.TablePunc)
		{

		}

        /// <summary>
        /// GetInitialList raises this at the start of each phase with a zero count, the phase's
        /// step total and 20. It then raises it with a count of 1 once per step. Every raise is
        /// guarded by a null check, so running with no subscriber is allowed.
        /// </summary>
        public event ProgressUpdateHandler OnProgressUpdated;

        /// <summary>
        /// All four values default to 0, so a raise can pass only its leading arguments.
        /// </summary>
        public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);

        /// <summary>
        /// Builds per-entry results and returns them through arrString and arrInt; the returned
        /// string is always empty. Every input array is indexed by entry number, with real entries
        /// at 1 to ArrExpected.Length - 2 and index 0 read as a blank entry before the first. The
        /// result arrays are replaced only when intNumberOfTablesInDoc is above 0; otherwise the
        /// caller's arrays come back untouched. The phases must stay in their order, because each
        /// one reads the codes that the earlier ones wrote into arrPunctuation.
        /// </summary>
        public string GetInitialList(ref string[,] arrString, ref int[,] arrInt, int[] ArrExpected, string[] arrDocumentText, int[] lngRangeCountWords,
              int[] ArrPunctuationType, bool[] blnNumeric, int[] arrColumnNumber, int[] arrRowNumber, int[] arrPlaceInTable, string[] arrStringFirstWords,
              int intNumberOfTablesInDoc)
         {
             // Calculates the initial list of errors
             int[] arrExpandedArrExpected = new int[ArrExpected.Length];

             // Populate an array of corresponding Table Expectation types, combining most types
             for (int i = 1; i <= ArrExpected.GetUpperBound(0); ++i)
             {
                 // Folds expectation codes 36 to 40 into 9 and 41 into 12, so the later blank-cell
                 // and checked-entry tests need only one value each. For example, 38 becomes 9 and
                 // 41 becomes 12. Index 0 is skipped by the loop and stays 0. The raw ArrExpected
                 // is still read wherever the separate 36 to 40 values matter, as in the block
                 // passes.
                 if ((ArrExpected[i] >= 36 & ArrExpected[i] <= 40))
                     arrExpandedArrExpected[i] = 9;
                 else if (ArrExpected[i] == 41)
                     arrExpandedArrExpected[i] = 12;
                 else
                     arrExpandedArrExpected[i] = ArrExpected[i];
             }

             // The list of Punctuation Symbols
             PunctuationSigns pSigns = new PunctuationSigns();
             string[] arrPunctuationSigns = pSigns.PunctuationSymbols(false);
             // Collects, per table, the text of every cell with pstrStringEndingMarker on both
             // sides. Index 0 takes the text of any in-table entry met before the first table
             // starts.
             string[] arrColumnHeadingCopy = new string[intNumberOfTablesInDoc + 1];
             // Set for a table when any cell after its first cell has blnNumeric set. In the
             // direction decision it lets the code 1 group be tried; without it that group is
             // skipped.
             bool[] arrTableHasValidNumbers = new bool[intNumberOfTablesInDoc + 1];
             // Per table, [t,1] records a blank entry (folded code 9) in row 1 past the first
             // column, and [t,2] a blank entry in column 1 below the first row. Index 0 of the
             // second dimension is never used.
             bool[,] arrContainsBlankData = new bool[intNumberOfTablesInDoc + 1, 3];
             // Per table, [t,1] holds the entry index of the table's first cell and [t,2] the
             // index of its last entry. Every later per-table loop runs over this inclusive range.
             int[,] arrStartMidAndEndOfTable = new int[intNumberOfTablesInDoc + 1, 3];
             // Per table, [t,1] ends up as the highest row number and [t,2] as the highest column
             // number seen among its cells. These two values size the line records and the
             // direction tests.
             int[,] multiArrayInt = new int[intNumberOfTablesInDoc + 1, 3];

             // Second-index positions into arrStartMidAndEndOfTable; position 0 is never written.
             const int lStartOfTable = 1;
             const int lEndOfTable = 2;
             // The values 1 and 2 select the second index of arrContainsBlankData and
             // multiArrayInt. They are stored again as the reading direction in column 1 of the
             // line records.
             int lColumnHeadingSection = 1;
             int lFirstRowSection = 2;
             // Set when any entry, including index 0, has expectation code 16. The block pass uses
             // it to choose a look-ahead of 6 entries instead of 4.
             bool blnGridMonthEntries = false;
             for (int lEntryCounter = 0; lEntryCounter < ArrExpected.Length; ++lEntryCounter)
             {
                 if (ArrExpected[lEntryCounter] == 16)
                 {
                     blnGridMonthEntries = true;
                     break;
                 }
             }

             // With no tables declared, none of the phases run and the ref arrays are left as the
             // caller passed them.
             if ((intNumberOfTablesInDoc > 0))
             {
                 // Collate by Table and Row
                 int lMaxEntries = (ArrExpected.Length - 2);

                 // Exclude the generic dummy before and after values
                 int[] arrDetailedLength = new int[lMaxEntries + 1];
                 // arrCellPlace gives each entry a place code: 0 outside a table, 1 inside one and
                 // 2 for a table's first cell. It is 3 for a table's last entry and 4 for an entry
                 // whose arrPlaceInTable is above 1, which is also flagged in blnEntryIsFootnote.
                 // arrTableForCell stores each cell's table number, and arrPunctuation holds each
                 // entry's category code, which later phases rewrite.
                 int[] arrCellPlace = new int[lMaxEntries + 1];
                 int[] arrTableForCell = new int[lMaxEntries + 1];
                 int[] arrPunctuation = new int[lMaxEntries + 1];
                 bool[] blnEntryIsFootnote = new bool[lMaxEntries + 1];

                 // Tables are numbered from 1 in entry order as their first cells are found.
                 int lTabNoCount = 0;
                 if (OnProgressUpdated != null)
                     OnProgressUpdated(0, lMaxEntries, 20, 0);

                 // Collation pass that walks entries in ascending order, finds where tables start
                 // and end, and fills the per-table summaries. It reads the previous entry's place
                 // code, so the order matters. At entry 1 the look-back reads index 0, which is 0,
                 // so a table can begin at the very first entry.
                 for (int loopcollateTable = 1; loopcollateTable <= lMaxEntries; ++loopcollateTable)
                 {
                     if (OnProgressUpdated != null)
                         OnProgressUpdated(1, 0, 0, 0);

                     bool blnNewTable = false;
                     if (arrPlaceInTable[loopcollateTable] > 0)
                     {
                         if (arrPlaceInTable[loopcollateTable] == 1)
                         {
                             // A null or empty text leaves the size value at 0. The classification
                             // pass later compares that value with 3.
                             if (!string.IsNullOrEmpty(arrDocumentText[loopcollateTable]))
                             {
                                 string strTextLine2 = string.Copy(arrDocumentText[loopcollateTable]);
                                 TextAdjuster clFixTextLine2 = new TextAdjuster(strTextLine2);
                                 arrDetailedLength[loopcollateTable] = clFixTextLine2.GetParaSize(0);
                             }
                             arrCellPlace[loopcollateTable] = 1;
                             // A new table starts only at a cell in row 1 or less and column 1 or
                             // less whose previous entry has place 0 and is not flagged as a
                             // footnote. For example, if entry 5 is outside any table and entry 6
                             // sits at row 1, column 1, entry 6 gets place 2 and becomes the next
                             // table's start. Every other cell joins the current table.
                             if (!(arrRowNumber[loopcollateTable] > 1))
                             {
                                 if (!(arrColumnNumber[loopcollateTable] > 1))
                                 {
                                     if (arrCellPlace[loopcollateTable - 1] == 0)
                                     {
                                         if (!blnEntryIsFootnote[loopcollateTable - 1])
                                         {
                                             arrCellPlace[loopcollateTable] = 2;
                                             blnNewTable = true;
                                         }
                                     }
                                 }
                             }
                             if (blnNewTable)
                             {
                                 ++lTabNoCount;
                                 arrStartMidAndEndOfTable[lTabNoCount, lStartOfTable] = loopcollateTable;
                             }
                             else
                             {
                                 // Only cells after the first set the blank flags. A folded code 9
                                 // in row 1 past column 1 marks the heading row, and one in column
                                 // 1 below row 1 marks the first column. The first cell also never
                                 // sets the numeric flag.
                                 if (arrRowNumber[loopcollateTable] == 1)
                                 {
                                     if (arrColumnNumber[loopcollateTable] > 1)
                                     {
                                         if (arrExpandedArrExpected[loopcollateTable] == 9)
                                             arrContainsBlankData[lTabNoCount, lColumnHeadingSection] = true;
                                     }
                                 }
                                 else if (arrColumnNumber[loopcollateTable] == 1)
                                 {
                                     if (arrRowNumber[loopcollateTable] > 1)
                                     {
                                         if (arrExpandedArrExpected[loopcollateTable] == 9)
                                             arrContainsBlankData[lTabNoCount, lFirstRowSection] = true;
                                     }
                                 }
                                 if (blnNumeric[loopcollateTable])
                                     arrTableHasValidNumbers[lTabNoCount] = true;
                             }

                             // Every cell, the first included, gets the current table number,
                             // widens the table's highest row and column, and appends its text.
                             arrTableForCell[loopcollateTable] = lTabNoCount;
                             if (arrRowNumber[loopcollateTable] > multiArrayInt[lTabNoCount, lColumnHeadingSection])
                                 multiArrayInt[lTabNoCount, lColumnHeadingSection] = arrRowNumber[loopcollateTable];
                             if (arrColumnNumber[loopcollateTable] > multiArrayInt[lTabNoCount, lFirstRowSection])
                                 multiArrayInt[lTabNoCount, lFirstRowSection] = arrColumnNumber[loopcollateTable];
                             // Adding a null string in C# gives the other operand, so the first
                             // append starts from the marker.
                             arrColumnHeadingCopy[lTabNoCount] = arrColumnHeadingCopy[lTabNoCount] + pstrStringEndingMarker + arrDocumentText[loopcollateTable] + pstrStringEndingMarker;
                         }
                         else
                         {
                             // Entries with a place in table above 1 count as table entries (place
                             // 4) for later passes. They get no table number, size or text here,
                             // and because their place is not 0 the entry after them cannot start
                             // a new table.
                             arrCellPlace[loopcollateTable] = 4;
                             blnEntryIsFootnote[loopcollateTable] = true;
                         }
                     }
                     else
                     {
                         // An entry outside tables closes the table the previous entry belonged
                         // to. If that previous entry has code 16, the end moves one entry further
                         // back. For example, with entry 20 in a cell, entry 21 coded 16 and entry
                         // 22 outside, the table ends at 20 and entry 20 gets place 3.
                         arrCellPlace[loopcollateTable] = 0;
                         if (loopcollateTable > 1)
                         {
                             // In a run of non-table entries only the first one finds a table
                             // entry before it; the rest change nothing.
                             if (arrCellPlace[loopcollateTable - 1] > 0)
                             {
                                 if (ArrExpected[loopcollateTable - 1] == 16)
                                 {
                                     arrStartMidAndEndOfTable[lTabNoCount, lEndOfTable] = loopcollateTable - 2;
                                     arrCellPlace[loopcollateTable - 2] = 3;
                                 }
                                 else
                                 {
                                     arrStartMidAndEndOfTable[lTabNoCount, lEndOfTable] = loopcollateTable - 1;
                                     arrCellPlace[loopcollateTable - 1] = 3;
                                 }
                             }
                         }
                     }
                 }
                 // The given table count drops to the number found when that number is not larger.
                 // If more tables were found than were given, the given count stays and the
                 // per-table loops below stop at it.
                 if (!(lTabNoCount > intNumberOfTablesInDoc))
                     intNumberOfTablesInDoc = lTabNoCount;

                 if (OnProgressUpdated != null)
                     OnProgressUpdated(0, lMaxEntries, 20, 0);

                 // Keeps its value across all line scans; it is only written and compared for code
                 // 4 entries.
                 string strHeadingCopy = string.Empty;
                 // Classification pass that gives each table entry a category code from its word
                 // count, text length, numeric flag, punctuation type and size value. The codes it
                 // produces are 0, 1, 2, 3, 4, 6, 8, 9 and 10. Code 12 is only added later by the
                 // cell tidy pass.
                 for (int countercellvalue = 1; countercellvalue <= lMaxEntries; ++countercellvalue)
                 {
                     if (OnProgressUpdated != null)
                         OnProgressUpdated(1, 0, 0, 0);

                     int intNumberCondition = 0;
                     if (arrCellPlace[countercellvalue] > 0)
                     {
                         if (arrPunctuation[countercellvalue] != 12)
                         {
                             int lWordCount = lngRangeCountWords[countercellvalue];
                             string strText = string.Empty;
                             int lTextLength = 0;
                             if (!string.IsNullOrEmpty(arrDocumentText[countercellvalue]))
                             {
                                 strText = string.Copy(arrDocumentText[countercellvalue]);
                                 lTextLength = strText.Length;
                             }
                             // Set for short multi-word text. Two or three words always set it,
                             // four words set it under 14 characters, and five words set it under
                             // 15 characters when the punctuation type is at least 1 and not 11.
                             // Six or more words set it only under 8 characters. For example, four
                             // words in 12 characters sets it, while four words in 20 characters
                             // does not.
                             bool blnLongPhaseOrSentence = false;
                             if (lWordCount > 1)
                             {
                                 if (lWordCount < 5)
                                 {
                                     // Four words or less
                                     if (lTextLength < 14)
                                         blnLongPhaseOrSentence = true;
                                     else if (lWordCount < 4)
                                         blnLongPhaseOrSentence = true;
                                 }
                                 // 5 words
                                 else if (lWordCount == 5)
                                 {
                                     if (!(ArrPunctuationType[countercellvalue] < 1))
                                     {
                                         if (!(ArrPunctuationType[countercellvalue] == 11))
                                         {
                                             if (lTextLength < 15)
                                                 blnLongPhaseOrSentence = true;
                                             // This check is redundant
                                             else if (lWordCount < 5)
                                                 blnLongPhaseOrSentence = true;
                                         }
                                     }
                                 }
                                 // More than 5 words
                                 else if (lTextLength < 8)
                                     blnLongPhaseOrSentence = true;
                             }

                             // The first matching rule wins. Numeric entries get 1 and single-word
                             // or empty entries get 0. Short text gets 4 for type 11 over 3
                             // characters, 0 for type 11 otherwise, else 2. A size value of 3
                             // gives 10 for type 11 and 6 otherwise. Types 2 to 7 give 3, and
                             // anything left gets 9 when its first or last word is numeric and 8
                             // otherwise.
                             if (blnNumeric[countercellvalue])
                                 intNumberCondition = 1;
                             else if (lWordCount < 2)
                                 intNumberCondition = 0;
                             else if (blnLongPhaseOrSentence)
                             {
                                 if (ArrPunctuationType[countercellvalue] == 11)
                                 {
                                     if (lTextLength > 3)
                                         intNumberCondition = 4;
                                     else
                                         intNumberCondition = 0;
                                 }
                                 else
                                     intNumberCondition = 2;
                             }
                             else if (arrDetailedLength[countercellvalue] == 3)
                             {
                                 if (!(ArrPunctuationType[countercellvalue] == 11))
                                     intNumberCondition = 6;
                                 else
                                     intNumberCondition = 10;
                             }
                             else if (ArrPunctuationType[countercellvalue] == 2)
                                 intNumberCondition = 3;
                             else if (ArrPunctuationType[countercellvalue] > 2 & ArrPunctuationType[countercellvalue] < 8)
                                 intNumberCondition = 3;
                             else
                             {
                                 // Check the first word of the contents. If it is a number, then everything is a number
                                 TextAdjuster clFixTextLine2 = new TextAdjuster(arrStringFirstWords[countercellvalue]);
                                 // The first word is taken from arrStringFirstWords, while the
                                 // last word comes from splitting strText.
                                 if (clFixTextLine2.IsNumeric())
                                     intNumberCondition = 9;
                                 else
                                 {
                                     // Check the last word of the contents. If it is a number, then everything is a number
                                     string[] tempStrLine2 = strText.Split(new char[0]);
                                     clFixTextLine2 = new TextAdjuster(tempStrLine2[tempStrLine2.GetUpperBound(0)]);
                                     if (clFixTextLine2.IsNumeric())
                                         intNumberCondition = 9;
                                     else
                                         intNumberCondition = 8;
                                 }
                             }
                             arrPunctuation[countercellvalue] = intNumberCondition;
                         }
                     }
                 }
                 if (OnProgressUpdated != null)
                     OnProgressUpdated(0, lMaxEntries, 20, 0);

                 // Cell tidy pass. It stops at the last entry of each cell made of several
                 // consecutive entries, meaning an entry with the same row and column as the one
                 // before it and a different row or column from the one after. Stopping at
                 // lMaxEntries - 2 keeps the read of loopArrange + 1 within the real entries.
                 for (int loopArrange = 2; loopArrange <= lMaxEntries - 2; ++loopArrange)
                 {
                     if (OnProgressUpdated != null)
                         OnProgressUpdated(1, 0, 0, 0);

                     if (arrCellPlace[loopArrange] > 0)
                     {
                         if (arrColumnNumber[loopArrange] == arrColumnNumber[loopArrange - 1])
                         {
                             if (arrRowNumber[loopArrange] == arrRowNumber[loopArrange - 1])
                             {
                                 if ((arrColumnNumber[loopArrange] != arrColumnNumber[loopArrange + 1]) | (arrRowNumber[loopArrange] != arrRowNumber[loopArrange + 1]))
                                 {
                                     // Goes up the list backwards through the entries of the same cell
                                     int emptyCellCounter = 0;
                                     // Walks backward from the cell's last entry while entries
                                     // keep the same row and column, so that at most one entry per
                                     // cell keeps a text code. Entries with expectation 17 are
                                     // passed over without being counted or changed.
                                     int plcCheck = arrRowNumber[loopArrange];
                                     int pclCheck = arrColumnNumber[loopArrange];
                                     for (int loopBackSearch = 0; loopBackSearch <= loopArrange; ++loopBackSearch)
                                     {
                                         int bkFinder = loopArrange - loopBackSearch;
                                         if (arrColumnNumber[bkFinder] == pclCheck & arrRowNumber[bkFinder] == plcCheck)
                                         {
                                             if (ArrExpected[bkFinder] != 17)
                                             {
                                                 // When the cell's entries all have codes 2, 3, 6, 8
                                                 // or 10, the last entry keeps its code and every
                                                 // earlier one becomes 12. For example, a cell at
                                                 // entries 10, 11 and 12 coded 3, 8 and 2 ends as 12,
                                                 // 12 and 2.
                                                 if (arrPunctuation[bkFinder] == 3 |
                                                     arrPunctuation[bkFinder] == 8 |
                                                     arrPunctuation[bkFinder] == 2 |
                                                     arrPunctuation[bkFinder] == 10 |
                                                     arrPunctuation[bkFinder] == 6)
                                                 {
                                                     ++emptyCellCounter;
                                                     if (emptyCellCounter > 1)
                                                         arrPunctuation[bkFinder] = 12;
                                                 }
                                                 else if (arrPunctuation[bkFinder] == 0)
                                                 {
                                                     // A code 0 entry turns every earlier entry of the
                                                     // cell into 12, starting one before the cell's last
                                                     // entry. The last entry keeps its code, and the
                                                     // backward walk then carries on.
                                                     for (int loopNextEmpty = 1; loopNextEmpty <= loopArrange; ++loopNextEmpty)
                                                     {
                                                         int emFix = loopArrange - loopNextEmpty;
                                                         if (arrColumnNumber[emFix] == pclCheck & arrRowNumber[emFix] == plcCheck)
                                                             arrPunctuation[emFix] = 12;
                                                         else
                                                             break;
                                                     }
                                                 }
                                                 else
                                                 {
                                                     // Any other code (1, 4, 9 or an earlier 12) turns
                                                     // the whole cell, its last entry included, into 12
                                                     // and ends the walk.
                                                     for (int loopRemainder = 0; loopRemainder <= loopArrange; ++loopRemainder)
                                                     {
                                                         int remFinder = loopArrange - loopRemainder;
                                                         if (arrColumnNumber[remFinder] == pclCheck & arrRowNumber[remFinder] == plcCheck)
                                                             arrPunctuation[remFinder] = 12;
                                                         else
                                                             break;
                                                     }
                                                     break;
                                                 }
                                             }

                                             // The walk stops at the eighth entry back or at the
                                             // sixth counted entry, and then turns the whole cell
                                             // into 12.
                                             if (loopBackSearch == 7 | emptyCellCounter == 6)
                                             {
                                                 for (int loopGoBack = 0; loopGoBack <= loopArrange; ++loopGoBack)
                                                 {
                                                     int prefix = loopArrange - loopGoBack;
                                                     if (arrColumnNumber[prefix] == pclCheck & arrRowNumber[prefix] == plcCheck)
                                                         arrPunctuation[prefix] = 12;
                                                     else
                                                         break;
                                                 }
                                                 break;
                                             }
                                         }
                                         else
                                             break;
                                     }
                                 }
                             }
                         }
                     }
                 }

                 // For one table at a time, per column c: [c,1] counts entries coded 3 or 8, [c,2]
                 // entries coded 6 or 10 and [c,3] blank entries (folded code 9).
                 int[,] arrRowColProp;
                 int pclFind = 1;
                 int plcFind = 2;
                 int lCountEmptyCell = 3;

                 arrRowColProp = new int[intNumberOfTablesInDoc + 1, 6];
                 // Orientation repair pass for tables with more than 4 rows. When one kind
                 // strongly dominates a column, entries of the other kind are swapped to the
                 // matching code. The count array is created anew for each such table and sized to
                 // its highest column, so counts never carry over between tables.
                 for (int tableCounter = 1; tableCounter <= intNumberOfTablesInDoc; ++tableCounter)
                 {
                     bool blnContinueAnalysingArray = false;
                     if (multiArrayInt[tableCounter, lColumnHeadingSection] > 4)
                     {
                         blnContinueAnalysingArray = true;
                         // Create a new array that is big enough that there will be no truncation loss
                         arrRowColProp = new int[multiArrayInt[tableCounter, lFirstRowSection] + 1, 6];

                         // Every entry counts, so a cell made of several entries adds several to
                         // its column.
                         for (int j = arrStartMidAndEndOfTable[tableCounter, lStartOfTable]; j <= arrStartMidAndEndOfTable[tableCounter, lEndOfTable]; ++j)
                         {
                             if (arrExpandedArrExpected[j] == 9)
                                 ++arrRowColProp[arrColumnNumber[j], lCountEmptyCell];
                             else if (arrPunctuation[j] == 3)
                                 ++arrRowColProp[arrColumnNumber[j], pclFind];
                             else if (arrPunctuation[j] == 8)
                                 ++arrRowColProp[arrColumnNumber[j], pclFind];
                             else if (arrPunctuation[j] == 6)
                                 ++arrRowColProp[arrColumnNumber[j], plcFind];
                             else if (arrPunctuation[j] == 10)
                                 ++arrRowColProp[arrColumnNumber[j], plcFind];
                         }
                     }
                     else
                         blnContinueAnalysingArray = false;

                     if (blnContinueAnalysingArray)
                     {
                         for (int j = 1; j <= multiArrayInt[tableCounter, lFirstRowSection]; ++j)
                         {
                             int blnColumnValidation = 0;
                             // propRatio is the row count less the blanks in column j. A target is
                             // chosen only when neither kind fills it exactly and one kind is over
                             // 80 percent by integer division. For example, 10 rows, no blanks and
                             // 9 entries coded 3 or 8 give 900 / 10 = 90. That makes entries coded
                             // 6 or 10 the targets (blnColumnValidation = 2).
                             int propRatio = multiArrayInt[tableCounter, lColumnHeadingSection] - arrRowColProp[j, lCountEmptyCell];
                             if (!(propRatio == arrRowColProp[j, pclFind]))
                             {
                                 if (!(propRatio == arrRowColProp[j, plcFind]))
                                 {
                                     if (propRatio != 0)
                                     {
                                         if (((arrRowColProp[j, pclFind] * 100) / propRatio) > 80)
                                             blnColumnValidation = plcFind;
                                         else if (((arrRowColProp[j, plcFind] * 100) / propRatio) > 80)
                                             blnColumnValidation = pclFind;
                                     }
                                 }
                             }

                             // Each non-blank entry of column j with the targeted kind is swapped:
                             // 3 and 6 trade places, as do 8 and 10. The swap is skipped when
                             // another non-blank entry anywhere in the same row already has that
                             // entry's exact code.
                             if (blnColumnValidation != 0)
                             {
                                 for (int cellLoop = arrStartMidAndEndOfTable[tableCounter, lStartOfTable]; cellLoop <= arrStartMidAndEndOfTable[tableCounter, lEndOfTable]; ++cellLoop)
                                 {
                                     if (j == arrColumnNumber[cellLoop])
                                     {
                                         // blnContinueAnalysingArray is reused here as a per-entry
                                         // swap flag. Blank entries are never swapped.
                                         if (arrExpandedArrExpected[cellLoop] != 9)
                                         {
                                             blnContinueAnalysingArray = false;
                                             if (arrPunctuation[cellLoop] == 3)
                                             {
                                                 if (blnColumnValidation == pclFind)
                                                     blnContinueAnalysingArray = true;
                                             }
                                             else if (arrPunctuation[cellLoop] == 8)
                                             {
                                                 if (blnColumnValidation == pclFind)
                                                     blnContinueAnalysingArray = true;
                                             }
                                             else if (arrPunctuation[cellLoop] == 6)
                                             {
                                                 if (blnColumnValidation == plcFind)
                                                     blnContinueAnalysingArray = true;
                                             }
                                             else if (arrPunctuation[cellLoop] == 10)
                                             {
                                                 if (blnColumnValidation == plcFind)
                                                     blnContinueAnalysingArray = true;
                                             }

                                             if (blnContinueAnalysingArray)
                                             {
                                                 int loopCheckedCell = cellLoop;
                                                 int chkTrow = arrRowNumber[loopCheckedCell];
                                                 // The row search compares current codes, so a swap
                                                 // made for an earlier column can block a swap in
                                                 // this one.
                                                 for (int multiCheck = arrStartMidAndEndOfTable[tableCounter, lStartOfTable]; multiCheck <= arrStartMidAndEndOfTable[tableCounter, lEndOfTable]; ++multiCheck)
                                                 {
                                                     if (chkTrow == arrRowNumber[multiCheck])
                                                     {
                                                         if (multiCheck != loopCheckedCell)
                                                         {
                                                             if (arrExpandedArrExpected[multiCheck] != 9)
                                                             {
                                                                 if (arrPunctuation[multiCheck] == arrPunctuation[loopCheckedCell])
                                                                 {
                                                                     blnContinueAnalysingArray = false;
                                                                     break;
                                                                 }
                                                             }
                                                         }
                                                     }
                                                 }
                                                 if (blnContinueAnalysingArray)
                                                 {
                                                     if (arrPunctuation[cellLoop] == 3)
                                                         arrPunctuation[cellLoop] = 6;
                                                     else if (arrPunctuation[cellLoop] == 8)
                                                         arrPunctuation[cellLoop] = 10;
                                                     else if (arrPunctuation[cellLoop] == 6)
                                                         arrPunctuation[cellLoop] = 3;
                                                     else if (arrPunctuation[cellLoop] == 10)
                                                         arrPunctuation[cellLoop] = 8;
                                                 }
                                             }
                                         }
                                     }
                                 }
                             }
                         }
                     }
                 }

                 // nonEmptyArray holds the reading direction per table: true checks along rows and
                 // false checks down columns. A table that matches none of the rules below stays
                 // false.
                 bool[] nonEmptyArray = new bool[intNumberOfTablesInDoc + 1];
                 if (OnProgressUpdated != null)
                     OnProgressUpdated(0, intNumberOfTablesInDoc, 20, 0);

                 for (int tabCounter = 1; tabCounter <= intNumberOfTablesInDoc; ++tabCounter)
                 {
                     if (OnProgressUpdated != null)
                         OnProgressUpdated(1, 0, 0, 0);

                     bool blnContinueCheck = false;
                     // Single-row tables read along the row; otherwise single-column tables read
                     // down the column. blnContinueCheck marks the direction as settled, so later
                     // rules run only while it is false.
                     if (multiArrayInt[tabCounter, lColumnHeadingSection] == 1)
                     {
                         blnContinueCheck = true;
                         nonEmptyArray[tabCounter] = true;
                     }
                     else if (multiArrayInt[tabCounter, lFirstRowSection] == 1)
                     {
                         blnContinueCheck = true;
                         nonEmptyArray[tabCounter] = false;
                     }

                     if (!blnContinueCheck)
                     {
                         // Blanks in just one of the two edge places decide the direction. Blanks
                         // only in the first column give columns with at most 2 columns and rows
                         // otherwise. Blanks only in the heading row give rows with at most 2 rows
                         // and columns otherwise. Blanks in both places fall through to the code
                         // groups.
                         if (arrContainsBlankData[tabCounter, lFirstRowSection])
                         {
                             if (!arrContainsBlankData[tabCounter, lColumnHeadingSection])
                             {
                                 blnContinueCheck = true;
                                 if (!(multiArrayInt[tabCounter, lFirstRowSection] > 2))
                                     nonEmptyArray[tabCounter] = false;
                                 else
                                     nonEmptyArray[tabCounter] = true;
                             }
                         }
                         else if (arrContainsBlankData[tabCounter, lColumnHeadingSection])
                         {
                             blnContinueCheck = true;
                             if (!(multiArrayInt[tabCounter, lColumnHeadingSection] > 2))
                                 nonEmptyArray[tabCounter] = true;
                             else
                                 nonEmptyArray[tabCounter] = false;
                         }
                     }

                     if (!blnContinueCheck)
                     {
                         // Four code groups are tried in order: {1}, which is tried only if the
                         // table has numeric cells, then {4}, {2, 3, 8} and {6, 10, 12}. For each
                         // entry of the current group, a full agreeing column gives columns and a
                         // full agreeing row gives rows. The first entry that finds agreement ends
                         // the search for the table.
                         for (int loopCheck = 1; loopCheck <= 4; ++loopCheck)
                         {
                             bool blnContinue = false;
                             if (loopCheck == 1)
                             {
                                 if (arrTableHasValidNumbers[tabCounter])
                                     blnContinue = true;
                             }
                             else
                                 blnContinue = true;

                             if (blnContinue)
                             {
                                 bool blnRowMatch = false;
                                 bool blnColumnMatch = false;
                                 for (int loopCell = arrStartMidAndEndOfTable[tabCounter, lStartOfTable]; loopCell <= arrStartMidAndEndOfTable[tabCounter, lEndOfTable]; ++loopCell)
                                 {
                                     blnContinue = false;
                                     if (loopCheck == 1)
                                     {
                                         if (arrPunctuation[loopCell] == 1)
                                             blnContinue = true;
                                     }
                                     else if (loopCheck == 2)
                                     {
                                         if (arrPunctuation[loopCell] == 4)
                                             blnContinue = true;
                                     }
                                     else if (loopCheck == 3)
                                     {
                                         if (arrPunctuation[loopCell] == 3 | arrPunctuation[loopCell] == 8 | arrPunctuation[loopCell] == 2)
                                             blnContinue = true;
                                     }
                                     else if (loopCheck == 4)
                                     {
                                         if (arrPunctuation[loopCell] == 12 | arrPunctuation[loopCell] == 6 | arrPunctuation[loopCell] == 10)
                                             blnContinue = true;
                                     }

                                     if (blnContinue)
                                     {
                                         // Entries in row 2 past column 1 test their column;
                                         // otherwise entries in column 2 below row 1 test their
                                         // row. An entry at row 2, column 2 therefore tests only
                                         // its column.
                                         if (arrRowNumber[loopCell] == 2)
                                         {
                                             if (arrColumnNumber[loopCell] > 1)
                                             {
                                                 // Compares with every other entry of the same column
                                                 // below row 1. One mismatch clears the match and
                                                 // stops, so a column with no other such entries
                                                 // gives no match.
                                                 for (int loopItem = arrStartMidAndEndOfTable[tabCounter, lStartOfTable]; loopItem <= arrStartMidAndEndOfTable[tabCounter, lEndOfTable]; ++loopItem)
                                                 {
                                                     if (arrColumnNumber[loopItem] == arrColumnNumber[loopCell])
                                                     {
                                                         if (arrRowNumber[loopItem] > 1)
                                                         {
                                                             if (loopItem != loopCell)
                                                             {
                                                                 bool blnSameType = false;
                                                                 if (loopCheck == 1)
                                                                     blnSameType = arrPunctuation[loopItem] == 1;
                                                                 else if (loopCheck == 2)
                                                                     blnSameType = arrPunctuation[loopItem] == 4;
                                                                 else if (loopCheck == 3)
                                                                     blnSameType = arrPunctuation[loopItem] == 3 | arrPunctuation[loopItem] == 8 | arrPunctuation[loopItem] == 2;
                                                                 else if (loopCheck == 4)
                                                                     blnSameType = arrPunctuation[loopItem] == 12 | arrPunctuation[loopItem] == 6 | arrPunctuation[loopItem] == 10;

                                                                 if (blnSameType)
                                                                     blnColumnMatch = true;
                                                                 else
                                                                 {
                                                                     blnColumnMatch = false;
                                                                     break;
                                                                 }
                                                             }
                                                         }
                                                     }
                                                 }
                                             }
                                         }
                                         else if (arrColumnNumber[loopCell] == 2)
                                         {
                                             if (arrRowNumber[loopCell] > 1)
                                             {
                                                 // Compares with every other entry of the same row
                                                 // past column 1, with the same stop on the first
                                                 // mismatch.
                                                 for (int loopItem = arrStartMidAndEndOfTable[tabCounter, lStartOfTable]; loopItem <= arrStartMidAndEndOfTable[tabCounter, lEndOfTable]; ++loopItem)
                                                 {
                                                     if (arrRowNumber[loopItem] == arrRowNumber[loopCell])
                                                     {
                                                         if (arrColumnNumber[loopItem] > 1)
                                                         {
                                                             if (loopItem != loopCell)
                                                             {
                                                                 bool blnSameType = false;
                                                                 if (loopCheck == 1)
                                                                     blnSameType = arrPunctuation[loopItem] == 1;
                                                                 else if (loopCheck == 2)
                                                                     blnSameType = arrPunctuation[loopItem] == 4;
                                                                 else if (loopCheck == 3)
                                                                     blnSameType = arrPunctuation[loopItem] == 3 | arrPunctuation[loopItem] == 8 | arrPunctuation[loopItem] == 2;
                                                                 else if (loopCheck == 4)
                                                                     blnSameType = arrPunctuation[loopItem] == 12 | arrPunctuation[loopItem] == 6 | arrPunctuation[loopItem] == 10;

                                                                 if (blnSameType)
                                                                     blnRowMatch = true;
                                                                 else
                                                                 {
                                                                     blnRowMatch = false;
                                                                     break;
                                                                 }
                                                             }
                                                         }
                                                     }
                                                 }
                                             }
                                         }
                                     }

                                     // A full column gives columns (false) and a full row gives
                                     // rows (true). Either one ends the search for this group and,
                                     // through blnContinueCheck, for the table.
                                     if (blnColumnMatch)
                                     {
                                         blnContinueCheck = true;
                                         nonEmptyArray[tabCounter] = false;
                                         break;
                                     }
                                     if (blnRowMatch)
                                     {
                                         blnContinueCheck = true;
                                         nonEmptyArray[tabCounter] = true;
                                         break;
                                     }
                                 }
                             }
                             if (blnContinueCheck)
                                 break;
                         }
                     }
                 }

                 // Worked out which entries need punctuation checking, so a modified array is needed to process details
                 int intTotalOfExpectedAmounts = 0;
                 // Each table adds one line per row when read along rows, or one per column when
                 // read down columns. The lines of all tables are stacked in table order, starting
                 // at index 1.
                 for (int tabItemCounter = 1; tabItemCounter <= intNumberOfTablesInDoc; ++tabItemCounter)
                 {
                     if (nonEmptyArray[tabItemCounter])
                         intTotalOfExpectedAmounts = intTotalOfExpectedAmounts + multiArrayInt[tabItemCounter, lColumnHeadingSection];
                     else
                         intTotalOfExpectedAmounts = intTotalOfExpectedAmounts + multiArrayInt[tabItemCounter, lFirstRowSection];
                 }
                 // Line record columns: 1 is the direction, 2 the row or column number within its
                 // table, and 3 and 4 the first and last entry to check. Columns 5 and 6 count the
                 // two kinds of proposal, 7 is the table number and 8 counts cell changes along
                 // the line.
                 int[,] arrDataForPunctuationChecking = new int[intTotalOfExpectedAmounts + 1, 9];

                 // Block slots for expectation codes 36 to 40, ten per table. Slot (t - 1) * 10 +
                 // code - 35 serves the row-wise pass and that slot plus 5 the column-wise pass;
                 // for example, table 2, code 38 uses slots 13 and 18. Columns 1 and 3 to 7 follow
                 // the line record layout.
                 int[,] multiArrayInt3 = new int[intNumberOfTablesInDoc * 10 + 1, 8];

                 // Holds pSigVal (1) or commaOrPeriod (2) for entries that join a count, and 13
                 // for checked entries that get neither. Entries never checked stay 0, and the
                 // write passes skip them.
                 int[] intProposedPunctuationForCell = new int[lMaxEntries + 1];
                 bool[] arrSpaceless = new bool[lMaxEntries + 1];

                 // Result columns per entry e. Strings: [e,0] is the entry text, [e,1] the fix
                 // marker for an entry whose kind differs from its group's choice, and [e,3] the
                 // row, column or block label. Integers: [e,0] is the line or block slot, [e,1]
                 // the entry's own value (2 or 11) and [e,2] the value chosen for its group.
                 int[,] arrIntValues = new int[lMaxEntries + 1, 4];
                 string[,] arrStringValues = new string[lMaxEntries + 1, 4];
                 int pSigVal = 1;
                 int commaOrPeriod = 2;
                 int intDataIndex = 0;
                 int lTableTextCounter = 0;
                 if (OnProgressUpdated != null)
                 {
                     OnProgressUpdated(0, intNumberOfTablesInDoc, 20, 0);
                 }

                 // Per-table pass. It fills the line records, picks each line's first and last
                 // entry, proposes a kind for each entry, repeats this for blocks and writes the
                 // results. lTableTextCounter is the number of lines used by earlier tables and
                 // offsets every line index.
                 for (int tableCounter = 1; tableCounter <= intNumberOfTablesInDoc; ++tableCounter)
                 {
                     if (OnProgressUpdated != null)
                     {
                         OnProgressUpdated(1, 0, 0, 0);
                     }
                     // The table's line count: its highest row when read along rows, its highest
                     // column otherwise.
                     int intAcceptableDetention = 0;
                     if (nonEmptyArray[tableCounter])
                         intAcceptableDetention = multiArrayInt[tableCounter, lColumnHeadingSection];
                     else
                         intAcceptableDetention = multiArrayInt[tableCounter, lFirstRowSection];

                     // Fills the direction, the line number within the table and the table number
                     // for each of this table's lines.
                     for (int countRowCol = lTableTextCounter + 1; countRowCol <= lTableTextCounter + intAcceptableDetention; ++countRowCol)
                     {
                         if (nonEmptyArray[tableCounter])
                             arrDataForPunctuationChecking[countRowCol, 1] = lColumnHeadingSection;
                         else
                             arrDataForPunctuationChecking[countRowCol, 1] = lFirstRowSection;

                         arrDataForPunctuationChecking[countRowCol, 2] = countRowCol - lTableTextCounter;
                         arrDataForPunctuationChecking[countRowCol, 7] = tableCounter;
                     }

                     // Column 8 counts the entries that move on to a new cell. Along rows, that is
                     // an entry whose column is above the previous entry's, that follows an entry
                     // coded 16, or that wraps back to column 1 from a later column. Down columns,
                     // it is an entry whose column differs from the previous entry's, or from the
                     // entry two back when the previous one has folded code 16.
                     for (int countRowCol = lTableTextCounter + 1; countRowCol <= lTableTextCounter + intAcceptableDetention; ++countRowCol)
                     {
                         for (int entryCounter = arrStartMidAndEndOfTable[tableCounter, lStartOfTable]; entryCounter <= arrStartMidAndEndOfTable[tableCounter, lEndOfTable]; ++entryCounter)
                         {
                             bool blnContinue = false;
                             if (nonEmptyArray[tableCounter])
                             {
                                 if (arrRowNumber[entryCounter] + lTableTextCounter == countRowCol)
                                     blnContinue = true;
                             }
                             else
                             {
                                 if (arrColumnNumber[entryCounter] + lTableTextCounter == countRowCol)
                                     blnContinue = true;
                             }

                             if (blnContinue)
                             {
                                 if (nonEmptyArray[tableCounter])
                                 {
                                     // At the table's first entry this reads the entry just before
                                     // the table.
                                     if (arrColumnNumber[entryCounter] >= arrColumnNumber[entryCounter - 1] + 1
                                     |
                                     ArrExpected[entryCounter - 1] == 16
                                     |
                                     (arrColumnNumber[entryCounter] == 1 & arrColumnNumber[entryCounter - 1] > 1))
                                         ++arrDataForPunctuationChecking[countRowCol, 8];
                                 }
                                 else
                                 {
                                     if (arrExpandedArrExpected[entryCounter - 1] == 16)
                                     {
                                         if (!(arrColumnNumber[entryCounter] == arrColumnNumber[entryCounter - 2]))
                                             ++arrDataForPunctuationChecking[countRowCol, 8];
                                     }
                                     else
                                     {
                                         if (!(arrColumnNumber[entryCounter] == arrColumnNumber[entryCounter - 1]))
                                             ++arrDataForPunctuationChecking[countRowCol, 8];
                                     }
                                 }
                             }
                         }
                     }

                     // intCountOfCols is 1 when all lines have the same count or the last line
                     // does not have the lowest. When the last line has the lowest, it becomes max
                     // - min + 1. For example, counts 5, 5 and 3 give 3, so along rows only
                     // entries in column 3 or later can open a line's check.
                     int lMinimum_Specified = arrDataForPunctuationChecking[lTableTextCounter + 1, 8];
                     int lMaximum_Specified = lMinimum_Specified;
                     for (int countRowCol = lTableTextCounter + 1; countRowCol <= lTableTextCounter + intAcceptableDetention; ++countRowCol)
                     {
                         if (arrDataForPunctuationChecking[countRowCol, 8] < lMinimum_Specified)
                         {
                             lMinimum_Specified = arrDataForPunctuationChecking[countRowCol, 8];
                         }
                         if (arrDataForPunctuationChecking[countRowCol, 8] > lMaximum_Specified)
                         {
                             lMaximum_Specified = arrDataForPunctuationChecking[countRowCol, 8];
                         }
                     }

                     int intCountOfCols = 0;
                     if (lMinimum_Specified != lMaximum_Specified)
                     {
                         if (arrDataForPunctuationChecking[lTableTextCounter + intAcceptableDetention, 8] == lMinimum_Specified)
                             intCountOfCols = lMaximum_Specified - lMinimum_Specified + 1;
                         else if (arrDataForPunctuationChecking[lTableTextCounter + intAcceptableDetention, 8] == lMaximum_Specified)
                             intCountOfCols = 1;
                         else
                             intCountOfCols = 1;
                     }
                     else
                         intCountOfCols = 1;

                     // An entry with folded code 12 or 17 is marked spaceless when the next entry
                     // has code 16, it is in column 1 and the table has more than one column. A
                     // code 17 entry also marks a code 12 entry just before it. Reading down
                     // columns, a spaceless entry never gets a proposal.
                     for (int cellValue = arrStartMidAndEndOfTable[tableCounter, lStartOfTable]; cellValue <= arrStartMidAndEndOfTable[tableCounter, lEndOfTable]; ++cellValue)
                     {
                         if (arrExpandedArrExpected[cellValue] == 12 | arrExpandedArrExpected[cellValue] == 17)
                         {
                             // cellValue + 1 stays inside the arrays, because the expectation
                             // arrays reach one entry past lMaxEntries.
                             if (arrExpandedArrExpected[cellValue + 1] == 16)
                             {
                                 if (arrColumnNumber[cellValue] == 1)
                                 {
                                     if (multiArrayInt[tableCounter, lFirstRowSection] > 1)
                                     {
                                         arrSpaceless[cellValue] = true;
                                         if (arrExpandedArrExpected[cellValue] == 17)
                                         {
                                             if (arrExpandedArrExpected[cellValue - 1] == 12)
                                                 arrSpaceless[cellValue - 1] = true;
                                         }
                                     }
                                 }
                             }
                         }

                         // Column 3 takes the line's first folded-12 entry that passes the
                         // intCountOfCols test. Later folded-12 entries of the line overwrite
                         // column 4, which ends as the last one. A line with only one such entry
                         // keeps column 4 at 0, so its check range is empty.
                         bool blnContinueAssigning = false;
                         if (nonEmptyArray[tableCounter])
                         {
                             if (arrDataForPunctuationChecking[lTableTextCounter + arrRowNumber[cellValue], 3] == 0)
                                 blnContinueAssigning = true;
                         }
                         else
                         {
                             if (arrDataForPunctuationChecking[lTableTextCounter + arrColumnNumber[cellValue], 3] == 0)
                                 blnContinueAssigning = true;
                         }

                         if (blnContinueAssigning)
                         {
                             if (arrExpandedArrExpected[cellValue] == 12)
                             {
                                 if (nonEmptyArray[tableCounter])
                                 {
                                     if (!(arrColumnNumber[cellValue] < intCountOfCols))
                                         arrDataForPunctuationChecking[lTableTextCounter + arrRowNumber[cellValue], 3] = cellValue;
                                 }
                                 else
                                 {
                                     if (!(arrRowNumber[cellValue] < intCountOfCols))
                                         arrDataForPunctuationChecking[lTableTextCounter + arrColumnNumber[cellValue], 3] = cellValue;
                                 }
                             }
                         }
                         else if (arrExpandedArrExpected[cellValue] == 12)
                         {
                             if (nonEmptyArray[tableCounter])
                                 arrDataForPunctuationChecking[lTableTextCounter + arrRowNumber[cellValue], 4] = cellValue;
                             else
                                 arrDataForPunctuationChecking[lTableTextCounter + arrColumnNumber[cellValue], 4] = cellValue;
                         }
                     }

                     // Runs the check once per line, starting from the entry stored as that line's
                     // first. intDataIndex then points at that line's record.
                     for (int cellLoop = arrStartMidAndEndOfTable[tableCounter, lStartOfTable]; cellLoop <= arrStartMidAndEndOfTable[tableCounter, lEndOfTable]; ++cellLoop)
                     {
                         bool blnMeetConditions = false;
                         if (nonEmptyArray[tableCounter])
                         {
                             if (arrDataForPunctuationChecking[lTableTextCounter + arrRowNumber[cellLoop], 3] == cellLoop)
                             {
                                 blnMeetConditions = true;
                                 intDataIndex = lTableTextCounter + arrRowNumber[cellLoop];
                             }
                         }
                         else if (arrDataForPunctuationChecking[lTableTextCounter + arrColumnNumber[cellLoop], 3] == cellLoop)
                         {
                             blnMeetConditions = true;
                             intDataIndex = lTableTextCounter + arrColumnNumber[cellLoop];
                         }

                         // ie if the cell is being analysed
                         if (blnMeetConditions)
                         {
                             // Per-line scan state. A code 1 entry may only be the first counted
                             // entry, and a code 4 entry after a code 1 is refused. A code 6 or 12
                             // entry together with any counted entry, in either order, is also a
                             // problem. A problem clears the line's range and ends the scan; for
                             // example, codes 1 then 4 along a line stop at the 4.
                             bool blnDash = false;
                             bool blnFirstTypeFound = false;
                             bool blnSecondTypeFound = false;
                             bool blnEmptyFound = false;
                             int lCheckCount = 0;

                             for (int lLoopcell = arrDataForPunctuationChecking[intDataIndex, 3]; lLoopcell <= arrDataForPunctuationChecking[intDataIndex, 4]; ++lLoopcell)
                             {
                                 // Only entries whose row or column matches column 2 are taken,
                                 // because the range from first to last can hold entries of other
                                 // lines.
                                 blnMeetConditions = false;
                                 if (nonEmptyArray[tableCounter])
                                 {
                                     if (arrRowNumber[lLoopcell] == arrDataForPunctuationChecking[intDataIndex, 2])
                                         blnMeetConditions = true;
                                 }
                                 else
                                 {
                                     if (arrColumnNumber[lLoopcell] == arrDataForPunctuationChecking[intDataIndex, 2])
                                         blnMeetConditions = true;
                                 }

                                 if (blnMeetConditions)
                                 {
                                     bool blnProblem = false;
                                     if (arrPunctuation[lLoopcell] == 1)
                                     {
                                         if (lCheckCount > 0)
                                             blnProblem = true;
                                         else
                                         {
                                             ++lCheckCount;
                                             blnEmptyFound = true;
                                         }
                                     }
                                     else if (arrPunctuation[lLoopcell] == 12)
                                         blnDash = true;
                                     else if (arrPunctuation[lLoopcell] == 6)
                                         blnDash = true;
                                     else if (arrPunctuation[lLoopcell] == 4)
                                     {
                                         if (blnEmptyFound)
                                             blnProblem = true;
                                         else
                                             ++lCheckCount;
                                     }

                                     if (blnDash)
                                     {
                                         if (lCheckCount > 0)
                                             blnProblem = true;
                                     }

                                     if (!blnProblem)
                                     {
                                         // Only entries with punctuation type 2 or 11 can get a
                                         // proposal; all other types get 13.
                                         if (ArrPunctuationType[lLoopcell] == 2 | ArrPunctuationType[lLoopcell] == 11)
                                         {
                                             blnMeetConditions = false;
                                             if (arrPunctuation[lLoopcell] == 4)
                                                 strHeadingCopy = arrDocumentText[lLoopcell];
                                             // Looks for agreeing peers. Along rows, every other
                                             // entry in the same column with the same folded code
                                             // must share this entry's category, or a code 4 entry
                                             // must have a peer with identical text. Down columns,
                                             // only the identical-text test applies. An entry with
                                             // agreeing peers gets 13, and an entry with no peers
                                             // at all stays in line for a proposal.
                                             for (int loopLocations = arrStartMidAndEndOfTable[tableCounter, lStartOfTable]; loopLocations <= arrStartMidAndEndOfTable[tableCounter, lEndOfTable]; ++loopLocations)
                                             {
                                                 if (nonEmptyArray[tableCounter])
                                                 {
                                                     if (arrColumnNumber[loopLocations] == arrColumnNumber[lLoopcell])
                                                     {
                                                         if (arrExpandedArrExpected[loopLocations] == arrExpandedArrExpected[lLoopcell])
                                                         {
                                                             if (loopLocations != lLoopcell)
                                                             {
                                                                 if (arrPunctuation[lLoopcell] == 4)
                                                                 {
                                                                     if (strHeadingCopy == arrDocumentText[loopLocations])
                                                                     {
                                                                         blnMeetConditions = true;
                                                                         break;
                                                                     }
                                                                 }
                                                                 if (arrPunctuation[loopLocations] == arrPunctuation[lLoopcell])
                                                                     blnMeetConditions = true;
                                                                 else
                                                                 {
                                                                     blnMeetConditions = false;
                                                                     break;
                                                                 }
                                                             }
                                                         }
                                                     }
                                                 }
                                                 else
                                                 {
                                                     if (arrRowNumber[loopLocations] == arrRowNumber[lLoopcell])
                                                     {
                                                         if (arrExpandedArrExpected[loopLocations] == arrExpandedArrExpected[lLoopcell])
                                                         {
                                                             if (loopLocations != lLoopcell)
                                                             {
                                                                 if (arrPunctuation[lLoopcell] == 4)
                                                                 {
                                                                     if (strHeadingCopy == arrDocumentText[loopLocations])
                                                                     {
                                                                         blnMeetConditions = true;
                                                                         break;
                                                                     }
                                                                 }
                                                             }
                                                         }
                                                     }
                                                 }
                                             }
                                             if (arrSpaceless[lLoopcell])
                                             {
                                                 if (!nonEmptyArray[tableCounter])
                                                     blnMeetConditions = true;
                                             }
                                             // Entries without agreeing peers and with folded code
                                             // 12 are sorted. Codes 9 and 12 get 13, codes 2, 3
                                             // and 6 get pSigVal and add to column 5, and codes 4,
                                             // 8 and 10 get commaOrPeriod and add to column 6. An
                                             // expectation 17 entry gets 13.
                                             if (!blnMeetConditions)
                                             {
                                                 if (ArrExpected[lLoopcell] != 17)
                                                 {
                                                     if (arrExpandedArrExpected[lLoopcell] == 12)
                                                     {
                                                         if (arrPunctuation[lLoopcell] == 9 | arrPunctuation[lLoopcell] == 12)
                                                             intProposedPunctuationForCell[lLoopcell] = 13;
                                                         else if (arrPunctuation[lLoopcell] == 2 | arrPunctuation[lLoopcell] == 3 | arrPunctuation[lLoopcell] == 6)
                                                         {
                                                             intProposedPunctuationForCell[lLoopcell] = pSigVal;
                                                             blnFirstTypeFound = true;
                                                             ++arrDataForPunctuationChecking[intDataIndex, 5];
                                                         }
                                                         else if (arrPunctuation[lLoopcell] == 4 | arrPunctuation[lLoopcell] == 8 | arrPunctuation[lLoopcell] == 10)
                                                         {
                                                             intProposedPunctuationForCell[lLoopcell] = commaOrPeriod;
                                                             ++arrDataForPunctuationChecking[intDataIndex, 6];
                                                             blnSecondTypeFound = true;
                                                         }
                                                     }
                                                 }
                                                 else
                                                     intProposedPunctuationForCell[lLoopcell] = 13;
                                             }
                                             else
                                                 intProposedPunctuationForCell[lLoopcell] = 13;
                                         }
                                         else
                                             intProposedPunctuationForCell[lLoopcell] = 13;
                                     }
                                     else
                                     {
                                         // With column 3 cleared, the write pass finds no entry
                                         // equal to it and writes nothing for this line.
                                         arrDataForPunctuationChecking[intDataIndex, 3] = 0;
                                         arrDataForPunctuationChecking[intDataIndex, 4] = 0;
                                         break;
                                     }
                                 }
                             }
                             // A line keeps its range only when it holds at least one proposal of
                             // each kind.
                             if (!blnFirstTypeFound)
                             {
                                 arrDataForPunctuationChecking[intDataIndex, 3] = 0;
                                 arrDataForPunctuationChecking[intDataIndex, 4] = 0;
                             }
                             else if (!blnSecondTypeFound)
                             {
                                 arrDataForPunctuationChecking[intDataIndex, 3] = 0;
                                 arrDataForPunctuationChecking[intDataIndex, 4] = 0;
                             }
                         }
                     }

                     // Records each block code 36 to 40 in this table in both its row-wise and
                     // column-wise slot. The first occurrence sets the start of both slots. Each
                     // later occurrence moves the end, so a code seen only once keeps an end of 0
                     // and an empty range.
                     for (int macroCell = arrStartMidAndEndOfTable[tableCounter, lStartOfTable]; macroCell <= arrStartMidAndEndOfTable[tableCounter, lEndOfTable]; ++macroCell)
                     {
                         if (!(ArrExpected[macroCell] < 36))
                         {
                             if (!(ArrExpected[macroCell] > 40))
                             {
                                 intDataIndex = (tableCounter - 1) * 10 + ArrExpected[macroCell] - 35;
                                 multiArrayInt3[intDataIndex, 1] = ArrExpected[macroCell];
                                 multiArrayInt3[intDataIndex + 5, 1] = ArrExpected[macroCell];
                                 if (multiArrayInt3[intDataIndex, 3] == 0)
                                 {
                                     multiArrayInt3[intDataIndex, 3] = macroCell;
                                     multiArrayInt3[intDataIndex + 5, 3] = macroCell;
                                 }
                                 else
                                 {
                                     multiArrayInt3[intDataIndex, 4] = macroCell;
                                     multiArrayInt3[intDataIndex + 5, 4] = macroCell;
                                 }
                                 multiArrayInt3[intDataIndex, 7] = tableCounter;
                                 multiArrayInt3[intDataIndex + 5, 7] = tableCounter;
                             }
                         }
                     }

                     // Pass 1 (slots 1 to 5) trims by rows. Each new row must be exactly one more
                     // than the last accepted one, and the next entry ahead with a larger column
                     // must have the same block code; otherwise the range is cut just before the
                     // current entry. Each accepted row moves the start of the matching
                     // column-wise slot to just after that entry.
                     for (int loopPass = 1; loopPass <= 2; ++loopPass)
                     {
                         int intOffset = 0;
                         if (loopPass == 2)
                             intOffset = 5;
                         for (int macroType = 36; macroType <= 40; ++macroType)
                         {
                             bool blnMacroDash = false;
                             int lMacroCount = 0;
                             bool blnMacroFirstType = false;
                             bool blnMacroSecondType = false;
                             intDataIndex = (tableCounter - 1) * 10 + macroType - 35 + intOffset;
                             int lMacroPosition = 0;
                             for (int macroEntry = multiArrayInt3[intDataIndex, 3]; macroEntry <= multiArrayInt3[intDataIndex, 4]; ++macroEntry)
                             {
                                 if (ArrExpected[macroEntry] == macroType)
                                 {
                                     if (loopPass == 1)
                                     {
                                         if (arrRowNumber[macroEntry] != lMacroPosition)
                                         {
                                             if (arrRowNumber[macroEntry] == lMacroPosition + 1)
                                             {
                                                 // The look-ahead length only decides whether a
                                                 // search fits before the range end. It is 6 when any
                                                 // entry has code 16 and 4 otherwise, and the search
                                                 // itself looks up to 6 entries ahead. When it does
                                                 // not fit, the row is accepted without looking.
                                                 int lLookAhead = 6;
                                                 if (!blnGridMonthEntries)
                                                     lLookAhead = 4;
                                                 if (!(macroEntry + lLookAhead > multiArrayInt3[intDataIndex, 4]))
                                                 {
                                                     for (int lookCounter = 1; lookCounter <= 6; ++lookCounter)
                                                     {
                                                         if (arrColumnNumber[macroEntry + lookCounter] > arrColumnNumber[macroEntry])
                                                         {
                                                             if (ArrExpected[macroEntry + lookCounter] == macroType)
                                                             {
                                                                 ++lMacroPosition;
                                                                 multiArrayInt3[intDataIndex + 5, 3] = macroEntry + 1;
                                                                 break;
                                                             }
                                                             // The first entry ahead with a larger column
                                                             // decides: the same block code accepts the row, and
                                                             // any other code cuts the range, after which the
                                                             // outer scan stops.
                                                             multiArrayInt3[intDataIndex, 4] = macroEntry - 1;
                                                             break;
                                                         }
                                                     }
                                                     if (multiArrayInt3[intDataIndex, 4] == macroEntry - 1)
                                                         break;
                                                 }
                                                 else
                                                 {
                                                     ++lMacroPosition;
                                                     multiArrayInt3[intDataIndex + 5, 3] = macroEntry + 1;
                                                 }
                                             }
                                             else
                                             {
                                                 multiArrayInt3[intDataIndex, 4] = macroEntry - 1;
                                                 break;
                                             }
                                         }
                                     }
                                     else
                                     {
                                         // Pass 2 (slots 6 to 10) trims by columns. A column one
                                         // past the last accepted one must be followed, at the
                                         // next larger row, by the same block code. The first
                                         // accepted entry becomes the range start. A column jump
                                         // cuts the range before the entry once a column was
                                         // accepted or below row 1; at row 1 it moves the start
                                         // past the entry.
                                         if (arrColumnNumber[macroEntry] != lMacroPosition)
                                         {
                                             if (arrColumnNumber[macroEntry] == lMacroPosition + 1)
                                             {
                                                 for (int nextEntry = macroEntry + 1; nextEntry <= multiArrayInt3[intDataIndex, 4]; ++nextEntry)
                                                 {
                                                     if (arrRowNumber[nextEntry] > arrRowNumber[macroEntry])
                                                     {
                                                         if (ArrExpected[nextEntry] == macroType)
                                                         {
                                                             if (lMacroPosition == 0)
                                                                 multiArrayInt3[intDataIndex, 3] = macroEntry;
                                                             ++lMacroPosition;
                                                             break;
                                                         }
                                                         multiArrayInt3[intDataIndex, 4] = macroEntry - 1;
                                                         break;
                                                     }
                                                 }
                                                 if (multiArrayInt3[intDataIndex, 4] == macroEntry - 1)
                                                     break;
                                             }
                                             else
                                             {
                                                 if (lMacroPosition > 0 | arrRowNumber[macroEntry] > 1)
                                                 {
                                                     multiArrayInt3[intDataIndex, 4] = macroEntry - 1;
                                                     break;
                                                 }
                                                 multiArrayInt3[intDataIndex, 3] = macroEntry + 1;
                                             }
                                         }
                                     }

                                     // Entries from the range start on get a simpler check than
                                     // lines. A code 6 or 12 entry together with any code 4 entry,
                                     // in either order, clears the slot. Type 2 or 11 entries are
                                     // sorted as for lines, with codes 1, 9 and 12 giving 13. Pass
                                     // 2 can overwrite a pass 1 proposal for the same entry.
                                     if (!(macroEntry < multiArrayInt3[intDataIndex, 3]))
                                     {
                                         bool blnMacroProblem = false;
                                         if (arrPunctuation[macroEntry] == 12)
                                             blnMacroDash = true;
                                         else if (arrPunctuation[macroEntry] == 6)
                                             blnMacroDash = true;
                                         else if (arrPunctuation[macroEntry] == 4)
                                             ++lMacroCount;

                                         if (blnMacroDash)
                                         {
                                             if (lMacroCount > 0)
                                                 blnMacroProblem = true;
                                         }

                                         if (!blnMacroProblem)
                                         {
                                             if (ArrPunctuationType[macroEntry] == 2 | ArrPunctuationType[macroEntry] == 11)
                                             {
                                                 if (ArrExpected[macroEntry] != 17)
                                                 {
                                                     if (arrPunctuation[macroEntry] == 1 | arrPunctuation[macroEntry] == 9 | arrPunctuation[macroEntry] == 12)
                                                         intProposedPunctuationForCell[macroEntry] = 13;
                                                     else if (arrPunctuation[macroEntry] == 2 | arrPunctuation[macroEntry] == 3 | arrPunctuation[macroEntry] == 6)
                                                     {
                                                         intProposedPunctuationForCell[macroEntry] = pSigVal;
                                                         blnMacroFirstType = true;
                                                         ++multiArrayInt3[intDataIndex, 5];
                                                     }
                                                     else if (arrPunctuation[macroEntry] == 4 | arrPunctuation[macroEntry] == 8 | arrPunctuation[macroEntry] == 10)
                                                     {
                                                         intProposedPunctuationForCell[macroEntry] = commaOrPeriod;
                                                         ++multiArrayInt3[intDataIndex, 6];
                                                         blnMacroSecondType = true;
                                                     }
                                                 }
                                                 else
                                                     intProposedPunctuationForCell[macroEntry] = 13;
                                             }
                                             else
                                                 intProposedPunctuationForCell[macroEntry] = 13;
                                         }
                                         else
                                         {
                                             multiArrayInt3[intDataIndex, 3] = 0;
                                             multiArrayInt3[intDataIndex, 4] = 0;
                                             break;
                                         }
                                     }
                                 }
                             }
                             // As with lines, a block keeps its range only when it holds proposals
                             // of both kinds.
                             if (!blnMacroFirstType)
                             {
                                 multiArrayInt3[intDataIndex, 3] = 0;
                                 multiArrayInt3[intDataIndex, 4] = 0;
                             }
                             else if (!blnMacroSecondType)
                             {
                                 multiArrayInt3[intDataIndex, 3] = 0;
                                 multiArrayInt3[intDataIndex, 4] = 0;
                             }
                         }
                     }

                     // Writes block results for each slot with a kept range. Every entry of the
                     // block code gets its text and the block label. The chosen value is 11 when
                     // commaOrPeriod proposals are at least as many as pSigVal ones, so ties give
                     // 11, and 2 otherwise. For example, 3 commaOrPeriod and 2 pSigVal pick 11,
                     // and the two pSigVal entries get the fix marker with their own value 2.
                     for (int loopPass = 1; loopPass <= 2; ++loopPass)
                     {
                         int intOffset = 0;
                         if (loopPass == 2)
                             intOffset = 5;
                         for (int macroType = 36; macroType <= 40; ++macroType)
                         {
                             intDataIndex = (tableCounter - 1) * 10 + macroType + intOffset - 35;
                             // Slots cleared by either pass have a start of 0 and are skipped.
                             if (multiArrayInt3[intDataIndex, 3] > 0)
                             {
                                 for (int macroEntry = multiArrayInt3[intDataIndex, 3]; macroEntry <= multiArrayInt3[intDataIndex, 4]; ++macroEntry)
                                 {
                                     if (ArrExpected[macroEntry] == macroType)
                                     {
                                         // Entries with no proposal (13) still get the text, the
                                         // label and the chosen value, but no slot or own value.
                                         arrStringValues[macroEntry, 0] = string.Copy(arrDocumentText[macroEntry]);
                                         arrStringValues[macroEntry, 3] = PITableMacroText;
                                         if (!(multiArrayInt3[intDataIndex, 6] < multiArrayInt3[intDataIndex, 5]))
                                         {
                                             arrIntValues[macroEntry, 2] = 11;
                                             if (intProposedPunctuationForCell[macroEntry] == pSigVal)
                                             {
                                                 arrIntValues[macroEntry, 0] = intDataIndex;
                                                 arrStringValues[macroEntry, 1] = PITableFixMarker;
                                                 arrIntValues[macroEntry, 1] = 2;
                                             }
                                             else if (intProposedPunctuationForCell[macroEntry] == commaOrPeriod)
                                             {
                                                 arrIntValues[macroEntry, 0] = intDataIndex;
                                                 arrIntValues[macroEntry, 1] = 11;
                                             }
                                         }
                                         else
                                         {
                                             arrIntValues[macroEntry, 2] = 2;
                                             if (intProposedPunctuationForCell[macroEntry] == commaOrPeriod)
                                             {
                                                 arrIntValues[macroEntry, 0] = intDataIndex;
                                                 arrStringValues[macroEntry, 1] = PITableFixMarker;
                                                 arrIntValues[macroEntry, 1] = 11;
                                             }
                                             else if (intProposedPunctuationForCell[macroEntry] == pSigVal)
                                             {
                                                 arrIntValues[macroEntry, 0] = intDataIndex;
                                                 arrIntValues[macroEntry, 1] = 2;
                                             }
                                         }
                                     }
                                 }
                             }
                         }
                     }

                     // Writes line results for each kept line, by the same rule and tie-break as
                     // blocks. Only folded code 12 entries of that line are written, labelled as a
                     // row or a column by the table's direction. Integer column 0 holds the line
                     // index.
                     for (int cellLoop = arrStartMidAndEndOfTable[tableCounter, lStartOfTable]; cellLoop <= arrStartMidAndEndOfTable[tableCounter, lEndOfTable]; ++cellLoop)
                     {
                         bool blnAssign = false;
                         if (nonEmptyArray[tableCounter])
                         {
                             if (arrDataForPunctuationChecking[lTableTextCounter + arrRowNumber[cellLoop], 3] == cellLoop)
                             {
                                 blnAssign = true;
                                 intDataIndex = lTableTextCounter + arrRowNumber[cellLoop];
                             }
                         }
                         else if (arrDataForPunctuationChecking[lTableTextCounter + arrColumnNumber[cellLoop], 3] == cellLoop)
                         {
                             blnAssign = true;
                             intDataIndex = lTableTextCounter + arrColumnNumber[cellLoop];
                         }

                         if (blnAssign)
                         {
                             if (arrDataForPunctuationChecking[intDataIndex, 3] > 0)
                             {
                                 for (int entryItem = arrDataForPunctuationChecking[intDataIndex, 3]; entryItem <= arrDataForPunctuationChecking[intDataIndex, 4]; ++entryItem)
                                 {
                                     if (arrExpandedArrExpected[entryItem] == 12)
                                     {
                                         blnAssign = false;
                                         if (nonEmptyArray[tableCounter])
                                         {
                                             if (arrRowNumber[entryItem] == arrDataForPunctuationChecking[intDataIndex, 2])
                                                 blnAssign = true;
                                         }
                                         else
                                         {
                                             if (arrColumnNumber[entryItem] == arrDataForPunctuationChecking[intDataIndex, 2])
                                                 blnAssign = true;
                                         }

                                         if (blnAssign)
                                         {
                                             arrStringValues[entryItem, 0] = string.Copy(arrDocumentText[entryItem]);
                                             if (nonEmptyArray[tableCounter])
                                                 arrStringValues[entryItem, 3] = PITableRowText;
                                             else
                                                 arrStringValues[entryItem, 3] = PITableColumnText;
                                             if (!(arrDataForPunctuationChecking[intDataIndex, 6] < arrDataForPunctuationChecking[intDataIndex, 5]))
                                             {
                                                 arrIntValues[entryItem, 2] = 11;
                                                 if (intProposedPunctuationForCell[entryItem] == pSigVal)
                                                 {
                                                     arrIntValues[entryItem, 0] = intDataIndex;
                                                     arrStringValues[entryItem, 1] = PITableFixMarker;
                                                     arrIntValues[entryItem, 1] = 2;
                                                 }
                                                 else if (intProposedPunctuationForCell[entryItem] == commaOrPeriod)
                                                 {
                                                     arrIntValues[entryItem, 0] = intDataIndex;
                                                     arrIntValues[entryItem, 1] = 11;
                                                 }
                                             }
                                             else
                                             {
                                                 arrIntValues[entryItem, 2] = 2;
                                                 if (intProposedPunctuationForCell[entryItem] == commaOrPeriod)
                                                 {
                                                     arrIntValues[entryItem, 0] = intDataIndex;
                                                     arrStringValues[entryItem, 1] = PITableFixMarker;
                                                     arrIntValues[entryItem, 1] = 11;
                                                 }
                                                 else if (intProposedPunctuationForCell[entryItem] == pSigVal)
                                                 {
                                                     arrIntValues[entryItem, 0] = intDataIndex;
                                                     arrIntValues[entryItem, 1] = 2;
                                                 }
                                             }
                                         }
                                     }
                                 }
                             }
                         }
                     }

                     // Moves the line offset past this table's lines, matching the count used to
                     // size the line records.
                     if (nonEmptyArray[tableCounter])
                         lTableTextCounter = lTableTextCounter + multiArrayInt[tableCounter, lColumnHeadingSection];
                     else
                         lTableTextCounter = lTableTextCounter + multiArrayInt[tableCounter, lFirstRowSection];
                 }
                 // The ref parameters are pointed at these new arrays, so the caller's original
                 // arrays are not filled in.
                 arrInt = arrIntValues;
                 arrString = arrStringValues;
             }
             return string.Empty;
         }

		/// <summary>
		/// Toggles the blank symbol. A null or empty word, or one without PIBlankSymbol, gets
		/// PIBlankSymbol; a word that already contains it gets an empty string.
		/// </summary>
		public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
		{
			string fixWord = string.Empty;
			if (string.IsNullOrEmpty(oldWord))
				fixWord = PIBlankSymbol; 
			else
			{
				if (oldWord.IndexOf(PIBlankSymbol) == -1)
					fixWord = PIBlankSymbol; 
				else
					fixWord = string.Empty;
			}
			return fixWord;
		}

		/// <summary>
		/// Main locations show the name at the result's fix code. Other locations read the name at
		/// the reverse fix code and show the opposite of names 2 and 11: name 11 gives name 2, and
		/// any other name gives name 11.
		/// </summary>
		public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
		{
			string outString = string.Empty;
			PunctuationSigns punctSigns = new PunctuationSigns();
			string[] punctNames = punctSigns.PresentPunctuationNames();

			if (locationType.IsMain)
				outString = punctNames[textResult.FixCode];
			else
			{
				string sgName = punctNames[textResult.ReverseFixCode];
				if (sgName == punctNames[11])
					outString = punctNames[2];
				else
					outString = punctNames[11];
			}

			return outString;
		}

		/// <summary>
		/// Gives no instruction text for any location or index.
		/// </summary>
		public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
		{

            return string.Empty;
		}

		/// <summary>
		/// Reads both button texts from the first main location, so MainLocations must hold at
		/// least one item. Null texts are turned into empty strings so that ToLower can run on
		/// them.
		/// </summary>
		public override string GetResultSummaryString(ITextResult textResult)
		{
            string topButtonString = textResult.MainLocations[0].TopOptionButtonText;
            string bottomButtonString = textResult.MainLocations[0].BottomOptionButtonText;
            if (string.IsNullOrEmpty(topButtonString))
            {
                topButtonString = string.Empty;
            }
            if (string.IsNullOrEmpty(bottomButtonString))
            {
                bottomButtonString = string.Empty;
            }

            string reverseEntryText, mainEntryText, reverseTableText, mainTableText;

            // Each count picks the singular PILocation or PITable when it is 1 or less, 0
            // included, and the plural forms above 1.
            if (textResult.ReverseLocationsCount > 1)
                reverseEntryText = PILocations;
            else
                reverseEntryText = PILocation;

            if (textResult.MainLocationsCount > 1)
                mainEntryText = PILocations;
            else
                mainEntryText = PILocation;

            if (textResult.ReverseLocationsCount > 1)
                reverseTableText = PITables;
            else
                reverseTableText = PITable;

            if (textResult.MainLocationsCount > 1)
                mainTableText = PITables;
            else
                mainTableText = PITable;

            // The counts and words are joined with no added spaces, so any spacing comes from
            // those strings. For example, with 2 reverse and 5 main locations, the text opens with
            // 2, PILocations and PITables and the lowered top button text. The second sentence
            // then uses 5 with the plural forms and the lowered bottom button text.
            return textResult.ReverseLocationsCount + reverseEntryText + reverseTableText + " that I suggest should be " + topButtonString.ToLower() +
                  ". Most of the table in this document has " + textResult.MainLocationsCount + mainEntryText + mainTableText + " that I suggest should be " + bottomButtonString.ToLower();
		}

	}
}
