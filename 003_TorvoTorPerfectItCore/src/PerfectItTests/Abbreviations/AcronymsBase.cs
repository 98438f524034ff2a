/*
 * Finds capitalised abbreviations in a document's text, decides which nearby text defines them,
 * and reports acronyms that are undefined, spelled inconsistently or listed in a table.
 * GetInitialList scans docTextForRegex for candidates, records them in ListOfAllAcronyms and
 * groups their spelling variants. AcronymsSentenceMethod reads that list, plus any style-sheet
 * acronyms in oStyle, and fills arrAcronymMatches with definitions found beside each acronym.
 * SetAcroLocations, strListOfAcronymDefinitions and AcronymsWithoutDefintitions then read that
 * table, so it must be filled first. Long scans report through OnProgressUpdated, first with (0,
 * total, 25) and then with (1) per item. The text helpers work on InputText, so the code creates
 * throwaway AbbreviationsBase instances to run them on fragments.
 */
using System;
using System.Text.RegularExpressions;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Helpers;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Abbreviations
{
    public partial class AbbreviationsBase : PerfectItTest
    {
        /// <summary>
        /// These values are compared with the FunctionChooser argument. 21 lets GetInitialList
        /// apply the style sheet's exclusions and find/replace rows. 29 runs the occurrence scan in
        /// AcronymsWithoutDefintitions. 58 runs its diagnostic listing and its document-presence
        /// pruning.
        /// </summary>
        private const int FunctionChooserAcronyms = 21;
        private const int FunctionChooserSpellingSensitive = 29;
        private const int FunctionChooserAcronymsDiagnostics = 58;
        /// <summary>
        /// Paragraph codes compared with arrExpectationPara entries in AcronymsWithoutDefintitions.
        /// 25 marks the paragraph that anchors the abbreviation-table window. 10 and 17 are
        /// paragraph kinds whose first words are never taken as table entries.
        /// </summary>
        private const int ParagraphAcronymsTable = 25;
        private const int ParagraphFirstWordDefinitions = 10;
        private const int ParagraphAnything = 17;

        public AbbreviationsBase(TestTypes testType) : base(testType)
        {
        }

        public override bool ShouldGenerateStyleSettings => true;
        public override int MinSpellingVariations => 1;

        /// <summary>
        /// Filled only by SetAcroLocations, with one slot per regex hit. Hits whose text is empty
        /// leave their slot null, so readers must allow null entries at the end.
        /// </summary>
        public SentenceToInvestigate[] sentences;
        /// <summary>
        /// Acronym table built by AcronymsSentenceMethod with 18 columns per row. Column 1 holds
        /// the acronym, 2 its main definition and 4 a competing definition; 5–10 hold variants
        /// grouped with column 2 and 11–16 variants grouped with column 4. Column 3 is skipped by
        /// every loop here, and rows with an empty column 1 are normal.
        /// </summary>
        public string[,] arrAcronymMatches;
        /// <summary>
        /// Set to true only when the regex in IsThereAnExactMatch throws ArgumentException; nothing
        /// in this class clears it.
        /// </summary>
        public bool blnHitError;
        /// <summary>
        /// Style-sheet settings read here. BespokeExists switches the style logic on. Exclude is a
        /// ¬-separated list that may contain escaped "\¬". FindReplace is a two-dimensional table
        /// whose column 0 is an acronym, column 1 its definition (alternatives split by "|") and
        /// column 2 extra text.
        /// </summary>
        public StyleResults oStyle;
        public string strAcroDefinitions;
        /// <summary>
        /// A ¬-delimited list that begins with "¬". GetInitialList resets it and fills it with
        /// every accepted or excluded candidate; AcronymsSentenceMethod adds style-sheet acronyms.
        /// Membership is always tested as "¬X¬", and an entry "¬X/¬" also keeps X from being added
        /// again.
        /// </summary>
        public string ListOfAllAcronyms;
        /// <summary>
        /// Text searched by every document-wide regex in GetInitialList, AcronymsSentenceMethod and
        /// the diagnostic check. Position-based work such as sentence extraction, SetAcroLocations
        /// and occurrence counting uses InputText instead.
        /// </summary>
        public string docTextForRegex;
        public int[] arrExpectedType;
        public string[] arrDocParagraphs;
        /// <summary>
        /// Subscribers receive (0, total, 25) at the start of each scan and (1) for each item
        /// processed; the other parameters take their defaults.
        /// </summary>
        public event ProgressUpdateHandler OnProgressUpdated;
        public delegate void ProgressUpdateHandler ( int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0 );

        /// <summary>
        /// Joins every stored definition in arrAcronymMatches into one ¬-delimited string, which
        /// starts with "¬" even when nothing is stored. A row holding "World Health Organization"
        /// in column 2 and "World health organisation" in column 5 adds "World Health
        /// Organization¬World health organisation¬".
        /// </summary>
        public string strListOfAcronymDefinitions ()
        {
            string strListOfAcronymDefinitions = "¬";
            for (int i = 0; i <= this.arrAcronymMatches.GetUpperBound(0); i++)
            {
                // Rows without a main definition are skipped entirely, whatever their variant
                // columns hold.
                if (!string.IsNullOrEmpty(this.arrAcronymMatches[i, 2]))
                {
                    // Visits columns 2 up to, but not including, the last column index, and skips
                    // column 3.
                    for (int y = 2; y < this.arrAcronymMatches.GetUpperBound(1); y++)
                    {
                        if (y != 3)
                        {
                            // A blank slot in columns 2–10 is passed over, but the first blank at
                            // column 11 or later ends the row. This matches how
                            // AcronymsSentenceMethod fills the second variant group from column 11
                            // upward without gaps.
                            if (!string.IsNullOrEmpty(this.arrAcronymMatches[i, y]))
                                strListOfAcronymDefinitions = strListOfAcronymDefinitions + this.arrAcronymMatches[i, y] + "¬";
                            else
                            if (y >= 11)
                                break;
                        }
                    }
                }
            }

            return strListOfAcronymDefinitions;
        }

        /// <summary>
        /// Finds candidate acronyms in docTextForRegex and groups each one with a variant spelling
        /// that differs only in case or full stops. Results come back through the ref arrays:
        /// arrString[row,0] and [row,1] hold the two forms and [row,2] style-sheet text, while
        /// arrInt holds the matching counts, with [row,2]=1 for style-sheet rows. The returned
        /// string lists each form stored by the grouping loop after a "|", for example "|UN|U.N.".
        /// ListOfAllAcronyms is rebuilt here for AcronymsSentenceMethod.
        /// </summary>
        public string GetInitialList ( ref string[,] arrString, ref int[,] arrInt, int FunctionChooser )
        {
            bool BespokeExists = false;
            this.ListOfAllAcronyms = "¬";
            // Style-sheet exclusions and find/replace rows apply only when FunctionChooser is 21.
            if (FunctionChooser == FunctionChooserAcronyms)
                BespokeExists = this.oStyle.BespokeExists;
            string strExcludeList = "¬";
            if (BespokeExists)
            {
                if (!string.IsNullOrEmpty(this.oStyle.Exclude))
                {
                    strExcludeList += this.oStyle.Exclude.ToUpper();
                    // Exclude entries may keep their separator escaped as "\¬"; unescaping it lets
                    // every entry be found as "¬X¬". The list is upper-cased, so the lookups below
                    // compare upper-cased, stop-free forms.
                    strExcludeList = strExcludeList.Replace(@"\¬", @"¬");
                }
            }

            string strAcro = PerfectIt_Helper.UpperCaseRegEx();
            string strAcroClass = "[^a-z0-9]";
            string strAcroAfter = PerfectIt_Helper.StringList47(false);
            string strAcro_Capture = string.Empty;
            string strAcroAbout = string.Empty;
            string strAcroAfterChar = string.Empty;
            string strSearch = string.Empty;
            string strExclude = string.Empty;
            bool blnExit = false;
            int intType = 0;
            int r = 0;
            int intCount = 0;
            string strExcludeSlash = "¬";
            // One regex finds every candidate: the upper-case pattern from PerfectIt_Helper,
            // followed by either one of the StringList47 alternatives or any single character that
            // is not a lower-case letter or digit. Groups 5, 11 and 15 belong to the helper
            // patterns, and the first one that captured is taken as the acronym.
            Regex rgx = new Regex(strAcro + "(" + strAcroAfter + "|" + strAcroClass + ")");
            MatchCollection mchForEach = rgx.Matches(this.docTextForRegex);
            // Starts a progress range sized to the number of candidate hits.
            this.OnProgressUpdated?.Invoke(0, mchForEach.Count, 25);
            foreach (Match mchAcro in mchForEach)
            {
                this.OnProgressUpdated?.Invoke(1);
                if (!string.IsNullOrEmpty(mchAcro.Groups[5].ToString()))
                    strAcro_Capture = mchAcro.Groups[5].ToString();
                else
                if (!string.IsNullOrEmpty(mchAcro.Groups[11].ToString()))
                    strAcro_Capture = mchAcro.Groups[11].ToString();
                else
                if (!string.IsNullOrEmpty(mchAcro.Groups[15].ToString()))
                    strAcro_Capture = mchAcro.Groups[15].ToString();
                // Group 0 is the whole hit, so its last character is the one right after the
                // acronym; it is tested for "$" below.
                if (!string.IsNullOrEmpty(mchAcro.Groups[0].ToString()))
                {
                    strAcroAfterChar = mchAcro.Groups[0].ToString();
                    strAcroAfterChar = strAcroAfterChar.Substring(strAcroAfterChar.Length-1, 1);
                }

                // When the captured text contains a full stop and the hit shows it followed
                // directly by one more full stop, that stop is appended. A capture that contains a
                // lower-case "s" is left as it is. For the capture "U.K" inside the hit "U.K. ",
                // the capture becomes "U.K.".
                if (strAcro_Capture.IndexOf(PerfectIt_Helper.Period()) > -1)
                {
                    if (mchAcro.Value.IndexOf(strAcro_Capture + PerfectIt_Helper.Period()) > -1)
                    {
                        if (strAcro_Capture.IndexOf("s") == -1)
                            strAcro_Capture = strAcro_Capture + PerfectIt_Helper.Period();
                    }
                }

                // The last character decides the trim. When it equals
                // PerfectIt_Helper.ApostropheS(), both apostrophe forms are removed, and if the
                // text still ends with ApostropheS() that character is dropped. A trailing full
                // stop or slash is cut off instead.
                var strAcroLastCharacter = strAcro_Capture.Substring(strAcro_Capture.Length-1, 1);
                if (strAcroLastCharacter == PerfectIt_Helper.ApostropheS())
                {
                    strAcro_Capture = strAcro_Capture.Replace(PerfectIt_Helper.ApostropheStraight(), string.Empty);
                    strAcro_Capture = strAcro_Capture.Replace(PerfectIt_Helper.Apostrophe(), string.Empty);
                    if (strAcro_Capture.Substring(strAcro_Capture.Length-1, 1) == PerfectIt_Helper.ApostropheS())
                        strAcro_Capture = strAcro_Capture.Substring(0, strAcro_Capture.Length-1);
                }
                else
                if (strAcroLastCharacter == PerfectIt_Helper.Period() || strAcroLastCharacter == PerfectIt_Helper.Slash())
                    strAcro_Capture = strAcro_Capture.Substring(0, strAcro_Capture.Length-1);
                // strSearch is the ¬-list of accepted spellings, so each distinct spelling is
                // classified once however often it occurs. It starts empty and gets its leading
                // "¬" only when the first spelling is accepted.
                if (strSearch.IndexOf("¬" + strAcro_Capture + "¬") == -1)
                {
                    // A spelling made only of letters that LettersAllRoman accepts, with more than
                    // one character, is dropped. So is a spelling directly followed by "$".
                    blnExit = LettersAllRoman(strAcro_Capture);
                    if (!blnExit)
                    {
                        if (!string.IsNullOrEmpty(strAcroAfterChar))
                        {
                            if (Convert.ToChar(strAcroAfterChar) == '$')
                                blnExit = true;
                        }
                    }

                    if (!blnExit)
                    {
                        // intType 1 means the hit is discarded. strAcroAbout is the stop-free form
                        // used for the exclusion lookups and the length test.
                        intType = 0;
                        strExclude = mchAcro.Value.ToString();
                        strAcroAbout = this.RemoveFullStops(strAcro_Capture);
                        // When a space comes before the acronym, the hit is discarded if a full
                        // stop, ApostropheS() or slash follows it. It is also discarded if the hit
                        // is more than two characters longer than the stop-free form, so for "ABC"
                        // any such hit longer than five characters is dropped.
                        if (strExclude.IndexOf(" " + strAcro_Capture) > -1)
                        {
                            if (strExclude.IndexOf(" " + strAcro_Capture + PerfectIt_Helper.Period()) > -1)
                                intType = 1;
                            else
                            if (strExclude.IndexOf(" " + strAcro_Capture + PerfectIt_Helper.ApostropheS()) > -1)
                                intType = 1;
                            else
                            if (strExclude.IndexOf(" " + strAcro_Capture + PerfectIt_Helper.Slash()) > -1)
                                intType = 1;
                            else
                            if (strExclude.Length > strAcroAbout.Length + 2)
                                intType = 1;
                        }
                        else
                        if (strExclude.IndexOf("(" + strAcro_Capture) > -1)
                        {
                            // A bracketed hit is discarded only if all of these hold: it opens
                            // with "((" or "(“", the acronym contains a slash, and the acronym is
                            // at most four characters long. One of the last two characters of the
                            // hit must also be an ASCII capital (65–90); a space (32) in the last
                            // position ends the check first.
                            if (strExclude.Substring(0, 2) == "((" || strExclude.Substring(0, 2) == "(“")
                            {
                                if (strAcro_Capture.IndexOf(PerfectIt_Helper.Slash()) > -1)
                                {
                                    if (strAcro_Capture.Length <= 4)
                                    {
                                        for (int varLetter = 1; varLetter <= 2; varLetter++)
                                        {
                                            r = Convert.ToChar(strExclude.Substring(strExclude.Length-varLetter, 1));
                                            if (r <= 90)
                                            {
                                                if (r >= 65)
                                                    intType = 1;
                                                else
                                                if (r == 32)
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        if (strExclude.IndexOf(strAcro_Capture + PerfectIt_Helper.CloseCommaRoundBracket()) > -1)
                            intType = 1;
                        // Accepted hits that are not on the exclusion list join strSearch and
                        // raise intCount, the row budget for the result arrays. Excluded hits are
                        // kept in strExcludeSlash and added straight to ListOfAllAcronyms, so
                        // later steps still know about them.
                        if (intType == 0)
                        {
                            if (strExcludeList.IndexOf("¬" + strAcroAbout.ToUpper() + "¬") == -1)
                            {
                                if (intCount == 0)
                                    strSearch = "¬";
                                strSearch = strSearch + strAcro_Capture + "¬";
                                intCount++;
                            }
                            else
                            {
                                strExcludeSlash = strExcludeSlash + strAcro_Capture + @"¬";
                                if (ListOfAllAcronyms.IndexOf("¬" + strAcro_Capture + "¬") == -1)
                                {
                                    if (ListOfAllAcronyms.IndexOf("¬" + strAcro_Capture + @"/¬") == -1)
                                        ListOfAllAcronyms = ListOfAllAcronyms + strAcro_Capture + "¬";
                                }
                            }
                        }
                    }
                }
            }

            // Excluded spellings that contain full stops are checked again. When their stop-free
            // form was excluded too, that form is added to strSearch and counted. With both "U.N"
            // and "UN" excluded, "UN" ends up in strSearch.
            string[] arrExcludeStrings = strExcludeSlash.Split('¬');
            for (int q = 0; q <= arrExcludeStrings.GetUpperBound(0); q++)
            {
                if (!string.IsNullOrEmpty(arrExcludeStrings[q]))
                {
                    if (arrExcludeStrings[q].IndexOf(PerfectIt_Helper.Period()) > -1)
                    {
                        string strReplace = arrExcludeStrings[q].Replace(PerfectIt_Helper.Period(), "");
                        if (strExcludeSlash.IndexOf(@"¬" + strReplace + @"¬") > -1)
                        {
                            strSearch = strSearch + strReplace + "¬";
                            intCount++;
                        }
                    }
                }
            }

            int intStart = -1;
            int intEnd = intCount;
            string strCheckAcronyms = "¬";
            string strCheckAcronymsHold = "¬";
            // With a style sheet, every find/replace row adds to the row budget. Its acronym
            // (column 0) goes into strCheckAcronyms for the matching pass below, and its
            // definition (column 1) is searched for like any other candidate.
            if (BespokeExists)
            {
                intStart = oStyle.FindReplace.GetUpperBound(0);
                intCount = intCount + intStart + 1;
                for (var z = 0; z <= oStyle.FindReplace.GetUpperBound(0); z++)
                {
                    if (!string.IsNullOrEmpty(oStyle.FindReplace[z, 0]))
                    {
                        strCheckAcronyms = strCheckAcronyms + oStyle.FindReplace[z, 0] + "¬";
                    }
                    if (!string.IsNullOrEmpty(oStyle.FindReplace[z, 1]))
                    {
                        strCheckAcronymsHold = strCheckAcronymsHold + oStyle.FindReplace[z, 1] + "¬";
                        strSearch = strSearch + oStyle.FindReplace[z, 1] + "¬";
                    }
                }
            }

            string[] arrAcroLocations = new string[1];
            string[] arrCheckAcronymMatches = new string[1];
            string strAcronymMatches = string.Empty;
            string strSplitMe = string.Empty;
            string strAcroForShorter = string.Empty;
            string strCheckString = string.Empty;
            string strAcroForString = string.Empty;
            // Result rows are sized by the budget. arrResultsString columns are the first form,
            // the variant form and the style-sheet text; arrResultsInt columns are their counts
            // plus a style-sheet flag. The two helper arrays carry one spare slot.
            bool[] blnDontInclude = new bool[intCount + 1];
            int[] arrInDefinitions = new int[intCount + 1];
            string[,] arrResultsString = new string[intCount, 3];
            int[,] arrResultsInt = new int[intCount, 3];
            // Accepted spellings are appended, so ListOfAllAcronyms now holds both accepted and
            // excluded spellings for AcronymsSentenceMethod.
            ListOfAllAcronyms = ListOfAllAcronyms + strSearch;
            if (intCount > 0)
            {
                if (!string.IsNullOrEmpty(strSearch))
                {
                    // Strips the leading and trailing "¬" before splitting, so "¬ABC¬U.N¬" yields
                    // "ABC" and "U.N".
                    strSearch = strSearch.Substring(1, strSearch.Length - 2);
                    arrAcroLocations = strSearch.Split('¬');
                    for (int i = 0; i <= arrAcroLocations.GetUpperBound(0); i++)
                    {
                        // Each spelling gives four search forms. y=0 is the stop-free upper-case
                        // form; y=1 is the same with all but the first letter lower-cased, kept
                        // aside for a separate check; y=2 joins the letters with full stops; y=3
                        // is the original, escaped for regex. For "ABC" these are "ABC", "Abc",
                        // "A.B.C" and "ABC", and the last is skipped because it is already listed.
                        for (int y = 0; y < 4; y++)
                        {
                            if (y == 0)
                            {
                                strAcroForString = RemoveFullStops(arrAcroLocations[i]);
                                strAcroForString = strAcroForString.ToUpper();
                            }
                            else
                            if (y == 1)
                            {
                                // Excluded spellings keep their upper-case form at y=1. That form
                                // is already listed from y=0, so it adds nothing.
                                if (strExcludeList.IndexOf("¬" + strAcroForString.ToUpper() + "¬") == -1)
                                    strAcroForString = strAcroForString.Substring(0, 1) + strAcroForString.Substring(1, strAcroForString.Length - 1).ToLower();
                            }
                            else
                            if (y == 2)
                            {
                                // Rebuilds the spelling letter by letter, with a full stop after
                                // every letter except the last: "UN" becomes "U.N".
                                strAcroForString = strAcroForString.ToUpper();
                                strAcroForShorter = string.Empty;
                                for (int q = 0; q < strAcroForString.Length; q++)
                                {
                                    if (q < strAcroForString.Length - 1)
                                        strAcroForShorter = strAcroForShorter + strAcroForString.Substring(q, 1) + PerfectIt_Helper.Period();
                                    else
                                        strAcroForShorter = strAcroForShorter + strAcroForString.Substring(q, 1);
                                }

                                strAcroForString = string.Copy(strAcroForShorter);
                            }
                            else
                            if (y == 3)
                            {
                                strAcroForString = string.Copy(arrAcroLocations[i]);
                                TextAdjuster t = new TextAdjuster(strAcroForString);
                                strAcroForString = t.MakeSafeForRegex();
                            }

                            // Only new forms are added. Mixed-case forms longer than two
                            // characters go to strCheckString instead of straight into
                            // strAcronymMatches.
                            if (strAcronymMatches.IndexOf("¬" + strAcroForString + "¬") == -1)
                            {
                                if (y != 1)
                                {
                                    if (string.IsNullOrEmpty(strAcronymMatches))
                                        strAcronymMatches = "¬";
                                    strAcronymMatches = strAcronymMatches + strAcroForString + "¬";
                                }
                                else
                                {
                                    if (strAcroForString.Length > 2)
                                        strCheckString = strCheckString + strAcroForString + "¬";
                                }
                            }
                        }
                    }
                }

                // Mixed-case forms such as "Abc" join the search list only when the check regex
                // actually finds them in docTextForRegex, so lower-case words are not searched for
                // blindly.
                if (!string.IsNullOrEmpty(strAcronymMatches))
                {
                    if (!string.IsNullOrEmpty(strCheckString))
                    {
                        arrCheckAcronymMatches = strCheckString.Split('¬');
                        ArrayAdjuster oSA = new ArrayAdjuster(arrCheckAcronymMatches);
                        arrCheckAcronymMatches = oSA.SortItRevOneD();
                        // fnBigPattern builds one alternation of the sorted forms. Its last
                        // character is cut before the closing fragment from fnString is appended,
                        // and the main search below assembles its pattern the same way.
                        strSplitMe = fnString(15) + oSA.fnBigPattern(false);
                        strSplitMe = strSplitMe.Substring(0, strSplitMe.Length - 1) + fnString(17);
                        Regex rgxCheckAcro = new Regex(strSplitMe);
                        MatchCollection mchForEachCheckAcro = rgxCheckAcro.Matches(docTextForRegex);
                        foreach (Match mchCheckAcros in mchForEachCheckAcro)
                        {
                            strAcroForString = mchCheckAcros.Groups[1].ToString();
                            if (strAcronymMatches.IndexOf("¬" + strAcroForString + "¬") == -1)
                                strAcronymMatches = strAcronymMatches + strAcroForString + "¬";
                        }
                    }

                    // Drops the leading "¬"; the trailing one leaves an empty final element in the
                    // split array.
                    strAcronymMatches = strAcronymMatches.Substring(1, strAcronymMatches.Length - 1);
                    arrCheckAcronymMatches = strAcronymMatches.Split('¬');
                    ArrayAdjuster oSa = new ArrayAdjuster(arrCheckAcronymMatches);
                    arrCheckAcronymMatches = oSa.SortItRevOneD();
                    strSplitMe = fnString(21) + oSa.fnBigPattern(false);
                    strSplitMe = strSplitMe.Substring(0, strSplitMe.Length - 1) + fnString(18);
                    string strSpaceBreak = string.Empty;
                    string strSpaceBreak2 = string.Empty;
                    Regex rgxAcro = new Regex(strSplitMe);
                    MatchCollection mchForEachAcro = rgxAcro.Matches(docTextForRegex);
                    strSplitMe = string.Empty;
                    // A second progress range covers every hit of the combined search.
                    this.OnProgressUpdated?.Invoke(0, mchForEachAcro.Count, 25);
                    foreach (Match mchAcros in mchForEachAcro)
                    {
                        this.OnProgressUpdated?.Invoke(1);
                        // Group 1 is the spelling found; any spelling not yet in ListOfAllAcronyms
                        // is appended there.
                        strAcroForString = mchAcros.Groups[1].ToString();
                        if (ListOfAllAcronyms.IndexOf("¬" + strAcroForString + "¬") == -1)
                        {
                            if (ListOfAllAcronyms.IndexOf("¬" + strAcroForString + @"/¬") == -1)
                                ListOfAllAcronyms = ListOfAllAcronyms + strAcroForString + "¬";
                        }

                        // Spellings that contain a full stop get one more at the end, so a hit
                        // "U.N" is stored as "U.N.".
                        if (strAcroForString.IndexOf(PerfectIt_Helper.Period()) > -1)
                            strAcroForString = strAcroForString + PerfectIt_Helper.Period();
                        // Rows are claimed in order from 0, and a row whose first count is zero is
                        // free, so the first free row reached takes a new spelling. A spelling
                        // joins an earlier row when both share a first character and are equal
                        // once stops are removed and case is ignored. The first such spelling
                        // becomes the row's variant, and only that exact variant is counted
                        // afterwards. Hits "UN", "U.N.", "UN" give a row "UN" counted 2 with
                        // variant "U.N." counted 1. Once every row is taken, further spellings are
                        // not stored.
                        for (int varDef = 0; varDef < intCount; varDef++)
                        {
                            if (arrResultsInt[varDef, 0] != 0)
                            {
                                if (strAcroForString.Substring(0, 1) == arrResultsString[varDef, 0].Substring(0, 1))
                                {
                                    if (strAcroForString != arrResultsString[varDef, 0])
                                    {
                                        strSpaceBreak = string.Copy(arrResultsString[varDef, 0]);
                                        strSpaceBreak2 = string.Copy(strAcroForString);
                                        strSpaceBreak = RemoveFullStops(strSpaceBreak);
                                        strSpaceBreak2 = RemoveFullStops(strSpaceBreak2);
                                        strSpaceBreak = strSpaceBreak.ToUpper();
                                        strSpaceBreak2 = strSpaceBreak2.ToUpper();
                                        if (strSpaceBreak == strSpaceBreak2)
                                        {
                                            // Each newly stored spelling is also appended to the
                                            // returned string after a "|".
                                            if (string.IsNullOrEmpty(arrResultsString[varDef, 1]))
                                            {
                                                arrResultsString[varDef, 1] = string.Copy(strAcroForString);
                                                strSplitMe = strSplitMe + "|" + strAcroForString;
                                                arrResultsInt[varDef, 1]++;
                                            }
                                            else
                                            if (strAcroForString == arrResultsString[varDef, 1])
                                                arrResultsInt[varDef, 1]++;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        arrResultsInt[varDef, 0]++;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                arrResultsString[varDef, 0] = string.Copy(strAcroForString);
                                strSplitMe = strSplitMe + "|" + strAcroForString;
                                arrResultsInt[varDef, 0] = 1;
                                break;
                            }
                        }
                    }

                    // Rows whose first or variant spelling matches a style-sheet acronym are
                    // flagged with arrResultsInt[row,2]=1 and receive the rule's column 2 text. If
                    // the first spelling matched, the style definition replaces the variant text.
                    // If the variant matched, the two spellings and their counts swap so the style
                    // acronym comes first.
                    if (BespokeExists)
                    {
                        for (int varDef = 0; varDef <= arrResultsInt.GetUpperBound(0); varDef++)
                        {
                            bool BreakOut = false;
                            // F=0 checks the first spelling and F=1 the variant. A zero count ends
                            // the row, and so does the first style match.
                            for (int F = 0; F < 2; F++)
                            {
                                if (arrResultsInt[varDef, F] > 0)
                                {
                                    if (strCheckAcronyms.IndexOf("¬" + arrResultsString[varDef, F] + "¬") > -1)
                                    {
                                        for (int varChecks = 0; varChecks <= oStyle.FindReplace.GetUpperBound(0); varChecks++)
                                        {
                                            if (arrResultsString[varDef, F] == oStyle.FindReplace[varChecks, 0])
                                            {
                                                blnDontInclude[varDef] = true;
                                                arrInDefinitions[varDef] = varChecks;
                                                BreakOut = true;
                                                arrResultsInt[varDef, 2] = 1;
                                                if (!string.IsNullOrEmpty(oStyle.FindReplace[arrInDefinitions[varDef], 2]))
                                                    arrResultsString[varDef, 2] = string.Copy(oStyle.FindReplace[arrInDefinitions[varDef], 2]);
                                                if (F == 0)
                                                    arrResultsString[varDef, 1] = string.Copy(oStyle.FindReplace[arrInDefinitions[varDef], 1]);
                                                else
                                                {
                                                    string strHold = string.Copy(arrResultsString[varDef, 1]);
                                                    int intHold = arrResultsInt[varDef, 1];
                                                    arrResultsString[varDef, 1] = string.Copy(arrResultsString[varDef, 0]);
                                                    arrResultsInt[varDef, 1] = arrResultsInt[varDef, 0];
                                                    arrResultsString[varDef, 0] = string.Copy(strHold);
                                                    arrResultsInt[varDef, 0] = intHold;
                                                }

                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    break;
                                }
                                if (BreakOut == true)
                                    break;
                            }
                        }
                    }

                    // Compacts the rows in place, with QQQ as the next write position. A non-style
                    // row survives only when it has both spellings. It is written so that column 0
                    // holds the less frequent spelling and column 1 the more frequent, with the
                    // variant first on a tie: "UN"×2 with "U.N."×1 becomes "U.N."×1, then "UN"×2.
                    // Rows with a single spelling are consistent and are cleared; style rows move
                    // down unchanged.
                    int QQQ = 0;
                    int Current = 0;
                    string strSwapString = string.Empty;
                    for (int varDef = 0; varDef < intCount; varDef++)
                    {
                        if (arrResultsInt[varDef, 2] == 0)
                        {
                            if (arrResultsInt[varDef, 0] > 0)
                            {
                                if (arrResultsInt[varDef, 1] > 0)
                                {
                                    // A row already at the write position is only swapped in
                                    // place. A row further down is copied up and its old slot
                                    // cleared.
                                    if (varDef != QQQ)
                                    {
                                        if (arrResultsInt[varDef, 0] < arrResultsInt[varDef, 1])
                                        {
                                            arrResultsString[QQQ, 0] = string.Copy(arrResultsString[varDef, 0]);
                                            arrResultsString[QQQ, 1] = string.Copy(arrResultsString[varDef, 1]);
                                            arrResultsInt[QQQ, 0] = arrResultsInt[varDef, 0];
                                            arrResultsInt[QQQ, 1] = arrResultsInt[varDef, 1];
                                        }
                                        else
                                        {
                                            arrResultsString[QQQ, 1] = string.Copy(arrResultsString[varDef, 0]);
                                            arrResultsString[QQQ, 0] = string.Copy(arrResultsString[varDef, 1]);
                                            arrResultsInt[QQQ, 1] = arrResultsInt[varDef, 0];
                                            arrResultsInt[QQQ, 0] = arrResultsInt[varDef, 1];
                                        }

                                        arrResultsInt[varDef, 0] = 0;
                                        arrResultsInt[varDef, 1] = 0;
                                        arrResultsString[varDef, 0] = string.Empty;
                                        arrResultsString[varDef, 1] = string.Empty;
                                    }
                                    else
                                    {
                                        if (arrResultsInt[varDef, 0] >= arrResultsInt[varDef, 1])
                                        {
                                            strSwapString = string.Copy(arrResultsString[varDef, 0]);
                                            arrResultsString[QQQ, 0] = string.Copy(arrResultsString[varDef, 1]);
                                            arrResultsString[QQQ, 1] = string.Copy(strSwapString);
                                            Current = arrResultsInt[varDef, 0];
                                            arrResultsInt[QQQ, 0] = arrResultsInt[varDef, 1];
                                            arrResultsInt[QQQ, 1] = Current;
                                        }
                                    }

                                    QQQ++;
                                }
                                else
                                {
                                    // A spelling that never appeared in a second form is not an
                                    // inconsistency, so its row is emptied and QQQ does not
                                    // advance.
                                    arrResultsInt[varDef, 0] = 0;
                                    arrResultsString[varDef, 0] = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            // Style-flagged rows are kept whatever their counts; all three columns
                            // are copied up and the old slot is cleared.
                            if (varDef != QQQ)
                            {
                                arrResultsString[QQQ, 0] = string.Copy(arrResultsString[varDef, 0]);
                                arrResultsString[QQQ, 1] = string.Copy(arrResultsString[varDef, 1]);
                                if (!string.IsNullOrEmpty(arrResultsString[varDef, 2]))
                                    arrResultsString[QQQ, 2] = string.Copy(arrResultsString[varDef, 2]);
                                arrResultsInt[QQQ, 0] = arrResultsInt[varDef, 0];
                                arrResultsInt[QQQ, 1] = arrResultsInt[varDef, 1];
                                arrResultsInt[QQQ, 2] = arrResultsInt[varDef, 2];
                                arrResultsInt[varDef, 0] = 0;
                                arrResultsInt[varDef, 1] = 0;
                                arrResultsInt[varDef, 2] = 0;
                                arrResultsString[varDef, 0] = string.Empty;
                                arrResultsString[varDef, 1] = string.Empty;
                                arrResultsString[varDef, 2] = string.Empty;
                            }

                            QQQ++;
                        }
                    }

                    // Both arrays are sorted together. Only the string array is then cut down to
                    // the QQQ kept rows; the count array keeps its full size.
                    MultiArrayAdjuster oMAS = new MultiArrayAdjuster(arrResultsString);
                    oMAS.SortItTwoArrays(ref arrResultsString, ref arrResultsInt);
                    arrResultsString = oMAS.ReduceMultiArraySize(0, QQQ);
                }
            }

            // When intCount is 0, the caller receives empty arrays and an empty string.
            arrString = arrResultsString;
            arrInt = arrResultsInt;
            return strSplitMe;
        }

        /// <summary>
        /// Fills arrAcronymMatches with definitions found in the text and always returns an empty
        /// string. Each acronym from ListOfAllAcronyms and the style sheet gets a row. One combined
        /// regex finds every place where an acronym sits beside possible definition text, and each
        /// place is classed as definition-before (type 1), bracketed-after (type 2) or following
        /// (type 3). For each acronym, those places are found again in InputText and the
        /// surrounding sentence is searched with a first-letter/last-letter pattern. A candidate is
        /// kept only if its words account for the acronym's letters and it passes IsEndingOkay.
        /// </summary>
        public string AcronymsSentenceMethod ()
        {
            string strAbbrevAbout = fnString(13);
            SearchFunctions oS = new SearchFunctions();
            bool blnSkip = false;
            string strAcroDefined = fnString(19);
            // Lets this method run even when GetInitialList has not filled the list.
            if (string.IsNullOrEmpty(ListOfAllAcronyms))
                ListOfAllAcronyms = "¬";
            int i = 0;
            int y = 0;
            int r = 0;
            // Style-sheet acronyms are added so they get rows and can be matched even when the
            // candidate scan never reported them.
            if (oStyle.BespokeExists)
            {
                for (y = 0; y <= oStyle.FindReplace.GetUpperBound(0); y++)
                {
                    if (!string.IsNullOrEmpty(oStyle.FindReplace[y, 0]))
                    {
                        if (ListOfAllAcronyms.IndexOf("¬" + oStyle.FindReplace[y, 0] + "¬") == -1)
                            ListOfAllAcronyms = ListOfAllAcronyms + oStyle.FindReplace[y, 0] + "¬";
                    }
                }
            }

            // Acronyms whose upper-case form appears in the fnString(19) list are left out of the
            // table.
            string[] arrList = ListOfAllAcronyms.Split('¬');
            string strSearch = "¬";
            for (i = 0; i < arrList.Length; i++)
            {
                if (!string.IsNullOrEmpty(arrList[i]))
                {
                    if (strAcroDefined.IndexOf("¬" + arrList[i].ToUpper() + "¬") == -1)
                        strSearch = strSearch + arrList[i] + "¬";
                }
            }

            // strSearch starts and ends with "¬", so splitting "¬ABC¬UN¬" gives "", "ABC", "UN"
            // and "". Row i of arrAcronymMatches belongs to arrDefinitions[i], with the acronym
            // copied into column 1.
            string[] arrDefinitions = strSearch.Split('¬');
            ArrayAdjuster oSA = new ArrayAdjuster(arrDefinitions);
            oSA.SortItRevOneD();
            arrAcronymMatches = new string[arrDefinitions.Length, 18];
            for (i = 0; i <= arrDefinitions.GetUpperBound(0); i++)
            {
                if (!string.IsNullOrEmpty(arrDefinitions[i]))
                    arrAcronymMatches[i, 1] = string.Copy(arrDefinitions[i]);
            }

            // When the alternation adds nothing to the fnString(24) prefix there is nothing to
            // search, and the rows keep only their acronyms.
            strSearch = fnString(24) + oSA.fnBigPattern(false);
            if (strSearch != fnString(24))
            {
                // Full stops are escaped so that "U.N" only matches literal stops.
                strSearch = strSearch.Substring(0, strSearch.Length - 1) + @")\b";
                strSearch = strSearch.Replace(PerfectIt_Helper.Period(), @"\.");
                // intGroup is the number of "(" characters in the acronym alternation, minus one.
                // The combined regex repeats that alternation three times, so the acronym's group
                // number is 3 in the first branch, 6+intGroup in the second and 8+2*intGroup in
                // the third. With two "(" in strSearch, intGroup is 1 and the groups are 3, 7 and
                // 10.
                int intGroup = strSearch.Split('(').Length - 2;
                Regex rgx = new Regex(fnString(26) + strSearch + fnString(28) + strSearch + fnString(31) + strSearch + fnString(34));
                MatchCollection mchForEach = rgx.Matches(this.docTextForRegex);
                int intMatchCount = mchForEach.Count;
                // Four arrays are kept per hit. arrDocumentCount holds the pattern type, where 0
                // means skip; strGrabMe holds the fragment that stands for the acronym in the
                // definition regex; strGrabMeSpare holds the full hit text, used to find the place
                // again; and arrInDefinitions holds the acronym's row.
                int[] arrDocumentCount = new int[intMatchCount];
                string[] strGrabMe = new string[intMatchCount];
                int[] arrInDefinitions = new int[intMatchCount];
                string[] strGrabMeSpare = new string[intMatchCount];
                r = 0;
                this.OnProgressUpdated?.Invoke(0, intMatchCount, 25);
                foreach (Match mchMatch in mchForEach)
                {
                    this.OnProgressUpdated?.Invoke(1);
                    if (!string.IsNullOrEmpty(mchMatch.Value.ToString()))
                    {
                        strGrabMeSpare[r] = mchMatch.Value.ToString();
                        string strOther = string.Empty;
                        // In the first branch, group 3 is the acronym and group 2 is the text used
                        // for it in the definition regex.
                        if (!string.IsNullOrEmpty(mchMatch.Groups[3].ToString()))
                        {
                            strSearch = mchMatch.Groups[3].ToString();
                            // A failed lookup leaves the row index at 0, so the acronym is
                            // compared again before the hit is used.
                            for (y = 0; y <= arrDefinitions.GetUpperBound(0); y++)
                            {
                                if (strSearch == arrDefinitions[y])
                                {
                                    arrInDefinitions[r] = y;
                                    break;
                                }
                            }

                            if (strSearch == arrDefinitions[arrInDefinitions[r]])
                            {
                                // The first two characters of the hit decide its type. A carriage
                                // return (13) in either gives type 2, and so do two leading spaces
                                // (32) without a closing bracket (41) at the end; anything else is
                                // type 1. Type 2 fragments end in "‘", which later becomes "("
                                // and, joined to the "?:" that follows, opens a non-capturing
                                // group.
                                int chr = Convert.ToInt32(Convert.ToChar(strGrabMeSpare[r].Substring(0, 1)));
                                int chr2 = Convert.ToInt32(Convert.ToChar(strGrabMeSpare[r].Substring(1, 1)));
                                if (chr2 != 13 & chr != 13)
                                {
                                    strOther = mchMatch.Groups[2].ToString();
                                    int chrf = Convert.ToInt32(Convert.ToChar(strGrabMeSpare[r].Substring(strGrabMeSpare[r].Length-1, 1)));
                                    if (chr2 == 32 & chr == 32 & chrf != 41)
                                    {
                                        arrDocumentCount[r] = 2;
                                        strGrabMe[r] = strOther + "‘";
                                    }
                                    else
                                    {
                                        // For type 1, the fragment is rebuilt from group 1 so that
                                        // the definition regex matches the text before the acronym
                                        // exactly. A fragment opening with "(" has its brackets
                                        // and full stops escaped and its carriage returns and "|"
                                        // removed. A fragment whose second character is "(" is
                                        // turned into a "‘" prefix.
                                        arrDocumentCount[r] = 1;
                                        string strAbbrevSearch = string.Empty;
                                        string strFirst = mchMatch.Groups[1].ToString();
                                        if (strFirst != "¬")
                                        {
                                            strFirst = strFirst.Trim(' ');
                                            if (!string.IsNullOrEmpty(strFirst))
                                            {
                                                if (strFirst.Substring(0, 1) == "(")
                                                {
                                                    strAbbrevSearch = string.Copy(strFirst);
                                                    strAbbrevSearch = strAbbrevSearch.Replace("‘", "(");
                                                    strAbbrevSearch = strAbbrevSearch.Replace("(", @"\(");
                                                    strAbbrevSearch = strAbbrevSearch.Replace(PerfectIt_Helper.Period(), @"\.");
                                                    strAbbrevSearch = strAbbrevSearch.Replace(")", @"\)");
                                                    strAbbrevSearch = strAbbrevSearch.Replace("\r", "");
                                                    strAbbrevSearch = strAbbrevSearch.Replace("|", "");
                                                }
                                                else
                                                if (strFirst.Length > 1)
                                                {
                                                    // The ")" and "‘" tests below are reached only when
                                                    // the trimmed text is a single character, because
                                                    // every longer value takes this branch.
                                                    if (strFirst.Substring(1, 1) == "(")
                                                    {
                                                        strFirst = mchMatch.Groups[1].ToString();
                                                        strFirst = strFirst.Substring(1, strFirst.Length-1);
                                                        strAbbrevSearch = "‘" + strFirst.Trim();
                                                    }
                                                }
                                                else
                                                if (strFirst.Substring(0, 1) == ")")
                                                    strAbbrevSearch = "‘" + strFirst;
                                                else
                                                if (strFirst.Substring(0, 1) == "‘")
                                                    strAbbrevSearch = "(" + strFirst;
                                            }
                                        }

                                        // Group 4+intGroup, unless it is "¬", adds a suffix after
                                        // the acronym. When the hit has "’" right before the
                                        // acronym, a "¬" separates the prefix from the acronym in
                                        // the fragment.
                                        string strAbbrevSearch2 = string.Empty;
                                        if (mchMatch.Groups[3 + intGroup + 1].ToString() != "¬")
                                            strAbbrevSearch2 = "‘" + mchMatch.Groups[3 + intGroup + 1].ToString();
                                        if (strGrabMeSpare[r].IndexOf("’" + strOther) == -1)
                                            strGrabMe[r] = strAbbrevSearch + strOther + strAbbrevSearch2;
                                        else
                                            strGrabMe[r] = strAbbrevSearch + "¬" + strOther + strAbbrevSearch2;
                                    }
                                }
                                else
                                {
                                    arrDocumentCount[r] = 2;
                                    strOther = mchMatch.Groups[2].ToString();
                                    strGrabMe[r] = strOther + "‘";
                                }
                            }
                        }
                        else
                        if (!string.IsNullOrEmpty(mchMatch.Groups[6 + intGroup].ToString()))
                        {
                            strSearch = mchMatch.Groups[6 + intGroup].ToString();
                            for (y = 0; y <= arrDefinitions.GetUpperBound(0); y++)
                            {
                                if (strSearch == arrDefinitions[y])
                                {
                                    arrInDefinitions[r] = y;
                                    break;
                                }
                            }

                            // The second branch gives type 2, except that a hit containing both
                            // "(" and a full stop becomes type 0. Type 0 leaves strGrabMe null, so
                            // the copy in the try block below throws, strMatchFound stays empty
                            // and the hit is never searched.
                            if (strSearch == arrDefinitions[arrInDefinitions[r]])
                            {
                                arrDocumentCount[r] = 2;
                                strOther = mchMatch.Groups[5 + intGroup].ToString();
                                if (strGrabMeSpare[r].IndexOf("(") == -1)
                                    strGrabMe[r] = strOther + "‘";
                                else
                                if (strGrabMeSpare[r].IndexOf(PerfectIt_Helper.Period()) == -1)
                                    strGrabMe[r] = strOther + PerfectIt_Helper.Period();
                                else
                                    arrDocumentCount[r] = 0;
                            }
                        }
                        else
                        if (!string.IsNullOrEmpty(mchMatch.Groups[8 + 2 * intGroup].ToString()))
                        {
                            // The third branch gives type 3, with the fragment being the acronym
                            // text followed by a full stop.
                            strSearch = mchMatch.Groups[8 + 2 * intGroup].ToString();
                            for (y = 0; y <= arrDefinitions.GetUpperBound(0); y++)
                            {
                                if (strSearch == arrDefinitions[y])
                                {
                                    arrInDefinitions[r] = y;
                                    break;
                                }
                            }

                            if (strSearch == arrDefinitions[arrInDefinitions[r]])
                            {
                                arrDocumentCount[r] = 3;
                                strOther = mchMatch.Groups[7 + 2 * intGroup].ToString();
                                strGrabMe[r] = strOther + PerfectIt_Helper.Period();
                            }
                        }

                        if (r <= arrDefinitions.GetUpperBound(0))
                        {
                            if (!string.IsNullOrEmpty(strGrabMe[r]))
                            {
                                int chr3 = strGrabMe[r].IndexOf("‘");
                                if (chr3 > -1)
                                {
                                    if (strGrabMe[r].IndexOf("‘") == -1)
                                    {
                                        if (chr3 > 0)
                                            strGrabMe[r] = strGrabMe[r].Substring(0, chr3-1) + "(" + strGrabMe[r].Substring(chr3, strGrabMe[r].Length - chr3);
                                        else
                                            strGrabMe[r] = "‘" + strGrabMe[r];
                                    }
                                }
                            }
                        }
                    }

                    r++;
                }

                // Works through one acronym row at a time, stopping before the last element.
                // strRestOfDocument restarts as the whole InputText for each row; after each hit
                // of the row it is cut past that hit, so the next IndexOf looks further on.
                for (y = 0; y < arrDefinitions.GetUpperBound(0); y++)
                {
                    bool FarEnough = true;
                    int iLastCharSent = 0;
                    string strRestOfDocument = string.Copy(InputText);
                    for (int q = 0; q < intMatchCount; q++)
                    {
                        if (arrInDefinitions[q] == y)
                        {
                            int intType = arrDocumentCount[q];
                            string strDocumentSearch = string.Empty;
                            string strMatchFound = string.Empty;
                            // The try block absorbs the failure from a null strGrabMe, as for type
                            // 0 hits, and leaves both strings empty.
                            try
                            {
                                strDocumentSearch = string.Copy(strGrabMe[q]);
                                strDocumentSearch = strDocumentSearch.Replace(".", @"\.");
                                strDocumentSearch = strDocumentSearch.Replace("‘", "(");
                                strMatchFound = string.Copy(strGrabMeSpare[q]);
                            }
                            catch (Exception)
                            {
                            }

                            // The first hit of a row searches the full text. Later hits cut from
                            // iLastCharSent, which is an offset into the already-cut text, clamped
                            // to its length.
                            if (FarEnough)
                                FarEnough = false;
                            else
                            {
                                strRestOfDocument = strRestOfDocument.Substring(Math.Min(iLastCharSent, strRestOfDocument.Length));
                            }

                            string strExample = string.Empty;
                            int intLocateString = 0;
                            int intFinalCharacter = 0;
                            bool blnFoundMatch = false;
                            int intPossiblePosition = -1;
                            // A hit that starts right after a letter is part of a longer word and
                            // is ignored, unless the hit starts with "’".
                            if (!string.IsNullOrEmpty(strMatchFound))
                                intPossiblePosition = strRestOfDocument.IndexOf(strMatchFound);
                            if (intPossiblePosition > -1)
                            {
                                blnFoundMatch = true;
                                if (strMatchFound.Substring(0, 1) != "’")
                                {
                                    if (intPossiblePosition > 0)
                                    {
                                        string strCurrentSelectionToCheck = strRestOfDocument.Substring(intPossiblePosition - 1, 1);
                                        TextAdjuster t = new TextAdjuster(strCurrentSelectionToCheck);
                                        if (t.IsCharacterLowercase())
                                            blnFoundMatch = false;
                                        else
                                        if (t.IsCharacterUppercase())
                                            blnFoundMatch = false;
                                    }
                                }

                                // The next cut starts one character past this hit. A miss resets
                                // the offset to 0, so the following hit searches the same
                                // remaining text.
                                iLastCharSent = intPossiblePosition + strMatchFound.Length + 1;
                            }
                            else
                                iLastCharSent = 0;
                            if (blnFoundMatch)
                            {
                                // Definitions are searched only within the sentence around the
                                // hit, as returned by SearchFunctions.ReturnSentence.
                                string strExpanded = oS.ReturnSentence(strRestOfDocument, intPossiblePosition, intPossiblePosition + strMatchFound.Length);
                                string strUpperSentence = strExpanded.ToUpper();
                                // The letter classes for the definition regex come from the
                                // acronym without stops: its first letter in both cases and its
                                // last letter in both cases. For "NATO" this gives "Nn" and "Oo",
                                // so a definition must start with a word from the first class and
                                // end with a word from the last.
                                string strAcroPlain = arrDefinitions[y].Replace(PerfectIt_Helper.Period(), string.Empty);
                                int intAcroLength = strAcroPlain.Length;
                                string strFirstLetters = strAcroPlain.Substring(0, 1);
                                string strLastLetters = strAcroPlain.Substring(strAcroPlain.Length - 1, 1);
                                int intPosition;
                                string strPattern;
                                Regex rgxDefinition;
                                MatchCollection mchDefinitions;
                                // When the last character matches ApostropheS(), the character
                                // before it also joins the last-letter class, so a definition may
                                // end on a word that starts with that letter.
                                if (strLastLetters.ToUpper() == PerfectIt_Helper.ApostropheS())
                                {
                                    string strBeforeLast = strAcroPlain.Substring(intAcroLength - 2, 1);
                                    int intBeforeLast = Convert.ToInt32(Convert.ToChar(strBeforeLast));
                                    if (intBeforeLast == 8217 | intBeforeLast == 39)
                                        strLastLetters += strAcroPlain.Substring(intAcroLength - 2, 1);
                                    else
                                        strLastLetters += strBeforeLast;
                                }

                                strFirstLetters = strFirstLetters.ToUpper() + strFirstLetters.ToLower();
                                strLastLetters = strLastLetters.ToUpper() + strLastLetters.ToLower();
                                intPosition = 0;
                                // For acronyms whose last character is in the literal list here,
                                // the sentence is searched for two literals. When the character
                                // two places past one of them is also in that list, "Ii" is
                                // allowed as a last letter.
                                if (@"QCQIQ.".IndexOf(strAcroPlain.Substring(strAcroPlain.Length - 1, 1)) > 0)
                                {
                                    intPosition = strUpperSentence.IndexOf("QMQOQ");
                                    if (intPosition == -1)
                                        intPosition = strUpperSentence.IndexOf("QAQBQ");
                                    if (intPosition != -1)
                                    {
                                        if (intPosition < strUpperSentence.Length - 2)
                                        {
                                            string strNextCharacter = strUpperSentence.Substring(intPosition + 2, 1);
                                            if (@"QCQIQ.".IndexOf(strNextCharacter) > -1)
                                                strLastLetters += "Ii";
                                        }
                                    }
                                }

                                // Acronyms ending in HQ or PR, or failing that in HQS or PRO,
                                // allow a final word beginning with H or P when the sentence
                                // contains HEADQUARTERS, PRO or PROFESSION. The positions come
                                // from IndexOf on the literal lists: "¬HQ¬" is at 1 and "¬PR¬" at
                                // 4; "¬HQS¬" is at 1 and "¬PRO¬" at 5.
                                if (intAcroLength > 2)
                                {
                                    intPosition = "¬¬HQ¬PR¬".IndexOf("¬" + strAcroPlain.Substring(strAcroPlain.Length - 2, 2) + "¬");
                                    if (intPosition > 0)
                                    {
                                        if (intPosition == 1)
                                        {
                                            if (strUpperSentence.IndexOf("HEADQUARTERS") > -1)
                                                strLastLetters += "Hh";
                                        }
                                        else
                                        if (intPosition == 4)
                                        {
                                            if (strUpperSentence.IndexOf("PRO") > -1)
                                                strLastLetters += "Pp";
                                        }
                                    }
                                    else
                                    {
                                        intPosition = "¬¬HQS¬PRO¬".IndexOf("¬" + strAcroPlain.Substring(strAcroPlain.Length - 3, 3) + "¬");
                                        if (intPosition > 0)
                                        {
                                            if (intPosition == 1)
                                            {
                                                if (strUpperSentence.IndexOf("HEADQUARTERS") > -1)
                                                    strLastLetters += "Hh";
                                            }
                                            else
                                            if (intPosition == 5)
                                            {
                                                if (strUpperSentence.IndexOf("PROFESSION") > -1)
                                                    strLastLetters += "Pp";
                                            }
                                        }
                                        else
                                        if (intType <= 2)
                                        {
                                            // For longer acronyms of types 1 and 2, a word in the
                                            // sentence, before or after the acronym, may start
                                            // with the acronym's last three or last two
                                            // characters. The first letter of the rest of that
                                            // word then also counts as a last letter.
                                            if (intAcroLength > 3)
                                            {
                                                string strLastThree = arrDefinitions[y].Substring(arrDefinitions[y].Length - 3, 3);
                                                string strLastPattern = string.Empty;
                                                Regex rgxLastLetters;
                                                MatchCollection mchLastLetters;
                                                // Builds case-insensitive classes from the last
                                                // three characters. For "ABCD", strLastThree ends as
                                                // "[Bb][Cc][Dd]" and strLastPattern as its final
                                                // eight characters, "[Cc][Dd]".
                                                for (int intChar = 0; intChar < 3; intChar++)
                                                {
                                                    if (intChar < 2)
                                                        strLastPattern = strLastPattern + "[" + strLastThree.Substring(intChar, 1).ToUpper() + strLastThree.Substring(intChar, 1).ToLower() + "]";
                                                    else
                                                    {
                                                        strLastThree = strLastPattern + "[" + strLastThree.Substring(intChar, 1).ToUpper() + strLastThree.Substring(intChar, 1).ToLower() + "]";
                                                        strLastPattern = strLastThree.Substring(strLastThree.Length - 8, 8);
                                                    }
                                                }

                                                rgxLastLetters = new Regex(@"(?:\b(" + strLastThree + "|" + strLastPattern + @")(\p{L}+)[^\r]*?)?\b" + arrDefinitions[y] + @"\b(?:[^\r]*?\b(" + strLastThree + "|" + strLastPattern + @")(\p{L}+))?");
                                                mchLastLetters = rgxLastLetters.Matches(strExpanded);
                                                foreach (Match mchLetters in mchLastLetters)
                                                {
                                                    // Group 2 is a word before the acronym and is used
                                                    // for type 1; group 4 is a word after it and is used
                                                    // for type 2. For "ABCD" preceded by "cdrom", the
                                                    // remainder "rom" adds "Rr".
                                                    int intGroupToUse = 0;
                                                    if (!string.IsNullOrEmpty(mchLetters.Groups[2].ToString()))
                                                    {
                                                        if (intType == 1)
                                                            intGroupToUse = 2;
                                                    }
                                                    else
                                                    if (!string.IsNullOrEmpty(mchLetters.Groups[4].ToString()))
                                                    {
                                                        if (intType == 2)
                                                            intGroupToUse = 4;
                                                    }

                                                    if (intGroupToUse > 0)
                                                    {
                                                        string strGroupValue = mchLetters.Groups[intGroupToUse].ToString();
                                                        strLastLetters = strLastLetters + strGroupValue.Substring(0, 1).ToUpper() + strGroupValue.Substring(0, 1).ToLower();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Also for types 1 and 2, a capital right after a hyphen (groups
                                // 1–2, used for type 1) or after a slash (groups 3–4, used for
                                // type 2) is allowed as a last letter. So "Non-Governmental" adds
                                // "Gg" for a type 1 hit.
                                if (intType <= 2)
                                {
                                    Regex rgxExtra = new Regex(@"(\p{L}-([A-Z]))|(\p{L}/([A-Z]))");
                                    MatchCollection mchExtras = rgxExtra.Matches(strExpanded);
                                    foreach (Match mchExtra in mchExtras)
                                    {
                                        int intGroupToUse = 0;
                                        if (!string.IsNullOrEmpty(mchExtra.Groups[2].ToString()))
                                        {
                                            if (intType == 1)
                                                intGroupToUse = 2;
                                        }
                                        else
                                        if (!string.IsNullOrEmpty(mchExtra.Groups[4].ToString()))
                                        {
                                            if (intType == 2)
                                                intGroupToUse = 4;
                                        }

                                        if (intGroupToUse > 0)
                                        {
                                            string strGroupValue = mchExtra.Groups[intGroupToUse].ToString();
                                            strLastLetters = strLastLetters + strGroupValue + strGroupValue.ToLower();
                                        }
                                    }
                                }

                                // The definition is group 1 in all three shapes. Type 1 is a
                                // first-letter word, lazily up to a last-letter word, then an
                                // optional closing quote and comma, then the acronym fragment.
                                // Type 2 is the fragment, a bracket and optional opening quote,
                                // the definition, then an optional closing quote and ")". Type 3
                                // is the fragment, an optional bracket, then the definition.
                                strPattern = string.Empty;
                                if (intType == 1)
                                    strPattern = @"(\b[" + strFirstLetters + @"][^\r]*?\b[" + strLastLetters + @"][\p{L}’'\-]*)[”""]?,?\s*" + strDocumentSearch;
                                else
                                if (intType == 2)
                                    strPattern = strDocumentSearch + @"?:\(\s*[‘“'""]?)(\b[" + strFirstLetters + @"][^\r()]*\b[" + strLastLetters + @"][\p{L}’'\-]*)[’”'""]?\s*\)";
                                else
                                if (intType == 3)
                                    strPattern = strDocumentSearch + @"\s*\(?(\b[" + strFirstLetters + @"][^\r()]*?\b[" + strLastLetters + @"][\p{L}’'\-]*)";
                                rgxDefinition = new Regex(strPattern);
                                mchDefinitions = rgxDefinition.Matches(strExpanded);
                                // If nothing matched and the style sheet defines this acronym with
                                // a multi-word definition, the letter classes are rebuilt from
                                // each "|"-separated alternative: its first letter, and the first
                                // letter of its last word. For "World Health Organization" the
                                // last space is at 12, so the letter at 13 gives "oO".
                                if (mchDefinitions.Count == 0)
                                {
                                    if (oStyle.BespokeExists)
                                    {
                                        for (int intRule = 0; intRule <= oStyle.FindReplace.GetUpperBound(0); intRule++)
                                        {
                                            if (!string.IsNullOrEmpty(oStyle.FindReplace[intRule, 0]))
                                            {
                                                strAcroPlain = arrDefinitions[y].Replace(PerfectIt_Helper.Period(), string.Empty);
                                                if (oStyle.FindReplace[intRule, 0] == strAcroPlain)
                                                {
                                                    if (!string.IsNullOrEmpty(oStyle.FindReplace[intRule, 1]))
                                                    {
                                                        if (oStyle.FindReplace[intRule, 1].IndexOf(" ") > -1)
                                                        {
                                                            strFirstLetters = string.Empty;
                                                            strLastLetters = string.Empty;
                                                            string[] arrParts = oStyle.FindReplace[intRule, 1].Split('|');
                                                            for (int intPart = 0; intPart <= arrParts.GetUpperBound(0); intPart++)
                                                            {
                                                                strFirstLetters = strFirstLetters + arrParts[intPart].Substring(0, 1).ToLower() + arrParts[intPart].Substring(0, 1).ToUpper();
                                                                int intLastWord = arrParts[intPart].Trim().LastIndexOf(" ") + 1;
                                                                strLastLetters = strLastLetters + arrParts[intPart].Substring(intLastWord, 1).ToLower() + arrParts[intPart].Substring(intLastWord, 1).ToUpper();
                                                            }

                                                            if (intType == 1)
                                                                strPattern = @"(\b[" + strFirstLetters + @"][^\r]*?\b[" + strLastLetters + @"][\p{L}’'\-]*)[”""]?,?\s*" + strDocumentSearch;
                                                            else
                                                            if (intType == 2)
                                                                strPattern = strDocumentSearch + @"?:\(\s*[‘“'""]?)(\b[" + strFirstLetters + @"][^\r()]*\b[" + strLastLetters + @"][\p{L}’'\-]*)[’”'""]?\s*\)";
                                                            else
                                                            if (intType == 3)
                                                                strPattern = strDocumentSearch + @"\s*\(?(\b[" + strFirstLetters + @"][^\r()]*?\b[" + strLastLetters + @"][\p{L}’'\-]*)";
                                                            rgxDefinition = new Regex(strPattern);
                                                            mchDefinitions = rgxDefinition.Matches(strExpanded);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Further fallbacks apply when still nothing matched. For type
                                    // 2 they are tried in order: a lazy definition without the
                                    // closing bracket, any text between the letters up to ")", a
                                    // dash-introduced definition, and a first-and-third-letter
                                    // match for acronyms over three characters. For type 3, the
                                    // type 1 shape with the definition before the acronym is
                                    // tried.
                                    if (mchDefinitions.Count == 0)
                                    {
                                        if (intType == 2)
                                        {
                                            rgxDefinition = new Regex(strDocumentSearch + @"?:\(\s*[‘“'""]?)(\b[" + strFirstLetters + @"][^\r()]*?\b[" + strLastLetters + @"][\p{L}’'\-]*)");
                                            mchDefinitions = rgxDefinition.Matches(strExpanded);
                                            if (mchDefinitions.Count == 0)
                                            {
                                                rgxDefinition = new Regex(strDocumentSearch + @"?:\(\s*)(\b[" + strFirstLetters + @"][^\r()]*[" + strLastLetters + @"][^\r()]*)\)");
                                                mchDefinitions = rgxDefinition.Matches(strExpanded);
                                                if (mchDefinitions.Count == 0)
                                                {
                                                    // Used only when the acronym is followed by " -" or
                                                    // " –" (8211). The bracket in the fragment is
                                                    // replaced by an en dash with optional spaces, and
                                                    // the definition must end at an en dash,
                                                    // punctuation, a carriage return or the end of the
                                                    // text.
                                                    if (strExpanded.IndexOf(arrDefinitions[y] + " -") > -1 | strExpanded.IndexOf(arrDefinitions[y] + " " + Convert.ToString(Convert.ToChar(8211))) > -1)
                                                    {
                                                        strDocumentSearch = strDocumentSearch.Replace(@"\(", @"\s*" + Convert.ToString(Convert.ToChar(8211)) + @"\s*");
                                                        rgxDefinition = new Regex(strDocumentSearch + @"?:\s*[–\-]\s*)(\b[" + strFirstLetters + @"][^\r\t()]*?\b[" + strLastLetters + @"][\p{L}’'\-]*)\s*(?:[" + Convert.ToString(Convert.ToChar(8211)) + @".,;:\r]|$)");
                                                        mchDefinitions = rgxDefinition.Matches(strExpanded);
                                                    }
                                                    else
                                                    if (arrDefinitions[y].Length > 3)
                                                    {
                                                        string strThirdLetter = arrDefinitions[y].Substring(2, 1);
                                                        strThirdLetter = strThirdLetter.ToUpper() + strThirdLetter.ToLower();
                                                        rgxDefinition = new Regex(strDocumentSearch + @"?:\(\s*)(\b[" + strFirstLetters + @"][^\r()]*\b[" + strThirdLetter + @"][^\r()]*)\)");
                                                        mchDefinitions = rgxDefinition.Matches(strExpanded);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        if (intType == 3)
                                        {
                                            rgxDefinition = new Regex(@"(\b[" + strFirstLetters + @"][^\r]*?\b[" + strLastLetters + @"][\p{L}’'\-]*)[”""]?,?\s*" + strDocumentSearch);
                                            mchDefinitions = rgxDefinition.Matches(strExpanded);
                                        }
                                    }
                                }
                                else
                                if (intType == 1)
                                {
                                    foreach (Match mchFound in mchDefinitions)
                                    {
                                        // Positions are taken from the first occurrence of the
                                        // match text in the sentence.
                                        int intAfterMatch = strExpanded.IndexOf(mchFound.Value.ToString()) + mchFound.Value.Length;
                                        string strAfterMatch = string.Empty;
                                        if (intAfterMatch > 0)
                                        {
                                            if (strExpanded.Length - intAfterMatch - 1 > 0)
                                                strAfterMatch = strExpanded.Substring(intAfterMatch - 1, strExpanded.Length - intAfterMatch - 1);
                                            else
                                                strAfterMatch = string.Copy(strExpanded);
                                        }
                                        else
                                            strAfterMatch = string.Copy(strExpanded);
                                        int intBreak = strAfterMatch.IndexOf(")");
                                        if (strAfterMatch.IndexOf(".") > -1)
                                        {
                                            if (strAfterMatch.IndexOf(".") < intBreak)
                                                intBreak = strAfterMatch.IndexOf(".");
                                        }

                                        if (intBreak > 14)
                                        {
                                            if (strAfterMatch.IndexOf(",") == -1)
                                            {
                                                if (strAfterMatch.IndexOf("QPQTQ") == -1)
                                                {
                                                    if (strAfterMatch.IndexOf("(") == 0 & strAfterMatch.IndexOf(" " + Convert.ToString(Convert.ToChar(8211)) + " ") == -1)
                                                    {
                                                        rgxDefinition = new Regex("(?!)");
                                                        mchDefinitions = rgxDefinition.Matches(strExpanded);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Each definition match is cleaned with helper instances, trimmed
                                // of a trailing possessive, folded by CreateNoForeignVersionUpper
                                // and split into words on spaces, hyphens, slashes and
                                // non-breaking spaces. The loop leaves strExample, arrWords and
                                // the letter bounds from the final match for the checks that
                                // follow.
                                if (mchDefinitions.Count > 0)
                                {
                                    string strOriginalDefinition = string.Empty;
                                    strAcroPlain = arrDefinitions[y].Replace(PerfectIt_Helper.Period(), string.Empty);
                                    intAcroLength = strAcroPlain.Length;
                                    string[] arrWords = new string[1];
                                    int intStartLetter = 0;
                                    int intEndLetter = intAcroLength;
                                    string[] arrFullWords;
                                    bool blnMatches, blnComplete;
                                    string strLetter;
                                    int intWordStart;
                                    bool blnBespokeMatch;
                                    foreach (Match mchDef in mchDefinitions)
                                    {
                                        strExample = mchDef.Groups[1].ToString();
                                        if (string.IsNullOrEmpty(strExample))
                                            strExample = mchDef.ToString();
                                        // Throwaway instances run the InputText-based helpers on
                                        // the fragment without touching this instance's InputText.
                                        AbbreviationsBase oClean = new AbbreviationsBase(TestType) { InputText = strExample };
                                        strExample = oClean.CleanBrackets();
                                        // strOriginalDefinition keeps the text as it was before
                                        // further cleaning and case folding. The final definition
                                        // is cut from it at an offset found in strExample.
                                        strOriginalDefinition = strExample.Trim();
                                        strExample = oClean.MoreCleanBrackets(strAcroPlain);
                                        // When the last character, upper-cased, matches
                                        // ApostropheS() and the character before it is ’ (8217) or
                                        // ', both are removed.
                                        string strEnding = strExample.Substring(strExample.Length - 1, 1);
                                        if (strEnding.ToUpper() == PerfectIt_Helper.ApostropheS())
                                        {
                                            strEnding = strExample.Substring(strExample.Length - 2, 1);
                                            if (Convert.ToInt32(Convert.ToChar(strEnding)) == 8217)
                                                strExample = strExample.Substring(0, strExample.Length - 2);
                                            else
                                            if (strEnding == "'")
                                                strExample = strExample.Substring(0, strExample.Length - 2);
                                        }

                                        strExample = strExample.Trim();
                                        TextAdjuster oForeign = new TextAdjuster(strExample);
                                        strExample = oForeign.CreateNoForeignVersionUpper();
                                        AbbreviationsBase oBreaks = new AbbreviationsBase(TestType) { InputText = strExample };
                                        strExample = oBreaks.BreaksInBrackets(strAcroPlain);
                                        strExample = strExample.Replace("-", " ");
                                        strExample = strExample.Replace("/", " ");
                                        strExample = strExample.Replace("\u00A0", " ");
                                        arrWords = strExample.Split(' ');
                                        intStartLetter = 1;
                                        intEndLetter = intAcroLength;
                                        // For acronyms longer than three letters, some letters may
                                        // be absorbed by the first or last word. If the acronym's
                                        // last letter does not start the last word, endings of 2
                                        // to 5 letters are tried. "ABCDE" with the last word
                                        // "DEVICE" finds "DE" at 0, so intEndLetter drops to 3 and
                                        // the acronym is cut to "ABCD".
                                        if (intAcroLength > 3)
                                        {
                                            string strLastWord = arrWords[arrWords.GetUpperBound(0)];
                                            string strFirstWord = arrWords[0];
                                            if (strAcroPlain.Substring(strAcroPlain.Length - 1, 1) != strLastWord.Substring(0, 1))
                                            {
                                                for (int intTail = 2; intTail <= 5; intTail++)
                                                {
                                                    if (intTail >= strAcroPlain.Length)
                                                        break;
                                                    string strTail = strAcroPlain.Substring(strAcroPlain.Length - intTail, intTail);
                                                    int intTailPosition = strLastWord.IndexOf(strTail);
                                                    if (intTailPosition == -1)
                                                        break;
                                                    if (intTailPosition == 0)
                                                    {
                                                        intEndLetter -= intTail;
                                                        strAcroPlain = strAcroPlain.Substring(0, strAcroPlain.Length - (intTail - 1));
                                                        intAcroLength = strAcroPlain.Length;
                                                        break;
                                                    }
                                                }
                                            }

                                            // A prefix of 2 to 5 letters that starts the first
                                            // word counts as already matched when no other word
                                            // starts with the prefix's last letter. "ABCD" with
                                            // the first word "ABOUT" sets intStartLetter to 3, and
                                            // the loop stops at "ABC", which does not start that
                                            // word.
                                            for (int intHead = 2; intHead <= 5; intHead++)
                                            {
                                                if (intHead <= strAcroPlain.Length)
                                                {
                                                    string strHead = strAcroPlain.Substring(0, intHead).ToUpper();
                                                    int intHeadPosition = strFirstWord.IndexOf(strHead);
                                                    if (intHeadPosition == 0)
                                                    {
                                                        if (strExample.IndexOf(" " + strHead.Substring(strHead.Length - 1, 1)) == -1)
                                                            intStartLetter = intHead + 1;
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // arrFullWords keeps whole words for the wording checks, while
                                    // arrWords is reduced to initials.
                                    arrFullWords = new string[arrWords.Length];
                                    for (int intWord = 0; intWord <= arrWords.GetUpperBound(0); intWord++)
                                        arrFullWords[intWord] = string.Copy(arrWords[intWord]);
                                    for (int intWord = 0; intWord <= arrWords.GetUpperBound(0); intWord++)
                                    {
                                        if (!string.IsNullOrEmpty(arrWords[intWord]))
                                            arrWords[intWord] = arrWords[intWord].Substring(0, 1);
                                    }

                                    // Matches the acronym's letters from last to first against
                                    // word initials from the end. intLocateString counts the words
                                    // skipped for the current letter and is added to
                                    // intFinalCharacter, so each letter starts further left. For
                                    // "WHO" and the words "WORLD HEALTH ORGANIZATION", O matches
                                    // word 2, H word 1 and W word 0, reaching intStartLetter with
                                    // intWordStart 0. A third skipped word for one letter fails
                                    // the match.
                                    blnMatches = true;
                                    blnComplete = false;
                                    strLetter = string.Empty;
                                    intWordStart = 0;
                                    for (int intLetter = 1; intLetter <= intAcroLength; intLetter++)
                                    {
                                        if (!blnMatches)
                                            break;
                                        if (blnComplete)
                                            break;
                                        bool blnLastFound = false;
                                        // intLetterPosition is the 1-based position in the
                                        // acronym, counted from its end; for "WHO", intLetter 1
                                        // gives position 3, the "O".
                                        int intLetterPosition = intAcroLength - intLetter + 1;
                                        strLetter = strAcroPlain.Substring(intLetterPosition - 1, 1).ToUpper();
                                        intFinalCharacter += intLocateString;
                                        int intFirstWordIndex = intLetter - 1 + intFinalCharacter;
                                        intLocateString = 0;
                                        if (arrWords.GetUpperBound(0) >= intFirstWordIndex)
                                        {
                                            for (int intWordIndex = intFirstWordIndex; intWordIndex <= arrWords.GetUpperBound(0); intWordIndex++)
                                            {
                                                int intWord = arrWords.GetUpperBound(0) - intWordIndex;
                                                // Letters before intStartLetter are taken as covered
                                                // by the first word and match any word.
                                                if (strLetter == arrWords[intWord] | intLetterPosition < intStartLetter)
                                                {
                                                    blnMatches = true;
                                                    if (intLetterPosition == intStartLetter)
                                                    {
                                                        blnLastFound = true;
                                                        blnComplete = true;
                                                        if (intStartLetter == 1)
                                                        {
                                                            if (intWord > 0)
                                                            {
                                                                // If the definition would start on a word from the
                                                                // strAbbrevAbout list while the word before it has
                                                                // the same initial, the start moves back one word.
                                                                if (strAbbrevAbout.IndexOf(@"\(" + arrFullWords[intWord].ToLower() + @"\(") > -1)
                                                                {
                                                                    if (strLetter == arrWords[intWord - 1])
                                                                        intWord--;
                                                                }
                                                            }

                                                            intWordStart = intWord;
                                                        }
                                                        else
                                                        {
                                                            // When a prefix is absorbed by the first word, the
                                                            // definition must begin within the first four words.
                                                            // Otherwise the absorption is dropped and the scan
                                                            // continues letter by letter.
                                                            if (intWord < 4)
                                                                intWordStart = 0;
                                                            else
                                                            {
                                                                intStartLetter = 1;
                                                                blnLastFound = false;
                                                                blnComplete = false;
                                                            }
                                                        }
                                                    }

                                                    break;
                                                }

                                                // "&" also matches a word starting with "A", and "X"
                                                // a word starting with "E".
                                                if (strLetter == "&" & arrWords[intWord] == "A")
                                                {
                                                    blnMatches = true;
                                                    break;
                                                }

                                                if (strLetter == "X" & arrWords[intWord] == "E")
                                                {
                                                    blnMatches = true;
                                                    break;
                                                }

                                                // This applies after the first skipped word. If the
                                                // previous acronym letter matches this word, or the
                                                // word before it, while the current letter does not
                                                // match the word before, intLocateString goes back
                                                // by 2 and the search for this letter ends. The
                                                // second case also needs an acronym of more than
                                                // three letters.
                                                if (blnMatches)
                                                {
                                                    intLocateString++;
                                                    if (intLocateString == 1)
                                                    {
                                                        if (intLetterPosition > 1)
                                                        {
                                                            if (intWord >= 1)
                                                            {
                                                                string strPreviousLetter = strAcroPlain.Substring(intLetterPosition - 2, 1).ToUpper();
                                                                if (strPreviousLetter == arrWords[intWord])
                                                                {
                                                                    if (strLetter != arrWords[intWord - 1])
                                                                    {
                                                                        intLocateString -= 2;
                                                                        blnMatches = true;
                                                                        break;
                                                                    }
                                                                }
                                                                else
                                                                if (strPreviousLetter == arrWords[intWord - 1])
                                                                {
                                                                    if (strLetter != arrWords[intWord - 1])
                                                                    {
                                                                        if (intAcroLength > 3)
                                                                        {
                                                                            intLocateString -= 2;
                                                                            blnMatches = true;
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    if (intLocateString == 3)
                                                    {
                                                        blnMatches = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                            blnMatches = false;
                                        // At the last letter, a match that skipped more than one
                                        // word without reaching intStartLetter fails.
                                        if (intLetter == intAcroLength)
                                        {
                                            if (blnMatches)
                                            {
                                                if (intLocateString > 1)
                                                {
                                                    if (!blnLastFound)
                                                        blnMatches = false;
                                                }
                                            }
                                        }
                                    }

                                    // A failed letter match can be rescued by a style-sheet
                                    // definition for the same acronym. It must equal the
                                    // candidate, or, when both are over eight characters, share
                                    // their first three or last three characters. Such a match
                                    // skips the letter-presence check below.
                                    blnBespokeMatch = false;
                                    if (!blnMatches)
                                    {
                                        if (oStyle.BespokeExists)
                                        {
                                            for (int intRule = 0; intRule <= oStyle.FindReplace.GetUpperBound(0); intRule++)
                                            {
                                                if (!string.IsNullOrEmpty(oStyle.FindReplace[intRule, 0]))
                                                {
                                                    if (oStyle.FindReplace[intRule, 0] == strAcroPlain)
                                                    {
                                                        if (!string.IsNullOrEmpty(oStyle.FindReplace[intRule, 1]))
                                                        {
                                                            bool blnSameDefinition = false;
                                                            if (oStyle.FindReplace[intRule, 1].ToUpper() == strExample)
                                                                blnSameDefinition = true;
                                                            else
                                                            if (oStyle.FindReplace[intRule, 1].Length > 8 && strExample.Length > 8)
                                                            {
                                                                if (oStyle.FindReplace[intRule, 1].Substring(0, 3).ToUpper() == strExample.Substring(0, 3))
                                                                    blnSameDefinition = true;
                                                                else
                                                                if (oStyle.FindReplace[intRule, 1].Substring(oStyle.FindReplace[intRule, 1].Length - 3, 3).ToUpper() == strExample.Substring(strExample.Length - 3, 3))
                                                                    blnSameDefinition = true;
                                                            }

                                                            if (blnSameDefinition)
                                                            {
                                                                blnMatches = true;
                                                                blnBespokeMatch = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // A second attempt for acronyms over three letters matches
                                    // letters from first to last against whole words from the
                                    // start. A miss may match the second or third character of the
                                    // word two places back, which moves intLocateString back so
                                    // later letters reuse words. A final letter that matches
                                    // ApostropheS() ends the scan and accepts if anything matched.
                                    if (!blnMatches)
                                    {
                                        if (intAcroLength > 3)
                                        {
                                            strAcroPlain = arrDefinitions[y].Replace(PerfectIt_Helper.Period(), string.Empty);
                                            arrWords = strExample.Split(' ');
                                            blnComplete = false;
                                            intLocateString = 0;
                                            for (int intLetter = 0; intLetter < intAcroLength; intLetter++)
                                            {
                                                if (intLetter != intAcroLength - 1)
                                                    strLetter = strAcroPlain.Substring(intLetter, 1).ToUpper();
                                                else
                                                if (strAcroPlain.Substring(intLetter, 1).ToUpper() != PerfectIt_Helper.ApostropheS())
                                                    strLetter = strAcroPlain.Substring(intLetter, 1).ToUpper();
                                                else
                                                {
                                                    if (blnComplete)
                                                        blnMatches = true;
                                                    break;
                                                }

                                                bool blnLetterFound = false;
                                                // Letter intLetter is compared with the initial of
                                                // word intLetter + intLocateString. intLocateString
                                                // only moves back here, when a letter is found
                                                // inside an earlier word.
                                                if (intLetter + intLocateString <= arrWords.GetUpperBound(0))
                                                {
                                                    if (strLetter == arrWords[intLetter + intLocateString].Substring(0, 1))
                                                    {
                                                        blnLetterFound = true;
                                                        blnComplete = true;
                                                    }
                                                }

                                                if (!blnLetterFound)
                                                {
                                                    if (intLetter + intLocateString > 1)
                                                    {
                                                        if (arrWords[intLetter + intLocateString - 2].Length > 1)
                                                        {
                                                            if (strLetter == arrWords[intLetter + intLocateString - 2].Substring(1, 1))
                                                            {
                                                                intLocateString--;
                                                                blnComplete = true;
                                                            }
                                                            else
                                                            if (intLetter + intLocateString > 2)
                                                            {
                                                                if (arrWords[intLetter + intLocateString - 2].Length > 2)
                                                                {
                                                                    if (strLetter == arrWords[intLetter + intLocateString - 2].Substring(2, 1))
                                                                    {
                                                                        intLocateString -= 2;
                                                                        blnComplete = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        blnComplete = false;
                                                                        break;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    blnComplete = false;
                                                                    break;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                blnComplete = false;
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            blnComplete = false;
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        blnComplete = false;
                                                        break;
                                                    }
                                                }
                                            }

                                            // A scan that matched through to its end accepts the
                                            // definition from the first word.
                                            if (blnComplete)
                                            {
                                                blnMatches = true;
                                                intWordStart = 0;
                                            }
                                        }
                                    }

                                    // Finds where the definition starts. The word at intWordStart
                                    // is located by its last occurrence followed by a space. If
                                    // the text from there has fewer words than the acronym's
                                    // length minus one, the first occurrence is used instead, and
                                    // if a capital comes right before it, " word " is searched for
                                    // instead. For "THE WORLD HEALTH ORGANIZATION" with the start
                                    // word "WORLD" at offset 4, the original "the World Health
                                    // Organization" gives "World Health Organization".
                                    if (blnMatches)
                                    {
                                        string strDefinition = string.Empty;
                                        if (!blnSkip)
                                        {
                                            strAcroPlain = arrDefinitions[y].Replace(PerfectIt_Helper.Period(), string.Empty);
                                            intAcroLength = strAcroPlain.Length;
                                            string[] arrSplitWords = strExample.Split(' ');
                                            string strStartWord = arrSplitWords[intWordStart];
                                            intWordStart = strExample.LastIndexOf(strStartWord + " ");
                                            if (intWordStart == -1)
                                                intWordStart = strExample.LastIndexOf(strStartWord);
                                            else
                                            if (intWordStart > 0)
                                            {
                                                strDefinition = strOriginalDefinition.Substring(intWordStart, strOriginalDefinition.Length - intWordStart).Trim();
                                                string[] arrDefinitionWords = strDefinition.Split(new char[0]);
                                                if (arrDefinitionWords.GetUpperBound(0) < intAcroLength - 2)
                                                {
                                                    intWordStart = strExample.IndexOf(strStartWord + " ");
                                                }

                                                if (intWordStart > 1)
                                                {
                                                    string strBefore = strExample.Substring(intWordStart - 1, 1);
                                                    TextAdjuster oBefore = new TextAdjuster(strBefore);
                                                    if (oBefore.IsCharacterUppercase())
                                                    {
                                                        intWordStart = strExample.IndexOf(" " + strStartWord + " ");
                                                        if (intWordStart == -1)
                                                            intWordStart = strExample.IndexOf(strStartWord);
                                                    }
                                                }
                                            }

                                            strDefinition = strOriginalDefinition.Substring(intWordStart, strOriginalDefinition.Length - intWordStart).Trim();
                                        }

                                        intWordStart = 0;
                                        if (!blnSkip)
                                        {
                                            // Unless the match came through the style sheet, every
                                            // letter of the acronym except "&" must appear
                                            // somewhere in the upper-cased definition.
                                            string strUpperDefinition = strDefinition.ToUpper();
                                            string strLowerDefinition;
                                            string[] arrLowerWords;
                                            if (!blnBespokeMatch)
                                            {
                                                for (int intLetter = 0; intLetter < intAcroLength; intLetter++)
                                                {
                                                    strLetter = strAcroPlain.Substring(intLetter, 1).ToUpper();
                                                    if (strUpperDefinition.IndexOf(strLetter) == -1)
                                                    {
                                                        if (strLetter != "&")
                                                        {
                                                            blnMatches = false;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                            // Splitting with an empty separator array splits on
                                            // white space. When the acronym has more letters than
                                            // the definition has words, and the definition begins
                                            // or ends with a word from strAbbrevAbout, it is
                                            // rejected.
                                            strLowerDefinition = strDefinition.ToLower();
                                            arrLowerWords = strLowerDefinition.Split(new char[0]);
                                            if (intAcroLength > arrLowerWords.GetUpperBound(0) + 1)
                                            {
                                                if (strAbbrevAbout.IndexOf(@"\(" + arrLowerWords[0] + @"\(") > -1)
                                                    blnMatches = false;
                                                else
                                                if (strAbbrevAbout.IndexOf(@"\(" + arrLowerWords[arrLowerWords.GetUpperBound(0)] + @"\(") > -1)
                                                    blnMatches = false;
                                            }

                                            // IsEndingOkay runs on a throwaway instance and
                                            // rejects definitions with listed openings or endings,
                                            // such as a leading "The ".
                                            if (blnMatches)
                                            {
                                                AbbreviationsBase oEnding = new AbbreviationsBase(TestType) { InputText = strDefinition };
                                                blnMatches = oEnding.IsEndingOkay();
                                            }
                                        }

                                        if (blnMatches)
                                        {
                                            // A typographic apostrophe (8217) at the end, or just
                                            // before one final character, is cut off together with
                                            // what follows it: "Nations’" becomes "Nations".
                                            if (Convert.ToInt32(Convert.ToChar(strDefinition.Substring(strDefinition.Length - 2, 1))) == 8217)
                                                strDefinition = strDefinition.Substring(0, strDefinition.Length - 2);
                                            else
                                            if (Convert.ToInt32(Convert.ToChar(strDefinition.Substring(strDefinition.Length - 1, 1))) == 8217)
                                                strDefinition = strDefinition.Substring(0, strDefinition.Length - 1);
                                            // The definition is stored in row y. An empty column 2
                                            // takes it, and a case-insensitive match with column 2
                                            // or column 4 means it is already known.
                                            bool blnKnown = false;
                                            if (string.IsNullOrEmpty(arrAcronymMatches[y, 2]))
                                            {
                                                arrAcronymMatches[y, 2] = strDefinition;
                                                blnKnown = true;
                                            }
                                            else
                                            if (arrAcronymMatches[y, 2].ToUpper() == strDefinition.ToUpper())
                                                blnKnown = true;
                                            else
                                            {
                                                if (!string.IsNullOrEmpty(arrAcronymMatches[y, 4]))
                                                {
                                                    if (arrAcronymMatches[y, 4].ToUpper() == strDefinition.ToUpper())
                                                        blnKnown = true;
                                                }
                                            }

                                            if (!blnKnown)
                                            {
                                                bool blnStored = false;
                                                int intFirstSlot = 0;
                                                int intSecondSlot;
                                                // intFirstSlot is the first empty column in 5–10. If
                                                // the text is already there, or all six columns are
                                                // filled, nothing is stored. When column 4 is set,
                                                // intSecondSlot is found the same way in 11–16.
                                                for (int intColumn = 5; intColumn <= 10; intColumn++)
                                                {
                                                    if (string.IsNullOrEmpty(arrAcronymMatches[y, intColumn]))
                                                    {
                                                        intFirstSlot = intColumn;
                                                        blnStored = false;
                                                        break;
                                                    }

                                                    if (arrAcronymMatches[y, intColumn].ToUpper() == strDefinition.ToUpper())
                                                    {
                                                        blnStored = true;
                                                        break;
                                                    }

                                                    if (intColumn == 10)
                                                        blnStored = true;
                                                }

                                                intSecondSlot = 0;
                                                if (!blnStored)
                                                {
                                                    if (!string.IsNullOrEmpty(arrAcronymMatches[y, 4]))
                                                    {
                                                        for (int intColumn = 11; intColumn <= 16; intColumn++)
                                                        {
                                                            if (string.IsNullOrEmpty(arrAcronymMatches[y, intColumn]))
                                                            {
                                                                intSecondSlot = intColumn;
                                                                blnStored = false;
                                                                break;
                                                            }

                                                            if (arrAcronymMatches[y, intColumn].ToUpper() == strDefinition.ToUpper())
                                                            {
                                                                blnStored = true;
                                                                break;
                                                            }

                                                            if (intColumn == 16)
                                                                blnStored = true;
                                                        }
                                                    }
                                                }

                                                // Containment is checked first. A new text contained
                                                // in column 2 becomes column 2, and the old text
                                                // moves to intFirstSlot. If column 2's text is
                                                // contained in the new one, the new one goes to
                                                // intFirstSlot. Column 4 is handled the same way
                                                // with intSecondSlot.
                                                if (!blnStored)
                                                {
                                                    string strExisting = arrAcronymMatches[y, 2].ToUpper();
                                                    string strNew = strDefinition.ToUpper();
                                                    if (strExisting.IndexOf(strNew) > -1)
                                                    {
                                                        arrAcronymMatches[y, intFirstSlot] = string.Copy(arrAcronymMatches[y, 2]);
                                                        arrAcronymMatches[y, 2] = strDefinition;
                                                        blnStored = true;
                                                    }
                                                    else
                                                    if (strNew.IndexOf(strExisting) > -1)
                                                    {
                                                        arrAcronymMatches[y, intFirstSlot] = string.Copy(strDefinition);
                                                        blnStored = true;
                                                    }
                                                    else
                                                    if (!string.IsNullOrEmpty(arrAcronymMatches[y, 4]))
                                                    {
                                                        strExisting = arrAcronymMatches[y, 4].ToUpper();
                                                        if (strExisting.IndexOf(strNew) > -1)
                                                        {
                                                            arrAcronymMatches[y, intSecondSlot] = string.Copy(arrAcronymMatches[y, 4]);
                                                            arrAcronymMatches[y, 4] = strDefinition;
                                                            blnStored = true;
                                                        }
                                                        else
                                                        if (strNew.IndexOf(strExisting) > -1)
                                                        {
                                                            arrAcronymMatches[y, intSecondSlot] = string.Copy(strDefinition);
                                                            blnStored = true;
                                                        }
                                                    }

                                                    // Next, a definition whose
                                                    // CreateUpperCaseGenericVersion equals that of any
                                                    // stored text joins that text's group. Column 2 and
                                                    // columns 5–10 use intFirstSlot; column 4 and
                                                    // columns 11–16 use intSecondSlot. The scan stops at
                                                    // the first empty column above 10.
                                                    if (!blnStored)
                                                    {
                                                        TextAdjuster oGeneric = new TextAdjuster(strDefinition);
                                                        string strGenericNew = oGeneric.CreateUpperCaseGenericVersion();
                                                        for (int intColumn = 2; intColumn <= 16; intColumn++)
                                                        {
                                                            if (intColumn != 3)
                                                            {
                                                                if (!string.IsNullOrEmpty(arrAcronymMatches[y, intColumn]))
                                                                {
                                                                    oGeneric = new TextAdjuster(arrAcronymMatches[y, intColumn]);
                                                                    string strGenericExisting = oGeneric.CreateUpperCaseGenericVersion();
                                                                    if (strGenericNew == strGenericExisting)
                                                                    {
                                                                        if (intColumn == 2 | intColumn >= 5 & intColumn <= 10)
                                                                        {
                                                                            arrAcronymMatches[y, intFirstSlot] = string.Copy(strDefinition);
                                                                            blnStored = true;
                                                                            break;
                                                                        }

                                                                        if (intColumn == 4 | intColumn >= 11 & intColumn <= 16)
                                                                        {
                                                                            arrAcronymMatches[y, intSecondSlot] = string.Copy(strDefinition);
                                                                            blnStored = true;
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                if (intColumn > 10)
                                                                {
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // Finally the words are compared. The first words
                                                    // must be equal, or one must be a prefix of the
                                                    // other. Then the last words, or the second words
                                                    // when each has more than two, must relate the same
                                                    // way. "World Health Organization" and "World Health
                                                    // Organisation" agree on "WORLD" and "HEALTH", so
                                                    // the new one joins column 2's group.
                                                    if (!blnStored)
                                                    {
                                                        string strWords = strDefinition.Replace("’", " ");
                                                        strWords = strWords.ToUpper();
                                                        string[] arrNewWords = strWords.Split(new char[0]);
                                                        for (int intColumn = 2; intColumn <= 16; intColumn++)
                                                        {
                                                            if (intColumn != 3)
                                                            {
                                                                if (!string.IsNullOrEmpty(arrAcronymMatches[y, intColumn]))
                                                                {
                                                                    strWords = arrAcronymMatches[y, intColumn].Replace("’", " ");
                                                                    strWords = strWords.ToUpper();
                                                                    string[] arrOldWords = strWords.Split(new char[0]);
                                                                    bool blnSimilar = false;
                                                                    if (arrOldWords[0] == arrNewWords[0])
                                                                        blnSimilar = true;
                                                                    else
                                                                    if (arrOldWords[0].IndexOf(arrNewWords[0]) == 0)
                                                                        blnSimilar = true;
                                                                    else
                                                                    if (arrNewWords[0].IndexOf(arrOldWords[0]) == 0)
                                                                        blnSimilar = true;
                                                                    if (blnSimilar)
                                                                    {
                                                                        blnSimilar = false;
                                                                        if (arrOldWords[arrOldWords.GetUpperBound(0)] == arrNewWords[arrNewWords.GetUpperBound(0)])
                                                                            blnSimilar = true;
                                                                        else
                                                                        if (arrOldWords[arrOldWords.GetUpperBound(0)].IndexOf(arrNewWords[arrNewWords.GetUpperBound(0)]) == 0)
                                                                            blnSimilar = true;
                                                                        else
                                                                        if (arrNewWords[arrNewWords.GetUpperBound(0)].IndexOf(arrOldWords[arrOldWords.GetUpperBound(0)]) == 0)
                                                                            blnSimilar = true;
                                                                        if (!blnSimilar)
                                                                        {
                                                                            if (arrOldWords.GetUpperBound(0) > 1 & arrNewWords.GetUpperBound(0) > 1)
                                                                            {
                                                                                if (arrOldWords[1] == arrNewWords[1])
                                                                                    blnSimilar = true;
                                                                                else
                                                                                if (arrOldWords[1].IndexOf(arrNewWords[1]) == 0)
                                                                                    blnSimilar = true;
                                                                                else
                                                                                if (arrNewWords[1].IndexOf(arrOldWords[1]) == 0)
                                                                                    blnSimilar = true;
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    if (arrOldWords[arrOldWords.GetUpperBound(0)] == arrNewWords[arrNewWords.GetUpperBound(0)])
                                                                    {
                                                                        // Equal last words with equal words before them also
                                                                        // count as similar, but only when both definitions
                                                                        // have more than three words.
                                                                        if (arrOldWords.GetUpperBound(0) > 2)
                                                                        {
                                                                            if (arrNewWords.GetUpperBound(0) > 2)
                                                                            {
                                                                                if (arrOldWords[arrOldWords.GetUpperBound(0) - 1] == arrNewWords[arrNewWords.GetUpperBound(0) - 1])
                                                                                    blnSimilar = true;
                                                                            }
                                                                        }
                                                                    }

                                                                    if (blnSimilar)
                                                                    {
                                                                        if (intColumn == 2 | intColumn >= 5 & intColumn <= 10)
                                                                        {
                                                                            arrAcronymMatches[y, intFirstSlot] = string.Copy(strDefinition);
                                                                            blnStored = true;
                                                                            break;
                                                                        }

                                                                        if (intColumn == 4 | intColumn >= 11 & intColumn <= 16)
                                                                        {
                                                                            arrAcronymMatches[y, intSecondSlot] = string.Copy(strDefinition);
                                                                            blnStored = true;
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                if (intColumn > 10)
                                                                {
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // A definition unlike every stored one becomes the
                                                    // competing definition in column 4, replacing any
                                                    // earlier one, unless it contains the acronym
                                                    // itself.
                                                    if (!blnStored)
                                                    {
                                                        if (strDefinition.IndexOf(arrAcronymMatches[y, 1]) == -1)
                                                            arrAcronymMatches[y, 4] = string.Copy(strDefinition);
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

                // A final pass runs over each row, stopping before the last element. When both
                // definitions exist, column 2 contains the acronym and column 4 does not, the two
                // swap along with their variant groups. Then, if the second group has more
                // variants than the first, they swap again. With one variant in 5–10 and three in
                // 11–16, that second swap happens.
                for (int intDef = 0; intDef < arrDefinitions.GetUpperBound(0); intDef++)
                {
                    if (!string.IsNullOrEmpty(arrAcronymMatches[intDef, 2]))
                    {
                        if (!string.IsNullOrEmpty(arrAcronymMatches[intDef, 4]))
                        {
                            // The first exchange only touches positions where columns 11–16 hold
                            // text.
                            if (arrAcronymMatches[intDef, 2].IndexOf(arrAcronymMatches[intDef, 1]) > -1)
                            {
                                if (arrAcronymMatches[intDef, 4].IndexOf(arrDefinitions[intDef]) == -1)
                                {
                                    string strSwap = string.Copy(arrAcronymMatches[intDef, 4]);
                                    arrAcronymMatches[intDef, 4] = string.Copy(arrAcronymMatches[intDef, 2]);
                                    arrAcronymMatches[intDef, 2] = string.Copy(strSwap);
                                    for (int intColumn = 5; intColumn <= 10; intColumn++)
                                    {
                                        if (!string.IsNullOrEmpty(arrAcronymMatches[intDef, intColumn + 6]))
                                        {
                                            strSwap = string.Copy(arrAcronymMatches[intDef, intColumn + 6]);
                                            if (!string.IsNullOrEmpty(arrAcronymMatches[intDef, intColumn]))
                                                arrAcronymMatches[intDef, intColumn + 6] = string.Copy(arrAcronymMatches[intDef, intColumn]);
                                            else
                                                arrAcronymMatches[intDef, intColumn + 6] = string.Empty;
                                            arrAcronymMatches[intDef, intColumn] = string.Copy(strSwap);
                                        }
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(arrAcronymMatches[intDef, 11]))
                            {
                                int intFirstCount = 0;
                                int intSecondCount = 0;
                                for (int intColumn = 5; intColumn <= 10; intColumn++)
                                {
                                    if (!string.IsNullOrEmpty(arrAcronymMatches[intDef, intColumn]))
                                        intFirstCount++;
                                    if (!string.IsNullOrEmpty(arrAcronymMatches[intDef, intColumn + 6]))
                                        intSecondCount++;
                                }

                                if (intSecondCount > intFirstCount)
                                {
                                    string strSwap = string.Copy(arrAcronymMatches[intDef, 4]);
                                    arrAcronymMatches[intDef, 4] = string.Copy(arrAcronymMatches[intDef, 2]);
                                    arrAcronymMatches[intDef, 2] = string.Copy(strSwap);
                                    for (int intColumn = 5; intColumn <= 10; intColumn++)
                                    {
                                        if (!string.IsNullOrEmpty(arrAcronymMatches[intDef, intColumn + 6]))
                                            strSwap = string.Copy(arrAcronymMatches[intDef, intColumn + 6]);
                                        else
                                            strSwap = string.Empty;
                                        if (!string.IsNullOrEmpty(arrAcronymMatches[intDef, intColumn]))
                                            arrAcronymMatches[intDef, intColumn + 6] = string.Copy(arrAcronymMatches[intDef, intColumn]);
                                        else
                                            arrAcronymMatches[intDef, intColumn + 6] = string.Empty;
                                        if (!string.IsNullOrEmpty(strSwap))
                                            arrAcronymMatches[intDef, intColumn] = string.Copy(strSwap);
                                        else
                                            arrAcronymMatches[intDef, intColumn] = string.Empty;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The result is left in arrAcronymMatches.
            return string.Empty;
        }

        /// <summary>
        /// Marks every place in InputText where a defined acronym or one of its definitions occurs.
        /// One case-insensitive regex is built from the escaped acronyms and definition texts, and
        /// each hit becomes a SentenceToInvestigate recording its index. A hit is flagged
        /// Abbreviation when it equals an acronym in column 1 exactly, or otherwise Definition when
        /// its upper-cased text is one of that row's stored definitions. arrAcronymMatches must be
        /// filled first.
        /// </summary>
        public void SetAcroLocations ()
        {
            // The first half holds each row's escaped acronym; the second half, offset by the row
            // count, holds that row's definitions.
            string[] arrDocSearch = new string[(arrAcronymMatches.GetUpperBound(0) + 1) * 2];
            string[] arrDocDefinitions = new string[arrAcronymMatches.GetUpperBound(0) + 1];
            for (int i = 0; i <= arrAcronymMatches.GetUpperBound(0); i++)
            {
                if (!string.IsNullOrEmpty(arrAcronymMatches[i, 2]))
                {
                    TextAdjuster t = new TextAdjuster(arrAcronymMatches[i, 1]);
                    arrDocSearch[i] = t.MakeSafeForRegex();
                    // Column 2 is escaped as it is. Other definition columns lose their first
                    // character, are escaped, and are appended after a literal "¬".
                    for (int y = 2; y < this.arrAcronymMatches.GetUpperBound(1); y++)
                    {
                        if (y != 3)
                        {
                            if (!string.IsNullOrEmpty(arrAcronymMatches[i, y]))
                            {
                                if (y == 2)
                                {
                                    t = new TextAdjuster(arrAcronymMatches[i, y]);
                                    arrDocSearch[arrAcronymMatches.GetUpperBound(0) + i + 1] += t.MakeSafeForRegex();
                                }
                                else
                                {
                                    t = new TextAdjuster(arrAcronymMatches[i, y].Substring(1, arrAcronymMatches[i, y].Length-1));
                                    arrDocSearch[arrAcronymMatches.GetUpperBound(0) + i + 1] = arrDocSearch[arrAcronymMatches.GetUpperBound(0) + i + 1] + @"\¬" + t.MakeSafeForRegex();
                                }

                                // Builds the row's lookup string as "¬DEF¬" pairs in upper case,
                                // for the Definition test below.
                                arrDocDefinitions[i] = arrDocDefinitions[i] + "¬" + arrAcronymMatches[i, y].ToUpper() + "¬";
                            }
                        }
                    }
                }
            }

            ArrayAdjuster oSA = new ArrayAdjuster(arrDocSearch);
            arrDocSearch = oSA.SortItRevOneD();
            // An alternation of every search item, followed by a tail that allows a trailing "s",
            // apostrophes, a comma or the fnString(38) text.
            string strSearch = fnString(15) + oSA.fnBigPattern(false);
            strSearch = strSearch.Substring(0, strSearch.Length - 1) + ")(s*’*|," + fnString(38) + ")";
            if (strSearch == ")(s*’*|,)")
                strSearch = "((s|S)*’*|,)";
            Regex rgx = new Regex(strSearch, RegexOptions.IgnoreCase);
            MatchCollection mchAcro = rgx.Matches(InputText);
            // One slot per hit; the slots of hits with empty text remain null.
            sentences = new SentenceToInvestigate[mchAcro.Count];
            int intSentence = 0;
            foreach (Match mch in mchAcro)
            {
                string strValue = mch.Value.ToString();
                if (!string.IsNullOrEmpty(strValue))
                {
                    if (sentences[intSentence] == null)
                        sentences[intSentence] = new SentenceToInvestigate();
                    // The index is the start of the whole hit, before any of the trimming below.
                    sentences[intSentence].LocationInDocument = mch.Index;
                    // Hits not opening with "(" lose their last character and surrounding spaces.
                    // Bracketed hits longer than three characters lose their first and last
                    // characters, so "(NGO)" is compared as "NGO".
                    if (strValue.Substring(0, 1) != "(")
                    {
                        if (strValue.Length > 2)
                        {
                            strValue = strValue.Substring(0, strValue.Length - 1).Trim();
                        }
                        else
                            strValue = strValue.Trim();
                    }
                    else
                    {
                        if (strValue.Length > 3)
                        {
                            strValue = strValue.Substring(1, strValue.Length-2);
                        }
                    }

                    bool blnSearch = false;
                    int continueme = 0;
                    for (continueme = 0; continueme <= arrAcronymMatches.GetUpperBound(0); continueme++)
                    {
                        if (arrAcronymMatches[continueme, 1] == strValue)
                        {
                            blnSearch = true;
                            sentences[intSentence].Abbreviation = true;
                            sentences[intSentence].AbbrevNumber = continueme;
                            break;
                        }
                    }

                    // The Definition lookup ignores case, unlike the exact acronym test above.
                    if (!blnSearch)
                    {
                        string strValueUpper = strValue.ToUpper();
                        for (continueme = 0; continueme <= arrAcronymMatches.GetUpperBound(0); continueme++)
                        {
                            if (!string.IsNullOrEmpty(arrDocDefinitions[continueme]))
                            {
                                if (arrDocDefinitions[continueme].IndexOf("¬" + strValueUpper + "¬") > -1)
                                {
                                    sentences[intSentence].Definition = true;
                                    sentences[intSentence].AbbrevNumber = continueme;
                                    break;
                                }
                            }
                        }
                    }

                    intSentence++;
                }
            }
        }

        /// <summary>
        /// Finds acronyms in arrAcronymMatches that still lack a definition, prunes case and
        /// full-stop duplicates and likely noise, and treats acronyms listed in an abbreviation
        /// table, found from paragraph first words, as defined. With FunctionChooser 29 it counts
        /// eligible occurrences in InputText; with 58 it lists every remaining acronym with its
        /// definition. It always returns an empty string, and results come back through arrString
        /// (acronym, definition) and arrInt (counts).
        /// </summary>
        public string AcronymsWithoutDefintitions (ref string[,] arrString, ref int[,] arrInt, int FunctionChooser, int[] arrExpectationPara, string[] arrStringsFirstWord)
        {
            bool BespokeExists = false;
            if (oStyle != null)
                BespokeExists = oStyle.BespokeExists;
            // Exclude entries are unescaped and the fnString(56) entries appended. Acronyms on
            // this list are grouped with the defined ones and are not counted in
            // spelling-sensitive mode.
            string strExcludeDefinitions = "¬";
            if (oStyle != null && !string.IsNullOrEmpty(oStyle.Exclude))
                strExcludeDefinitions = oStyle.Exclude.Replace(@"\¬", "¬");
            SearchFunctions osF = new SearchFunctions();
            string strSearch = string.Empty;
            string strHoldAcro = string.Empty;
            string strAllGood = fnString(56);
            strExcludeDefinitions = strExcludeDefinitions + strAllGood;
            // strSearch collects undefined, non-excluded acronyms, and strHoldAcro the defined or
            // excluded ones, each written as "¬X¬".
            for (int Z = 0; Z <= arrAcronymMatches.GetUpperBound(0); Z++)
            {
                if (!string.IsNullOrEmpty(arrAcronymMatches[Z, 1]))
                {
                    if (string.IsNullOrEmpty(arrAcronymMatches[Z, 2]))
                    {
                        if (strExcludeDefinitions.IndexOf("¬" + arrAcronymMatches[Z, 1] + "¬") == -1)
                            strSearch = strSearch + "¬" + arrAcronymMatches[Z, 1] + "¬";
                        else
                            strHoldAcro = strHoldAcro + "¬" + arrAcronymMatches[Z, 1] + "¬";
                    }
                    else
                    {
                        strHoldAcro = strHoldAcro + "¬" + arrAcronymMatches[Z, 1] + "¬";
                    }
                }
            }

            // Removes duplicates. An undefined mixed-case acronym goes when its upper-case form is
            // on either list, so "Nato" goes when "NATO" is there. An undefined spelling with full
            // stops goes when its stop-free form is undefined too. A defined mixed-case acronym
            // removes the undefined rows that hold its upper-case form.
            for (int Z = 0; Z <= arrAcronymMatches.GetUpperBound(0); Z++)
            {
                if (!string.IsNullOrEmpty(arrAcronymMatches[Z, 1]))
                {
                    if (string.IsNullOrEmpty(arrAcronymMatches[Z, 2]))
                    {
                        if (arrAcronymMatches[Z, 1].ToUpper() != arrAcronymMatches[Z, 1])
                        {
                            if (strSearch.IndexOf("¬" + arrAcronymMatches[Z, 1].ToUpper() + "¬") > -1)
                                arrAcronymMatches[Z, 1] = string.Empty;
                            else
                            if (strHoldAcro.IndexOf("¬" + arrAcronymMatches[Z, 1].ToUpper() + "¬") > -1)
                                arrAcronymMatches[Z, 1] = string.Empty;
                        }

                        if (!string.IsNullOrEmpty(arrAcronymMatches[Z, 1]))
                        {
                            if (RemoveFullStops(arrAcronymMatches[Z, 1]) != arrAcronymMatches[Z, 1])
                            {
                                if (strSearch.IndexOf("¬" + RemoveFullStops(arrAcronymMatches[Z, 1] + "¬")) > -1)
                                    arrAcronymMatches[Z, 1] = string.Empty;
                                else
                                if (strSearch.IndexOf("¬" + RemoveFullStops(arrAcronymMatches[Z, 1] + "¬")) > -1)
                                    arrAcronymMatches[Z, 1] = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        if (arrAcronymMatches[Z, 1].ToUpper() != arrAcronymMatches[Z, 1])
                        {
                            if (strSearch.IndexOf("¬" + arrAcronymMatches[Z, 1].ToUpper() + "¬") > -1)
                            {
                                for (int X = 0; X <= arrAcronymMatches.GetUpperBound(0); X++)
                                {
                                    if (X != Z)
                                    {
                                        if (!string.IsNullOrEmpty(arrAcronymMatches[X, 1]))
                                        {
                                            if (arrAcronymMatches[Z, 1].ToUpper() == arrAcronymMatches[X, 1])
                                            {
                                                if (string.IsNullOrEmpty(arrAcronymMatches[X, 2]))
                                                    arrAcronymMatches[X, 1] = string.Empty;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // strSearch is rebuilt from the rows that are left.
            strSearch = string.Empty;
            for (int h = 0; h <= arrAcronymMatches.GetUpperBound(0); h++)
            {
                if (!string.IsNullOrEmpty(arrAcronymMatches[h, 1]))
                    strSearch = strSearch + "¬" + arrAcronymMatches[h, 1] + "¬";
            }

            // Runs in diagnostics mode with a style sheet only. Rows whose acronym never appears
            // as a whole word in docTextForRegex are cleared in columns 1 and 2. A row counts as
            // present only when a hit equals its acronym exactly.
            if (BespokeExists && FunctionChooser == FunctionChooserAcronymsDiagnostics & !string.IsNullOrEmpty(docTextForRegex))
            {
                bool[] blnIfInDoc = new bool[arrAcronymMatches.GetUpperBound(0) + 1];
                if (!string.IsNullOrEmpty(strSearch) && strSearch.Length > 3)
                {
                    string strCheck = fnString(59) + strSearch.Substring(1, strSearch.Length-2).Replace(@"¬", @"\b|\b") + fnString(61);
                    strCheck = strCheck.Replace(fnString(64), @"\b");
                    Regex rgxCheck = new Regex(strCheck);
                    MatchCollection mchCheck = rgxCheck.Matches(docTextForRegex);
                    foreach (Match mchCheckX in mchCheck)
                    {
                        for (int z = 0; z <= arrAcronymMatches.GetUpperBound(0); z++)
                        {
                            if (!blnIfInDoc[z] && !string.IsNullOrEmpty(arrAcronymMatches[z, 1]))
                            {
                                if (mchCheckX.Value == arrAcronymMatches[z, 1])
                                {
                                    blnIfInDoc[z] = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                for (int z = 0; z <= blnIfInDoc.GetUpperBound(0); z++)
                {
                    if (!blnIfInDoc[z])
                    {
                        if (!string.IsNullOrEmpty(arrAcronymMatches[z, 1]))
                        {
                            arrAcronymMatches[z, 1] = null;
                            arrAcronymMatches[z, 2] = null;
                        }
                    }
                }
            }

            // A noise filter for undefined acronyms. Entries on StringList36 are removed. A
            // two-character entry starting with an apostrophe is removed. A four-character entry
            // that has only two letters once stops are removed, such as "U.S.", is removed too.
            for (int h = 0; h <= arrAcronymMatches.GetUpperBound(0); h++)
            {
                if (!string.IsNullOrEmpty(arrAcronymMatches[h, 1]))
                {
                    if (string.IsNullOrEmpty(arrAcronymMatches[h, 2]))
                    {
                        if (PerfectIt_Helper.StringList36().IndexOf("¬" + RemoveFullStops(arrAcronymMatches[h, 1] + "¬")) > -1)
                        {
                            arrAcronymMatches[h, 1] = string.Empty;
                            continue;
                        }
                        else
                        {
                            int intLength = arrAcronymMatches[h, 1].Length;
                            string strFirst = string.Empty;
                            if (intLength == 2)
                            {
                                strFirst = arrAcronymMatches[h, 1].Substring(0, 1);
                                if (strFirst == PerfectIt_Helper.Apostrophe())
                                    arrAcronymMatches[h, 1] = string.Empty;
                                else
                                if (strFirst == PerfectIt_Helper.ApostropheStraight())
                                    arrAcronymMatches[h, 1] = string.Empty;
                            }
                            else
                            if (intLength == 4)
                            {
                                if (RemoveFullStops(arrAcronymMatches[h, 1]).Length == 2)
                                    arrAcronymMatches[h, 1] = string.Empty;
                            }
                            else
                            if (intLength > 6)
                            {
                                // Entries over six characters: more than eight without stops are
                                // always removed. Exactly eight are removed unless they match the
                                // " i?i?i?(iv|ix)" pattern, begin with CH, CO or OF, or have last
                                // two characters that match ApostropheS(). Exactly seven are
                                // removed when they start with a character from the literal list.
                                intLength = RemoveFullStops(arrAcronymMatches[h, 1]).Length;
                                if (intLength > 6)
                                {
                                    if (intLength > 7)
                                    {
                                        if (intLength > 8)
                                            arrAcronymMatches[h, 1] = string.Empty;
                                        else
                                        {
                                            Regex rgxNumeric = new Regex(@" i?i?i?(iv|ix)\b");
                                            MatchCollection mchNumeric = rgxNumeric.Matches(arrAcronymMatches[h, 1]);
                                            if (mchNumeric.Count == 0)
                                            {
                                                string strLocate = arrAcronymMatches[h, 1].Substring(0, 2).ToUpper();
                                                switch (strLocate)
                                                {
                                                    case "CH":
                                                    case "CO":
                                                    case "OF":
                                                        break;
                                                    default:
                                                        if (arrAcronymMatches[h, 1].Substring(arrAcronymMatches[h, 1].Length - 2, 2).ToUpper() != PerfectIt_Helper.ApostropheS())
                                                            arrAcronymMatches[h, 1] = string.Empty;
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        strFirst = arrAcronymMatches[h, 1].Substring(0, 1);
                                        if (@"AIT’@'^¦«±(+-&@é'™²¼".IndexOf(strFirst) > -1)
                                            arrAcronymMatches[h, 1] = string.Empty;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Detects an abbreviation table from paragraph first words. loopme starts as the last
            // paragraph coded 25. Failing that, a run of five paragraphs whose first words are
            // distinct listed acronyms marks a table starting at the run's first paragraph,
            // questionme. y records a second table when the run lies more than 400 paragraphs
            // after loopme, or more than 200 before it.
            int[] arrDefLocations = new int[5];
            int loopme = 0;
            int y = 0;
            int answer = 0;
            string strAllCaps = string.Empty;
            for (int q = 0; q <= arrExpectationPara.GetUpperBound(0); q++)
            {
                if (arrExpectationPara[q] == ParagraphAcronymsTable)
                    loopme = q;
            }

            int questionme = 0;
            for (int q = 0; q <= arrStringsFirstWord.GetUpperBound(0); q++)
            {
                if (!string.IsNullOrEmpty(arrStringsFirstWord[q]))
                {
                    string strFirstWord = string.Copy(arrStringsFirstWord[q]);
                    // A trailing ApostropheS(), straight apostrophe, ’ (8217) or ' (39) is removed
                    // in turn, so a first word can match the bare acronym.
                    if (strFirstWord.Length > 1)
                    {
                        if (strFirstWord.Substring(strFirstWord.Length-1, 1) == PerfectIt_Helper.ApostropheS())
                            strFirstWord = strFirstWord.Substring(0, strFirstWord.Length-1);
                        if (strFirstWord.Length > 1)
                        {
                            if (strFirstWord.Substring(strFirstWord.Length-1, 1) == PerfectIt_Helper.ApostropheStraight())
                                strFirstWord = strFirstWord.Substring(0, strFirstWord.Length-1);
                        }

                        if (strFirstWord.Length > 1)
                        {
                            if (strFirstWord.Substring(strFirstWord.Length-1, 1) == Convert.ToString(Convert.ToChar(8217)) || strFirstWord.Substring(strFirstWord.Length-1, 1) == Convert.ToString(Convert.ToChar(39)))
                                strFirstWord = strFirstWord.Substring(0, strFirstWord.Length-1);
                        }
                    }

                    // A first word counts when it is a listed acronym. For words longer than two
                    // characters, it also counts when a listed acronym starts with the word minus
                    // its last character.
                    bool blnFound = false;
                    int possmatch = strSearch.IndexOf("¬" + strFirstWord + "¬");
                    if (possmatch > -1)
                        blnFound = true;
                    else
                    if (strFirstWord.Length > 2)
                    {
                        possmatch = strSearch.IndexOf("¬" + arrStringsFirstWord[q].Substring(0, strFirstWord.Length - 1));
                        if (possmatch > -1)
                            blnFound = true;
                    }

                    if (blnFound)
                    {
                        if (answer == 0)
                            questionme = q;
                        bool blnStrSearch = false;
                        // A repeated acronym breaks the run. arrDefLocations slots 1–4 remember
                        // the run's acronyms by their position in strSearch.
                        if (answer != 0)
                        {
                            for (int xx = 1; xx <= answer; xx++)
                            {
                                if (arrDefLocations[xx] == possmatch)
                                {
                                    blnStrSearch = true;
                                    break;
                                }
                            }
                        }

                        if (!blnStrSearch)
                        {
                            answer++;
                            strAllCaps = strFirstWord.Substring(0, 1);
                            // The fifth distinct acronym completes a run, and the scan ends after
                            // loopme or y is set.
                            if (answer > 4)
                            {
                                if (loopme == 0)
                                    loopme = questionme;
                                else
                                if (q > loopme + 400)
                                    y = questionme;
                                else
                                if (loopme > q)
                                {
                                    if (q > loopme - 200)
                                        loopme = questionme;
                                    else
                                        y = questionme;
                                }

                                break;
                            }

                            arrDefLocations[answer] = possmatch;
                        }
                        else
                            answer = 0;
                    }
                    else
                    {
                        // A paragraph that does not start with an acronym breaks the run. The
                        // exceptions are a paragraph starting with the same letter as the last
                        // acronym, and one whose word is in capitals and shorter than six
                        // characters when the run already has two acronyms.
                        if (strAllCaps != strFirstWord.Substring(0, 1))
                        {
                            if (answer > 1)
                            {
                                if (strFirstWord == strFirstWord.ToUpper())
                                {
                                    if (arrStringsFirstWord[q].Length < 6)
                                        strAllCaps = strFirstWord.Substring(0, 1);
                                    else
                                        answer = 0;
                                }
                                else
                                    answer = 0;
                            }
                            else
                                answer = 0;
                        }
                    }
                }
            }

            // Length counts every cell of arrAcronymMatches (rows × 18), so the result arrays have
            // far more rows than there are acronyms. Trailing empty rows are cut at the end.
            string[,] arrResultsString = new string[arrAcronymMatches.Length, 2];
            int[,] arrResultsInt = new int[arrAcronymMatches.Length, 3];
            strSearch = strSearch.ToUpper();
            // When loopme is set, paragraphs within 300 after loopme, or after y, count as table
            // entries unless they are coded 10 or 17. If a table entry's first word matches an
            // acronym exactly, or differs only by up to one extra trailing character, that acronym
            // gets the placeholder definition fnString(66) when it has none. "ABC" and "ABCs"
            // match this way.
            if (loopme > 0)
            {
                for (int iParagraph = 0; iParagraph <= arrStringsFirstWord.GetUpperBound(0); iParagraph++)
                {
                    bool blnAllowed = false;
                    if (iParagraph > loopme)
                    {
                        if (iParagraph < loopme + 300)
                            blnAllowed = true;
                    }

                    if (!blnAllowed & y > 0)
                    {
                        if (iParagraph > y)
                        {
                            if (iParagraph < y + 300)
                                blnAllowed = true;
                        }
                    }

                    if (blnAllowed)
                    {
                        if (iParagraph <= arrExpectationPara.GetUpperBound(0))
                        {
                            if (arrExpectationPara[iParagraph] != ParagraphFirstWordDefinitions)
                            {
                                if (arrExpectationPara[iParagraph] != ParagraphAnything)
                                {
                                    if (!string.IsNullOrEmpty(arrStringsFirstWord[iParagraph]))
                                    {
                                        if (arrStringsFirstWord[iParagraph].Length > 1)
                                        {
                                            string strFirstWord = string.Copy(arrStringsFirstWord[iParagraph]);
                                            if (strFirstWord.Substring(strFirstWord.Length-1, 1) == PerfectIt_Helper.ApostropheS())
                                                strFirstWord = strFirstWord.Substring(0, strFirstWord.Length-1);
                                            if (strFirstWord.Length > 1)
                                            {
                                                if (strFirstWord.Substring(strFirstWord.Length-1, 1) == PerfectIt_Helper.ApostropheStraight())
                                                    strFirstWord = strFirstWord.Substring(0, strFirstWord.Length-1);
                                            }

                                            if (strFirstWord.Length > 1)
                                            {
                                                if (strFirstWord.Substring(strFirstWord.Length-1, 1) == Convert.ToString(Convert.ToChar(8217)) || strFirstWord.Substring(strFirstWord.Length-1, 1) == Convert.ToString(Convert.ToChar(39)))
                                                    strFirstWord = strFirstWord.Substring(0, strFirstWord.Length-1);
                                            }

                                            strFirstWord = strFirstWord.ToUpper();
                                            // strSearch was upper-cased, so this test is a
                                            // case-insensitive prefix check; the row lookups below
                                            // compare with the unmodified first word.
                                            if (strSearch.IndexOf("¬" + strFirstWord) > -1)
                                            {
                                                blnAllowed = false;
                                                int aAnswer = 0;
                                                for (int z = 0; z <= arrAcronymMatches.GetUpperBound(0); z++)
                                                {
                                                    if (!string.IsNullOrEmpty(arrAcronymMatches[z, 1]))
                                                    {
                                                        if (arrAcronymMatches[z, 1] == arrStringsFirstWord[iParagraph])
                                                        {
                                                            blnAllowed = true;
                                                            aAnswer = z;
                                                            break;
                                                        }
                                                    }
                                                }

                                                if (!blnAllowed)
                                                {
                                                    for (int z = 0; z <= arrAcronymMatches.GetUpperBound(0); z++)
                                                    {
                                                        if (!string.IsNullOrEmpty(arrAcronymMatches[z, 1]))
                                                        {
                                                            if (arrAcronymMatches[z, 1].IndexOf(arrStringsFirstWord[iParagraph]) == 0)
                                                            {
                                                                if (arrAcronymMatches[z, 1].Length < arrStringsFirstWord[iParagraph].Length + 2)
                                                                {
                                                                    blnAllowed = true;
                                                                    aAnswer = z;
                                                                    break;
                                                                }
                                                            }
                                                            else
                                                            if (arrStringsFirstWord[iParagraph].IndexOf(arrAcronymMatches[z, 1]) == 0)
                                                            {
                                                                if (arrStringsFirstWord[iParagraph].Length < arrAcronymMatches[z, 1].Length + 2)
                                                                {
                                                                    blnAllowed = true;
                                                                    aAnswer = z;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // In diagnostics mode the row is also marked as
                                                // table-defined in arrResultsInt[row,2].
                                                if (blnAllowed)
                                                {
                                                    if (FunctionChooser == FunctionChooserAcronymsDiagnostics)
                                                        arrResultsInt[aAnswer, 2] = 1;
                                                    if (string.IsNullOrEmpty(arrAcronymMatches[aAnswer, 2]))
                                                        arrAcronymMatches[aAnswer, 2] = fnString(66);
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

            // Spelling-sensitive mode covers each undefined, non-excluded acronym of two to seven
            // characters. Its occurrences in InputText are walked one by one, and each one that
            // stands alone is counted in arrResultsInt[x,0]. Standing alone means no word
            // character before or after it, apart from an allowed ending.
            if (FunctionChooser == FunctionChooserSpellingSensitive)
            {
                for (int x = 0; x <= arrAcronymMatches.GetUpperBound(0); x++)
                {
                    bool blnSkip = false;
                    if (!string.IsNullOrEmpty(arrAcronymMatches[x, 1]))
                    {
                        if (arrAcronymMatches[x, 1].Length > 1 & arrAcronymMatches[x, 1].Length < 8)
                        {
                            if (string.IsNullOrEmpty(arrAcronymMatches[x, 2]))
                            {
                                if (strExcludeDefinitions.IndexOf("¬" + arrAcronymMatches[x, 1] + "¬") == -1)
                                    blnSkip = true;
                            }
                        }
                    }

                    if (blnSkip)
                    {
                        string strRest = string.Copy(InputText);
                        int intCurrent = 0;
                        string strAcroSearch = string.Copy(arrAcronymMatches[x, 1]);
                        bool blnFoundBefore = false;
                        while (!blnFoundBefore)
                        {
                            // strRest is cut past the previous occurrence each time, so intCurrent
                            // is an offset into the text already cut.
                            strRest = strRest.Substring(intCurrent, strRest.Length - intCurrent);
                            int possmatch = strRest.IndexOf(arrAcronymMatches[x, 1]);
                            if (possmatch > -1)
                            {
                                intCurrent = possmatch + arrAcronymMatches[x, 1].Length;
                                bool blnA = false;
                                bool blnB = false;
                                // At the very end of the text, the following-character test is
                                // skipped and the occurrence passes.
                                if (strRest.Length > intCurrent)
                                    blnA = CheckNoCharacterAfter(strRest, intCurrent, strHoldAcro, arrAcronymMatches[x, 1]);
                                else
                                    blnA = true;
                                if (blnA)
                                    blnB = CheckNoCharacterBefore(strRest, possmatch);
                                // An occurrence joined to another word is ignored and the walk
                                // continues. A bracketed occurrence, or a neighbourhood that gives
                                // two or more context matches, ends the walk for this acronym.
                                if (blnB)
                                {
                                    string strGetSentence = osF.ReturnSentence(strRest, possmatch, possmatch + arrAcronymMatches[x, 1].Length);
                                    string strUpperSentance = strGetSentence.ToUpper();
                                    bool blnGood = false;
                                    TextAdjuster t = new TextAdjuster(arrAcronymMatches[x, 1]);
                                    if (!t.CheckIfBracketed(strUpperSentance))
                                        blnGood = true;
                                    if (blnGood)
                                    {
                                        string strOnlyLookAtNeighbourAcro = osF.ReturnSentence(strRest, possmatch, possmatch + arrAcronymMatches[x, 1].Length, true);
                                        // A neighbourhood over 5000 characters is replaced by the
                                        // 1000 characters around the occurrence, when 500 are
                                        // available on each side.
                                        if (strOnlyLookAtNeighbourAcro.Length > 5000)
                                        {
                                            if (possmatch > 500)
                                            {
                                                if (strRest.Length > possmatch + 500)
                                                    strOnlyLookAtNeighbourAcro = strRest.Substring(possmatch - 500, 1000);
                                            }
                                        }

                                        Regex rgxChangeHere = new Regex(@"(.*\{‘.*’\}*)(.*\{‘.*’\}){0,1}(.*)");
                                        MatchCollection mchContext = rgxChangeHere.Matches(strOnlyLookAtNeighbourAcro);
                                        if (mchContext.Count < 2)
                                        {
                                            // Occurrences inside a comma-separated run of capitals
                                            // are not counted (see AcronymWithinCaps).
                                            if (!AcronymWithinCaps(arrAcronymMatches[x, 1], strGetSentence))
                                            {
                                                // When the upper-cased sentence shows the acronym
                                                // followed by one of these endings, the occurrence
                                                // is checked again. It is dropped if a tab followed
                                                // by the acronym's first letter comes after it, or
                                                // if a space and that letter come after it within 12
                                                // characters. Otherwise, a tab and the first letter
                                                // within the acronym's length plus 10 characters
                                                // drop it.
                                                Regex rgxChange = new Regex(arrAcronymMatches[x, 1].ToUpper() + @"(’s|[^’a-z]|‘I‘°m|‘I‘’ll|‘I‘’d|‘I‘’ve)");
                                                Match mchChange = rgxChange.Match(strUpperSentance);
                                                if (mchChange.Success)
                                                    blnGood = false;
                                                if (!blnGood)
                                                {
                                                    blnGood = true;
                                                    if (strUpperSentance.LastIndexOf(Convert.ToString(Convert.ToChar(9)) + arrAcronymMatches[x, 1].Substring(0, 1).ToUpper()) > strUpperSentance.IndexOf(arrAcronymMatches[x, 1].ToUpper()))
                                                        blnGood = false;
                                                    else
                                                    if (strUpperSentance.LastIndexOf(@" " + arrAcronymMatches[x, 1].Substring(0, 1).ToUpper()) > strUpperSentance.IndexOf(arrAcronymMatches[x, 1].ToUpper()))
                                                    {
                                                        if (strUpperSentance.LastIndexOf(@" " + arrAcronymMatches[x, 1].Substring(0, 1).ToUpper()) < strUpperSentance.IndexOf(arrAcronymMatches[x, 1].ToUpper()) + 12)
                                                            blnGood = false;
                                                    }
                                                }
                                                else
                                                if (strUpperSentance.LastIndexOf(Convert.ToString(Convert.ToChar(9)) + arrAcronymMatches[x, 1].Substring(0, 1).ToUpper()) > strUpperSentance.IndexOf(arrAcronymMatches[x, 1].ToUpper()))
                                                {
                                                    if (strUpperSentance.LastIndexOf(Convert.ToString(Convert.ToChar(9)) + arrAcronymMatches[x, 1].Substring(0, 1).ToUpper()) < strUpperSentance.IndexOf(arrAcronymMatches[x, 1].ToUpper()) + arrAcronymMatches[x, 1].Length + 10)
                                                        blnGood = false;
                                                }

                                                if (blnGood)
                                                {
                                                    // A sentence that is exactly the acronym followed by
                                                    // characters 13 and 7 is checked against the next
                                                    // sentence. When that sentence also contains the
                                                    // acronym, 13, 7 and the acronym's first letter in a
                                                    // row, the occurrence is dropped.
                                                    if (strUpperSentance.IndexOf(Convert.ToString(Convert.ToChar(13)) + Convert.ToString(Convert.ToChar(7))) > -1)
                                                    {
                                                        if (strUpperSentance == arrAcronymMatches[x, 1] + Convert.ToString(Convert.ToChar(13)) + Convert.ToString(Convert.ToChar(7)))
                                                        {
                                                            if (intCurrent + strGetSentence.Length < strRest.Length)
                                                            {
                                                                string strThree = strRest.Substring(0, intCurrent + strGetSentence.Length);
                                                                int Three2 = strThree.LastIndexOf(strGetSentence);
                                                                int Whoa = Three2 + strGetSentence.Length + 1;
                                                                strGetSentence = osF.ReturnSentence(strRest, Whoa, Whoa + 1);
                                                                strUpperSentance = strGetSentence.ToUpper();
                                                                if (strUpperSentance.IndexOf(arrAcronymMatches[x, 1] + Convert.ToString(Convert.ToChar(13)) + Convert.ToString(Convert.ToChar(7)) + arrAcronymMatches[x, 1].Substring(0, 1)) > -1)
                                                                    blnGood = false;
                                                            }
                                                        }
                                                    }
                                                }

                                                if (blnGood)
                                                {
                                                    arrResultsString[x, 0] = string.Copy(arrAcronymMatches[x, 1]);
                                                    arrResultsInt[x, 0]++;
                                                }
                                            }
                                        }
                                        else
                                            blnFoundBefore = true;
                                    }
                                    else
                                        blnFoundBefore = true;
                                }
                            }
                            else
                                blnFoundBefore = true;
                        }
                    }
                }
            }
            else
            if (FunctionChooser == FunctionChooserAcronymsDiagnostics)
            {
                // Diagnostics mode lists every remaining acronym with a count of 1, and its
                // definition with a count of 1 when one exists.
                for (int x = 0; x <= arrAcronymMatches.GetUpperBound(0); x++)
                {
                    if (!string.IsNullOrEmpty(arrAcronymMatches[x, 1]))
                    {
                        arrResultsInt[x, 0] = 1;
                        arrResultsString[x, 0] = string.Copy(arrAcronymMatches[x, 1]);
                        if (!string.IsNullOrEmpty(arrAcronymMatches[x, 2]))
                        {
                            arrResultsString[x, 1] = string.Copy(arrAcronymMatches[x, 2]);
                            arrResultsInt[x, 1] = 1;
                        }
                    }
                }
            }

            // Diagnostics output keeps the table order; the other modes sort the strings and
            // counts together.
            if (FunctionChooser != FunctionChooserAcronymsDiagnostics)
            {
                MultiArrayAdjuster oMAS = new MultiArrayAdjuster(arrResultsString);
                oMAS.SortItTwoArrays(ref arrResultsString, ref arrResultsInt);
            }

            // Cuts the trailing block of empty rows. Scanning up from the bottom, intSearch ends
            // at the first row of that block, so with rows 0–2 filled and rows 3–9 empty,
            // intSearch is 3.
            if (arrResultsString != null)
            {
                if (string.IsNullOrEmpty(arrResultsString[arrResultsString.GetUpperBound(0), 0]))
                {
                    int intSearch = 0;
                    for (int h = arrResultsString.GetUpperBound(0); h > 0; h--)
                    {
                        if (string.IsNullOrEmpty(arrResultsString[h, 0]))
                            intSearch = h;
                        else
                            break;
                    }

                    if (intSearch > 0)
                    {
                        MultiArrayAdjuster oMAS = new MultiArrayAdjuster(arrResultsString);
                        arrResultsString = oMAS.ReduceMultiArraySizeWithCounts(0, intSearch, ref arrResultsInt);
                    }
                }
            }

            arrInt = arrResultsInt;
            arrString = arrResultsString;
            return string.Empty;
        }

        /// <summary>
        /// Formats the results as text in three sections: acronyms defined in the document,
        /// acronyms defined by the style sheet, and acronyms with no definition. A row goes to the
        /// style section when its count in column 2 is above 0, otherwise to the defined section
        /// when column 1 is, otherwise to the undefined one. Only rows with a positive column 0
        /// count are written, and an empty string is returned when no row qualifies.
        /// </summary>
        public string GenerateTableOfAbbrevs (int[,] arrCountResults, string[,] arrStringResults)
        {
            string[] arrDefs;
            string[] arrNormal;
            string[] arrUpper;
            string strHold = string.Empty;
            int countMyDef = 0;
            int varUpper = 0;
            int varDef = 0;
            for (int q = 0; q <= arrCountResults.GetUpperBound(0); q++)
            {
                if (arrCountResults[q, 2] > 0)
                    countMyDef++;
                else
                if (arrCountResults[q, 1] > 0)
                    varDef++;
                else
                if (arrCountResults[q, 0] > 0)
                    varUpper++;
            }

            if (varDef + varUpper + countMyDef > 0)
            {
                arrDefs = new string[countMyDef];
                arrNormal = new string[varDef + countMyDef];
                arrUpper = new string[varUpper + countMyDef];
                countMyDef = 0;
                varDef = 0;
                varUpper = 0;
                for (int q = 0; q <= arrCountResults.GetUpperBound(0); q++)
                {
                    // Capitalises the first letter of the definition in the caller's
                    // arrStringResults when it is lower case.
                    if (arrCountResults[q, 0] > 0)
                    {
                        if (arrCountResults[q, 1] > 0)
                        {
                            string strLower = arrStringResults[q, 1].Substring(0, 1);
                            TextAdjuster t = new TextAdjuster(strLower);
                            if (t.IsCharacterLowercase())
                                arrStringResults[q, 1] = strLower.ToUpper() + arrStringResults[q, 1].Substring(1, arrStringResults[q, 1].Length-1);
                        }

                        // Entries read as the acronym, then fnString(74), then the definition;
                        // undefined entries are just the acronym.
                        if (arrCountResults[q, 2] > 0)
                        {
                            arrDefs[countMyDef] = arrStringResults[q, 0] + fnString(74) + arrStringResults[q, 1];
                            countMyDef++;
                        }
                        else
                        if (arrCountResults[q, 1] > 0)
                        {
                            arrNormal[varDef] = arrStringResults[q, 0] + fnString(74) + arrStringResults[q, 1];
                            varDef++;
                        }
                        else
                        {
                            arrUpper[varUpper] = string.Copy(arrStringResults[q, 0]);
                            varUpper++;
                        }
                    }
                }

                // Null slots left by the counting are skipped when writing. The style list is
                // sorted only when it has more than three entries.
                Array.Sort(arrNormal);
                Array.Sort(arrUpper);
                if (countMyDef > 3)
                    Array.Sort(arrDefs);
                bool blnHasDef = false;
                // The header is fnString(79), followed by one line per entry ending in
                // fnString(82).
                strHold = fnString(79);
                for (int v = 0; v <= arrNormal.GetUpperBound(0); v++)
                {
                    if (!string.IsNullOrEmpty(arrNormal[v]))
                    {
                        strHold = strHold + arrNormal[v] + fnString(82);
                        blnHasDef = true;
                    }
                }

                if (countMyDef > 0)
                {
                    blnHasDef = true;
                    strHold = strHold + fnString(84);
                    for (int t = 0; t <= arrDefs.GetUpperBound(0); t++)
                    {
                        if (!string.IsNullOrEmpty(arrDefs[t]))
                            strHold = strHold + arrDefs[t] + fnString(82);
                    }
                }

                // The heading for undefined acronyms depends on whether any definition section was
                // written: fnString(86) if one was, fnString(88) if not.
                if (varUpper > 0)
                {
                    if (blnHasDef)
                        strHold = strHold + fnString(86);
                    else
                        strHold = strHold + fnString(88);
                    for (int u = 0; u <= arrUpper.GetUpperBound(0); u++)
                    {
                        if (!string.IsNullOrEmpty(arrUpper[u]))
                            strHold = strHold + arrUpper[u] + fnString(82);
                    }
                }
            }

            return strHold;
        }

        /// <summary>
        /// Returns true when the text has more than one character and every character appears in
        /// the fnString(90) letter set, or in that set plus fnString(93) when blnTestFiftytoHundred
        /// is set. Single characters and empty text give false.
        /// </summary>
        public bool LettersAllRoman (string strForTest, bool blnTestFiftytoHundred = false)
        {
            string strLetters = fnString(90);
            string strLetter = string.Empty;
            bool blnAnswer = true;
            if (blnTestFiftytoHundred)
                strLetters = strLetters + fnString(93);
            if (strForTest.Length > 1)
            {
                for (int q = 0; q < strForTest.Length; q++)
                {
                    strLetter = strForTest.Substring(q, 1);
                    if (strLetters.IndexOf(strLetter) == -1)
                    {
                        blnAnswer = false;
                        break;
                    }
                }
            }
            else
                blnAnswer = false;
            return blnAnswer;
        }

        /// <summary>
        /// Removes every PerfectIt_Helper.Period() and trims the ends, so with a full stop " U.N. "
        /// becomes "UN".
        /// </summary>
        public string RemoveFullStops (string strAcronym)
        {
            strAcronym = strAcronym.Replace(PerfectIt_Helper.Period(), "");
            strAcronym = strAcronym.Trim();
            return strAcronym;
        }

        /// <summary>
        /// Widens a selection in InputText to whole-word boundaries and returns the text between
        /// them. Letters, foreign letters, digits and both apostrophes count as word characters.
        /// The start moves back to the first non-word character at or before it, and that character
        /// is included. The end moves forward to the first non-word character and takes a following
        /// space with it. In "an NGO works", start 4 and end 5 become 2 and 7, giving " NGO ".
        /// </summary>
        public string ExpandWord (ref int intStartSelection, ref int intEndSelection)
        {
            int intLength = 0;
            // Reaching index 0 while still inside a word sets the start to 0.
            for (int q = intStartSelection; q >= 0; q--)
            {
                string strCharacter = InputText.Substring(q, 1);
                TextAdjuster t = new TextAdjuster(strCharacter);
                if (!t.IsCharacterUppercase())
                {
                    if (!t.IsCharacterLowercase())
                    {
                        if (!t.IsCharacterForeignLetter())
                        {
                            if (!t.IsCharacterNumeric())
                            {
                                if (strCharacter != PerfectIt_Helper.Apostrophe() && strCharacter != PerfectIt_Helper.ApostropheStraight())
                                {
                                    intStartSelection = q;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (q == 0)
                {
                    intStartSelection = q;
                    break;
                }
            }

            intLength = InputText.Length;
            for (int q = intEndSelection; q < intLength; q++)
            {
                string strCharacter = InputText.Substring(q, 1);
                TextAdjuster t = new TextAdjuster(strCharacter);
                if (!t.IsCharacterUppercase())
                {
                    if (!t.IsCharacterLowercase())
                    {
                        if (!t.IsCharacterForeignLetter())
                        {
                            if (!t.IsCharacterNumeric())
                            {
                                if (strCharacter != PerfectIt_Helper.Apostrophe() && strCharacter != PerfectIt_Helper.ApostropheStraight())
                                {
                                    if (strCharacter == " ")
                                        intEndSelection = q + 1;
                                    else
                                        intEndSelection = q;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Running to the end of the text sets the end to the last index, so the final
                // character is not included.
                if (q == intLength - 1)
                {
                    intEndSelection = q;
                    break;
                }
            }

            // Both refs now hold the widened bounds for the caller.
            return InputText.Substring(intStartSelection, intEndSelection - intStartSelection);
        }

        /// <summary>
        /// Strips bracket and quote leftovers from InputText and returns the result. Only the first
        /// literal found in the chain is handled. Its paired fragment is removed everywhere when it
        /// first appears within the first three characters, and the last three Replace calls always
        /// run.
        /// </summary>
        public string CleanBrackets ()
        {
            if (InputText.IndexOf("‘RBQ-") > -1)
            {
                if (InputText.IndexOf(@"QLQR’") <= 2)
                    InputText = InputText.Replace(@"QLQR’", "");
                else
                if (InputText.IndexOf(@"QFQAQ’") <= 2)
                    InputText = InputText.Replace(@"QFQAQ’", "");
            }
            else
            if (InputText.IndexOf("‘CM-") > -1)
            {
                if (InputText.IndexOf(@"QPQTQ’") <= 2)
                    InputText = InputText.Replace(@"QPQTQ’", "");
                else
                if (InputText.IndexOf(@"QEQ.Q’") <= 2)
                    InputText = InputText.Replace(@"QEQ.Q’", "");
            }
            else
            if (InputText.IndexOf(@"('’") > -1)
            {
                if (InputText.IndexOf(@"’)") <= 2)
                    InputText = InputText.Replace(@"’)", "");
                else
                if (InputText.IndexOf("’.)") <= 2)
                    InputText = InputText.Replace("’.)", "");
            }
            else
            if (InputText.IndexOf(")’") > -1)
            {
                if (InputText.IndexOf("’(") <= 2)
                    InputText = InputText.Replace("’(", "");
            }

            InputText = InputText.Replace("’.", "");
            InputText = InputText.Replace(".’", "");
            InputText = InputText.Replace(@".""", "");
            return InputText;
        }

        /// <summary>
        /// Applies further replacements to InputText for certain acronyms. It then turns "ᵇ" and
        /// "^" into hyphens, which AcronymsSentenceMethod later splits as word breaks, and removes
        /// the fnString(113) text.
        /// </summary>
        public string MoreCleanBrackets (string strAcro)
        {
            if (strAcro.IndexOf("QCQIQ") > -1)
            {
                string strUpper = InputText.ToUpper();
                if (strUpper.IndexOf("PRO") > -1)
                {
                    InputText = InputText.Replace("PRO", "–’");
                    InputText = InputText.Replace("AB-", "CB-");
                }
            }

            if (strAcro.IndexOf(@"QAQ.Q.Q’") > -1)
            {
                string strUpper = InputText.ToUpper();
                if (strUpper.IndexOf("I.E.") > -1)
                {
                    InputText = InputText.Replace("I.E.", "N.B.");
                    InputText = InputText.Replace("„I.B.", @"„N.B.");
                }
            }

            InputText = InputText.Replace(@"ᵇ", @"-");
            InputText = InputText.Replace(@"^", @"-");
            InputText = InputText.Replace(fnString(113), string.Empty);
            return InputText;
        }

        /// <summary>
        /// Puts spaces into InputText at literal positions so that joined words are handled
        /// separately. One space goes near the first literal found, when the character two places
        /// after it is in the literal list. Another goes five characters into a second literal
        /// chosen from the acronym's first two characters. Returns the changed text.
        /// </summary>
        public string BreaksInBrackets (string strAcro)
        {
            int ii = InputText.IndexOf("QMQOQ");
            if (ii == -1)
                ii = InputText.IndexOf("QAQBQ");
            if (ii != -1)
            {
                if (ii + 2 < InputText.Length)
                {
                    if (@"QCQIQ.".IndexOf(InputText.Substring(ii + 2, 1)) > -1)
                    {
                        if (ii > 0)
                            InputText = InputText.Substring(0, ii + 1) + " " + InputText.Substring(ii + 2, InputText.Length - ii - 2);
                        else
                            InputText = InputText.Substring(0, 2) + " " + InputText.Substring(2, InputText.Length-2);
                    }
                }
            }

            int xx = @"FaFLFuFDFuBUACILAMCPCb".IndexOf("¬" + strAcro.Substring(0, 2) + "¬");
            if (xx == -1)
                ii = -1;
            else
            if (xx == 0)
                ii = InputText.IndexOf("LwLFcLVM");
            else
            if (xx == 3)
                ii = InputText.IndexOf("FuODPVMFCIF");
            else
            if (xx == 6)
                ii = InputText.IndexOf("FcSTLVMFCIF");
            else
            if (xx == 9)
                ii = InputText.IndexOf("MLAMPNOPLFcLVM");
            else
            if (xx == 12)
                ii = InputText.IndexOf("MLFCIFFILAMCC");
            if (ii > -1)
                InputText = InputText.Substring(0, ii + 5) + " " + InputText.Substring(ii + 5, InputText.Length - ii - 5);
            return InputText;
        }

        /// <summary>
        /// Returns false when InputText contains " {‘’", ends with one of the fnString endings, or
        /// starts with a listed opening such as "Also", "The ", "But ", "For " or "In ". "The World
        /// Health Organization" therefore fails. Texts shorter than a test's length are compared
        /// whole.
        /// </summary>
        public bool IsEndingOkay ()
        {
            bool blnAOkay = true;
            if (InputText.IndexOf(@" {‘’") > -1)
                blnAOkay = false;
            string strSearchMe = string.Empty;
            if (InputText.Length > 5)
                strSearchMe = InputText.Substring(InputText.Length-5, 5);
            else
                strSearchMe = string.Copy(InputText);
            // Endings are tested from longest to shortest. The five-character ending alone makes
            // the text fail and skips the other tests.
            if (strSearchMe != fnString(117))
            {
                if (InputText.Length > 4)
                    strSearchMe = InputText.Substring(InputText.Length-4, 4);
                else
                    strSearchMe = string.Copy(InputText);
                if (strSearchMe == fnString(119))
                    blnAOkay = false;
                else
                if (strSearchMe == fnString(121))
                    blnAOkay = false;
                else
                if (strSearchMe == "ference")
                    blnAOkay = false;
                else
                {
                    if (InputText.Length > 3)
                        strSearchMe = InputText.Substring(InputText.Length-3, 3);
                    else
                        strSearchMe = string.Copy(InputText);
                    if (strSearchMe == fnString(123))
                        blnAOkay = false;
                    else
                    if (strSearchMe == fnString(125))
                        blnAOkay = false;
                    else
                    {
                        if (InputText.Length > 2)
                            strSearchMe = InputText.Substring(InputText.Length-2, 2);
                        else
                            strSearchMe = string.Copy(InputText);
                        if (strSearchMe == fnString(127))
                            blnAOkay = false;
                    }
                }
            }
            else
                blnAOkay = false;

            if (InputText.Length > 5)
                strSearchMe = InputText.Substring(0, 5);
            else
                strSearchMe = string.Copy(InputText);
            if (strSearchMe == fnString(129))
                blnAOkay = false;
            else
            {
                if (InputText.Length > 4)
                    strSearchMe = InputText.Substring(0, 4);
                else
                    strSearchMe = string.Copy(InputText);
                if (strSearchMe == @"Also")
                    blnAOkay = false;
                else
                if (strSearchMe == "The ")
                    blnAOkay = false;
                else
                {
                    if (InputText.Length > 4)
                        strSearchMe = InputText.Substring(0, 4);
                    else
                        strSearchMe = string.Copy(InputText);
                    if (strSearchMe == "But ")
                        blnAOkay = false;
                    else
                    if (strSearchMe == "For ")
                        blnAOkay = false;
                    else
                    {
                        if (InputText.Length > 3)
                            strSearchMe = InputText.Substring(0, 3);
                        else
                            strSearchMe = string.Copy(InputText);
                        if (strSearchMe == "In ")
                            blnAOkay = false;
                    }
                }
            }

            return blnAOkay;
        }

        /// <summary>
        /// Returns true when the character at iFinalCharacter does not continue a word: ASCII
        /// letters, digits and "-" (45) fail, and other characters pass. "U" (85) or "s" (115) pass
        /// only when the next character, or the end of the text, is not a letter or digit, and the
        /// acronym plus that character is not in strListKnownAcros. ’ (8217) or ' (39) followed by
        /// U or s passes; followed by a letter, digit or "-" it fails. iFinalCharacter must lie
        /// inside strToSearch.
        /// </summary>
        public bool CheckNoCharacterAfter (string strToSearch, int iFinalCharacter, string strListKnownAcros = "", string strAcronym = "")
        {
            bool blnReturn = false;
            string strNoOfCharacter = strToSearch.Substring(iFinalCharacter, 1);
            int intASCII = Convert.ToInt32(Convert.ToChar(strNoOfCharacter));
            // For "NGOs " checked at the "s", the following space passes, while "NGOse" fails.
            if (intASCII == 85 | intASCII == 115)
            {
                blnReturn = true;
                strNoOfCharacter = iFinalCharacter + 1 < strToSearch.Length ? strToSearch.Substring(iFinalCharacter + 1, 1) : " ";
                TextAdjuster t = new TextAdjuster(strNoOfCharacter);
                if (t.IsCharacterUppercase())
                    blnReturn = false;
                else
                if (t.IsCharacterLowercase())
                    blnReturn = false;
                else
                if (t.IsCharacterNumeric())
                    blnReturn = false;
                if (!string.IsNullOrEmpty(strListKnownAcros))
                {
                    if (strListKnownAcros.IndexOf("¬" + strAcronym + strToSearch.Substring(iFinalCharacter, 1) + "¬") > -1)
                        blnReturn = false;
                }

                // iFinalCharacter is a value parameter, so moving it past the ending does not
                // reach the caller.
                iFinalCharacter++;
            }
            else
            if (intASCII >= 65 & intASCII <= 90)
                blnReturn = false;
            else
            if (intASCII >= 97 & intASCII <= 122)
                blnReturn = false;
            else
            if (intASCII >= 48 & intASCII <= 57)
                blnReturn = false;
            else
            if (intASCII == 45)
                blnReturn = false;
            else
            if (intASCII == 8217 | intASCII == 39)
            {
                strNoOfCharacter = iFinalCharacter + 1 < strToSearch.Length ? strToSearch.Substring(iFinalCharacter + 1, 1) : " ";
                intASCII = Convert.ToInt32(Convert.ToChar(strNoOfCharacter));
                if (intASCII == 85 | intASCII == 115)
                {
                    blnReturn = true;
                    iFinalCharacter = iFinalCharacter + 2;
                }
                else
                if (intASCII >= 65 & intASCII <= 90)
                    blnReturn = false;
                else
                if (intASCII >= 97 & intASCII <= 122)
                    blnReturn = false;
                else
                if (intASCII >= 48 & intASCII <= 57)
                    blnReturn = false;
                else
                if (intASCII == 45)
                    blnReturn = false;
                else
                    blnReturn = true;
            }
            else
                blnReturn = true;

            return blnReturn;
        }

        /// <summary>
        /// Returns false only when the character before iLocateString is a letter or digit. Empty
        /// text, position 0 and positions at or past the end return true.
        /// </summary>
        public bool CheckNoCharacterBefore (string strToSearch, int iLocateString)
        {
            bool blnReturn = true;
            if (!string.IsNullOrEmpty(strToSearch))
            {
                if (iLocateString > 0 && iLocateString < strToSearch.Length)
                {
                    string strCurrent = strToSearch.Substring(iLocateString - 1, 1);
                    TextAdjuster t = new TextAdjuster(strCurrent);
                    if (t.IsCharacterUppercase())
                        blnReturn = false;
                    else
                    if (t.IsCharacterLowercase())
                        blnReturn = false;
                    else
                    if (t.IsCharacterNumeric())
                        blnReturn = false;
                }
            }

            return blnReturn;
        }

        /// <summary>
        /// Returns false when the sentence shows the acronym in a table-like form. That is when the
        /// case-insensitive regex built from the acronym, fnString pieces, an em dash (8212) and an
        /// en dash (8211) matches. It is also when the acronym followed by fnString(130) or
        /// fnString(132) first occurs later than the acronym's own first occurrence. Otherwise it
        /// returns true.
        /// </summary>
        public bool fnLookForAcroTable (string strUpperSentence, string strUpperAcro)
        {
            Regex rgxTableAcro = new Regex(strUpperAcro + fnString(134) + Convert.ToString(Convert.ToChar(8212)) + fnString(93) + Convert.ToString(Convert.ToChar(8211)) + fnString(79), RegexOptions.IgnoreCase);
            MatchCollection mchTableAcro = rgxTableAcro.Matches(strUpperSentence);
            if (mchTableAcro.Count > 0)
                return false;
            else
            if (strUpperSentence.IndexOf(strUpperAcro + fnString(130)) > strUpperSentence.IndexOf(strUpperAcro))
                return false;
            else
            if (strUpperSentence.IndexOf(strUpperAcro + fnString(132)) > strUpperSentence.IndexOf(strUpperAcro))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Builds a pattern for an acronym and its definition. The first true flag wins, and no
        /// flag gives an empty string. With the definition in brackets: acronym, "(", definition.
        /// With the acronym in brackets: definition, "(", acronym. In comma mode, whichever comes
        /// first in the sentence, then ",*" (any number of commas), then the other. The inputs go
        /// into the pattern as they are.
        /// </summary>
        public string GetAcroPattern (string strSentence, string strAcro, string strDefined, bool blnDefBrackets, bool blnAcroBrackets, bool blnCommaToFind)
        {
            string strRegex = string.Empty;
            if (blnDefBrackets)
                strRegex = strAcro + @"\(" + strDefined + fnString(140);
            else
            if (blnAcroBrackets)
                strRegex = strDefined + @"\(" + strAcro + fnString(143);
            else
            if (blnCommaToFind)
            {
                if (strSentence.IndexOf(strAcro) < strSentence.IndexOf(strDefined))
                    strRegex = strAcro + ",*" + strDefined + @",";
                else
                    strRegex = strDefined + @",*" + strAcro + fnString(149);
            }

            return strRegex;
        }

        /// <summary>
        /// Tells whether a definition-and-acronym pair can be matched in the sentence. strDefined
        /// may hold "|"-separated alternatives, and the first alternative whose sentence checks set
        /// a flag is used. With no flag set, the last non-empty alternative is tried in comma mode.
        /// A direct acronym, "(", definition match is the fallback.
        /// </summary>
        public bool CanAcroBeFixed (string strSentence, string strAcro, string strDefined)
        {
            bool blnFound = false;
            bool blnAcroBracket = false;
            bool blnDefBracket = false;
            bool blnCommaToFind = false;
            string[] strArrayDef = strDefined.Split('|');
            string strCheckMe = string.Empty;
            for (int q = 0; q <= strArrayDef.GetUpperBound(0); q++)
            {
                if (!string.IsNullOrEmpty(strArrayDef[q]))
                {
                    strCheckMe = strArrayDef[q];
                    // The checks run in order: "(" before the acronym, "(" before the definition,
                    // then "’" after the acronym. Only the first that holds sets its flag.
                    if (strSentence.IndexOf("(" + strAcro) > -1)
                        blnDefBracket = true;
                    else
                    if (strSentence.IndexOf("(" + strCheckMe) > -1)
                        blnCommaToFind = true;
                    else
                    if (strSentence.IndexOf(strAcro + "’") > -1)
                        blnAcroBracket = true;
                    // With a bracket flag and at least three split entries, the last alternative
                    // found in the sentence replaces the current one.
                    if (blnAcroBracket || blnDefBracket)
                    {
                        if (strArrayDef.GetUpperBound(0) >= 2)
                        {
                            for (int t = 0; t <= strArrayDef.GetUpperBound(0); t++)
                            {
                                if (!string.IsNullOrEmpty(strArrayDef[t]))
                                {
                                    if (strSentence.IndexOf(strArrayDef[t]) > -1)
                                        strCheckMe = string.Copy(strArrayDef[t]);
                                }
                            }
                        }
                    }

                    if (blnDefBracket || blnCommaToFind || blnAcroBracket)
                    {
                        break;
                    }
                }
            }

            if (!blnDefBracket & !blnCommaToFind & !blnAcroBracket)
                blnCommaToFind = true;
            string strPattern = GetAcroPattern(strSentence, strAcro, strCheckMe, blnCommaToFind, blnDefBracket, blnAcroBracket);
            Regex rgxCheckSentence = new Regex(strPattern, RegexOptions.IgnoreCase);
            MatchCollection mchSentence = rgxCheckSentence.Matches(strSentence);
            if (mchSentence.Count > 0)
                blnFound = true;
            if (!blnFound)
            {
                rgxCheckSentence = new Regex(strAcro + @"\(" + strCheckMe, RegexOptions.IgnoreCase);
                mchSentence = rgxCheckSentence.Matches(strSentence);
                if (mchSentence.Count > 0)
                    blnFound = true;
            }

            return blnFound;
        }

        /// <summary>
        /// Looks for the exact pair in the sentence and returns the matched text through
        /// strMatchFound. strDefined is escaped first; the flag pattern is tried, then fixed
        /// bracket forms. A match is rejected if it is too long without a comma, if a letter other
        /// than s/S is joined to the acronym, or if a possessive acronym is listed in
        /// strDefinedAcros. Surviving matches are extended to include balancing quotes, and in
        /// comma mode they are cut after a comma near the end.
        /// </summary>
        public bool IsThereAnExactMatch (ILoggerService logger, string strSentence, string strAcro, string strDefined, bool blnDefBrackets, bool blnAcroBrackets, bool blnCommaToFind, string strDefinedAcros, ref string strMatchFound)
        {
            bool blnFound = false;
            bool blnAcroBracket = false;
            TextAdjuster t = new TextAdjuster(strDefined);
            strDefined = t.MakeSafeForRegex();
            string strPattern = GetAcroPattern(strSentence, strAcro, strDefined, blnDefBrackets, blnAcroBrackets, blnCommaToFind);
            try
            {
                Regex rgxCheckSentence = new Regex(strPattern, RegexOptions.IgnoreCase);
                MatchCollection mchSentence = rgxCheckSentence.Matches(strSentence);
                foreach (Match mch in mchSentence)
                {
                    // Only in acronym-bracket mode with several matches does the loop go on: a
                    // match without "(" plus acronym is discarded and the next one is examined. In
                    // every other case the first match decides.
                    bool blnForEachWorkAround = false;
                    blnFound = true;
                    strMatchFound = mch.Value.ToString();
                    // A match where "’" sits right before the acronym does not count.
                    if (blnAcroBrackets)
                    {
                        if (strMatchFound.IndexOf("’" + strAcro) > -1)
                            blnFound = false;
                        else
                        {
                            blnAcroBracket = true;
                            if (mchSentence.Count > 1)
                            {
                                Regex rgxCheckMatchFound = new Regex(@"\(" + strAcro, RegexOptions.IgnoreCase);
                                MatchCollection mchSentence2 = rgxCheckMatchFound.Matches(strMatchFound);
                                if (mchSentence2.Count == 0)
                                {
                                    blnFound = false;
                                    blnForEachWorkAround = true;
                                    strMatchFound = string.Empty;
                                }
                            }
                        }
                    }

                    if (!blnForEachWorkAround)
                    {
                        break;
                    }
                }
            }
            catch (ArgumentException)
            {
                // An invalid pattern is logged and recorded in blnHitError, and the fallbacks
                // below still run.
                string strMessage = @"Catch with IsThereAnExactMatch";
                strMessage = strMessage + @" with return = ";
                strMessage = strMessage + @" with strPattern = " + strPattern;
                logger.LogDebug(strMessage);
                blnHitError = true;
            }

            if (!blnFound)
            {
                // The fallbacks are tried in order: acronym, then "(" and definition; "(",
                // acronym, "), ", definition; "(", definition, "), ", acronym. The last is skipped
                // when the definition starts with PerfectIt_Helper.Number() and the sentence
                // mentions "first occurrence".
                Regex rgxCheckSentence = new Regex(strAcro + @"\(" + strDefined, RegexOptions.IgnoreCase);
                MatchCollection mchSentence = rgxCheckSentence.Matches(strSentence);
                if (mchSentence.Count > 0)
                {
                    foreach (Match mch in mchSentence)
                    {
                        blnFound = true;
                        strMatchFound = mch.Value.ToString();
                        break;
                    }
                }
                else
                {
                    rgxCheckSentence = new Regex(@"\(" + strAcro + @"\), " + strDefined, RegexOptions.IgnoreCase);
                    mchSentence = rgxCheckSentence.Matches(strSentence);
                    if (mchSentence.Count > 0)
                    {
                        foreach (Match mch in mchSentence)
                        {
                            blnFound = true;
                            strMatchFound = mch.Value.ToString();
                            break;
                        }
                    }
                    else
                    {
                        rgxCheckSentence = new Regex(@"\(" + strDefined + @"\), " + strAcro, RegexOptions.IgnoreCase);
                        mchSentence = rgxCheckSentence.Matches(strSentence);
                        if (mchSentence.Count > 0)
                        {
                            bool blnAcroCheck = false;
                            if (strDefined.ToLower().IndexOf(PerfectIt_Helper.Number()) == 0)
                            {
                                if (strSentence.ToLower().IndexOf(@"first occurrence") > -1)
                                    blnAcroCheck = true;
                            }

                            if (!blnAcroCheck)
                            {
                                foreach (Match mch in mchSentence)
                                {
                                    blnFound = true;
                                    strMatchFound = mch.Value.ToString();
                                    break;
                                }
                            }
                        }
                    }

                    // A fallback match that is directly followed by a full stop in the sentence
                    // takes the stop with it.
                    if (!string.IsNullOrEmpty(strMatchFound))
                    {
                        if (strSentence.IndexOf(strMatchFound + PerfectIt_Helper.Period()) > -1)
                            strMatchFound = strMatchFound + ".";
                    }
                }
            }

            if (blnFound)
            {
                // A match longer than the acronym plus the definition plus 15 characters is
                // rejected unless it contains a comma or the literal tested here. With a 3-letter
                // acronym and a 25-letter definition, anything over 43 characters fails this test.
                if (strMatchFound.Length > strAcro.Length + strDefined.Length + 15)
                {
                    if (strMatchFound.IndexOf("QPQTQ") == -1)
                    {
                        if (strMatchFound.IndexOf(PerfectIt_Helper.Comma()) == -1)
                        {
                            blnFound = false;
                            strMatchFound = string.Empty;
                        }
                    }
                }

                if (blnFound)
                {
                    // When the acronym comes first and is followed inside the match by an ASCII
                    // letter, the hit is part of a longer word and is rejected. "s" and "S" (115,
                    // 83) are allowed.
                    int possmatch = strMatchFound.IndexOf(strAcro);
                    if (possmatch < strMatchFound.IndexOf(strDefined))
                    {
                        if (possmatch + strAcro.Length < strMatchFound.Length)
                        {
                            int intASCIIAfterOneAgain = 0;
                            intASCIIAfterOneAgain = Convert.ToInt32(Convert.ToChar(strMatchFound.Substring(possmatch + strAcro.Length, 1)));
                            if (intASCIIAfterOneAgain == 115 | intASCIIAfterOneAgain == 83)
                            {
                            }
                            else
                            if (intASCIIAfterOneAgain >= 65 & intASCIIAfterOneAgain <= 90)
                            {
                                blnFound = false;
                                strMatchFound = string.Empty;
                            }
                            else
                            if (intASCIIAfterOneAgain >= 97 & intASCIIAfterOneAgain <= 122)
                            {
                                blnFound = false;
                                strMatchFound = string.Empty;
                            }
                        }
                    }
                }
            }

            if (blnFound)
            {
                // In acronym-bracket mode, the final match must contain "(" directly before the
                // acronym.
                if (blnAcroBracket)
                {
                    Regex rgxCheckMatchFound = new Regex(@"\(" + strAcro, RegexOptions.IgnoreCase);
                    MatchCollection mchSentence2 = rgxCheckMatchFound.Matches(strMatchFound);
                    if (mchSentence2.Count == 0)
                    {
                        blnFound = false;
                        strMatchFound = string.Empty;
                    }
                }

                // A possessive hit is rejected when "¬acronym’s¬" is listed in strDefinedAcros.
                if (strMatchFound.IndexOf(strAcro + PerfectIt_Helper.ApostropheS()) > -1)
                {
                    if (strDefinedAcros.IndexOf("¬" + strAcro + "’s¬") > -1)
                    {
                        blnFound = false;
                        strMatchFound = string.Empty;
                    }
                }

                if (blnFound)
                {
                    string strOnlyLookAtQuotes = string.Copy(strMatchFound);
                    // Balances the quotes around the match for ‘’ (8216/8217), “” (8220/8221) and
                    // [] (91/93), only when the match contains the definition. With only a closing
                    // mark in the match, the character before the match is prepended when it is
                    // the opening mark or the straight quote (39 or 34). With only an opening
                    // mark, the character at IndexOf + Length + 1 is appended under the same test.
                    for (int y = 1; y <= 3; y++)
                    {
                        int intGood = 0;
                        int intBad = 0;
                        int intASCIIAfter = 0;
                        switch (y)
                        {
                            case 1:
                            {
                                intGood = 8216;
                                intBad = 8217;
                                intASCIIAfter = 39;
                                break;
                            }

                            case 2:
                            {
                                intGood = 8220;
                                intBad = 8221;
                                intASCIIAfter = 34;
                                break;
                            }

                            case 3:
                            {
                                intGood = 91;
                                intBad = 93;
                                intASCIIAfter = 0;
                                break;
                            }
                        }

                        if (strOnlyLookAtQuotes.IndexOf(Convert.ToString(Convert.ToChar(intBad))) > -1)
                        {
                            if (strOnlyLookAtQuotes.IndexOf(Convert.ToString(Convert.ToChar(intGood))) == -1)
                            {
                                if (strOnlyLookAtQuotes.IndexOf(strDefined) > -1)
                                {
                                    int possmatch = strSentence.IndexOf(strMatchFound) - 1;
                                    if (possmatch >= 0)
                                    {
                                        int intASCIIBefore = Convert.ToInt32(Convert.ToChar(strSentence.Substring(possmatch, 1)));
                                        if (intASCIIBefore == intASCIIAfter | intASCIIBefore == intGood)
                                            strMatchFound = strSentence.Substring(possmatch, 1) + strMatchFound;
                                    }
                                }
                            }
                        }
                        else
                        if (strOnlyLookAtQuotes.IndexOf(Convert.ToString(Convert.ToChar(intGood))) > -1)
                        {
                            if (strOnlyLookAtQuotes.IndexOf(Convert.ToString(Convert.ToChar(intBad))) == -1)
                            {
                                if (strOnlyLookAtQuotes.IndexOf(strDefined) > -1)
                                {
                                    int possmatch = strSentence.IndexOf(strMatchFound) + strMatchFound.Length + 1;
                                    if (possmatch < strSentence.Length)
                                    {
                                        int intASCIIAfterAgain = Convert.ToInt32(Convert.ToChar(strSentence.Substring(possmatch, 1)));
                                        if (intASCIIAfterAgain == intASCIIAfter | intASCIIAfterAgain == intGood)
                                            strMatchFound = strMatchFound + strSentence.Substring(possmatch, 1);
                                    }
                                }
                            }
                        }
                    }
                }

                // In comma mode, a comma that is not the last character but lies within the last
                // four ends the match. A 20-character match whose last comma is at 17 becomes its
                // first 18 characters.
                if (blnFound & blnCommaToFind)
                {
                    int possmatch1 = strMatchFound.LastIndexOf(PerfectIt_Helper.Comma());
                    if (possmatch1 < strMatchFound.Length-1 & possmatch1 > strMatchFound.Length - 5)
                        strMatchFound = strMatchFound.Substring(0, possmatch1 + 1);
                }
            }

            return blnFound;
        }

        /// <summary>
        /// Returns true only when the first occurrence of the acronym sits in a comma-separated run
        /// of capitals without spaces. That means a comma and two capitals right after it, and a
        /// capital and a comma right before it. In "ABC,NGO,DEF" the "NGO" gives true, while "ABC,
        /// NGO, DEF" gives false.
        /// </summary>
        public bool AcronymWithinCaps (string strFoundMatch, string strFullSentenceExpanded)
        {
            bool blnFound = true;
            bool blnFound2 = true;
            if (strFullSentenceExpanded.IndexOf(strFoundMatch) + strFoundMatch.Length < strFullSentenceExpanded.Length - 1)
            {
                string strMatch = strFullSentenceExpanded.Substring(strFullSentenceExpanded.IndexOf(strFoundMatch) + strFoundMatch.Length, 1);
                if (strMatch == PerfectIt_Helper.Comma())
                {
                    try
                    {
                        strMatch = strFullSentenceExpanded.Substring(strFullSentenceExpanded.IndexOf(strFoundMatch) + strFoundMatch.Length + 1, 1);
                        int asci = Convert.ToInt32(Convert.ToChar(strMatch));
                        if (asci >= 65 & asci <= 90)
                        {
                            if (strFullSentenceExpanded.Length > strFullSentenceExpanded.IndexOf(strFoundMatch) + strFoundMatch.Length + 2)
                            {
                                strMatch = strFullSentenceExpanded.Substring(strFullSentenceExpanded.IndexOf(strFoundMatch) + strFoundMatch.Length + 2, 1);
                                asci = Convert.ToInt32(Convert.ToChar(strMatch));
                                if (asci >= 65 & asci <= 90)
                                    blnFound2 = false;
                            }
                        }
                    }
                    catch (NullReferenceException)
                    {
                    }
                }
            }

            if (!blnFound2)
            {
                if (strFullSentenceExpanded.IndexOf(strFoundMatch) > 1)
                {
                    string strMatch = strFullSentenceExpanded.Substring(strFullSentenceExpanded.IndexOf(strFoundMatch) - 1, 1);
                    if (strMatch == PerfectIt_Helper.Comma())
                    {
                        strMatch = strFullSentenceExpanded.Substring(strFullSentenceExpanded.IndexOf(strFoundMatch) - 2, 1);
                        int asci = Convert.ToInt32(Convert.ToChar(strMatch));
                        if (asci >= 65 & asci <= 90)
                            blnFound = false;
                    }
                }
            }

            if (!blnFound)
            {
                if (!blnFound2)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Copies an old result's abbreviation (column 2) and definition (column 3) into the new
        /// result. It then checks every other row up to, but not including, the last; each one
        /// whose column 1 contains this row's column 1 is added to InternalPhrases, upper-cased and
        /// followed by PerfectIt_Helper.Slash().
        /// </summary>
        protected void WrapOldResultInternalPhrases(ITextResult newResult, Test oldResult, int oldArrayIndex)
        {
            newResult.AbbreviationText = oldResult.arrResultsString[oldArrayIndex, 2];
            newResult.DefinitionText = oldResult.arrResultsString[oldArrayIndex, 3];
            for (var y = 0; y < oldResult.arrResultsString.GetUpperBound(0); y++)
            {
                if (y == oldArrayIndex)
                    continue;
                // "?." turns a null column 1 into a null int?, and comparing null with -1 gives
                // false, so empty rows are skipped.
                if (oldResult.arrResultsString[y, 1]?.IndexOf(oldResult.arrResultsString[oldArrayIndex, 1]) > -1)
                {
                    newResult.InternalPhrases = newResult.InternalPhrases + oldResult.arrResultsString[y, 1].ToUpper() + PerfectIt_Helper.Slash();
                }
            }
        }
    }
}
