/*
 * Groups runs of paragraphs whose expected type equals a given group type into lists, and records
 * for each paragraph where its bullet punctuation or first-word pattern departs from the format
 * chosen for its list. GetInitialList makes four passes over parallel paragraph arrays indexed
 * from 1. The first computes word counts and first-word codes, the second counts the lists, and
 * the third finds each list's start and end rows. The fourth is either the punctuation branch
 * (chooser 44 or 45) or the first-word branch (46 or 47). A list's format comes from a matching
 * oStyle setting when one exists, otherwise from fnDetermineMostCommonBulletFormat, and results
 * leave only through the ref arrays.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TorvoTor.PerfectIt.Core.Gather;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.BulletsAndLists
{
    /// <summary>
    /// Holds the list-gathering logic shared by bullet and list tests; it asks the base test for
    /// style settings but not for style find-and-replace entries, and oStyle must be assigned
    /// before GetInitialList runs.
    /// </summary>
    public class BulletsAndListsBase : PerfectItTest
    {
        /// <summary>
        /// Read by GetInitialList for BespokeExists and for Settings rows. In those rows, column 0
        /// is searched for a category marker, column 1 is parsed as an integer format code and
        /// column 2 holds optional leading symbols. A null value fails on the first statement of
        /// that method.
        /// </summary>
        public StyleResults oStyle;
        /// <summary>
        /// Loaded lazily on the first GetInitialList call and then reused; it is handed to
        /// TextAdjuster.IsItAName when first words are checked, so a caller can assign a dictionary
        /// beforehand and skip the file load.
        /// </summary>
        public NetSpell.SpellChecker.Spelling oSpell;

        public BulletsAndListsBase(TorvoTor.PerfectIt.Core.Configuration.TestTypes testType)
            : base(testType)
        {
        }

        public override bool ShouldGenerateStyleSettings
        {
            get { return true; }
        }

        public override bool ShouldGenerateStyleFindReplace
        {
            get { return false; }
        }

        /// <summary>
        /// Progress callback: GetInitialList first raises it with the paragraph total as topValue
        /// and 100 as proportionOfBar, then once per scanned paragraph with count 1, so a listener
        /// can treat each later call as one step.
        /// </summary>
        public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
        /// <summary>
        /// Null when nothing is subscribed, which is why each raise is guarded.
        /// </summary>
        public event ProgressUpdateHandler OnProgressUpdated;

        /// <summary>
        /// ArrExpected gives each paragraph's expected type, with 17 marking a blank that never
        /// breaks a list; the other paragraph arrays run parallel to it. On return, arrString has
        /// four columns per paragraph: 0 is a copy of the text, 1 and 2 hold "flip" markers, and 3
        /// holds leading symbols from a bespoke setting. arrInt has five: 0 is the list number, 1
        /// the paragraph's own code, 2 the list format, 3 the first differing code in that list
        /// (punctuation branch only), and 4 the bespoke format. Both arrays are replaced rather
        /// than filled in place.
        /// </summary>
        public string GetInitialList(ref String[,] arrString,
            ref int[,] arrInt,
            int[] ArrExpected,
            int FunctionChooser,
            int intGroupType,
            string strThingsInCaps,
            string[] arrDocumentText,
            int[] arrLngParaStops,
            int[] arrLngParaTableCell,
            bool[] arrBlnBoldBullet,
            int[] arrParaPunctuationCode,
            int[] arrLngTypeOfCharacter,
            string[] arrStrFirstWords)
        {
            // Cached once; when false, both branches skip the Settings scan and take the vote from
            // fnDetermineMostCommonBulletFormat instead.
            bool blnBespokeExists = oStyle.BespokeExists;
            // Column indexes into arrNumbersDetails: column 7 holds the punctuation format chosen
            // in the 44/45 branch and column 8 the first-word format chosen in the 46/47 branch.
            int arrLngCounter = 7;
            int arrLngFormatToUse = 8;

            PunctuationSigns pSigns = new PunctuationSigns();

            // initialise and / or set constants
            const int intBlankValue = 17;

            // get the punctuation basics
            String[] arrstrPuncSymbols;
            string[] arrstrPuncSymbolNames;
            arrstrPuncSymbols = pSigns.PunctuationSymbols(false);
            arrstrPuncSymbolNames = pSigns.PresentPunctuationNames();

            // One less than the last index of ArrExpected. The per-paragraph result arrays are
            // sized UBound + 1, and the first and third passes run from 1 to UBound while the
            // list-counting pass runs to the last index.
            int UBound = ArrExpected.GetUpperBound(0) - 1;
            // Holds each paragraph's GetListSize value cast to int, read later as a size category
            // of 1, 2 or 3; arrFirstWordCodes stays all zero unless FunctionChooser is 46 or 47.
            int[] arrIntWordCount = new int[UBound + 1];
            int[] arrFirstWordCodes = new int[UBound + 1];
            bool blnSameLevelBullets = false;
            int lngSetStart = 0;
            int intPreviousParaPunctuationCode = 0;
            int intcount = 0;
            int intcountpara = 0;
            // Counts lists in the third pass and indexes the current list's row in
            // arrNumbersDetails; it starts at 0, so the first list is row 1 and row 0 stays all
            // zero.
            int intpianocount = 0;
            int[,] arrNumbersDetails;
            bool[] arrIsNumbered;
            int[] arrInitialBulletFormatting;
            string[] arrIsThereAnyInitialSymbols;
            bool isInitialFormatBullet;
            int intLowestRow = 0;
            int intHighestRow = 0;
            bool blnMatched = false;
            bool isInList = false;
            bool blnIsSetBoldBulletFormat = false;

            // The dictionary path is built from the executing assembly's CodeBase URI, unescaped
            // so that encoded characters such as spaces form a usable directory, with
            // SpellCheckDic/en-GB.dic appended.
            if (oSpell == null)
            {
                NetSpell.SpellChecker.Dictionary.WordDictionary oWordDictionary = new NetSpell.SpellChecker.Dictionary.WordDictionary();
                string dictFile = Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path)) + @"/SpellCheckDic";
                dictFile += @"/en-GB.dic";

                oWordDictionary.DictionaryFile = dictFile;
                oWordDictionary.Initialize();
                oSpell = new NetSpell.SpellChecker.Spelling { Dictionary = oWordDictionary };
            }

            if (OnProgressUpdated != null)
                OnProgressUpdated(0, UBound, 100, 0);
            
            // First pass: only group-type paragraphs get a size and, for the first-word functions,
            // a first-word code; all other entries stay 0.
            for (int i = 1; i <= UBound; i++)
            {
                if (OnProgressUpdated != null)
                    OnProgressUpdated(1, 0, 0, 0);

                if (ArrExpected[i] == intGroupType)
                {  // bullet or list
                    TextAdjuster oText = new TextAdjuster(arrDocumentText[i]);
                    // Null or empty text gets size 0, which the later category step handles the
                    // same way as size 1.
                    if (string.IsNullOrEmpty(arrDocumentText[i]) == false)
                    {
                        arrIntWordCount[i] = (int)oText.GetListSize();
                    }
                    else
                        arrIntWordCount[i] = 0; // number is blank as well as character

                    // First-word codes are only needed by the 46/47 branch. A first word
                    // recognised as a name, or a paragraph whose opening words are in
                    // strThingsInCaps, gets code 0. That code keeps the row out of the first-word
                    // fix scan and out of the 3-or-4 preference in the vote.
                    if (FunctionChooser == 46 | FunctionChooser == 47)
                    {
                        oText = new TextAdjuster(arrStrFirstWords[i]);
                        if (oText.IsItAName(oSpell, InputText) == false)
                        {
                            
                            // The whole paragraph text is passed, not just the first word, because
                            // IsItInCapList extends its match word by word to find multi-word
                            // phrases.
                            if (IsItInCapList(arrDocumentText[i], strThingsInCaps) == false)
                                arrFirstWordCodes[i] = GetFirstWordCodeForNumberedList(arrStrFirstWords[i]);
                            else
                                arrFirstWordCodes[i] = 0;
                        }
                        else
                            arrFirstWordCodes[i] = 0;
                    }
                }
            }   // move on to the next paragraph



            // determine where the individual lists start and end.
            blnSameLevelBullets = false;
            // Second pass only counts lists into intcountpara, reusing the state variables
            // declared above. Its start conditions mirror those of the third pass, and the count
            // sizes arrNumbersDetails and the per-list arrays. The third pass must therefore never
            // find more lists than this one, or its writes go out of range.
            lngSetStart = 0;
            intPreviousParaPunctuationCode = 0;
            blnIsSetBoldBulletFormat = false;

            for (int i = 1; i <= ArrExpected.GetUpperBound(0); i++)
            {
                if (ArrExpected[i] == intGroupType)
                {  // bullet or list
                    bool blnStartNewList = false;

                    if (blnSameLevelBullets == false)
                    { // there are no bullets yet in the list
                        // The first group-type paragraph at the start, or after a gap, always
                        // opens a list.
                        blnStartNewList = true;
                    }
                    else if ((arrLngParaStops[i] - lngSetStart > 3 | arrLngParaStops[i] - lngSetStart < -3))
                    {
                        // lngSetStart is the stop of the list's first item, not of the previous
                        // item. With a start of 100, stops of 104 or 96 split the list while 103
                        // or 97 do not, so gradual drift is measured against the first item.
                        blnStartNewList = true;
                    }
                    else if (arrLngTypeOfCharacter[i] != intPreviousParaPunctuationCode)
                    {
                        // A change in arrLngTypeOfCharacter splits the list; the value compared
                        // against is the one saved from that same array when the list opened.
                        blnStartNewList = true;
                    }
                    else if (arrBlnBoldBullet[i] != blnIsSetBoldBulletFormat)
                    {
                        // the text in the bullet is bold, and the previous one isnt, or
                        // the text in the bullet isnt bold and the previous one was bold
                        blnStartNewList = true;
                    }
                    else if (arrLngParaTableCell[i] != intcount)
                    {
                        //if we're in a different table or cell start a new bullet
                        blnStartNewList = true;
                    }


                    // Opening a list saves the values that later paragraphs are compared against;
                    // intcount holds the table or cell value here, and intcountpara counts the
                    // list.
                    if (blnStartNewList == true)
                    {
                        blnSameLevelBullets = true;
                        lngSetStart = arrLngParaStops[i];
                        intPreviousParaPunctuationCode = arrLngTypeOfCharacter[i];
                        intcount = arrLngParaTableCell[i];
                        blnIsSetBoldBulletFormat = arrBlnBoldBullet[i];
                        intcountpara = intcountpara + 1;
                    }
                }
                else if (ArrExpected[i] == intBlankValue)
                {     // blank line
                      // do not finish a list - blank lines are allowed
                }
                else
                { // there's a gap
                    // Any non-blank paragraph of another type ends the run, so the next matching
                    // paragraph starts a new list even when its formatting is identical.
                    if (blnSameLevelBullets == true)
                    {
                        blnSameLevelBullets = false;
                    }
                }
            }

            // now the lists have been counted, populate the array that will show what bullets have been gathered
            arrNumbersDetails = new int[intcountpara + 1, 9];
            // stores the numbers identified for each bullet block - not each paragraph
            arrIsNumbered = new bool[intcountpara + 1];

            // Per list: the format taken from a bespoke setting (0 when none) and that setting's
            // leading symbols, which are later copied into each of the list's rows.
            arrInitialBulletFormatting = new int[intcountpara + 1];
            arrIsThereAnyInitialSymbols = new string[intcountpara + 1];
            isInitialFormatBullet = false;
            // isInList is reset, but lngSetStart and the other comparison values keep what the
            // second pass left. That is harmless because the isInList check makes the first
            // matching paragraph start a list.
            isInList = false;


            GatherMethods oGatherMethods = new GatherMethods();
            // A two-column table per paragraph from GatherMethods. Column 0 is copied into list
            // column 3 and column 1 into list column 4. Column 1 also supplies list end rows in
            // this pass and the neighbour tests in the fix scan.
            int[,] arrPrevNextTemp = oGatherMethods.intPreviousNonBlank(ArrExpected, UBound);
            // Third pass: the same splitting rules as the second pass, but now each list's rows
            // and size category are recorded.
            for (int i = 1; i <= UBound; i++)
            {
                if (ArrExpected[i] == intGroupType)
                {
                    //  bullet or list
                    isInitialFormatBullet = false;

                    // The last else-if runs only when paragraph UBound continues the current list,
                    // and it sets that list's end to UBound.
                    if (isInList == false) isInitialFormatBullet = true; // initialise for first item in document
                    else if ((arrLngParaStops[i] - lngSetStart > 3 | arrLngParaStops[i] - lngSetStart < -3)) isInitialFormatBullet = true; // initialise if location of list item is somewhat to left of previous item
                    else if (arrLngTypeOfCharacter[i] != intPreviousParaPunctuationCode) isInitialFormatBullet = true; // initialise if the type of character has changed
                    else if (arrBlnBoldBullet[i] != blnIsSetBoldBulletFormat) isInitialFormatBullet = true; // initialise because bold settings have changed
                                                                                                            // we want to restart a list when the format of the bullet changes from bold to unbold.
                    else if (arrLngParaTableCell[i] != intcount) isInitialFormatBullet = true; // initialise becauses we're in a different table or cell to the previous bullet
                    else if (i == UBound) arrNumbersDetails[intpianocount, 2] = i; // the last paragraph ends the list

                    if (isInitialFormatBullet == true)
                    {  // reset the starting numbers
                        isInList = true;
                        lngSetStart = arrLngParaStops[i];
                        intPreviousParaPunctuationCode = arrLngTypeOfCharacter[i];
                        blnIsSetBoldBulletFormat = arrBlnBoldBullet[i];
                        intcount = arrLngParaTableCell[i];
                        intpianocount = intpianocount + 1;

                        // Column 1 records the start; the end column stays 0 until a gap, the last
                        // paragraph or the next list's first paragraph fills it.
                        arrNumbersDetails[intpianocount, 1] = i;
                        arrNumbersDetails[intpianocount, 3] = arrPrevNextTemp[i, 0]; // numbers for the
                        arrNumbersDetails[intpianocount, 4] = arrPrevNextTemp[i, 1]; // blocks to ease 
                                                                                     // recalc when one 
                                                                                     // list changes
                    }
                    // set the instructions to deal with what formatting the list will use
                    if (arrIntWordCount[i] == 3)
                        arrNumbersDetails[intpianocount, 6] = 3; // there's at least one example of a bullet with a long sentence
                    else if (arrNumbersDetails[intpianocount, 6] != 3)
                    { // line us all towards the middle for reporting.
                        // Column 6 keeps the largest category seen: a 3 is never replaced, a 2
                        // only by a 3, and any other size records 1 only when nothing larger is
                        // there. Sizes 1, 2, 1 give 1, then 2, then stay 2.
                        if (arrIntWordCount[i] == 2)
                            arrNumbersDetails[intpianocount, 6] = 2; // there's at least one example of a bullet with short sentences
                        else if (arrNumbersDetails[intpianocount, 6] != 2)
                            arrNumbersDetails[intpianocount, 6] = 1; // there's at least one example of a bullet list item   
                    }

                }
                else if (ArrExpected[i] == intBlankValue)
                {     // blank line
                      // do not finish a list - blank lines are allowed
                }
                else
                { // there's a gap, so the list ends
                    // The end row is the gap paragraph's arrPrevNextTemp column 1 value, not i
                    // itself.
                    if (isInList == true)
                    {
                        arrNumbersDetails[intpianocount, 2] = arrPrevNextTemp[i, 1];
                        isInList = false;
                    }
                }

                if (isInList == true)
                {
                    // A list closed by the start of the next list rather than by a gap still has
                    // end 0. It is filled at the new list's first paragraph from that paragraph's
                    // arrPrevNextTemp column 1 value, and once non-zero it is left alone.
                    if (intpianocount > 1)
                    {
                        if (arrNumbersDetails[intpianocount - 1, 2] == 0) // we dont know where the list ends yet, since it didnt finish in time
                            arrNumbersDetails[intpianocount - 1, 2] = arrPrevNextTemp[i, 1];
                    }
                }

            }   // end for each paragraph

            // decide what formatting the list is to have in the fix columns of the results

            int[,] arrForEditingGathering = new int[UBound + 1, 5];
            // Both result tables cover paragraphs 0 to UBound; an entry left at 0 or null means
            // that paragraph has no fix data.
            arrString = new string[UBound + 1, 4];

            blnMatched = false;
            intLowestRow = 0;
            intHighestRow = 0;


            // Runs over every list row, including the empty row 0, whatever the chooser. Besides
            // choosing punctuation formats, it records the first list's start and the last list's
            // end, which bound the row scans below. With lists spanning 5 to 12 and 20 to 31, rows
            // 5 to 31 are scanned.
            for (int i = 0; i <= arrNumbersDetails.GetUpperBound(0); i++)
            {

                if (FunctionChooser == 44 | FunctionChooser == 45)
                {
                    blnMatched = false;

                    if (blnBespokeExists == false)
                        blnMatched = true;
                    else
                    {
                        int attemptedMatchStyle = 0;
                        int bespokePosition = 0;
                        // Takes the first settings row whose name contains the marker for the
                        // list's size category 1, 2 or 3. Column 1 goes through Convert.ToInt32,
                        // so it must be numeric or null, and a category of 0 matches nothing.
                        for (int b = 0; b <= oStyle.Settings.GetUpperBound(0); b++)
                        {
                            if (string.IsNullOrEmpty(oStyle.Settings[b, 0]) == false)
                            {
                                if (arrNumbersDetails[i, 6] == 1)
                                {
                                    // Each size category has its own fixed marker text; only rows
                                    // with a non-empty name are tested.
                                    if (oStyle.Settings[b, 0].IndexOf("                                    ") > -1)
                                    {
                                        attemptedMatchStyle = Convert.ToInt32(oStyle.Settings[b, 1]);
                                        bespokePosition = b;
                                        break;
                                    }
                                }
                                else if (arrNumbersDetails[i, 6] == 2)
                                {
                                    if (oStyle.Settings[b, 0].IndexOf("                                     ") > -1)
                                    {
                                        attemptedMatchStyle = Convert.ToInt32(oStyle.Settings[b, 1]);
                                        bespokePosition = b;
                                        break;
                                    }
                                }
                                else if (arrNumbersDetails[i, 6] == 3)
                                {
                                    if (oStyle.Settings[b, 0].IndexOf("                                   ") > -1)
                                    {
                                        attemptedMatchStyle = Convert.ToInt32(oStyle.Settings[b, 1]);
                                        bespokePosition = b;
                                        break;
                                    }
                                }
                            }
                        }   // end for loop

                        // A non-zero format found here overrides the vote: the list is treated as
                        // numbered and the format is kept as the list's initial formatting. A
                        // missing entry or a value of 0 falls back to the vote.
                        if (attemptedMatchStyle != 0)
                        {
                            arrNumbersDetails[i, arrLngCounter] = attemptedMatchStyle;
                            arrIsNumbered[i] = true;
                            arrInitialBulletFormatting[i] = attemptedMatchStyle;
                            if (string.IsNullOrEmpty(oStyle.Settings[bespokePosition, 2]) == false)
                                arrIsThereAnyInitialSymbols[i] = string.Copy(oStyle.Settings[bespokePosition, 2]);
                        }
                        else
                            blnMatched = true;
                    }

                    if (blnMatched == true)
                    {
                        // Results of 2, 11 or anything 7 and above count as numbered for the fix
                        // scan; any other result, including 0 for the empty row 0, sets column 5
                        // instead.
                        arrNumbersDetails[i, arrLngCounter] = fnDetermineMostCommonBulletFormat(arrParaPunctuationCode, ArrExpected, arrNumbersDetails, i, true);
                        if (arrNumbersDetails[i, arrLngCounter] == 11 | arrNumbersDetails[i, arrLngCounter] == 2 | arrNumbersDetails[i, arrLngCounter] >= 7)
                            arrIsNumbered[i] = true;
                        else
                            arrNumbersDetails[i, 5] = 1;
                    }
                }

                // intLowestRow comes only from list 1, so it stays 0 when no list exists;
                // intHighestRow ends up as the last list's end.
                if (i == 1) intLowestRow = arrNumbersDetails[i, 1];
                intHighestRow = arrNumbersDetails[i, 2];
            }
            bool blnFirstInListFound = false;
            if (FunctionChooser == 44 | FunctionChooser == 45)
            {
                // Tags rows with punctuation fixes across the whole span. blnFirstInListFound,
                // declared outside this loop, carries across rows and is reset at the first row of
                // each list.
                for (int intCurrentRowNumber = intLowestRow; intCurrentRowNumber <= intHighestRow; intCurrentRowNumber++)
                {
                    // determine if the row is in the gathering array, or if it is blank or spacing at a list end or list start - which dont form part of the bullet gathering array
                    bool blnRowIdentified = false;
                    int intLowestListRow = 0;
                    int intHighestListRow = 0;
                    int intValueOfRow = 0;
                    // The first list whose start-to-end range holds the row wins and the search
                    // stops there. When that list has a single row, the row is skipped.
                    for (int intListItemBullet = 0; intListItemBullet <= arrNumbersDetails.GetUpperBound(0); intListItemBullet++)
                    {
                        intLowestListRow = arrNumbersDetails[intListItemBullet, 1];
                        intHighestListRow = arrNumbersDetails[intListItemBullet, 2];
                        if (intCurrentRowNumber >= intLowestListRow)
                        {
                            if (intCurrentRowNumber <= intHighestListRow)
                            {
                                if (intLowestListRow != intHighestListRow)
                                {
                                    blnRowIdentified = true;
                                    // Reaching a list's own first row clears blnFirstInListFound,
                                    // so marks from an earlier list do not affect this one.
                                    intValueOfRow = intListItemBullet;

                                    // spot if this is the first item in the list group that has bullets
                                    if (intCurrentRowNumber == intLowestListRow)
                                        blnFirstInListFound = false;
                                }
                                break;
                            }
                        }
                    }

                    // row is identified as having at least one item needing changing - start to gather fix information
                    if (blnRowIdentified == true)
                    {
                        // Rows of a list not treated as numbered, and rows whose own code is
                        // neither 2 nor 7 or above, go straight to the column-2 flip with no list
                        // reference.
                        if (arrIsNumbered[intValueOfRow] == true)
                        {
                            if (arrParaPunctuationCode[intCurrentRowNumber] == 2 | arrParaPunctuationCode[intCurrentRowNumber] >= 7)
                            {
                                if (ArrExpected[intCurrentRowNumber] != intBlankValue)
                                {
                                    bool blnAmendFixInList = false;
                                    // Differing codes are normally amended, and a pair summing to
                                    // 18 is excused only when neither side is 11. Among codes 2
                                    // and 7 or above, that leaves 8 against 10: format 8 with row
                                    // code 10 is not amended, while format 7 with row 11 is.
                                    if (arrParaPunctuationCode[intCurrentRowNumber] != arrNumbersDetails[intValueOfRow, arrLngCounter])
                                    {
                                        if ((arrNumbersDetails[intValueOfRow, arrLngCounter] + arrParaPunctuationCode[intCurrentRowNumber]) != 18)
                                        // equals 18 if one is a mix of 7 and 11 and the other is
                                        // a pure 11 
                                        {
                                            blnAmendFixInList = true;
                                        }
                                        else if (arrNumbersDetails[intValueOfRow, arrLngCounter] == 11)
                                            blnAmendFixInList = true;
                                        else if (arrParaPunctuationCode[intCurrentRowNumber] == 11)

                                            blnAmendFixInList = true;
                                    }
                                    // Every non-blank row of a numbered list is recorded with its
                                    // list, own code, list format and bespoke format, even when it
                                    // already matches.
                                    arrForEditingGathering[intCurrentRowNumber, 0] = intValueOfRow;
                                    arrForEditingGathering[intCurrentRowNumber, 1] = arrParaPunctuationCode[intCurrentRowNumber];
                                    arrForEditingGathering[intCurrentRowNumber, 2] = arrNumbersDetails[intValueOfRow, arrLngCounter];

                                    arrForEditingGathering[intCurrentRowNumber, 4] = arrInitialBulletFormatting[intValueOfRow];
                                    arrString[intCurrentRowNumber, 0] = String.Copy(arrDocumentText[intCurrentRowNumber]);
                                    if (string.IsNullOrEmpty(arrIsThereAnyInitialSymbols[intValueOfRow]) == false)
                                        arrString[intCurrentRowNumber, 3] = string.Copy(arrIsThereAnyInitialSymbols[intValueOfRow]);

                                    // An amended row is either marked, putting "flip" in arrString
                                    // column 1, or left unmarked and possibly given the column-2
                                    // flip with its list reference cleared. When unmarked, its
                                    // recorded code is overwritten with the list format either
                                    // way.
                                    if (blnAmendFixInList == true)
                                    {
                                        bool blnMarkAsABullet = false;
                                        // Rows before the arrPrevNextTemp column 1 value of the
                                        // list's end row are marked at once. The end-row and
                                        // equal-neighbour cases below are reached only when this
                                        // test fails.
                                        if (intCurrentRowNumber < arrPrevNextTemp[intHighestListRow, 1])
                                        { // if the row is lower in the document than the next instance of a non-blank row mark it as a bullet
                                            blnMarkAsABullet = true;
                                        }
                                        else if (intCurrentRowNumber == intHighestListRow)
                                        {
                                            // At the list's end row, the handling depends first on
                                            // whether the row's own code is 2.
                                            if (arrParaPunctuationCode[intCurrentRowNumber] != 2)
                                            {
                                                if (arrNumbersDetails[intValueOfRow, arrLngCounter] == 11 | arrNumbersDetails[intValueOfRow, arrLngCounter] == 2)
                                                blnMarkAsABullet = true; // pure bullet lists are assumed correct
                                                else if (arrNumbersDetails[intValueOfRow, arrLngCounter] == 8 | arrNumbersDetails[intValueOfRow, arrLngCounter] == 10 | arrNumbersDetails[intValueOfRow, arrLngCounter] == 5 | arrNumbersDetails[intValueOfRow, arrLngCounter] == 9 | arrNumbersDetails[intValueOfRow, arrLngCounter] == 7)
                                                {
                                                    // For these list formats, the outcome depends on
                                                    // whether an earlier row of the same list was
                                                    // marked. If one was, this row is flipped. If not,
                                                    // and the row is not 11 or the list has no bespoke
                                                    // format, the list's column 7 is rewritten to 2,
                                                    // which later rows and the column-3 calculation then
                                                    // see.
                                                    if (blnFirstInListFound == true)
                                                    { // List has a number somewhere above
                                                        blnMarkAsABullet = false; // a sandwich with bullets and numbers above and below will require a fix
                                                        arrString[intCurrentRowNumber, 2] = "flip";
                                                        arrForEditingGathering[intCurrentRowNumber, 0] = 0;
                                                    }
                                                    else
                                                    {
                                                        if (arrParaPunctuationCode[intCurrentRowNumber] != 11 | arrInitialBulletFormatting[intValueOfRow] == 0)
                                                        {
                                                            // Convert it
                                                            arrNumbersDetails[intValueOfRow, arrLngCounter] = 2; // all bullets
                                                            arrForEditingGathering[intCurrentRowNumber, 2] = arrNumbersDetails[intValueOfRow, arrLngCounter];
                                                            blnMarkAsABullet = true;
                                                            // When the converted end row is 8 or 10, every
                                                            // earlier row of the list, not counting the end row
                                                            // itself, with code 8 or 10 is flipped and loses its
                                                            // list reference.
                                                            if (arrParaPunctuationCode[intCurrentRowNumber] == 10 | arrParaPunctuationCode[intCurrentRowNumber] == 8)
                                                            {
                                                                // trigger all other numbers as needing to be found for a fix.
                                                                for (int c = intLowestListRow; c < intHighestListRow; c++)
                                                                {
                                                                    if (arrParaPunctuationCode[c] == 8)
                                                                    {
                                                                        arrString[c, 2] = "flip";
                                                                        arrForEditingGathering[c, 0] = 0;
                                                                    }
                                                                    else if (arrParaPunctuationCode[c] == 10)
                                                                    {
                                                                        arrString[c, 2] = "flip";
                                                                        arrForEditingGathering[c, 0] = 0;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // An end row whose own code is 2 is flipped unless
                                                // the list format is 11; with format 11 it is marked
                                                // only if an earlier row was.
                                                if (arrNumbersDetails[intValueOfRow, arrLngCounter] != 11)
                                                {
                                                    blnMarkAsABullet = false;
                                                    arrString[intCurrentRowNumber, 2] = "flip";
                                                    arrForEditingGathering[intCurrentRowNumber, 0] = 0;
                                                }
                                                else
                                                {
                                                    // override when the bullet is sandwiched between numbers.
                                                    if (blnFirstInListFound == true)
                                                        blnMarkAsABullet = true;
                                                    else
                                                    {
                                                        blnMarkAsABullet = false;
                                                        arrString[intCurrentRowNumber, 2] = "flip";
                                                        arrForEditingGathering[intCurrentRowNumber, 0] = 0;
                                                    }
                                                }
                                            }
                                        }
                                        else if (intCurrentRowNumber == arrPrevNextTemp[intHighestListRow, 1])
                                        {
                                            // if there is an overlap between lists it is difficult to determine which list to use the formatting from
                                            if (arrParaPunctuationCode[intCurrentRowNumber] != 8 & arrParaPunctuationCode[intCurrentRowNumber] != 10)
                                                blnMarkAsABullet = true;
                                            else
                                            {
                                                // For the row equal to the end row's arrPrevNextTemp
                                                // column 1 value, codes other than 8 or 10 are
                                                // marked; for 8 or 10, the list format and any
                                                // earlier marking decide.
                                                if (arrNumbersDetails[intValueOfRow, arrLngCounter] != 2)
                                                {
                                                    if (blnFirstInListFound == false)
                                                    {
                                                        blnMarkAsABullet = false;
                                                        // With nothing marked yet, the row is flipped unless
                                                        // it is the list's first row or the list's end row
                                                        // has code 11; otherwise it is left unmarked without
                                                        // a flip.
                                                        if (intCurrentRowNumber != intLowestListRow)
                                                        {
                                                            if (arrParaPunctuationCode[intHighestListRow] != 11)
                                                            {
                                                                arrString[intCurrentRowNumber, 2] = "flip";
                                                                arrForEditingGathering[intCurrentRowNumber, 0] = 0;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // With an earlier row marked, list formats 9 and 7
                                                        // leave the row unmarked, while other formats except
                                                        // 2 mark it.
                                                        if (arrNumbersDetails[intValueOfRow, arrLngCounter] == 9 | arrNumbersDetails[intValueOfRow, arrLngCounter] == 7)
                                                            blnMarkAsABullet = false;
                                                        else
                                                            blnMarkAsABullet = true;
                                                    }
                                                }
                                                else
                                                {
                                                    if (blnFirstInListFound == true)
                                                        blnMarkAsABullet = true; // dont use the lower bullets to infest the upper bullets - have the upper bullets infest the numbers
                                                    else
                                                    {
                                                        blnMarkAsABullet = false;
                                                        arrString[intCurrentRowNumber, 2] = "flip";
                                                        arrForEditingGathering[intCurrentRowNumber, 0] = 0;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                            blnMarkAsABullet = true;

                                        // Marking sets blnFirstInListFound, which decides the
                                        // later sandwich checks for the rest of this list.
                                        if (blnMarkAsABullet == true)
                                        {
                                            blnFirstInListFound = true;
                                            arrString[intCurrentRowNumber, 1] = "flip";
                                        }
                                        else
                                            arrForEditingGathering[intCurrentRowNumber, 1] = arrForEditingGathering[intCurrentRowNumber, 2];
                                    }
                                    else if (intCurrentRowNumber == intHighestListRow)
                                    {
                                        // A matching end row is still flipped when an earlier row
                                        // was marked and any earlier row of the list holds a
                                        // recorded code of 7, 8, 9 or 10. Rows never recorded have
                                        // 0 there and are skipped.
                                        if (blnFirstInListFound == true)
                                        {
                                            for (int c = intLowestListRow; c < intHighestListRow; c++)
                                            {
                                                if (arrForEditingGathering[c, 1] != 0)
                                                {
                                                    if (arrForEditingGathering[c, 1] == 7 | arrForEditingGathering[c, 1] == 9 | arrForEditingGathering[c, 1] == 8 | arrForEditingGathering[c, 1] == 10)
                                                        arrString[intCurrentRowNumber, 2] = "flip";
                                                    if (arrString[intCurrentRowNumber, 2] == "flip")
                                                        arrForEditingGathering[intCurrentRowNumber, 0] = 0;
                                                }
                                            }
                                        }
                                    }
                                    else if ((arrNumbersDetails[intValueOfRow, arrLngCounter] + arrParaPunctuationCode[intCurrentRowNumber]) == 18)
                                    {
                                        // Reached only by an unamended 8-against-10 pairing: a row
                                        // not coded 11 is flipped once an earlier row was marked
                                        // and the list format is 8 or 10.
                                        if (arrNumbersDetails[intValueOfRow, arrLngCounter] != 11)
                                        { // is a bullet format
                                            if (arrParaPunctuationCode[intCurrentRowNumber] != 11)
                                            {
                                                if (blnFirstInListFound == true)
                                                {
                                                    if (arrNumbersDetails[intValueOfRow, arrLngCounter] == 10 | arrNumbersDetails[intValueOfRow, arrLngCounter] == 8)
                                                    { // mixture of 8 and 10
                                                        arrString[intCurrentRowNumber, 2] = "flip"; // mark it as black if previous numbers
                                                        arrForEditingGathering[intCurrentRowNumber, 0] = 0;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                arrString[intCurrentRowNumber, 2] = "flip";
                                arrForEditingGathering[intCurrentRowNumber, 0] = 0;
                            }
                        }
                        else
                        {
                            arrString[intCurrentRowNumber, 2] = "flip";
                            arrForEditingGathering[intCurrentRowNumber, 0] = 0;
                        }
                    }

                } // end for each row
                // For each list, column 0 notes that some row still references it, and column 1
                // takes, in row order, the first recorded code differing from the list format.
                // That value is copied into arrInt column 3 of each referencing row. Rows coded 8,
                // 8, 10 under format 8 all get 10, while rows with list reference 0, including
                // flipped rows, get nothing.
                int[,] arrCalculation = new int[arrNumbersDetails.GetUpperBound(0) + 1, 2];
                for (int iLoop1 = 0; iLoop1 <= arrForEditingGathering.GetUpperBound(0); iLoop1++)
                {
                    if (arrForEditingGathering[iLoop1, 0] > 0)
                        arrCalculation[arrForEditingGathering[iLoop1, 0], 0] = 1;
                }
                for (int iLoop2 = 0; iLoop2 <= arrCalculation.GetUpperBound(0); iLoop2++)
                {
                    if (arrCalculation[iLoop2, 0] > 0)
                    {
                        for (int iLoop3 = 0; iLoop3 <= arrForEditingGathering.GetUpperBound(0); iLoop3++)
                        {
                            if (iLoop2 == arrForEditingGathering[iLoop3, 0])
                            {
                                if (arrForEditingGathering[iLoop3, 1] != arrForEditingGathering[iLoop3, 2])
                                {
                                    int intCalcVariable = arrForEditingGathering[iLoop3, 1];
                                    arrCalculation[iLoop2, 1] = intCalcVariable;
                                    break;
                                }
                            }
                        }
                    }
                }

                for (int iLoop4 = 0; iLoop4 <= arrForEditingGathering.GetUpperBound(0); iLoop4++)
                {
                    if (arrForEditingGathering[iLoop4, 0] > 0)
                    {
                        int intCalcNeeded = arrForEditingGathering[iLoop4, 0];
                        arrForEditingGathering[iLoop4, 3] = arrCalculation[intCalcNeeded, 1];
                    }
                }

            }   // end tagging misc

            // First-word branch: lists from 1 upward get column 8 either from a bespoke setting,
            // with values 1 and 2 remapped to 3 and 4, or from the vote over first-word codes.
            // Unlike the punctuation branch, it sets no numbered flag.
            if (FunctionChooser == 46 | FunctionChooser == 47)
            {
                for (int i = 1; i <= arrNumbersDetails.GetUpperBound(0); i++)
                {
                    if (blnBespokeExists == false)
                        arrNumbersDetails[i, arrLngFormatToUse] = fnDetermineMostCommonBulletFormat(arrFirstWordCodes, ArrExpected, arrNumbersDetails, i, false);
                    else
                    {
                        int attemptedMatchStyle = 0;
                        int bespokePosition = 0;
                        for (int b = 0; b <= oStyle.Settings.GetUpperBound(0); b++)
                        {
                            if (string.IsNullOrEmpty(oStyle.Settings[b, 0]) == false)
                            {
                                if (arrNumbersDetails[i, 6] == 1)
                                {
                                    if (oStyle.Settings[b, 0].IndexOf("                                    ") > -1)
                                    {
                                        attemptedMatchStyle = Convert.ToInt32(oStyle.Settings[b, 1]);
                                        bespokePosition = b;
                                        if (attemptedMatchStyle == 1) attemptedMatchStyle = 3;
                                        else if (attemptedMatchStyle == 2) attemptedMatchStyle = 4;
                                        break;
                                    }
                                }
                                else if (arrNumbersDetails[i, 6] == 2)
                                {
                                    if (oStyle.Settings[b, 0].IndexOf("                                     ") > -1)
                                    {
                                        attemptedMatchStyle = Convert.ToInt32(oStyle.Settings[b, 1]);
                                        bespokePosition = b;
                                        if (attemptedMatchStyle == 1) attemptedMatchStyle = 3;
                                        else if (attemptedMatchStyle == 2) attemptedMatchStyle = 4;
                                        break;
                                    }
                                }
                                else if (arrNumbersDetails[i, 6] == 3)
                                {
                                    if (oStyle.Settings[b, 0].IndexOf("                                   ") > -1)
                                    {
                                        attemptedMatchStyle = Convert.ToInt32(oStyle.Settings[b, 1]);
                                        bespokePosition = b;
                                        if (attemptedMatchStyle == 1) attemptedMatchStyle = 3;
                                        else if (attemptedMatchStyle == 2) attemptedMatchStyle = 4;
                                        break;
                                    }
                                }
                            }
                        }
                        if (attemptedMatchStyle != 0)
                        {
                            arrNumbersDetails[i, arrLngFormatToUse] = attemptedMatchStyle;
                            arrInitialBulletFormatting[i] = attemptedMatchStyle;
                            if (string.IsNullOrEmpty(oStyle.Settings[bespokePosition, 2]) == false)
                                arrIsThereAnyInitialSymbols[i] = string.Copy(oStyle.Settings[bespokePosition, 2]);
                        }
                        else
                            arrNumbersDetails[i, arrLngFormatToUse] = fnDetermineMostCommonBulletFormat(arrFirstWordCodes, ArrExpected, arrNumbersDetails, i, false);
                    }
                }

                // Skipped when no list was found, since intLowestRow is then 0.
                if (intLowestRow > 0)
                {
                    for (int intCurrentRowNumber = intLowestRow; intCurrentRowNumber <= intHighestRow; intCurrentRowNumber++)
                    {
                        // determine if the row is in the gathering array, or if it is blank or spacing at a list end or list start - which dont form part of the bullet gathering array
                        bool blnRowIdentified = false;
                        int intLowestListRow = 0;
                        int intHighestListRow = 0;
                        int intValueOfRow = 0;
                        // Same containing-list lookup as the punctuation scan, without the
                        // first-marked tracking.
                        for (int intListItemBullet = 0; intListItemBullet <= arrNumbersDetails.GetUpperBound(0); intListItemBullet++)
                        {
                            intLowestListRow = arrNumbersDetails[intListItemBullet, 1];
                            intHighestListRow = arrNumbersDetails[intListItemBullet, 2];
                            if (intCurrentRowNumber >= intLowestListRow)
                            {
                                if (intCurrentRowNumber <= intHighestListRow)
                                {
                                    if (intLowestListRow != intHighestListRow)
                                    {
                                        blnRowIdentified = true;
                                        intValueOfRow = intListItemBullet;
                                    }
                                    break;
                                }
                            }
                        }

                        // row is identified as having at least one item needing changing - start to gather fix information
                        if (blnRowIdentified == true)
                        {
                            if (ArrExpected[intCurrentRowNumber] != intBlankValue)
                            {
                                // Only non-blank rows whose code is 3 or 4 are recorded, because
                                // the helper returns codes 0 to 5 and 0, 1, 2 and 5 are excluded
                                // here.
                                if (arrFirstWordCodes[intCurrentRowNumber] != 0)
                                {
                                    if (arrFirstWordCodes[intCurrentRowNumber] != 5)
                                    {
                                        if (arrFirstWordCodes[intCurrentRowNumber] > 2)
                                        {

                                            arrForEditingGathering[intCurrentRowNumber, 0] = intValueOfRow;
                                            arrForEditingGathering[intCurrentRowNumber, 1] = arrFirstWordCodes[intCurrentRowNumber];
                                            arrForEditingGathering[intCurrentRowNumber, 2] = arrNumbersDetails[intValueOfRow, arrLngFormatToUse];
                                            arrForEditingGathering[intCurrentRowNumber, 4] = arrInitialBulletFormatting[intValueOfRow];
                                            arrString[intCurrentRowNumber, 0] = String.Copy(arrDocumentText[intCurrentRowNumber]);
                                            if (string.IsNullOrEmpty(arrIsThereAnyInitialSymbols[intValueOfRow]) == false)
                                                arrString[intCurrentRowNumber, 3] = string.Copy(arrIsThereAnyInitialSymbols[intValueOfRow]);


                                            // A row whose code differs from the list format is
                                            // flipped in column 1 unless the checks below show
                                            // that the difference is consistent within the list.
                                            if (arrFirstWordCodes[intCurrentRowNumber] != arrNumbersDetails[intValueOfRow, arrLngFormatToUse])
                                            {
                                                bool blnMatchedSameLevelNumbers = false;
                                                // An identical first word on another row of the list
                                                // sets a match. A first word equal only when
                                                // upper-cased clears it and stops the scan, as does
                                                // another non-blank row with code 3 or 4 that also
                                                // differs from the list format. Later rows can
                                                // overturn an earlier match, so the outcome follows
                                                // row order.
                                                string strInitialWordComparisonString = string.Copy(arrStrFirstWords[intCurrentRowNumber]);

                                                // if there are two or more bullets that overlap in the overlap and they
                                                // have the same initial word then the same first word formatting trumps the punctuation code
                                                for (int a = intLowestListRow; a <= intHighestListRow; a++)
                                                {
                                                    if (a == intCurrentRowNumber) { } // do nothing - its the same row so it wont identify itself.
                                                    else if (strInitialWordComparisonString == arrStrFirstWords[a])
                                                        blnMatchedSameLevelNumbers = true; // match - continue
                                                    else if (ArrExpected[a] != intBlankValue)
                                                    { // check if anything apart from a blank changes the outcome
                                                        if (strInitialWordComparisonString.ToUpper() == arrStrFirstWords[a].ToUpper())
                                                        {
                                                            blnMatchedSameLevelNumbers = false;
                                                            break;
                                                        } // its almost a mattch so exit immediately
                                                        else if (arrFirstWordCodes[a] != arrNumbersDetails[intValueOfRow, arrLngFormatToUse])
                                                        { // match - continue
                                                            if (arrFirstWordCodes[a] != 0)
                                                            {  // blank
                                                                if (arrFirstWordCodes[a] > 2)
                                                                { // capped
                                                                    if (arrFirstWordCodes[a] != 5)
                                                                    { // numbers
                                                                        blnMatchedSameLevelNumbers = false;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // at this point if there are no differences we can treat this as a > 2, or a 5 list.

                                                if (blnMatchedSameLevelNumbers == false)
                                                {
                                                    // Without a match, a code-4 row whose first two
                                                    // whitespace-separated tokens both start with a
                                                    // character coded 65 to 90 (A to Z) counts as
                                                    // matched. "New York" qualifies and "New york" does
                                                    // not, and empty tokens from repeated spaces fail
                                                    // the checks.
                                                    if (arrFirstWordCodes[intCurrentRowNumber] == 4)
                                                    {
                                                        string[] strFirstTwoWords = arrDocumentText[intCurrentRowNumber].Split();
                                                        // the array must be two elements long for this to be evaluated as caps and no period
                                                        if (strFirstTwoWords.GetUpperBound(0) > 0)
                                                        {
                                                            if (string.IsNullOrEmpty(strFirstTwoWords[0]) == false)
                                                            {
                                                                int intCurrentCapConversion = Convert.ToInt32(Convert.ToChar(strFirstTwoWords[0].Substring(0, 1)));
                                                                if (intCurrentCapConversion > 64)
                                                                {
                                                                    if (intCurrentCapConversion < 91)
                                                                    {
                                                                        if (string.IsNullOrEmpty(strFirstTwoWords[1]) == false)
                                                                        {
                                                                            intCurrentCapConversion = Convert.ToInt32(Convert.ToChar(strFirstTwoWords[1].Substring(0, 1)));
                                                                            if (intCurrentCapConversion > 64)
                                                                            {
                                                                                if (intCurrentCapConversion < 91)
                                                                                {
                                                                                    blnMatchedSameLevelNumbers = true;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // A match from either route is undone if any other
                                                    // non-blank row in the list has code 3 or 4 and
                                                    // differs from the list format.
                                                    if (blnMatchedSameLevelNumbers == true)
                                                    {
                                                        for (int intTwoLevelChangeMatch = intLowestListRow; intTwoLevelChangeMatch <= intHighestListRow; intTwoLevelChangeMatch++)
                                                        {
                                                            if (intTwoLevelChangeMatch == intCurrentRowNumber) { }
                                                            else
                                                            {
                                                                if (ArrExpected[intTwoLevelChangeMatch] != intBlankValue)
                                                                {
                                                                    if (arrFirstWordCodes[intTwoLevelChangeMatch] != arrNumbersDetails[intValueOfRow, arrLngFormatToUse])
                                                                    {  // blank
                                                                        if (arrFirstWordCodes[intTwoLevelChangeMatch] != 0)
                                                                        {
                                                                            if (arrFirstWordCodes[intTwoLevelChangeMatch] > 2)
                                                                            {
                                                                                if (arrFirstWordCodes[intTwoLevelChangeMatch] != 5)
                                                                                {
                                                                                    blnMatchedSameLevelNumbers = false;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // Unmatched rows are flipped in column 1; matched
                                                // rows have their record cleared and their text
                                                // emptied, though their leading-symbol string stays.
                                                if (blnMatchedSameLevelNumbers == false)
                                                    arrString[intCurrentRowNumber, 1] = "flip"; // set to black
                                                if (blnMatchedSameLevelNumbers == true)
                                                {
                                                    // its not a list so make it black - there is no list of actual capped entries       
                                                    arrForEditingGathering[intCurrentRowNumber, 0] = 0;
                                                    arrForEditingGathering[intCurrentRowNumber, 1] = 0; ;
                                                    arrForEditingGathering[intCurrentRowNumber, 2] = 0;
                                                    arrForEditingGathering[intCurrentRowNumber, 4] = 0;
                                                    arrString[intCurrentRowNumber, 0] = String.Empty;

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
            // Final cleanup for both branches: rows carrying a bespoke format whose recorded code
            // equals the list format are cleared, leaving only arrString columns 1 to 3 and arrInt
            // column 3.
            for (int intCounter = 0; intCounter <= arrForEditingGathering.GetUpperBound(0); intCounter++)
            {
                if (arrForEditingGathering[intCounter, 4] > 0)
                {
                    if (arrForEditingGathering[intCounter, 1] == arrForEditingGathering[intCounter, 2])
                    {
                        arrForEditingGathering[intCounter, 0] = 0;
                        arrForEditingGathering[intCounter, 1] = 0; ;
                        arrForEditingGathering[intCounter, 2] = 0;
                        arrForEditingGathering[intCounter, 4] = 0;
                        arrString[intCounter, 0] = String.Empty;
                    }
                }
            }
            // arrInt receives the table itself; the string return is always empty, so callers read
            // results only through the ref arrays.
            arrInt = arrForEditingGathering;
            return String.Empty;
        }

        /// <summary>
        /// Returns true when the paragraph opens with a phrase from strAllCappedPhrases, where
        /// phrases are delimited by three spaces; empty input on either side gives false. The
        /// prefix test strips the first word's leading punctuation, carriage returns and a
        /// possessive, and the whole-word tests use it with only the leading punctuation removed.
        /// With phrases "   New York   " and text "New York is big", "   New" is found but not as a
        /// whole phrase, then "   New York   " is found and true is returned.
        /// </summary>
        public bool IsItInCapList(string strToCheck, string strAllCappedPhrases)
        {
            bool isItInCapList = false;
            if (string.IsNullOrEmpty(strAllCappedPhrases) == false)
            {
                if (string.IsNullOrEmpty(strToCheck) == false)
                {
                    string[] arrTempInListCheck = strToCheck.Split();
                    TextAdjuster oText = new TextAdjuster(arrTempInListCheck[0]);
                    string strThingReferenced = "   " + oText.CleanStartStringOfAllPunc();
                    strThingReferenced = strThingReferenced.Replace("\r", String.Empty);
                    // Character 8217 is the right single quotation mark, so a possessive ’s is
                    // dropped before the first lookup.
                    strThingReferenced = strThingReferenced.Replace(System.Convert.ToString(System.Convert.ToChar(8217)) + "s", String.Empty);
                    if (strAllCappedPhrases.IndexOf(strThingReferenced) > -1)
                    {
                        strThingReferenced = "   " + oText.CleanStartStringOfAllPunc();
                        if (strAllCappedPhrases.IndexOf(strThingReferenced + "   ") > -1)
                            isItInCapList = true;
                        else
                        {
                            // A one-word paragraph whose word was found as a prefix returns true;
                            // longer paragraphs grow the phrase one word at a time.
                            if (arrTempInListCheck.GetUpperBound(0) > 0)
                            {
                                // Trailing punctuation is cleaned only once the last word has been
                                // added, and a miss sets false without stopping the loop.
                                for (int iLoop1 = 1; iLoop1 <= arrTempInListCheck.GetUpperBound(0); iLoop1++)
                                {
                                    strThingReferenced = strThingReferenced + " " + arrTempInListCheck[iLoop1];
                                    if (iLoop1 == arrTempInListCheck.GetUpperBound(0))
                                    {
                                        oText = new TextAdjuster(strThingReferenced);
                                        strThingReferenced = oText.CleanEndStringOfAllPunc();
                                    }

                                    if (strAllCappedPhrases.IndexOf(strThingReferenced) > -1)
                                    {
                                        if (strAllCappedPhrases.IndexOf(strThingReferenced + "   ") > -1)
                                        {
                                            isItInCapList = true;
                                            break;
                                        }
                                    }
                                    else
                                        isItInCapList = false;
                                }
                            }
                            else
                                isItInCapList = true;
                        }
                    }
                }
            }
            return isItInCapList;
        }

        /// <summary>
        /// Classifies a first word as 0 for null, empty or whitespace, 1 when TextAdjuster finds
        /// the word or its first character numeric, 2 for all upper case, 3 for all lower case, and
        /// 4 for a lone period or capital then lowercase. It returns 5 for roman numerals, for
        /// words starting with #, $, £ or €, and for other mixed patterns. "APPLE" gives 2, "apple"
        /// 3, "Apple" 4 and "iv." 5.
        /// </summary>
        public int GetFirstWordCodeForNumberedList(string strFirstWordToTest)
        {
            int intReturn = 5;
            if (string.IsNullOrEmpty(strFirstWordToTest) == false)
            {
                string strFirstWord = strFirstWordToTest.Trim();
                if (string.IsNullOrEmpty(strFirstWord) == true) intReturn = 0;
                else
                {
                    TextAdjuster oText = new TextAdjuster(strFirstWord);
                    if (oText.IsNumeric() == true) intReturn = 1;
                    else
                    {
                        oText = new TextAdjuster(strFirstWord.Substring(0, 1));
                        if (oText.IsNumeric() == true)
                            intReturn = 1;
                    }
                    if (intReturn != 1)
                    {
                        // ToUpper equality also holds for words with no letters, so "--" gives 2.
                        // A lone "." becomes 4, and a longer word starting with code 35, 36, 163
                        // or 8364 (#, $, £, €) becomes 5; oText now wraps only the first
                        // character.
                        if (strFirstWord.ToUpper() == strFirstWord)
                        {
                            intReturn = 2;
                            if (strFirstWord.Length == 1)
                            {
                                if (strFirstWord == ".") intReturn = 4;
                            }
                            else
                            {
                                if (strFirstWord.Length > 1)
                                {
                                    if (oText.IsCharacterUppercase(0) == false)
                                    {
                                        int intUnicodeChar = Convert.ToInt32(Convert.ToChar(strFirstWord.Substring(0, 1)));
                                        if (intUnicodeChar == 35 | intUnicodeChar == 36 | intUnicodeChar == 163 | intUnicodeChar == 8364)
                                            intReturn = 5;
                                    }
                                }
                            }
                        }
                        else if (strFirstWord.ToLower() == strFirstWord)
                        {
                            intReturn = 3;
                            if (strFirstWord.Length > 1)
                            {

                                if (oText.IsCharacterLowercase(0) == false)
                                {
                                    int intUnicodeChar = Convert.ToInt32(Convert.ToChar(strFirstWord.Substring(0, 1)));
                                    if (intUnicodeChar == 35 | intUnicodeChar == 36 | intUnicodeChar == 163 | intUnicodeChar == 8364)
                                        intReturn = 5;
                                }
                                if (intReturn == 3)
                                {
                                    if (strFirstWord.Substring(strFirstWord.Length - 1, 1) == ".") strFirstWord = strFirstWord.Substring(0, strFirstWord.Length - 1);
                                    // After dropping one trailing period, the lowercase word is
                                    // looked up with three spaces either side in the fixed numeral
                                    // string, so "iv." and "vi" give 5.
                                    if ("i       ii      iii     iv     v      vi     vii      viii     ix      x      xi      xii".IndexOf("   " + strFirstWord + "   ") > -1)
                                        intReturn = 5;
                                }
                            }
                        }
                        else
                        {
                            // Mixed case is decided from the first two characters: upper then
                            // lowercase or a non-letter gives 4, lower then lowercase gives 3, and
                            // lower then upper or a non-letter gives 5. So "Apple" gives 4 and
                            // "eBay" gives 5.
                            string strTestAllCaps = strFirstWord.Substring(0, 1);
                            string strPeriodAfter = string.Empty;
                            if (strFirstWord.Length > 1)
                                strPeriodAfter = strFirstWord.Substring(1, 1);
                            else
                                strPeriodAfter = string.Copy(strTestAllCaps);

                            if (oText.IsNumeric() == true) intReturn = 5;
                            else if (strTestAllCaps.ToUpper() == strTestAllCaps)
                            {
                                if (strPeriodAfter.ToLower() == strPeriodAfter) intReturn = 4;
                                else
                                {
                                    if (strPeriodAfter.ToUpper() == strPeriodAfter)
                                        intReturn = 2;
                                    else
                                        intReturn = 5;
                                }

                            }
                            else if (strTestAllCaps.ToLower() == strTestAllCaps)
                            {
                                if (strPeriodAfter.ToUpper() != strPeriodAfter) intReturn = 3;
                                else
                                {
                                    intReturn = 5;
                                }
                            }
                            else
                                intReturn = 5;

                        }
                    }
                }
            }
            else
                intReturn = 0;

            return intReturn;
        }

        /// <summary>
        /// Votes on the most frequent code among a list's non-blank rows between its start and end
        /// columns, returning 0 when no row qualifies. A higher count wins only for preferred
        /// codes: 2 or 7 and above for punctuation, 3 or 4 for first words. Any other code is taken
        /// only at the last row, and only if nothing was chosen before.
        /// </summary>
        public int fnDetermineMostCommonBulletFormat(int[] arrConditionsFromGather, int[] arrOfExpectations, int[,] arrWithBulletInfo, int intGroupNumber, bool blnIsPunctuation)
        {

            int intcounter = 0;
            int intCntHighest = 0;
            int intWord = 0;
            int intWordValue = 0;

            int lngLowestStart = arrWithBulletInfo[intGroupNumber, 1];
            int lngHighestStart = arrWithBulletInfo[intGroupNumber, 2];

            for (int i = lngLowestStart; i <= lngHighestStart; i++)
            {
                // 17 is the blank-paragraph value, the same as intBlankValue in GetInitialList;
                // blanks neither vote nor count.
                if (arrOfExpectations[i] != 17)
                {
                    if (i <= arrConditionsFromGather.GetUpperBound(0))
                    {
                        intWord = arrConditionsFromGather[i];
                        intcounter = 0;
                        for (int j = lngLowestStart; j <= lngHighestStart; j++)
                        {
                            if (arrOfExpectations[j] != 17)
                            {
                                if (arrConditionsFromGather[j] == intWord)
                                    intcounter = intcounter + 1;
                            }
                        }
                        // Punctuation codes 8, 11, 8, 11 give 8 at the first row with a count of
                        // 2, then 11 on the tie because it beats 8. The later rows change nothing,
                        // so 11 is returned.
                        if (intcounter > intCntHighest)
                        {
                            if (blnIsPunctuation == true)
                            {
                                if (intWord == 2 | intWord >= 7)
                                {
                                    intWordValue = intWord;
                                    intCntHighest = intcounter;
                                }
                                else if (i == lngHighestStart)
                                {
                                    if (intCntHighest == 0)
                                    {
                                        intWordValue = intWord;
                                        intCntHighest = intcounter;
                                    }
                                }
                            }
                            else
                            {
                                if (intWord == 3 | intWord == 4)
                                {
                                    intWordValue = intWord;
                                    intCntHighest = intcounter;
                                }
                                else if (i == lngHighestStart)
                                {
                                    if (intCntHighest == 0)
                                    {
                                        intWordValue = intWord;
                                        intCntHighest = intcounter;
                                    }
                                }
                            }
                        }
                        else if (intcounter == intCntHighest)
                        {
                            if (intcounter != 0)
                            {
                                if (blnIsPunctuation == true)
                                {
                                    // On a punctuation tie, 11, 2, 7 or 9 replace a current 8 or
                                    // 10, 2 replaces anything else, and 11 replaces 7 or 9; the
                                    // last two rules do not apply at the last row. First-word ties
                                    // never change the choice.
                                    if (intWord == 11 | intWord == 2 | intWord == 7 | intWord == 9)
                                    {
                                        if (intWordValue == 8 | intWordValue == 10)
                                        {	// prefer a bullet with comma and regular bullets to a number
                                            intWordValue = intWord;
                                            intCntHighest = intcounter;
                                        }
                                        else if (intWord == 2)
                                        {
                                            if (i != lngHighestStart) // dont change the overall flavour of the list for just the last aspect of it in a mixed bullet list scenario 
                                            {
                                                intWordValue = intWord;
                                                intCntHighest = intcounter;
                                            }
                                        }
                                        else // the else in there to only operate a conditional test on a tie. if the longest bullet was a 7, 9, or 11
                                             // we will allow the tie to trump, but if there was another 11 with a 7 in between
                                             // then we will stick with the 7
                                        {
                                            // With a current 2, a tie with 7, 9 or 11 leaves the
                                            // choice unchanged.
                                            if (intWordValue == 2)
                                            {
                                            }
                                            else if (intWordValue == 7 | intWordValue == 9)
                                            {
                                                if (i != lngHighestStart) // dont change the overall flavour of the list for just the last aspect of it in a mixed bullet list scenario 
                                                {
                                                    if (intWord == 11)
                                                    {
                                                        intWordValue = intWord;
                                                        intCntHighest = intcounter;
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
            return intWordValue;
        }

    }
}
