/*
 * Holds the search state for one check, picked by the number in FunctionChooser, and answers that
 * check's questions through switches on it: how many result stages to go past, whether a reverse
 * form exists, which boundaries to test, and whether matching is case sensitive. Search terms flow
 * from the rows of arrStringResults through Delimited, which splits multi-part entries into
 * arrSplitResults, into GetRegexString, which assembles the combined pattern in strBigPattern.
 * SetUpGroupArrays, GetTester and GetGroup then map a found text back to its row. ReverseExists
 * must run before the methods that read blnReverseExists, Delimited before GetRegexString, and
 * GetTester before GetGroup and AcroFilter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// Instances are stateful: the public fields are both inputs set by the caller and outputs
    /// written by the methods, so one instance serves one check at a time and its fields carry over
    /// from call to call.
    /// </summary>
    public class SearchFunctions
    {
        /// <summary>
        /// Every switch in the class keys on this value; a number not listed in a switch falls to
        /// that switch's default branch, or to no branch at all where there is none.
        /// </summary>
        public int FunctionChooser;
        /// <summary>
        /// One row per search term: column 0 holds the main form and column 1 the reverse form; for
        /// checks 9, 13 and 19 SetUpGroupArrays also reads columns 2 and 3. Rows whose column 0 is
        /// null or empty are skipped everywhere.
        /// </summary>
        public string[,] arrStringResults;
        /// <summary>
        /// Written by ReverseExists and read by GetRegexString, SetUpGroupArrays and GetGroup, so
        /// ReverseExists has to run first or a stale value from an earlier check is used.
        /// </summary>
        public bool blnReverseExists;
        /// <summary>
        /// Number of pieces in arrSplitResults, or 0 when Delimited found no delimited entries;
        /// GetRegexString also adds it to the size of its working array.
        /// </summary>
        public Int32 iCountDelimited;
        /// <summary>
        /// Pieces produced by Delimited; set back to null on each Delimited call before any new
        /// split.
        /// </summary>
        public string[] arrSplitResults;
        /// <summary>
        /// For many checks the caller is expected to fill this before GetRegexString, which only
        /// wraps it; for checks 21 to 35 and 54 GetRegexString rebuilds it, and for 37 and 38 it
        /// appends to whatever is already here.
        /// </summary>
        public string strBigPattern;
        /// <summary>
        /// Output of BeforeAndAfter: whether the character after a match is to be tested for a word
        /// boundary.
        /// </summary>
        public bool blnCheckAfter;
        /// <summary>
        /// Output of BeforeAndAfter; true only for checks 21 to 33 in its third branch.
        /// </summary>
        public bool blnAllowApostropheOrS;
        /// <summary>
        /// Filled by SetUpGroupArrays at the same index as the arrStringResults row; the caller
        /// must allocate it with at least as many elements as there are rows, and slots of skipped
        /// rows keep earlier values.
        /// </summary>
        public string[] arrMainStringsUCase;
        /// <summary>
        /// Reverse counterpart of arrMainStringsUCase, filled only when blnReverseExists is true;
        /// same allocation rule and same carry-over of untouched slots.
        /// </summary>
        public string[] arrReverseStringsUCase;
        /// <summary>
        /// Set by GetTester to the normalised candidate text; GetGroup and AcroFilter compare
        /// against it.
        /// </summary>
        public string strToTestUpper;
        /// <summary>
        /// Placed between Strings1.aNX and Strings1.aNY to form the formatting-code regex in
        /// PatternWithoutFormatting and PatternFormats.
        /// </summary>
        string strFormatPattern = Strings1.aJc;
        /// <summary>
        /// MatchEvaluator for WordToRegex: the result always starts with Strings1.aJA, then a
        /// length-dependent piece and the text after the first character. For a 3-character match
        /// "x12" the tail is "12" and the result is aJA + aJQ + "12"; a 6-character match drops its
        /// first two characters; lengths 1 and above 6 give aJA alone.
        /// </summary>
        private static string ExpandMatch(System.Text.RegularExpressions.Match match)
        {
            string matchText = match.ToString();
            string result = Strings1.aJA;
            string tail = matchText.Substring(1, matchText.Length - 1);
            switch (matchText.Length)
            {
                case 2:
                    result = result + Strings1.aJR + tail;
                    break;

                case 3:
                    result = result + Strings1.aJQ + tail;
                    break;

                case 4:
                    result = result + Strings1.aJP + tail;
                    break;

                case 5:
                    result += tail;
                    break;

                case 6:
                    result += tail.Substring(1, tail.Length - 1);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Decides, from the counts held in row iStage of arrCountResults, whether this stage can
        /// be passed. Because | and &amp; on bools evaluate both sides, every column a case names
        /// must exist in the row, up to column 5 for check 13, or an IndexOutOfRangeException
        /// follows.
        /// </summary>
        public bool GoPastResults(int iStage, int[,] arrCountResults, bool cloudChecker = false)
        {
            bool functionReturnValue = false;
            switch (FunctionChooser)
            {
                // True when column 0 is at most 1, including zero.
                case 27:
                    // Run on/run-on words
                    if (arrCountResults[iStage, 0] > 1)
                    {
                    }
                    else
                    {
                        functionReturnValue = true;
                    }

                    break;

                case 1:
                case 2:
                case 3:
                case 4:
                case 12:
                case 21:
                    // capitalize main hyphenated terms
                    // Spell out conjunction in hyphenated conjunction majors
                    // spellcheck
                    // Replace string
                    if (arrCountResults[iStage, 0] == 0 | arrCountResults[iStage, 1] == 0)
                    {
                        // Example: counts [0, 3, 1] pass the outer test, column 2 is 1 and both
                        // columns are not zero, but column 2 is 1 with column 0 at 0, so the
                        // result is true; counts [2, 0, 1] pass the outer test yet fail all three
                        // inner tests, giving false.
                        if (arrCountResults[iStage, 2] != 1)
                            functionReturnValue = true;
                        else if (arrCountResults[iStage, 0] == 0 & arrCountResults[iStage, 1] == 0)
                            functionReturnValue = true;
                        else if (arrCountResults[iStage, 2] == 1 & arrCountResults[iStage, 0] == 0)
                            functionReturnValue = true;
                    }

                    break;

                case 13:
                    // capitalize hyphenated terms
                    if (arrCountResults[iStage, 0] == 0 | arrCountResults[iStage, 1] == 0)
                    {
                        // Same shape as the group above but keyed on column 5 instead of column 2,
                        // with no third fallback.
                        if (arrCountResults[iStage, 5] == 0)
                            functionReturnValue = true;
                        else if (arrCountResults[iStage, 0] == 0 & arrCountResults[iStage, 1] == 0)
                            functionReturnValue = true;
                    }

                    break;

                case 9:
                case 19:
                case 35:
                case 42:
                    // any hyphenation
                    // Hyphenated conjunction majors
                    // Outdated list
                    // Plural traps
                    if (arrCountResults[iStage, 0] == 0 | arrCountResults[iStage, 1] == 0)
                    {
                        // Like checks 1 to 4 but with column 3 in place of column 2.
                        if (arrCountResults[iStage, 3] == 0)
                            functionReturnValue = true;
                        else if (arrCountResults[iStage, 0] == 0 & arrCountResults[iStage, 1] == 0)
                            functionReturnValue = true;
                        else if (arrCountResults[iStage, 3] == 1 & arrCountResults[iStage, 0] == 0)
                            functionReturnValue = true;
                    }

                    break;

                // Column 3 selects the sub-rule: 0, 1, 2 and 3 each have a branch, and any other
                // value leaves the result false.
                case 20:
                    // hyphenation WIP
                    if (arrCountResults[iStage, 3] == 0)
                    {
                        // With column 3 at 0, a zero in column 0 or 1 passes, and otherwise column
                        // 4 equal to 6 passes.
                        if (arrCountResults[iStage, 0] == 0 | arrCountResults[iStage, 1] == 0)
                            functionReturnValue = true;
                        else if (arrCountResults[iStage, 4] == 6)
                        {
                            functionReturnValue = true;
                        }
                    }
                    else if (arrCountResults[iStage, 3] == 1)
                    {
                        if (arrCountResults[iStage, 0] == 0)
                            functionReturnValue = true;
                    }
                    else if (arrCountResults[iStage, 3] == 2)
                    {
                        if (arrCountResults[iStage, 0] == 0)
                            functionReturnValue = true;
                    }
                    else if (arrCountResults[iStage, 3] == 3)
                    {
                        // Remove hyphen from after a ly word
                        if (arrCountResults[iStage, 0] == 0)
                            functionReturnValue = true;
                        else if (arrCountResults[iStage, 0] == 1)
                        {
                            // cloudChecker only matters here, when column 3 is 3 and column 0 is
                            // exactly 1; setting it true stops the column-4 test from passing the
                            // stage.
                            if (!cloudChecker)
                            {
                                if (arrCountResults[iStage, 4] == 6)
                                    functionReturnValue = true;
                            }
                        }
                    }

                    break;

                // A zero in either column 0 or column 1 is enough.
                case 23:
                case 25:
                case 31:
                case 49:
                    // Hyphenate compounds list
                    // 'new en dash
                    // no hyphen before a word
                    // Ify plural
                    if (arrCountResults[iStage, 0] == 0 | arrCountResults[iStage, 1] == 0)
                        functionReturnValue = true;
                    break;
                // The inner test is already satisfied whenever the outer one is, so the result is
                // true exactly when column 0 is 0.
                case 36:
                    if (arrCountResults[iStage, 0] == 0)
                    {
                        if (arrCountResults[iStage, 0] == 0 | arrCountResults[iStage, 1] == 0)
                            functionReturnValue = true;
                    }

                    break;

                // True when column 0 is 0, or when column 4 is 0 and column 1 is 0.
                case 44:
                case 45:
                case 46:
                case 47:
                    // position based
                    // Replace string, plural, all caps, regex
                    if (arrCountResults[iStage, 0] == 0)
                        functionReturnValue = true;
                    else if (arrCountResults[iStage, 4] == 0)
                    {
                        if (arrCountResults[iStage, 1] == 0)
                            functionReturnValue = true;
                    }

                    break;
                // only look at beginning of sentence
                case 48:
                    // Only sentence case
                    if (arrCountResults[iStage, 0] == 0 | arrCountResults[iStage, 1] == 0)
                        functionReturnValue = true;
                    break;
                // always do 3 stages
                case 50:
                case 51:
                case 52:
                    // Checks 50 to 52 leave the result false, so every stage is processed.
                    break;

                // Any other check passes the stage only when column 0 is 0.
                default:
                    if (arrCountResults[iStage, 0] == 0)
                        functionReturnValue = true;
                    break;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Turns a find pattern into regex text by a fixed chain of literal replacements; several
        /// steps run only when a marker string is absent, so a pattern already in regex form is not
        /// converted twice, and each step works on the output of the one before, so reordering
        /// changes the result.
        /// </summary>
        public string WordToRegex(string strFindPattern)
        {
            // find patterns such as ng+ or er+ and remove the + and just have ng or er

            if (strFindPattern.IndexOf(Strings1.aFy) == -1)
            {
                // The matches below are found in the string after this replacement, and each match
                // has every Strings1.azf removed, which can take out text this line just inserted.
                strFindPattern = strFindPattern.Replace(Strings1.aGc, Strings1.azf);
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(Strings1.aGd);
                System.Text.RegularExpressions.MatchCollection matches = regex.Matches(strFindPattern);
                foreach (System.Text.RegularExpressions.Match match in matches)
                {
                    string replacement = match.Value.Replace(Strings1.azf, string.Empty);
                    // String.Replace rewrites every occurrence of the match text in the whole
                    // pattern, not only at the match position; the match list was taken before the
                    // loop, so later iterations act on text earlier ones may already have changed.
                    strFindPattern = strFindPattern.Replace(match.Value, replacement);
                }
            }

            // Each guarded step here applies its replacement only when its marker is not already
            // in the pattern.
            if (strFindPattern.IndexOf(Strings1.aGh) == -1)
                strFindPattern = strFindPattern.Replace(Strings1.aGi, Strings1.azf);

            // find patterns such as in[bfm]o words such as infobox, infofile, infomorph, infomobile and remove the letters within the square brackets
            if (strFindPattern.IndexOf(Strings1.aGp) == -1)
                strFindPattern = strFindPattern.Replace(Strings1.aGq, Strings1.aGx);

            // something+ such as e+
            if (strFindPattern.IndexOf(Strings1.aGy) == -1)
                strFindPattern = strFindPattern.Replace(Strings1.aGz, Strings1.aGM);

            // something with square brackets inside it [25-100]

            strFindPattern = strFindPattern.Replace(Strings1.aJl, Strings1.aJS);
            // These four replacements always run, in this order.
            strFindPattern = strFindPattern.Replace(Strings1.aJT, Strings1.aKd);
            strFindPattern = strFindPattern.Replace(Strings1.aKe, Strings1.aKt);
            strFindPattern = strFindPattern.Replace(Strings1.aKu, Strings1.aKB);


            // change any find string with [something]
            if (strFindPattern.IndexOf(Strings1.aNs) > -1)
            {
                // The whole block runs only when Strings1.aNs is present; the four replacements
                // below additionally need the aNK regex to match.
                System.Text.RegularExpressions.Regex bracketRegex = new System.Text.RegularExpressions.Regex(Strings1.aNK);
                if (bracketRegex.IsMatch(strFindPattern))
                {
                    strFindPattern = strFindPattern.Replace(Strings1.aNW, Strings1.aOo);
                    strFindPattern = strFindPattern.Replace(Strings1.aOp, Strings1.ayi);
                    strFindPattern = strFindPattern.Replace(Strings1.aOy, Strings1.aOT);
                    strFindPattern = strFindPattern.Replace(Strings1.aPq, Strings1.aPz);
                }

                System.Text.RegularExpressions.Regex countRegex = new System.Text.RegularExpressions.Regex(Strings1.aJU);
                // Every match of the aJU regex is rewritten by ExpandMatch according to its
                // length.
                strFindPattern = countRegex.Replace(strFindPattern, new System.Text.RegularExpressions.MatchEvaluator(ExpandMatch));
                strFindPattern = strFindPattern.Replace(Strings1.aOS, Strings1.aJh);
                strFindPattern = strFindPattern.Replace(Strings1.aQj, Strings1.aQy);
                strFindPattern = strFindPattern.Replace(Strings1.aOm, Strings1.aQy);
                // This replacement produces Strings1.aNs, the text that gates this block, but the
                // gate was tested earlier, so it does not rerun the block.
                strFindPattern = strFindPattern.Replace(Strings1.aPA, Strings1.aNs);
                strFindPattern = strFindPattern.Replace(Strings1.aQk, Strings1.aQz);
                strFindPattern = strFindPattern.Replace(Strings1.aPS, Strings1.aOw);
                strFindPattern = strFindPattern.Replace(Strings1.aNt, Strings1.aOg);
                strFindPattern = strFindPattern.Replace(Strings1.aQa, Strings1.aQp);
                strFindPattern = strFindPattern.Replace(Strings1.aPC, Strings1.aQt);
                strFindPattern = strFindPattern.Replace(Strings1.aPl, Strings1.aPx);
                strFindPattern = strFindPattern.Replace(Strings1.aOd, Strings1.aQt);
                strFindPattern = strFindPattern.Replace(Strings1.aMY, Strings1.aNl);
                strFindPattern = strFindPattern.Replace(Strings1.aMW, Strings1.aMX);
            }

            // Final replacements run whatever the pattern contained; only the aNG replacement is
            // guarded by the absence of aMV.
            strFindPattern = strFindPattern.Replace(Strings1.aMU, Strings1.aOt);
            if (strFindPattern.IndexOf(Strings1.aMV) == -1)
                strFindPattern = strFindPattern.Replace(Strings1.aNG, Strings1.aMD);
            strFindPattern = strFindPattern.Replace(Strings1.aPj, Strings1.aQt);
            strFindPattern = strFindPattern.Replace(Strings1.aPi, Strings1.aPx);

            return strFindPattern;
        }

        /// <summary>
        /// Sets blnReverseExists as well as returning it; the listed checks have no reverse form
        /// and every other value, including unknown ones, reports true.
        /// </summary>
        public bool ReverseExists()
        {
            blnReverseExists = true;
            switch (FunctionChooser)
            {
                // no reverse options
                case 8:
                case 16:
                case 17:
                case 18:
                case 27:
                case 29:
                case 33:
                case 35:
                case 37:
                case 38:
                case 54:
                    blnReverseExists = false;
                    break;
            }

            return blnReverseExists;
        }

        /// <summary>
        /// Gathers every row entry containing Strings1.azg into one string, each prefixed by azg,
        /// then splits it into arrSplitResults and sets iCountDelimited. A row's reverse form is
        /// only looked at when its main form is non-empty.
        /// </summary>
        public string Delimited()
        {
            string tempString = string.Empty;
            // put stringsUsed into a temp string and delimit it with just one vertical line of text
            switch (FunctionChooser)
            {
                // For these checks nothing is gathered, so the method returns an empty string with
                // arrSplitResults null and iCountDelimited 0.
                case 1:
                case 2:
                case 3:
                case 4:
                case 8:
                case 9:
                case 13:
                case 16:
                case 18:
                case 19:
                case 35:
                case 54:
                    // capitalize main hyphenated terms
                    // Spell out conjunction in hyphenated conjunction majors
                    // any hyphenation
                    // capitalize hyphenated terms
                    // any hyphenation
                    // any hyphenation
                    // any hyphenation
                    // Hyphenated Conjunction majaors
                    // Outdated List
                    // no fix in hyphenated list
                    break;

                default:
                    // Entries without Strings1.azg are ignored here; GetRegexString copies those
                    // one by one instead.
                    for (int stage = 0, loopTo = arrStringResults.GetUpperBound(0); stage <= loopTo; stage++)
                    {
                        if (!string.IsNullOrEmpty(arrStringResults[stage, 0]))
                        {
                            if (arrStringResults[stage, 0].IndexOf(Strings1.azg) > -1)
                                tempString = tempString + Strings1.azg + arrStringResults[stage, 0];
                            if (!string.IsNullOrEmpty(arrStringResults[stage, 1]))
                            {
                                if (arrStringResults[stage, 1].IndexOf(Strings1.azg) > -1)
                                    tempString = tempString + Strings1.azg + arrStringResults[stage, 1];
                            }
                        }
                    }

                    break;
            }

            // now save this item into an array
            arrSplitResults = null;
            // Reset before the split so a previous call's count never survives an empty result.
            iCountDelimited = 0;
            if (!string.IsNullOrEmpty(tempString))
            {
                tempString = tempString.Replace(Strings1.aGB, Strings1.azg);
                // The split is on the '|' character; every separator yields one more piece, so
                // text with two '|' gives three pieces and iCountDelimited is 3, and a leading '|'
                // yields an empty first piece.
                arrSplitResults = tempString.Split(new char[] { '|' });
                iCountDelimited = arrSplitResults.GetUpperBound(0) + 1;
            }

            return tempString;
        }

        /// <summary>
        /// Strips every case-insensitive match of the formatting-code regex and then applies one
        /// literal replacement; null or empty input is returned unchanged.
        /// </summary>
        public string PatternWithoutFormatting(string startText)
        {
            if (!string.IsNullOrEmpty(startText))
            {
                // The regex is built afresh on each call from strFormatPattern, so a changed
                // pattern takes effect on the next call.
                System.Text.RegularExpressions.Regex formatRegex = new System.Text.RegularExpressions.Regex(Strings1.aNX + strFormatPattern + Strings1.aNY, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                startText = formatRegex.Replace(startText, string.Empty);
                startText = startText.Replace(Strings1.aJV, Strings1.aQv);
            }

            return startText;
        }

        // the words of a pattern that carry formatting codes (__B__word__B__): each word with its code
        public string[,] PatternFormats(string startText)
        {
            // Group 1 must come from the opening code, because @"\1" requires the same code to
            // close the span; the word between is read as group 2, so the prefix pieces must hold
            // exactly one capturing group before "(.*?)". The lazy group stops at the first
            // matching closing code.
            System.Text.RegularExpressions.Regex formatRegex = new System.Text.RegularExpressions.Regex(Strings1.aNX + strFormatPattern + Strings1.aNY + "(.*?)" + Strings1.aNX + @"\1" + Strings1.aNY, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Null input is treated as empty, giving a zero-row array with two columns.
            System.Text.RegularExpressions.MatchCollection matches = formatRegex.Matches(startText ?? string.Empty);
            // Column 0 holds the enclosed text and column 1 the code, one row per match in text
            // order.
            string[,] arrFormats = new string[matches.Count, 2];
            for (int i = 0; i < matches.Count; i++)
            {
                arrFormats[i, 0] = matches[i].Groups[2].Value;
                arrFormats[i, 1] = matches[i].Groups[1].Value;
            }

            return arrFormats;
        }

        // this function sorts an input so that the characters are sorted into alphabetical order.
        // This can be used to compare if two strings contain the same characters, but in a different order
        // eg 'Hello' and 'oHell' have the same characters but are not equal as a string
        // However we can run this function on each string which will sort each string into the same order
        private string sortString(string strText)
        {
            // Each character becomes a one-character string so Array.Sort can order them; null
            // input throws on Length, empty input returns an empty string.
            string[] charArr = new string[strText.Length];
            for (int i = 0, loopTo = charArr.GetUpperBound(0); i <= loopTo; i++)
            {
                charArr[i] = strText.Substring(i, 1);
            }

            // Array.Sort on strings uses the default culture-sensitive comparer, so the order
            // follows the current culture rather than raw character codes; equal character sets
            // still give equal results under the same culture.
            Array.Sort(charArr); // now put all the single characters back to together by just adding them together
            var sortString = string.Empty;
            for (int i = 0, loopTo1 = charArr.GetUpperBound(0); i <= loopTo1; i++)
            {
                sortString += charArr[i];
            }

            return sortString;
        }

        /// <summary>
        /// Builds the combined search pattern in strBigPattern and returns whether there is
        /// something to search for. Main strings, reverse strings and delimited pieces are first
        /// laid out in arrMainStrings, then each check either wraps a caller-supplied strBigPattern
        /// or rebuilds it from that array.
        /// </summary>
        public bool GetRegexString()
        {
            bool functionReturnValue = false;
            // arrStringResults.Length counts every cell of the two-dimensional array, not rows, so
            // this array has spare slots; they stay null and every later loop skips null or empty
            // entries.
            string[] arrMainStrings = new string[arrStringResults.Length * 2 + iCountDelimited];
            int pos;
            int len;
            int i;
            switch (FunctionChooser)
            {
                // For these checks arrMainStrings stays all null, and the second switch works only
                // from the strBigPattern the caller supplied.
                case 1:
                case 2:
                case 3:
                case 4:
                case 6:
                case 8:
                case 9:
                case 12:
                case 13:
                case 14:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 39:
                case 41:
                case 42:
                    // capitalize main hyphenated terms
                    // capitalize globally
                    // Spell out conjunction in hyphenated conjunction majors
                    // We should spell out Resource Description and Access, not RDA.
                    // Replace string
                    // Any punctuation mark for US
                    // capitalize hyphenated terms
                    // any hyphenation
                    // any hyphenation
                    // Hyphenated conjunction majors
                    // no fix in hyphenated list
                    // Acronym defined
                    // Outdated list
                    // Plural traps
                    break;

                default:
                    for (i = 0; i <= arrStringResults.GetUpperBound(0); i++)
                    {
                        if (!string.IsNullOrEmpty(arrStringResults[i, 0]))
                        {
                            // When delimited pieces exist, entries containing Strings1.azg are
                            // left out here because their parts arrive through arrSplitResults.
                            if (iCountDelimited == 0)
                                arrMainStrings[i] = string.Copy(arrStringResults[i, 0]);
                            else if (arrStringResults[i, 0].IndexOf(Strings1.azg) == -1)
                                arrMainStrings[i] = string.Copy(arrStringResults[i, 0]);
                        }
                    }

                    if (blnReverseExists)
                    {
                        // Reverse forms start right after the main forms: with 3 rows, mains sit
                        // at 0 to 2 and reverses at 3 to 5, each at row index plus row count.
                        pos = arrStringResults.GetUpperBound(0) + 1;
                        len = pos;
                        for (int stage = len, loopTo = len + arrStringResults.GetUpperBound(0); stage <= loopTo; stage++)
                        {
                            if (!string.IsNullOrEmpty(arrStringResults[stage - len, 1]))
                            {
                                if (iCountDelimited == 0)
                                    arrMainStrings[stage] = string.Copy(arrStringResults[stage - len, 1]);
                                else if (arrStringResults[stage - len, 1].IndexOf(Strings1.azg) == -1)
                                    arrMainStrings[stage] = string.Copy(arrStringResults[stage - len, 1]);
                            }
                        }
                    }

                    if (iCountDelimited > 0)
                    {
                        // Split pieces are copied in order from this offset; empty pieces, such as
                        // a leading one from Delimited, are skipped.
                        pos = arrStringResults.GetUpperBound(0) * 2 + 1;
                        len = pos;
                        for (int stage = len, loopTo1 = len + arrSplitResults.GetUpperBound(0); stage <= loopTo1; stage++)
                        {
                            if (!string.IsNullOrEmpty(arrSplitResults[stage - len]))
                                arrMainStrings[stage] = string.Copy(arrSplitResults[stage - len]);
                        }
                    }

                    // For these checks each gathered entry loses one trailing Strings1.aHA
                    // character and is escaped by TextAdjuster.MakeSafeForRegex(false) before
                    // being joined into a pattern.
                    switch (FunctionChooser)
                    {
                        case 21:
                        case 23:
                        case 25:
                        case 27:
                        case 29:
                        case 31:
                        case 33:
                        case 37:
                        case 38:
                        case 54:
                            // Outdated list
                            for (int stage = 0, loopTo2 = arrMainStrings.GetUpperBound(0) - 1; stage <= loopTo2; stage++)
                            {
                                if (!string.IsNullOrEmpty(arrMainStrings[stage]))
                                {
                                    // The length test needs a non-empty string, which the
                                    // IsNullOrEmpty check just above guarantees.
                                    if (arrMainStrings[stage].Substring(arrMainStrings[stage].Length - 1, 1) == Strings1.aHA)
                                        arrMainStrings[stage] = arrMainStrings[stage].Substring(0, arrMainStrings[stage].Length - 1);
                                    var textAdjuster = new TextAdjuster(arrMainStrings[stage]);
                                    arrMainStrings[stage] = textAdjuster.MakeSafeForRegex(false);
                                }
                            }

                            break;
                    }

                    break;
            }

            // Second pass: turns the gathered strings or the caller's strBigPattern into the final
            // pattern for each check.
            switch (FunctionChooser)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 6:
                case 8:
                case 16:
                case 17:
                case 18:
                case 20:
                case 42:
                    // capitalize main hyphenated terms
                    // Capitalize globally
                    // Spell out conjunction in hyphenated conjunction majors
                    // Replace string
                    // Any punctuation mark for US
                    // hyphenation WIP - remove hyphen from after a ly word
                    // Acronym defined
                    if (!string.IsNullOrEmpty(strBigPattern))
                    {
                        // These checks drop the last character of strBigPattern and enclose the
                        // rest between Strings1.ayU and Strings1.ayZ.
                        if (FunctionChooser == 16 | FunctionChooser == 18 | FunctionChooser == 8 | FunctionChooser == 17 | FunctionChooser == 20)
                            strBigPattern = Strings1.ayU + strBigPattern.Substring(0, strBigPattern.Length - 1) + Strings1.ayZ;
                        else if (FunctionChooser == 42)
                        {
                            // hyphenation WIP - remove hyphen from after a ly word
                            strBigPattern = Strings1.ayX + strBigPattern.Substring(0, strBigPattern.Length - 1);
                        }
                        else if (FunctionChooser == 6)
                        {
                            // Check 6 escapes the whole pattern with MakeSafeForRegex(true) and
                            // keeps its last character, unlike the other branches here.
                            var textAdjuster = new TextAdjuster(strBigPattern);
                            strBigPattern = textAdjuster.MakeSafeForRegex(true);
                            strBigPattern = Strings1.ayU + strBigPattern + Strings1.ayE;
                        }
                        else
                            strBigPattern = Strings1.azf + strBigPattern.Substring(0, strBigPattern.Length - 1) + Strings1.ayZ;

                        // Only a non-empty strBigPattern makes the result true for this group.
                        functionReturnValue = true;
                    }

                    // Checks 1 to 4 append Strings1.azf even when strBigPattern was null or empty,
                    // since += on a null string yields the appended text alone, while the result
                    // stays false.
                    if (FunctionChooser == 1 | FunctionChooser == 2 | FunctionChooser == 3 | FunctionChooser == 4)
                    {
                        strBigPattern += Strings1.azf;
                    }

                    break;

                // The pattern is used exactly as supplied; the result just reports whether it is
                // non-empty.
                case 12:
                case 14:
                case 39:
                    // Spell out conjunction in hyphenated conjunction majors
                    // spellcheck (except for dual/triple/quad/quin/six)
                    // dual
                    if (!string.IsNullOrEmpty(strBigPattern))
                        functionReturnValue = true;
                    break;

                // Check 41 wraps a non-empty pattern but returns true even when there is none.
                case 41:
                    // Any punctuation mark for US
                    if (!string.IsNullOrEmpty(strBigPattern))
                        strBigPattern = Strings1.aza + strBigPattern + Strings1.ayE;
                    functionReturnValue = true;
                    break;

                // Check 9 keeps the pattern as is; 13 and 19 replace Strings1.aGB with azg, drop
                // the last character and wrap it, and 19 then also gets an azf prefix.
                case 9:
                case 13:
                case 19:
                    // any hyphenation
                    // capitalize hyphenated terms
                    // any hyphenation
                    if (!string.IsNullOrEmpty(strBigPattern))
                    {
                        functionReturnValue = true;
                        if (FunctionChooser == 13 | FunctionChooser == 19)
                        {
                            strBigPattern = strBigPattern.Replace(Strings1.aGB, Strings1.azg);
                            strBigPattern = Strings1.aza + strBigPattern.Substring(0, strBigPattern.Length - 1) + Strings1.ayZ;
                        }

                        if (FunctionChooser == 19)
                        {
                            // Hyphenated Conjunction majors
                            strBigPattern = Strings1.azf + strBigPattern;
                        }
                    }

                    break;

                // These checks discard any earlier strBigPattern and rebuild it from
                // arrMainStrings; if no entry survives, strBigPattern is left as the bare
                // Strings1.ayU and the result stays false.
                case 21:
                case 23:
                case 25:
                case 27:
                case 29:
                case 31:
                case 33:
                case 35:
                case 54:
                    // Hyphenate compounds list
                    // Hyphenate compounds list (pattern not found)
                    // no hyphen before a word
                    // full stop spacing one or two spaces
                    // run ons/run on words
                    // please revert
                    // Outdated List
                    // Outdated list
                    // outdated scientific term
                    // no fix after hyphen
                    // Hyphenate compounds list (all caps)
                    strBigPattern = Strings1.ayU;
                    var arrayAdjuster = new ArrayAdjuster(arrMainStrings);
                    // The entries are ordered by ArrayAdjuster.SortItRevOneD before
                    // fnBigPattern(false) joins them, so the joined order comes from that sort,
                    // not from row order.
                    arrayAdjuster.SortItRevOneD();
                    string wildcardString = arrayAdjuster.fnBigPattern(false);
                    if (!string.IsNullOrEmpty(wildcardString))
                    {
                        // The final character of the joined text is dropped before Strings1.ayZ
                        // closes the pattern.
                        wildcardString = wildcardString.Substring(0, wildcardString.Length - 1);
                        strBigPattern = strBigPattern + wildcardString + Strings1.ayZ;
                        functionReturnValue = true;
                    }

                    // Check 35 gets Strings1.azf appended whether or not any entry was found.
                    if (FunctionChooser == 35)
                        strBigPattern += Strings1.azf;
                    else if (FunctionChooser == 54)
                    {
                        // For check 54 a bare prefix means nothing was found and the pattern is
                        // cleared; otherwise azf is appended unless the pattern already ends with
                        // the three characters of Strings1.ayt or Strings1.ayC.
                        if (strBigPattern != Strings1.ayU)
                        {
                            if (strBigPattern.Substring(strBigPattern.Length - 3, 3) != Strings1.ayt)
                            {
                                if (strBigPattern.Substring(strBigPattern.Length - 3, 3) != Strings1.ayC)
                                    strBigPattern += Strings1.azf;
                            }
                        }
                        else
                            strBigPattern = string.Empty;
                        // Entries whose first character is not an English letter are then added as
                        // separate azg-joined alternatives, and any such entry makes the result
                        // true even when the main pattern was empty.
                        for (int stage = 0, loopTo6 = arrMainStrings.GetUpperBound(0); stage <= loopTo6; stage++)
                        {
                            if (!string.IsNullOrEmpty(arrMainStrings[stage]))
                            {
                                // allow spacing in non English words
                                var textAdjuster = new TextAdjuster(arrMainStrings[stage].Substring(0, 1));
                                if (!textAdjuster.IsCharacterALetterInEnglish(0))

                                {
                                    functionReturnValue = true;
                                    if (!string.IsNullOrEmpty(strBigPattern))
                                        strBigPattern = strBigPattern + Strings1.azg + arrMainStrings[stage];
                                    else
                                        strBigPattern = string.Copy(arrMainStrings[stage]);
                                }
                            }
                        }
                    }

                    break;

                // Checks 37 and 38 append every gathered entry to the existing strBigPattern with
                // a leading azg each, then remove one leading azg; a null starting value behaves
                // as empty in the concatenation.
                case 37:
                case 38:
                    // outdated scientific term
                    // no fix after hyphen
                    for (int stage = 0, loopTo7 = arrMainStrings.GetUpperBound(0); stage <= loopTo7; stage++)
                    {
                        if (!string.IsNullOrEmpty(arrMainStrings[stage]))
                        {
                            functionReturnValue = true;
                            strBigPattern = strBigPattern + Strings1.azg + arrMainStrings[stage];
                        }
                    }

                    if (!string.IsNullOrEmpty(strBigPattern))
                    {
                        if (strBigPattern.Substring(0, 1) == Strings1.azg)
                            strBigPattern = strBigPattern.Substring(1, strBigPattern.Length - 1);
                    }

                    break;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Lists the checks whose matches must respect case: 21, 23, 25, 29, 33 and 42 return true,
        /// all others false.
        /// </summary>
        public bool CaseSensitive()
        {
            // look for match based on case
            bool functionReturnValue = false;
            switch (FunctionChooser)
            {
                case 21:
                case 29:
                case 33:
                    functionReturnValue = true;
                    break;

                case 23:
                case 25:
                case 42:
                    functionReturnValue = true;
                    break;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Returns Strings1.azf when the last character of the word is an English or foreign letter
        /// as judged by TextAdjuster, and an empty string otherwise.
        /// </summary>
        public string AddExtraBoundary(string strWordToLocate)
        {
            string strExtraBoundary = string.Empty;
            // The word must be non-empty, since an empty string makes this Substring start at -1
            // and throw.
            var lastCharacter = strWordToLocate.Substring(strWordToLocate.Length - 1, 1);
            var textAdjuster = new TextAdjuster(lastCharacter);
            if (textAdjuster.IsCharacterALetterInEnglish(0))
                strExtraBoundary = Strings1.azf;
            else if (textAdjuster.IsCharacterForeignLetter(0))
                strExtraBoundary = Strings1.azf;
            return strExtraBoundary;
        }

        /// <summary>
        /// Returns whether the character before a match must be tested for a boundary, and writes
        /// blnCheckAfter and blnAllowApostropheOrS as further outputs. All three start from fixed
        /// defaults on each call, so nothing carries over from a previous check.
        /// </summary>
        public bool BeforeAndAfter(bool SelectionSearch)
        {
            // look for a boundary before and after the match point
            bool blnStart = true;
            blnCheckAfter = true;
            blnAllowApostropheOrS = false;
            switch (FunctionChooser)
            {
                // Check 19 tests only before the match.
                case 19:
                    blnCheckAfter = false;
                    break;

                // These checks test neither side.
                case 9:
                case 13:
                case 37:
                case 38:
                case 39:
                case 54:
                    // any hyphenation
                    // capitalize hyphenated terms
                    // the Chooser is for a hyphen only
                    // not that important if there is a word boundary before
                    // Outdated scientific term
                    // no fix after hyphen
                    // Hyphenate compound errors
                    blnStart = false;
                    blnCheckAfter = false;
                    break;

                // These checks test only before the match and accept an apostrophe or s after it.
                case 21:
                case 23:
                case 25:
                case 27:
                case 29:
                case 31:
                case 33:
                    // Hyphenate compounds list
                    // Hyphenate compounds list (pattern not found)
                    // no hyphen before a word
                    // spaces after sentence
                    // Run ons/run-ons
                    // please revert
                    // outdated list
                    // outdated scientific term
                    blnCheckAfter = false;
                    blnAllowApostropheOrS = true;
                    break;
            }         // search for a word if highlight in its location

            // Outside a selection search, a true AllowWholeWordSearch clears both boundary tests,
            // overriding whatever the switch chose.
            if (!SelectionSearch)
            {
                if (AllowWholeWordSearch())
                {
                    blnCheckAfter = false;
                    blnStart = false;
                }
            }

            return blnStart;
        }

        /// <summary>
        /// Fills arrMainStringsUCase and arrReverseStringsUCase from arrStringResults, row for row,
        /// so GetGroup can compare a candidate against the same index in each array.
        /// </summary>
        public void SetUpGroupArrays()
        {
            // Check 54 leaves both arrays untouched.
            if (FunctionChooser != 54)
            {
                // sentence case - already in right order
                for (int stage = 0, loopTo = arrStringResults.GetUpperBound(0); stage <= loopTo; stage++)
                {
                    // A row with an empty main form gets no main entry, but its reverse form is
                    // still considered below.
                    if (!string.IsNullOrEmpty(arrStringResults[stage, 0]))
                    {
                        switch (FunctionChooser)
                        {
                            // These checks compare against column 2 rather than column 0; a null
                            // column 2 would throw on ToUpper.
                            case 9:
                            case 13:
                            case 19:
                                // any hyphenation
                                // capitalize hyphenated terms
                                // any hyphenation
                                arrMainStringsUCase[stage] = arrStringResults[stage, 2].ToUpper();
                                break;

                            // These checks keep the original case, matching GetTester, which also
                            // keeps case for them; all but 35 also lose one trailing Strings1.aHA
                            // character.
                            case 21:
                            case 23:
                            case 25:
                            case 29:
                            case 35:
                                // Hyphenate compounds list
                                // Hyphenate compounds list (pattern not found)
                                // no hyphen before a word
                                // No Hyphenate
                                // outdated list
                                // no fix after hyphen
                                // Hyphenate compounds list (all caps)
                                arrMainStringsUCase[stage] = string.Copy(arrStringResults[stage, 0]);
                                if (FunctionChooser != 35)
                                {
                                    if (arrMainStringsUCase[stage].Substring(arrMainStringsUCase[stage].Length - 1, 1) == Strings1.aHA)
                                        arrMainStringsUCase[stage] = arrMainStringsUCase[stage].Substring(0, arrMainStringsUCase[stage].Length - 1);
                                }

                                break;

                            default:
                                arrMainStringsUCase[stage] = arrStringResults[stage, 0].ToUpper();
                                break;
                        }
                    }

                    // Reverse slots are only written when ReverseExists reported true and the row
                    // has a reverse form.
                    if (blnReverseExists)
                    {
                        if (!string.IsNullOrEmpty(arrStringResults[stage, 1]))
                        {
                            switch (FunctionChooser)
                            {
                                // For these checks the reverse comparison text comes from column
                                // 3, and only when that column is non-empty.
                                case 9:
                                case 13:
                                case 19:
                                    // any hyphenation
                                    // capitalize hyphenated terms
                                    // any hyphenation
                                    if (!string.IsNullOrEmpty(arrStringResults[stage, 3]))
                                        arrReverseStringsUCase[stage] = arrStringResults[stage, 3].ToUpper();
                                    break;

                                case 21:
                                case 23:
                                case 25:
                                case 29:
                                case 35:
                                    // Hyphenate compounds list
                                    // Hyphenate compounds list (pattern not found)
                                    // no hyphen before a word
                                    // no hyphenation in hyphenated list
                                    // Outdated List
                                    // no fix after hyphen
                                    // Hyphenate compounds list (all caps)
                                    arrReverseStringsUCase[stage] = string.Copy(arrStringResults[stage, 1]);
                                    if (FunctionChooser != 35)
                                    {
                                        if (arrReverseStringsUCase[stage].Substring(arrReverseStringsUCase[stage].Length - 1, 1) == Strings1.aHA)
                                            arrReverseStringsUCase[stage] = arrReverseStringsUCase[stage].Substring(0, arrReverseStringsUCase[stage].Length - 1);
                                    }

                                    break;

                                default:
                                    arrReverseStringsUCase[stage] = arrStringResults[stage, 1].ToUpper();
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the sentence, or with blnReturnParagraph the paragraph, around a selection: text
        /// back to the last boundary match before it, the selection itself, and text up to the
        /// first boundary match after it. The selection bounds must satisfy 0 &lt;= start &lt;= end
        /// &lt;= length or Substring throws.
        /// </summary>
        public string ReturnSentence(string strDocText, int intStartSelection, int intEndSelection, bool blnReturnParagraph = false, bool blnReturnFinalPunc = false)
        {
            // return the sentence from cursor position to next boundary
            string strFullSentence = string.Empty;
            // A start at or past the end of the text returns an empty string.
            if (intStartSelection < strDocText.Length)
            {
                // Example: a selection from 10 to 14 in a 30-character text gives 10 characters
                // before and the 16 characters from 14 to 29 after.
                var strBeforeSel = strDocText.Substring(0, intStartSelection);
                var strAfterSel = strDocText.Substring(intEndSelection, strDocText.Length - intEndSelection);
                int strEndPos = 0;
                var strStartPos = 0;
                // Strings1.ayA marks sentence ends and Strings1.ayl paragraph ends, and both
                // halves are searched with the same pattern.
                var findPat = Strings1.ayA;
                if (blnReturnParagraph)
                    findPat = Strings1.ayl;
                System.Text.RegularExpressions.Regex regExp18;
                System.Text.RegularExpressions.Match match19;
                for (var stage = 1; stage <= 2; stage++)
                {
                    if (stage == 1)
                    {
                        // String before:
                        regExp18 = new System.Text.RegularExpressions.Regex(findPat, System.Text.RegularExpressions.RegexOptions.RightToLeft);
                        // RightToLeft makes this the boundary nearest the selection; the kept text
                        // begins at the match's own index, so the boundary characters are
                        // included.
                        match19 = regExp18.Match(strBeforeSel);
                        // A failed match also has Index 0, so with no boundary the sentence starts
                        // at the beginning of the text.
                        strStartPos = match19.Index;
                    }
                    else
                    {
                        // String after:
                        regExp18 = new System.Text.RegularExpressions.Regex(findPat);
                        match19 = regExp18.Match(strAfterSel);
                        // Index is 0 both when the boundary begins the after-text and when there
                        // is none.
                        strEndPos = match19.Index;
                    }
                }

                // Either case of Index 0 becomes 1, so one character of the after-text is taken;
                // with blnReturnFinalPunc and room left, one more character than the match
                // position is taken instead.
                if (strEndPos == 0)
                    strEndPos = 1;
                else if (blnReturnFinalPunc && strAfterSel.Length > strEndPos)
                    strEndPos += 1;
                strFullSentence = strBeforeSel.Substring(strStartPos, strBeforeSel.Length - strStartPos);
                strFullSentence += strDocText.Substring(intStartSelection, intEndSelection - intStartSelection);
                // An empty after-text adds nothing, which also avoids taking a substring from it.
                if (!string.IsNullOrEmpty(strAfterSel))
                    strFullSentence = strFullSentence + strAfterSel.Substring(0, strEndPos);
                if (blnReturnFinalPunc)
                {
                    // add final characters
                    if (strAfterSel.Length > strEndPos)
                    {
                        // The character just past the end is added when it is one of the
                        // characters in Strings1.aox or a double quote, char 34.
                        string lastChar = strAfterSel.Substring(strEndPos, 1);
                        var quote = Strings1.aox + Convert.ToString(Convert.ToChar(34));
                        if (quote.IndexOf(lastChar) > -1)
                            strFullSentence += lastChar;
                    }
                }
            }

            return strFullSentence;
        }

        /// <summary>
        /// Returns false when the expanded sentence appears to be wrapped in quotes, checked on its
        /// first three and last two characters; sentences of 8 characters or fewer are always
        /// treated as not quoted.
        /// </summary>
        public bool IsNotAQuote(string strFullSentenceExpanded)
        {
            bool blnRetVal = true;
            // dont go ahead with this error if full sentence is quoted already in a sentence.
            // quote at start of sentence and at end:
            if (strFullSentenceExpanded.Length > 8)
            {
                // Example: for a 20-character sentence the beginning is characters 0 to 2 and the
                // end is characters 18 and 19.
                var strSentenceBeginning = strFullSentenceExpanded.Substring(0, 3);
                var strSentenceEnd = strFullSentenceExpanded.Substring(strFullSentenceExpanded.Length - 2, 2);
                var patternChk = string.Empty;
                var patternEndChk = string.Empty;
                System.Text.RegularExpressions.Match quoteMatch;
                // single quote at start of sentence
                patternChk = Strings1.ayz;
                // A single-quote match at the start alone is enough to return false, with no check
                // of the end.
                quoteMatch = System.Text.RegularExpressions.Regex.Match(strSentenceBeginning, patternChk);
                if (quoteMatch.Success)
                    blnRetVal = false;
                else
                {
                    // single quote at end of string
                    patternEndChk = Strings1.ayN;
                    // When the final character equals Strings1.aot, neither the single-quote end
                    // test nor the double-quote tests run and the result stays true.
                    if (strSentenceEnd.Substring(1, 1) != Strings1.aot)
                    {
                        quoteMatch = System.Text.RegularExpressions.Regex.Match(strSentenceEnd, patternEndChk);
                        if (quoteMatch.Success)
                            blnRetVal = false;
                        else
                        {
                            // double quote start of sentence
                            patternChk = Strings1.ayB + Convert.ToString(Convert.ToChar(34)) + Strings1.ayO;
                            // double quote end of sentence
                            patternEndChk = Strings1.ayI + Convert.ToString(Convert.ToChar(34)) + Strings1.ayO;
                            // A double quote counts only when both the beginning and the end
                            // patterns match.
                            quoteMatch = System.Text.RegularExpressions.Regex.Match(strSentenceBeginning, patternChk);
                            if (quoteMatch.Success) 
                            {
                                quoteMatch = System.Text.RegularExpressions.Regex.Match(strSentenceEnd, patternEndChk);
                                if (quoteMatch.Success)
                                    blnRetVal = false;
                            }
                        }
                    }
                }
            }

            return blnRetVal;
        }

        /// <summary>
        /// Normalises a candidate text for GetGroup and stores it in strToTestUpper as well as
        /// returning it. Because strToTest is passed by ref, the caller's variable also receives
        /// the trimmed text.
        /// </summary>
        public string GetTester(ref string strToTest)
        {
            {
                // withBlock is just this, so the assignments below go to the instance field.
                var withBlock = this;
                // Cleared first so a null or empty input leaves an empty string rather than the
                // previous candidate.
                withBlock.strToTestUpper = string.Empty;
                if (!string.IsNullOrEmpty(strToTest))
                {
                    // made lower case because word might appear in script
                    // remove any scripts in string as are looking for normal style:
                    var strLastChr = strToTest.Substring(strToTest.Length - 1, 1);
                    // One trailing Strings1.ayh or Strings1.ayi character is removed, then one
                    // leading ayh; only a single character is removed at each end.
                    if (strLastChr == Strings1.ayh || strLastChr == Strings1.ayi)
                        strToTest = strToTest.Substring(0, strToTest.Length - 1);
                    var strFirstChr = strToTest.Substring(0, 1);
                    if (strFirstChr == Strings1.ayh)
                        strToTest = strToTest.Substring(1, strToTest.Length - 1);

                    // Refer to the input value for all these cases
                    switch (FunctionChooser)
                    {
                        // These checks keep case, matching SetUpGroupArrays, which keeps case for
                        // the same checks.
                        case 21:
                        case 23:
                        case 25:
                        case 29:
                        case 35:
                            // Hyphenate compounds list
                            // Hyphenate compounds list (pattern not found)
                            // no hyphen before a word
                            // No Hyphenate
                            // outdated list
                            // no fix after hyphen
                            // Hyphenate compounds list (all caps)
                            withBlock.strToTestUpper = string.Copy(strToTest);
                            break;

                        // Every other check compares in upper case, as the stored arrays are
                        // upper-cased for it.
                        default:
                            withBlock.strToTestUpper = strToTest.ToUpper();
                            break;
                    }
                }

                return withBlock.strToTestUpper;
            }
        }

        /// <summary>
        /// Finds the row of arrStringResults whose stored form matches strToTestUpper using
        /// TextAdjuster.DoesItMatch, trying reverse forms before main forms. blnMain and blnReverse
        /// are only ever set to true here, so the caller must clear them first; a return of 0 means
        /// row 0 or no match, and only the flags tell them apart.
        /// </summary>
        public int GetGroup(ref bool blnMain, ref bool blnReverse, int[,] arrCountResults, ref bool blnLookAgain)
        {
            int iGroup = 0;
            // Reverse pass: a matching row is recorded, and the loop keeps going so a later row
            // can replace it unless the lengths are equal.
            if (blnReverseExists)
            {
                for (int iStage = 0, loopTo = arrStringResults.GetUpperBound(0); iStage <= loopTo; iStage++)
                {
                    {
                        var args = new TextAdjuster(strToTestUpper);
                        if (args.DoesItMatch(strToTestUpper, arrReverseStringsUCase[iStage], iCountDelimited, FunctionChooser, arrCountResults, false, ref blnLookAgain, iStage))
                        {
                            blnReverse = true;
                            iGroup = iStage;
                            // Example: if DoesItMatch accepts both "AB" in row 0 and "ABC" in row
                            // 1 for the candidate "ABC", row 0 is recorded first, then row 1
                            // matches with equal length and ends the loop with iGroup 1.
                            if (strToTestUpper.Length == arrReverseStringsUCase[iStage].Length)
                            {
                                break;
                            }
                            else if (strToTestUpper == arrMainStringsUCase[iStage])
                                blnReverse = false;
                        }
                    }
                }
            }

            // The main pass is skipped for check 54 and whenever the reverse pass ended with
            // blnReverse true; a reverse hit equal to the row's main form resets blnReverse so the
            // main pass can run.
            if (FunctionChooser != 54)
            {
                // cant be sentence case any more as the teststrings does not hold if the first character is capitialized.
                if (!blnReverse)
                {
                    for (int iStage = 0, loopTo1 = arrStringResults.GetUpperBound(0); iStage <= loopTo1; iStage++)
                    {
                        {
                            var args = new TextAdjuster(strToTestUpper);
                            if (args.DoesItMatch(strToTestUpper, arrMainStringsUCase[iStage], iCountDelimited, FunctionChooser, arrCountResults, true, ref blnLookAgain, iStage))
                            {
                                blnMain = true;
                                iGroup = iStage;
                                // As in the reverse pass, only an equal-length match stops the
                                // search; a shorter or longer accepted match can be replaced by a
                                // later row.
                                if (strToTestUpper.Length == arrMainStringsUCase[iStage].Length)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // When nothing matched, iGroup is 0 and blnLookAgain holds whatever DoesItMatch left
            // in it.
            return iGroup;
        }

        /// <summary>
        /// Can only clear blnLookAgain, never set it, and only checks 25, 29 and 31 have rules; it
        /// reads the counts of the row found by GetGroup.
        /// </summary>
        public void AcroFilter(ref bool blnLookAgain, int[,] arrCountResults, int iGroup, string strDoNotMatch, bool blnReverse)
        {
            switch (FunctionChooser)
            {
                case 25:
                    // Hyphenate compounds list
                    if (arrCountResults[iGroup, 1] > 0)
                        blnLookAgain = false; // found on left
                    break;

                // The not-to-match list is searched for strToTestUpper with Strings1.azg on both
                // sides, so the list must carry azg before its first entry and after its last for
                // those entries to be found.
                case 29:
                    // no hyphen before a word
                    if (arrCountResults[iGroup, 0] > 0)
                        blnLookAgain = false;
                    else if (strDoNotMatch.IndexOf(Strings1.azg + strToTestUpper + Strings1.azg) > -1)
                        blnLookAgain = false;
                    break;

                // For reverse matches the search stops when column 0 is 0; for main matches it
                // stops when column 1 is above 0.
                case 31:
                    // Ify words (plurals) list
                    if (blnReverse)
                    {
                        // reverse
                        if (arrCountResults[iGroup, 0] == 0)
                            blnLookAgain = false; // no hyphenation on other side
                    }
                    else
                    {
                        if (arrCountResults[iGroup, 1] > 0)
                            blnLookAgain = false;
                    }

                    break;
            }
        }

        /// <summary>
        /// Returns true when a letter or digit sits next to the match, meaning the match is inside
        /// a longer word; the character before is tested unless search starts with Strings1.ayf.
        /// search must be non-empty, and the blnCheckAfter parameter hides the field of the same
        /// name.
        /// </summary>
        public bool IsCharacterBeforeNodeALetterOrNumber(string search, bool blnCheckAfter, string strCharBefore, string strCharAfter)
        {
            bool blnWordBoundary = false;
            string tempString = string.Copy(search);
            if (tempString.Substring(0, 1) != Strings1.ayf)
            {
                {
                    var args = new TextAdjuster(strCharBefore);
                    if (args.IsCharacterUppercase(0))
                        blnWordBoundary = true;
                    else if (args.IsCharacterLowercase(0))
                        blnWordBoundary = true;
                    else if (args.IsCharacterNumeric(0))
                        blnWordBoundary = true;
                    else if (args.IsCharacterForeignLetter(0))
                        blnWordBoundary = true;
                    else
                        blnWordBoundary = false;
                }
            }

            // The character after is tested only when asked, when the character before did not
            // already give true, and when search does not end with Strings1.ayf or Strings1.ayW.
            if (blnCheckAfter)
            {
                if (!blnWordBoundary)
                {
                    // Despite its name, firstCharacter holds the last character of search.
                    var firstCharacter = search.Substring(search.Length - 1, 1);
                    if (firstCharacter != Strings1.ayf && firstCharacter != Strings1.ayW)
                    {
                        {
                            var args = new TextAdjuster(strCharAfter);
                            if (args.IsCharacterUppercase(0))
                                blnWordBoundary = true;
                            else if (args.IsCharacterLowercase(0))
                                blnWordBoundary = true;
                            else if (args.IsCharacterNumeric(0))
                                blnWordBoundary = true;
                            else if (args.IsCharacterForeignLetter(0))
                                blnWordBoundary = true;
                            else
                                blnWordBoundary = false;
                        }
                    }
                }
            }

            return blnWordBoundary;
        }

        /// <summary>
        /// Returns true when the text after a match ends the word, and reports through iTotalMoved
        /// how many extra characters the caller should skip. The switch compares strCharAfter
        /// against the constants with when clauses because they are not compile-time constants.
        /// </summary>
        public bool IsCharacterAfterNodeAnApostropheOrSOrPunc(string search, string strCharAfter, string strCharTwoAfter, ref int iTotalMoved)
        {
            bool blnWordBoundary = false;
            string tempString = string.Copy(search);
            TextAdjuster args;
            switch (strCharAfter)
            {
                // After Strings1.aBM or aBN, the character two places on decides: anything other
                // than a letter or digit is a boundary, and iTotalMoved becomes 1 so that
                // character is stepped over; otherwise it is 0.
                case var @case when @case == Strings1.aBM:
                case var case1 when case1 == Strings1.aBN:
                    args = new TextAdjuster(strCharTwoAfter);
                    if (args.IsCharacterUppercase(0))
                        blnWordBoundary = false;
                    else if (args.IsCharacterLowercase(0))
                        blnWordBoundary = false;
                    else if (args.IsCharacterNumeric(0))
                        blnWordBoundary = false;
                    else if (args.IsCharacterForeignLetter(0))
                        blnWordBoundary = false;
                    else
                        blnWordBoundary = true;
                    if (!blnWordBoundary)
                        // no boundary:  move on once
                        iTotalMoved = 0;
                    else
                        // a boundary, so move on two characters
                        iTotalMoved = 1;
                    break;

                // Strings1.ayh and ayi always end the word, with no extra move.
                case var case3 when case3 == Strings1.ayh:
                case var case2 when case2 == Strings1.ayi:
                    // a word boundary
                    iTotalMoved = 0;
                    blnWordBoundary = true;
                    break;

                // Any other following character is a boundary unless it is a letter or digit.
                default:
                    // no match - does not have a valid boundary
                    args = new TextAdjuster(strCharAfter);
                    if (args.IsCharacterUppercase(0))
                        blnWordBoundary = false;
                    else if (args.IsCharacterLowercase(0))
                        blnWordBoundary = false;
                    else if (args.IsCharacterNumeric(0))
                        blnWordBoundary = false;
                    else if (args.IsCharacterForeignLetter(0))
                        blnWordBoundary = false;
                    else
                        blnWordBoundary = true;
                    iTotalMoved = 0;
                    break;
            }

            return blnWordBoundary;
        }

        /// <summary>
        /// BeforeAndAfter reads this only for searches outside a selection, where a true result
        /// clears both boundary tests; the listed cases all share the one branch, which leaves
        /// lblnRetVal unchanged.
        /// </summary>
        public bool AllowWholeWordSearch()
        {
            // needed to search text as well as selected text
            bool lblnRetVal = false;
            switch (FunctionChooser)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 6:
                case 8:
                case 9:
                case 12:
                case 13:
                case 14:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 35:
                case 42:
                case 5:
                case 7:
                case 10:
                case 11:
                case 15:
                    break;
            }

            return lblnRetVal;
        }
    }
}
