/*
 * Checks that the captions of tables, boxes and figures are numbered in rising order and groups
 * the ones that are not. GetInitialList reads each table paragraph's caption, splits it into a
 * caption key and a list of number clumps, and converts letters and Roman numerals so that every
 * clump can be compared as a whole number. It then compares each caption with the nearest earlier
 * caption that has the same key. A caption whose number does not rise starts a group, and later
 * captions with the same key can join it. The groups leave through the ref arrays. The task-pane
 * overrides offer no fix and list the grouped paragraphs' text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TorvoTor.PerfectIt.Core.PerfectItSettings;
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Functions;
using System.Text.RegularExpressions;
using TorvoTor.Logging;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Tables
{
    /// <summary>
    /// Test of type TableBoxFigureOrder. Its findings come from GetInitialList, not from the
    /// word-level fix methods of the base class.
    /// </summary>
    public class TableOrder : PerfectItTest
    {
        /// <summary>
        /// Every argument defaults to 0. The method first raises the event with a topValue and
        /// proportionOfBar 50, then raises it once per item with count 1.
        /// </summary>
        public delegate void ProgressUpdateHandler(int count = 0,
                  int topValue = 0,
                  int proportionOfBar = 0,
                  int countDirect = 0);

        /// <summary>
        /// Each raise checks for null first, so GetInitialList also runs with no subscriber.
        /// </summary>
        public event ProgressUpdateHandler OnProgressUpdated;

        public TableOrder() : base(TestTypes.TableBoxFigureOrder)
        {

        }
        /// <summary>
        /// Row j of arrTableHeaders describes one table heading, and column 1 holds the paragraph
        /// number of that table; arrDocumentText and ArrExpected are indexed by the same paragraph
        /// numbers. The method replaces arrInt and arrString with newly built arrays at the end and
        /// always returns an empty string.
        /// </summary>
        public string GetInitialList(ref string[,] arrString, ref int[,] arrInt, int[] ArrExpected, string[] arrDocumentText, int[,] arrTableHeaders)
        {
            // This pattern has two capture groups of its own. Every copy spliced into the pattern
            // below therefore shifts the group numbers that the match loop reads.
            const string strCaption = @"此\s+(表|图|圖|显示|顯示|插图|揷圖|圖解)|(表|圖|小?插圖|图表|圖表|圖解|图解|図|頁|页)\s*[0-9|{muFields}|{NumToChar}|{NumToChar}the|揃|以下しどしょに]";

            string numToChar = NumToChar;

            // A trailing character of this kind is stripped from the cleaned-up caption number.
            string endChar = " ";

            // The paragraph arrays run from 1 to lastTableNumber, so a 12-element ArrExpected
            // gives paragraphs 1 to 10. The per-paragraph arrays below have lastTableNumber + 1
            // slots, so a paragraph number indexes them directly.
            int lastTableNumber = ArrExpected.Length - 2;

            // One row per header row. Column 1 holds the caption key (captured text plus a
            // two-character suffix) and column 2 the cleaned-up number text. Column 3 holds the
            // clump count, and columns 4 to 13 hold up to ten number clumps.
            string[,] Captions = new string[arrTableHeaders.GetUpperBound(0) + 1, 14];


            // Set for paragraph numbers that appear in column 1 of some header row.
            bool[] tableHeaderFound = new bool[lastTableNumber + 1];

            // Maps a paragraph number back to its header row. If two rows name the same paragraph,
            // the later row wins.
            int[] HeaderNumber = new int[lastTableNumber + 1];

            // Flags paragraphs whose upper-cased first word is found in notTableStrings. A flag
            // between two tables can later cancel grouping for captions whose key ends in "x_".
            bool[] sameText = new bool[lastTableNumber + 1];

            // Upper-cased, so comparisons against it do not depend on case.
            string[] firstWord = new string[lastTableNumber + 1];

            // The lookup wraps the first word in '|' characters. A hit therefore needs the word to
            // sit between bars inside this string.
            string notTableStrings = "小插图圖插揷图插連續小圖揷圖圖揷図插圖解揷図解插圖表の";


            // Called with column 0 and "ASC" before any row numbers are mapped. Every later use of
            // a row index j depends on this order.
            SortArray.Sort(arrTableHeaders, 0, "ASC");


            // Row 0 is skipped, and so are paragraph 0 and the slots after lastTableNumber.
            for (int j = 1; j <= arrTableHeaders.GetUpperBound(0); j++)
            {
                tableHeaderFound[arrTableHeaders[j, 1]] = true;

                HeaderNumber[arrTableHeaders[j, 1]] = j;
            }

            // Sets up the progress bar for the paragraph pass, with lastTableNumber steps.
            if (OnProgressUpdated != null) OnProgressUpdated(0, lastTableNumber, 50, 0);

            // Paragraph 0 is never read. Each paragraph first gets its first word, then, if it is
            // a table, its caption.
            for (int i = 1; i <= lastTableNumber; i++)
            {
                if (OnProgressUpdated != null) OnProgressUpdated(1, 0, 0, 0);

                //Find first word

                if (!string.IsNullOrEmpty(arrDocumentText[i]))
                {
                    // The text is cleaned before splitting, so the first word is taken from the
                    // cleaned text and not the raw paragraph.
                    TextAdjuster ta = new TextAdjuster(arrDocumentText[i]);

                    string clText = ta.CleanUpParaText();

                    if (!string.IsNullOrEmpty(clText))
                    {
                        // Split() with no arguments splits on whitespace.
                        string[] arrWords = clText.Split();

                        ta = new TextAdjuster(clText);                   

                        firstWord[i] = ta.getStrFirstWordFromSplit(arrWords).ToUpper();
                    }
                }

                //If first word for logos or data need to ingore.

                if (ArrExpected[i] > 100)
                {
                    if (!string.IsNullOrEmpty(firstWord[i]))
                    {
                        if (notTableStrings.IndexOf("|" + firstWord[i] + "|") > -1) sameText[i] = true;
                    }
                }

                //If Table get caption string

                if (tableHeaderFound[i])
                {

                    // The header row whose caption data this paragraph fills in.
                    int j = HeaderNumber[i];

                    // Runs for every table paragraph. If firstWord[i] is null, the search string
                    // is just "||".
                    if (notTableStrings.IndexOf("|" + firstWord[i] + "|") > -1) sameText[i] = true;

                    if (arrTableHeaders[j, 1] > 0)
                    {
                        // The caption is parsed from the cleaned, trimmed text, so the
                        // leading-space parts of the pattern meet text that has already been
                        // trimmed.
                        TextAdjuster ta = new TextAdjuster(arrDocumentText[i]);

                        string clText = ta.CleanUpParaText();

                        clText = clText.Trim();

                        // Built anew for each table paragraph. The four alternatives combine a
                        // leading number, a caption word and trailing numbers, and IgnoreCase
                        // applies to all of them. Only groups 1, 6 and 8 are read below.
                        Regex rx = new Regex(@"^\s*(" + numToChar + @")\s" + strCaption + @"|^\s*(" + strCaption + @")\s*(" + numToChar + @")|(" + numToChar + @")\s" + strCaption + @"|(" + strCaption + @")\s*:*\s*^[0-9]*\s* -\s*[0-9]*\s*[A-Za-z{muAlpha}]*\s*", RegexOptions.IgnoreCase);

                        MatchCollection matches = rx.Matches(clText);

                        foreach (Match m in matches)
                        {
                            // Only a match that starts at the first character of the caption text
                            // is used. Matches are non-overlapping, so at most one can start
                            // there.
                            if (m.Index == 0)
                            {
                                string cleanedUp = string.Empty;

                                //Match 1

                                if (!string.IsNullOrEmpty(m.Groups[1].ToString()))
                                {
                                    // The suffix "x_" marks a key from group 1. The loop over
                                    // Captions that decides grouping treats keys ending in "x_"
                                    // differently.
                                    Captions[j, 1] = m.Groups[1].ToString() + "x_";

                                    cleanedUp = string.Copy(m.Value.ToString());

                                    cleanedUp = cleanedUp.Trim();

                                    // ind + 1 equals the key length, so the following line drops
                                    // as many leading characters of the match as the key has,
                                    // which is the group's text plus two.
                                    int ind = Captions[j, 1].Length - 1;

                                    cleanedUp = cleanedUp.Substring(ind + 1, cleanedUp.Length - (ind + 1));

                                    cleanedUp = cleanedUp.Trim();

                                    int ln = cleanedUp.Length;

                                    //Remove appended end of string chars
                                    if (cleanedUp.IndexOf(endChar) == ln - 1) cleanedUp = cleanedUp.Substring(0, cleanedUp.Length - 1).Trim();
                                    else if (cleanedUp.IndexOf("_") == ln - 1) cleanedUp = cleanedUp.Substring(0, cleanedUp.Length - 1).Trim();
                                }
                                //End of Match 1

                                //Match 6

                                if (!string.IsNullOrEmpty(m.Groups[6].ToString()))
                                {
                                    // The "c_" key comes from group 6, and the number text for
                                    // this branch is passed through RomanToArabic.
                                    Captions[j, 1] = m.Groups[6].ToString() + "c_";

                                    cleanedUp = string.Copy(m.Value.ToString());

                                    cleanedUp = cleanedUp.Trim();

                                    int ind = Captions[j, 1].Length - 1;

                                    cleanedUp = cleanedUp.Substring(ind + 1, cleanedUp.Length - (ind + 1));

                                    cleanedUp = cleanedUp.Trim();

                                    int ln = cleanedUp.Length;

                                    //Remove appended end of string chars
                                    if (cleanedUp.IndexOf(endChar) == ln - 1) cleanedUp = cleanedUp.Substring(0, cleanedUp.Length - 1).Trim();
                                    else if (cleanedUp.IndexOf("_") == ln - 1) cleanedUp = cleanedUp.Substring(0, cleanedUp.Length - 1).Trim();

                                    ta = new TextAdjuster(cleanedUp);

                                    // The leading underscore keeps this number text in the same
                                    // shape as the other branches produce.
                                    cleanedUp = "_" + ta.RomanToArabic();

                                }
                                //End of Match 6

                                //Match 8

                                if (!string.IsNullOrEmpty(m.Groups[8].ToString()))
                                {
                                    // The "n_" key comes from group 8. If group 1 or 6 also
                                    // matched, this branch overwrites their key and number text.
                                    Captions[j, 1] = m.Groups[8].ToString() + "n_";

                                    cleanedUp = string.Copy(m.Value.ToString());

                                    cleanedUp = cleanedUp.Trim();

                                    int ind = Captions[j, 1].Length - 1;

                                    cleanedUp = cleanedUp.Substring(ind + 1, cleanedUp.Length - (ind + 1));

                                    cleanedUp = cleanedUp.Trim();

                                    int ln = cleanedUp.Length;

                                    //Remove appended end of string chars
                                    if (cleanedUp.IndexOf(endChar) == ln - 1) cleanedUp = cleanedUp.Substring(0, cleanedUp.Length - 1).Trim();
                                    else if (cleanedUp.IndexOf("_") == ln - 1) cleanedUp = cleanedUp.Substring(0, cleanedUp.Length - 1).Trim();

                                    // The first character is replaced by its character code plus
                                    // an underscore: "B2" becomes "66_2", because
                                    // Convert.ToChar("B") is 'B', which is 66. This needs at least
                                    // one character of number text.
                                    cleanedUp = Convert.ToInt32(Convert.ToChar(cleanedUp.Substring(0, 1))).ToString() + "_" + cleanedUp.Substring(1, cleanedUp.Length - 1);

                                    // Removes a space left after the inserted underscore, so "66_
                                    // 2" becomes "66_2".
                                    cleanedUp = cleanedUp.Replace("_ " , "_");

                                }
                                //End of Match 8

                                Captions[j, 2] = cleanedUp;

                            }
                        }
                    }
                }
            }

            //Get main components of Caption. Merging numbers

            for (int j = 1; j <= Captions.GetUpperBound(0); j++)
            {
                //There is a caption
                if (!string.IsNullOrEmpty(Captions[j, 1]))
                {
                    // Splits the number text into runs of digits, capitals or lower-case letters.
                    // "12a" gives the clumps "12" and "a" with a count of 2; "3.4" gives "3" and
                    // "4" with a count of 2, because the period breaks the run.
                    int numOfClumps = 0, prevType = 0, typeChar = 0;

                    // If the number text is empty the loop body never runs, so column 3 stays
                    // null. Convert.ToInt32 on a null string returns 0, so such a caption counts
                    // as having no clumps.
                    for (int ii = 0; ii <= Captions[j, 2].Length - 1; ii++)
                    {
                        string curChar = Captions[j, 2].Substring(ii, 1);

                        TextAdjuster ta = new TextAdjuster(curChar);

                        // Type 1 is a digit, 2 a capital, 3 a lower-case letter and 4 anything
                        // else.
                        if (ta.IsCharacterNumeric(0)) typeChar = 1;
                        else if (ta.IsCharacterUppercase(0)) typeChar = 2;
                        else if (ta.IsCharacterLowercase(0)) typeChar = 3;
                        else typeChar = 4;

                        // Type-4 characters are never stored in a clump.
                        if (typeChar >= 1 & typeChar <= 3)
                        {
                            //Type of character has changed from last char type
                            if (prevType != typeChar)
                            {
                                numOfClumps++;
                                // The clump index is offset by 3, so clump 1 is in column 4. With
                                // 14 columns there is room for at most ten clumps.
                                Captions[j, 3 + numOfClumps] = string.Copy(curChar);

                                //Check to see if first part of string is a string or number
                                //If first part is a string we may need to convert it from an Alpha to decimal.
                                //(a) = 1
                                //(g) = 7

                            }
                            else
                                Captions[j, 3 + numOfClumps] = Captions[j, 3 + numOfClumps] + curChar;

                        }

                        // prevType also records type 4. A digit after a separator therefore starts
                        // a new clump even if the clump before it was also digits.
                        prevType = typeChar;
                        // Rewritten after every character, so it ends as the final clump count.
                        Captions[j, 3] = numOfClumps.ToString();
                    }
                }
            }

            //Convert letters to decimal
            for (int i = 1; i <= Captions.GetUpperBound(0); i++)
            {
                if (!string.IsNullOrEmpty(Captions[i, 1]))
                {
                    // Runs from 1 to the clump count in column 3, which is 0 for captions without
                    // clumps.
                    for (int j = 1; j <= Convert.ToInt32(Captions[i, 3]); j++)
                    {
                        if (!string.IsNullOrEmpty(Captions[i, 3 + j]))
                        {
                            string someText = string.Copy(Captions[i, 3 + j]);

                            TextAdjuster ta = new TextAdjuster(someText);

                            // Letter clumps are replaced by ConvLtrToNum's result, so that the
                            // comparisons below can read every clump with Convert.ToInt32.
                            if (!ta.IsNumeric())
                            {
                                ta = new TextAdjuster(Captions[i, 3 + j]);

                                Captions[i, 3 + j] = Convert.ToString(ta.ConvLtrToNum());

                            }

                        }
                    }
                }
            }


            //Get List in order 
            string[,] numList = new string[arrTableHeaders.GetUpperBound(0) + 1, 11];
            // companionTable and companionTableNumber are indexed by paragraph number. They mark
            // tables already put into a group and the header row each came from.
            bool[] companionTable = new bool[lastTableNumber + 1];

            int[] companionTableNumber = new int[lastTableNumber + 1];

            // Column 0 is the group number of each paragraph's table, and 0 means the table is not
            // in a group. This array becomes arrInt.
            int[,] arrTables = new int[lastTableNumber + 1, 3];
            // Column 0 receives the paragraph text of every grouped table. This array becomes
            // arrString.
            string[,] ordered = new string[lastTableNumber + 1, 3];

            // Increased before each new group is recorded, so group numbers start at 1.
            int groupNum = 0;

            // The header row of the last caption added to a group in the forward scan. It starts
            // at 0, so the first range checked for flagged paragraphs begins at the paragraph in
            // header row 0.
            int prevTable = 0;

            // Sets up a second progress run with one step per header row.
            if (OnProgressUpdated != null) OnProgressUpdated(0, Captions.GetUpperBound(0), 50, 0);

            for (int i = 1; i <= Captions.GetUpperBound(0); i++)
            {
                if (OnProgressUpdated != null) OnProgressUpdated(1, 0, 0, 0);

                // Only header rows whose caption was parsed take part in grouping.
                if (!string.IsNullOrEmpty(Captions[i, 1]))
                {

                    if (string.IsNullOrEmpty(numList[i, 0]))
                    {
                        // Walks backwards from row i - 1 and stops at the nearest earlier caption
                        // with the same key, compared without regard to case.
                        bool foundSameWord = false;
                        string lookingForWord = string.Copy(Captions[i, 1]);

                        for (int j = 1; j < i; j++)
                        {
                            if (foundSameWord) break;

                            if (!string.IsNullOrEmpty(Captions[i - j, 1]))
                            {
                                if (lookingForWord.ToUpper() == Captions[i - j, 1].ToUpper())
                                {
                                    foundSameWord = true;

                                    int num = 0;

                                    // Compares over the larger of the two clump counts. Comparing
                                    // 2.1 (two clumps) with 3 (one clump) gives num = 2.
                                    if (Convert.ToInt32(Captions[i, 3]) < Convert.ToInt32(Captions[i - j, 3]))
                                        num = Convert.ToInt32(Captions[i - j, 3]);
                                    else num = Convert.ToInt32(Captions[i, 3]);

                                    // Clumps are compared left to right. A higher clump in the
                                    // current caption means it is in order, which breaks the loop.
                                    // An equal clump before the last one moves on to the next
                                    // clump. A lower clump, or equality at the last clump, marks
                                    // the current caption as not rising. "Table 2" after "Table 3"
                                    // is smaller at k = 1, and a repeated "Table 3" is equal at
                                    // the last clump.
                                    for (int k = 1; k <= num; k++)
                                    {
                                        bool isSmaller = false;

                                        //One is not numeric then increase count 
                                        if (string.IsNullOrEmpty(Captions[i, 3 + k]) || string.IsNullOrEmpty(Captions[i - j, 3 + k]))
                                        {
                                            // The current caption has a clump here and the earlier
                                            // one does not, so it counts as higher. If both are
                                            // missing, the current caption counts as smaller; if
                                            // only the current one is missing, the loop tries the
                                            // next clump.
                                            if (!string.IsNullOrEmpty(Captions[i, 3 + k]))
                                            {
                                                break;
                                            }
                                            else if (string.IsNullOrEmpty(Captions[i - j, 3 + k])) isSmaller = true;
                                        }
                                        else if (Convert.ToInt32(Captions[i, 3 + k]) > Convert.ToInt32(Captions[i - j, 3 + k]))
                                        {
                                            break;
                                        }
                                        else if (Convert.ToInt32(Captions[i, 3 + k]) == Convert.ToInt32(Captions[i - j, 3 + k]) && k != num)
                                        {

                                        }
                                        else
                                        {
                                            isSmaller = true;

                                        }

                                        // For keys ending in "x_", a flagged paragraph anywhere
                                        // from the earlier table to the current one cancels the
                                        // finding.
                                        if (isSmaller)
                                        {
                                            if (!companionTable[arrTableHeaders[i, 1]])
                                            {
                                                for (int cu = Convert.ToInt32(arrTableHeaders[i - j, 1]); cu <= Convert.ToInt32(arrTableHeaders[i, 1]); cu++)
                                                {

                                                    if (sameText[cu])
                                                    {
                                                        if (Captions[i, 1].EndsWith("x_"))
                                                        {
                                                            isSmaller = false;
                                                            break;
                                                        }

                                                    }
                                                }
                                            }
                                        }

                                        //If Break no then companion table found.
                                        if (isSmaller)
                                        {
                                            // A table already in a group never starts another one.
                                            if (!companionTable[arrTableHeaders[i, 1]])
                                            {
                                                // The earlier and the current caption open a new
                                                // group. Both get the group number in arrTables and
                                                // in numList column 10, and "_" plus their row in
                                                // numList column 1. Column 9 gets the key.
                                                groupNum++;

                                                numList[i - j, 10] = Convert.ToString(groupNum);

                                                companionTable[arrTableHeaders[i - j, 1]] = true;
                                                companionTableNumber[arrTableHeaders[i - j, 1]] = i - j;
                                                numList[i - j, 1] = "_" + Convert.ToString(i - j);
                                                numList[i - j, 9] = string.Copy(lookingForWord);

                                                companionTable[arrTableHeaders[i, 1]] = true;
                                                companionTableNumber[arrTableHeaders[i, 1]] = i;
                                                numList[i, 1] = "_" + Convert.ToString(i);
                                                numList[i, 9] = string.Copy(lookingForWord);

                                                arrTables[arrTableHeaders[i, 1], 0] = groupNum;
                                                arrTables[arrTableHeaders[i - j, 1], 0] = groupNum;

                                                // Capital IsSmaller ends the forward scan.
                                                // Lower-case isSmaller is the result of one clump
                                                // comparison.
                                                bool IsSmaller = false;

                                                // Scans the captions after i with the same key and
                                                // compares each against the group's first caption,
                                                // row i - j, not against row i.
                                                for (int z = i + 1; z <= Captions.GetUpperBound(0); z++)
                                                {
                                                    if (IsSmaller) break;

                                                    if (!string.IsNullOrEmpty(Captions[z, 1]))
                                                    {
                                                        if (lookingForWord.ToUpper() == Captions[z, 1].ToUpper())
                                                        {
                                                            // The clump count to compare over is the larger of
                                                            // the first caption's and z's.
                                                            if (Convert.ToInt32(Captions[i - j, 3]) < Convert.ToInt32(Captions[z, 3]))
                                                                num = Convert.ToInt32(Captions[z, 3]);
                                                            else num = Convert.ToInt32(Captions[i - j, 3]);

                                                            for (int w = 1; w <= num; w++)
                                                            {
                                                                bool oneEmpty = false;

                                                                if (IsSmaller) break;

                                                                isSmaller = false;

                                                                //One is not numeric then increase count 
                                                                if (string.IsNullOrEmpty(Captions[i - j, 3 + w]) || string.IsNullOrEmpty(Captions[z, 3 + w]))
                                                                {
                                                                    if (!string.IsNullOrEmpty(Captions[z, 3 + w])) isSmaller = true;
                                                                    else oneEmpty = true;

                                                                }
                                                                else if (Convert.ToInt32(Captions[i - j, 3 + w]) < Convert.ToInt32(Captions[z, 3 + w])) isSmaller = true;

                                                                bool sameTextFound = false;

                                                                // Flagged paragraphs are looked for from the last
                                                                // added table to z, and only for keys ending in
                                                                // "x_". A hit both sets isSmaller and marks it as
                                                                // coming from sameText.
                                                                if (!isSmaller)
                                                                {
                                                                    for (int cu = arrTableHeaders[prevTable, 1]; cu <= arrTableHeaders[z, 1]; cu++)
                                                                    {
                                                                        if (sameText[cu])
                                                                        {
                                                                            if (Captions[z, 1].EndsWith("x_"))
                                                                            {
                                                                                isSmaller = true;
                                                                                sameTextFound = true;
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                }

                                                                if (isSmaller)
                                                                {
                                                                    // z is higher than the group's first caption and
                                                                    // joins the group anyway. The scan over later
                                                                    // captions n then decides whether the forward scan
                                                                    // stops.
                                                                    if (!sameTextFound)
                                                                    {
                                                                        companionTable[arrTableHeaders[z, 1]] = true;
                                                                        companionTableNumber[arrTableHeaders[z, 1]] = z;
                                                                        numList[z, 1] = "_" + Convert.ToString(z);
                                                                        numList[z, 9] = string.Copy(lookingForWord);
                                                                        numList[z, 10] = Convert.ToString(groupNum);
                                                                        arrTables[arrTableHeaders[z, 1], 0] = groupNum;

                                                                        // For each later caption n with the same key that is
                                                                        // above the group's first caption, z is compared
                                                                        // with n. If z is lower than n, IsSmaller is set,
                                                                        // which ends the forward scan once z's processing is
                                                                        // finished.
                                                                        for (int n = z + 1; n <= Captions.GetUpperBound(0); n++)
                                                                        {
                                                                            if (!string.IsNullOrEmpty(Captions[n, 1]))
                                                                            {
                                                                                if (lookingForWord.ToUpper() == Captions[n, 1].ToUpper())
                                                                                {
                                                                                    if (Convert.ToInt32(Captions[i - j, 3]) < Convert.ToInt32(Captions[n, 3]))
                                                                                        num = Convert.ToInt32(Captions[n, 3]);
                                                                                    else num = Convert.ToInt32(Captions[i - j, 3]);

                                                                                    for (int x = 1; x <= num; x++)
                                                                                    {
                                                                                        isSmaller = false;
                                                                                        oneEmpty = false;

                                                                                        if (string.IsNullOrEmpty(Captions[i - j, 3 + x]) || string.IsNullOrEmpty(Captions[n, 3 + x]))
                                                                                        {
                                                                                            if (!string.IsNullOrEmpty(Captions[i - j, 3 + x])) oneEmpty = true;
                                                                                            else if (!string.IsNullOrEmpty(Captions[n, 3 + x])) isSmaller = true;
                                                                                        }
                                                                                        else if (Convert.ToInt32(Captions[i - j, 3 + x]) < Convert.ToInt32(Captions[n, 3 + x])) isSmaller = true;

                                                                                        if (isSmaller)
                                                                                        {
                                                                                            int num2 = 0;
                                                                                            if (Convert.ToInt32(Captions[z, 3]) < Convert.ToInt32(Captions[n, 3])) num2 = Convert.ToInt32(Captions[n, 3]);
                                                                                            else num2 = Convert.ToInt32(Captions[z, 3]);

                                                                                            for (int v = 1; v <= num2; v++)
                                                                                            {
                                                                                                isSmaller = false;
                                                                                                oneEmpty = false;

                                                                                                //One is not numeric then increase count 
                                                                                                if (string.IsNullOrEmpty(Captions[z, 3 + v]) || string.IsNullOrEmpty(Captions[n, 3 + v]))
                                                                                                {
                                                                                                    // When z has a clump that n lacks, the comparison
                                                                                                    // stops here. When n has a clump that z lacks, n
                                                                                                    // counts as higher.
                                                                                                    if (!string.IsNullOrEmpty(Captions[z, 3 + v])) oneEmpty = true;
                                                                                                    else isSmaller = true;

                                                                                                }
                                                                                                else if (Convert.ToInt32(Captions[z, 3 + v]) < Convert.ToInt32(Captions[n, 3 + v])) isSmaller = true;

                                                                                                if (isSmaller)
                                                                                                {
                                                                                                    IsSmaller = true;
                                                                                                    break;
                                                                                                }

                                                                                                if (!oneEmpty)
                                                                                                {
                                                                                                    // Equal clumps before the last one move to the next
                                                                                                    // clump; any other outcome ends the comparison of z
                                                                                                    // with n.
                                                                                                    if (Convert.ToInt32(Captions[z, 3 + v]) == Convert.ToInt32(Captions[n, 3 + v]) && v != num)
                                                                                                    {

                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        break;

                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    break;

                                                                                                }

                                                                                            }
                                                                                        }
                                                                                        else if (!oneEmpty)
                                                                                        {
                                                                                            // Equal clumps of the first caption and n before the
                                                                                            // last one move on; otherwise this n is done.
                                                                                            if (Convert.ToInt32(Captions[i - j, 3 + x]) == Convert.ToInt32(Captions[n, 3 + x]) && x != num)
                                                                                            {

                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                break;

                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            break;
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    else IsSmaller = true;
                                                                }
                                                                else if (!oneEmpty)
                                                                {
                                                                    // z is not above the group's first caption. An equal
                                                                    // clump before the last one moves to the next clump;
                                                                    // otherwise z joins the group, becomes prevTable,
                                                                    // and the scan moves to the next z.
                                                                    if (Convert.ToInt32(Captions[i - j, 3 + w]) == Convert.ToInt32(Captions[z, 3 + w]) && w != num)
                                                                    {

                                                                    }
                                                                    else
                                                                    {
                                                                        prevTable = z;
                                                                        companionTable[arrTableHeaders[z, 1]] = true;
                                                                        companionTableNumber[arrTableHeaders[z, 1]] = z;
                                                                        numList[z, 1] = "_" + Convert.ToString(z);
                                                                        numList[z, 9] = string.Copy(lookingForWord);
                                                                        numList[z, 10] = Convert.ToString(groupNum);
                                                                        arrTables[arrTableHeaders[z, 1], 0] = groupNum;
                                                                        break;

                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // z has no clump where the comparison stands, so it
                                                                    // joins the group as not rising and becomes
                                                                    // prevTable.
                                                                    prevTable = z;
                                                                    companionTable[arrTableHeaders[z, 1]] = true;
                                                                    companionTableNumber[arrTableHeaders[z, 1]] = z;
                                                                    numList[z, 1] = "_" + Convert.ToString(z);
                                                                    numList[z, 9] = string.Copy(lookingForWord);
                                                                    numList[z, 10] = Convert.ToString(groupNum);
                                                                    arrTables[arrTableHeaders[z, 1], 0] = groupNum;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // Once a group is built, the clump loop for row i
                                                // stops, so each caption starts at most one group.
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

            //If not the last table. And not found a good match.
            for (int i = 1; i <= lastTableNumber; i++)
            {
                // Only tables in a group get their paragraph text copied. Every other paragraph's
                // group number is set to 0.
                if (companionTable[i])
                {
                    ordered[i, 0] = string.Copy(arrDocumentText[i]);
                }
                else arrTables[i, 0] = 0;
            }
            // The caller's arrays are replaced by the newly built ones, whatever they held before.
            arrInt = arrTables;

            arrString = ordered;

            // Results travel only through the ref arrays.
            return string.Empty;
        }


        /// <summary>
        /// No automatic fix text exists for a numbering order finding, so the fix string is always
        /// empty.
        /// </summary>
        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            return string.Empty;
        }

        /// <summary>
        /// The option button gets no label, in line with the empty fix string.
        /// </summary>
        public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return string.Empty;
        }

        /// <summary>
        /// Every location shows the same instruction, pointing to the full log for the list.
        /// </summary>
        public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return "See PerfectIt Full log for the list.";
        }

        /// <summary>
        /// Lists the original text of each main location, one per line. With no main locations the
        /// summary is empty.
        /// </summary>
        public override string GetResultSummaryString(ITextResult textResult)
        {
            StringBuilder finalString = new StringBuilder();

            foreach (var mainLocation in textResult.MainLocations)
            {
                finalString.AppendLine(mainLocation.OriginalText);
            }

            return finalString.ToString();
        }
    }
}
