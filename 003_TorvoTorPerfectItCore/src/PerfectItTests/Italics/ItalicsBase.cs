/*
 * Finds listed terms in the input and records which forms occur and how often, for the Italics and
 * Superscript tests. GetInitialList rebuilds oStyle.FindReplace from oStyle.Settings, first
 * filling Settings with built-in defaults when no list exists. It turns each term into a regex
 * fragment, runs one combined case-insensitive regex over InputText and credits each match to one
 * row. The returned arrays and the string of found forms are the stored results. WrapOldResult
 * later reads arrInt column 3 back as FixCode, which the Italics and Superscript subclasses turn
 * into button labels.
 */
using System;
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Configuration;
using System.Text.RegularExpressions;
using System.Resources;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Italics
{
    public class ItalicsBase : PerfectItTest
    {
        /// <summary>
        /// GetInitialList calls this with count 0, a topValue and proportionOfBar 50 to start, then
        /// with count 1 per regex match. It calls it with countDirect 50 when there is nothing to
        /// report.
        /// </summary>
        public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
        public event ProgressUpdateHandler OnProgressUpdated;
        /// <summary>
        /// Must be set before GetInitialList, which reads BespokeExists and Settings and overwrites
        /// FindReplace (and, with defaults, Settings).
        /// </summary>
        public StyleResults oStyle;

        public ItalicsBase(TestTypes testType)
            : base(testType)
        {
        }

        public override bool ShouldGenerateStyleSettings
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The arrString rows hold [0] the form found, [1] field 1 of the row's term, [2] the
        /// comment. The arrInt rows hold [0] hits, [1] cleared with [0] when a row is dropped, [2]
        /// 1 when the row's case flag is true, [3] the fix code. TestType, not the last parameter,
        /// chooses italics or superscript handling.
        /// </summary>
        public string GetInitialList(ref string[,] arrString, ref int[,] arrInt, int intTestType = 1)
        {
            string strOut = string.Empty;
            // When true, each term looks up its comment, case flag and fix code in FindReplace.
            // Superscript defaults turn this on.
            bool blnReverse = oStyle.BespokeExists;
            bool blSwapOut = false;

            // With no find/replace list, the built-in list from resources is used. blSwapOut makes
            // sure FindReplace is set back to null at the end, so the next call again builds the
            // defaults instead of treating them as a style-sheet list.
            if (oStyle.FindReplace == null)
            {
                blSwapOut = true;
                string strDefaults = string.Empty;

                if (TestType == TestTypes.Italics)
                    strDefaults = Resources.strItalics;
                else if (TestType == TestTypes.Superscript)
                {
                    blnReverse = true;
                    strDefaults = Resources.strSuperscript;
                }

                string[] arrPipe = strDefaults.Split('|');
                oStyle.Settings = new string[arrPipe.Length, 3];

                for (int i = 0; i <= arrPipe.GetUpperBound(0); i++)
                {
                    oStyle.Settings[i, 0] = string.Copy(arrPipe[i]);

                    if (TestType == TestTypes.Italics)
                        oStyle.Settings[i, 1] = Resources.cmdMakeItalicized;
                    else if (TestType == TestTypes.Superscript)
                    {
                        // For superscript defaults, an entry with "^" or written all in lower case
                        // is marked Superscript; any entry with a capital is marked Subscript. For
                        // example, "m^2" is marked Superscript and "CO2" Subscript.
                        if (oStyle.Settings[i, 0].IndexOf("^") > -1)
                            oStyle.Settings[i, 1] = Convert.ToString(Convert.ToInt32(SuperscriptPreferences.Superscript));
                        else if (oStyle.Settings[i, 0].ToLower() == oStyle.Settings[i, 0])
                            oStyle.Settings[i, 1] = Convert.ToString(Convert.ToInt32(SuperscriptPreferences.Superscript));
                        else
                            oStyle.Settings[i, 1] = Convert.ToString(Convert.ToInt32(SuperscriptPreferences.Subscript));
                    }
                }
            }

            // Rebuilt with five columns: [0] term, [2] comment, [4] the Settings command. Rows
            // with no term, or with the command cmdLeaveIgnored, keep every column null.
            oStyle.FindReplace = new string[oStyle.Settings.GetUpperBound(0) + 1, 5];

            for (int i = 0; i <= oStyle.Settings.GetUpperBound(0); i++)
            {
                if (!string.IsNullOrEmpty(oStyle.Settings[i, 0]))
                {
                    if (oStyle.Settings[i, 1] != Resources.cmdLeaveIgnored)
                    {
                        oStyle.FindReplace[i, 0] = oStyle.Settings[i, 0];
                        oStyle.FindReplace[i, 2] = oStyle.Settings[i, 2];
                        oStyle.FindReplace[i, 4] = oStyle.Settings[i, 1];
                    }
                }
            }

            string strMiddle = string.Empty;

            // Each row, including null ones, adds its term twice around strRareCharacterLStart and
            // strRareCharacterLEnd.
            for (int i = 0; i <= oStyle.FindReplace.GetUpperBound(0); i++)
            {
                strMiddle = strMiddle + oStyle.FindReplace[i, 0] + Resources.strRareCharacterLStart + oStyle.FindReplace[i, 0] + Resources.strRareCharacterLEnd;
            }

            // The final character is cut before splitting on '¦'; the resulting fields are read
            // four at a time below.
            strMiddle = strMiddle.Substring(0, strMiddle.Length - 1);

            string[] arrPipes = new string[1];
            arrPipes = strMiddle.Split('¦');
            string[,] arrStartList = new string[(arrPipes.Length / 3) + 1, 6];
            string[] arrWords = new string[(arrPipes.Length / 3) + 1];
            string[] arrTidiedList = new string[arrStartList.Length];
            string[,] arrString2 = new string[arrStartList.Length, 3];
            int[,] arrResults = new int[arrStartList.Length, 5];

            int intLastBlank = 0;

            // An empty last field is left out of the loop.
            if (string.IsNullOrEmpty(arrPipes[arrPipes.Length - 1]))
                intLastBlank = 1;

            int intCount = 0;
            int intMod = 0;

            // Fields are read in groups of four. Field 0 is the term, which also becomes a regex
            // fragment in arrTidiedList. Fields 0–2 go lowercased into arrStartList columns 0–2,
            // except that field 1 keeps its case when the row's case flag is true. Field 3 is
            // stored only when it is non-empty.
            for (int i = 0; i < arrPipes.Length - intLastBlank; i++)
            {
                intMod = i % 4;

                if (intMod == 0)
                {
                    // A term equal to the previous group's term gets no fragment, so consecutive
                    // duplicates are searched once; arrStartList still records the row.
                    if (i > 0)
                    {
                        if (i != 3)
                        {
                            if (arrPipes[i - 4] != arrPipes[i])
                                arrTidiedList[intCount] = string.Copy(arrPipes[i]);
                        }
                    }
                    else
                        arrTidiedList[intCount] = string.Copy(arrPipes[i]);

                    if (!string.IsNullOrEmpty(arrTidiedList[intCount]))
                    {
                        TextAdjuster oCA = new TextAdjuster(arrTidiedList[intCount]);
                        // The term is first made regex-safe.
                        arrTidiedList[intCount] = oCA.MakeSafeForRegex(false);
                        // If the fragment has no strRareCharacterR yet, its opening single quotes
                        // are replaced with it, or, when there are none, its closing ones. Only
                        // one kind is replaced.
                        string strSmartQ = Resources.strRareCharacterR;
                        if (arrTidiedList[intCount].IndexOf(strSmartQ) == -1) 
                        {
                            if (arrTidiedList[intCount].IndexOf(Resources.strSingleQuoteOpen) > -1)
                                arrTidiedList[intCount] = arrTidiedList[intCount].Replace(Resources.strSingleQuoteOpen, strSmartQ); 
                            else if (arrTidiedList[intCount].IndexOf(Resources.strSingleQuoteClose) > -1)
                                arrTidiedList[intCount] = arrTidiedList[intCount].Replace(Resources.strSingleQuoteClose, strSmartQ); 
                        }
                        // strS is the fragment without strRegexBoundaryMatch. It is used for the
                        // accent test and for arrWords.
                        string strS = arrTidiedList[intCount].Replace(Resources.strRegexBoundaryMatch, string.Empty); 
                        oCA = new TextAdjuster(strS);

                        // An accented term not listed in strRareCharactersList1 gets a fragment
                        // built by CombineAccentsForRegex from the accented and plain forms.
                        // arrWords keeps strRareCharacterL plus the plain form, so matches can be
                        // traced back to this row.
                        if (oCA.TestForAccents())
                        {
                            if (Resources.strRareCharactersList1.IndexOf(Resources.strRareCharacterL + strS +
                                Resources.strRareCharacterL) == -1)
                            {
                                strS = oCA.RemoveAccents();
                                arrTidiedList[intCount] = oCA.CombineAccentsForRegex(
                                    arrTidiedList[intCount], strS);
                                arrWords[intCount] = Resources.strRareCharacterL + strS;
                            }
                        }
                        // A fragment containing strRareCharactersListQuotedForRegex has its
                        // boundary replaced by strRareCharactersListRegex, and gets an arrWords
                        // entry if it has none.
                        if (arrTidiedList[intCount].IndexOf(Resources.strRareCharactersListQuotedForRegex) > -1)
                        {
                            arrTidiedList[intCount] = arrTidiedList[intCount].Replace(Resources.strRegexBoundaryMatch,
                                Resources.strRareCharactersListRegex);
                            if (string.IsNullOrEmpty(arrWords[intCount]))
                                arrWords[intCount] = Resources.strRareCharacterL + strS;
                        }

                        // A fragment ending in an English letter, or in a digit for superscript,
                        // gets strRareCharacterT appended; other endings get nothing.
                        string strRx = arrTidiedList[intCount].Substring(arrTidiedList[intCount].Length - 1, 1);
                        oCA.strStartText = strRx;

                        if (oCA.IsCharacterALetterInEnglish())
                            arrTidiedList[intCount] = arrTidiedList[intCount] + Resources.strRareCharacterT;
                        else if (TestType == TestTypes.Superscript)
                        {
                            if (oCA.IsCharacterNumeric())
                                arrTidiedList[intCount] = arrTidiedList[intCount] + Resources.strRareCharacterT;
                        }
                    }

                    // With blnReverse, the fragment is taken back toward the plain term:
                    // strRareCharacterT is removed, the boundary swapped, and strRareCharacterR
                    // turned back into an opening quote. The result is compared with every
                    // FindReplace term.
                    if (blnReverse)
                    {
                        if (!string.IsNullOrEmpty(arrTidiedList[intCount]))
                        {
                            string strI = arrTidiedList[intCount].Replace(Resources.strRareCharacterT, string.Empty); 
                            strI = strI.Replace(Resources.strRegexBoundaryMatch,
                                    Resources.strRegexBoundaryReplace);
                            string strFix = Resources.strRareCharacterR;
                            bool blnFound = false;
                            if (strI.IndexOf(strFix) > -1)
                            {
                                strI = strI.Replace(strFix, Resources.strSingleQuoteOpen);
                                blnFound = true;
                            }

                            // A term matches on equal text, on its closing-quote variant, on
                            // containing the arrWords form, or with a strRareCharacterL2 prefix.
                            // An accented or listed term without quotes matches the row with the
                            // same index. Each matching row copies its columns 2–4, so a later
                            // match overwrites an earlier one.
                            for (int j = 0; j <= oStyle.FindReplace.GetUpperBound(0); j++)
                            {
                                bool blnIn = false;
                                if (strI == oStyle.FindReplace[j, 0])
                                    blnIn = true;
                                else if (blnFound)
                                {
                                    if (strI.Replace(Resources.strSingleQuoteOpen, Resources.strSingleQuoteClose) == 
                                            oStyle.FindReplace[j, 0])
                                        blnIn = true;
                                    else if (!string.IsNullOrEmpty(arrWords[intCount]))
                                    {
                                        if (strI.IndexOf(arrWords[intCount].Replace
                                            (Resources.strRareCharacterLMatch, 
                                            Resources.strSingleQuoteOpen)) > -1)
                                            blnIn = true;
                                    }
                                }
                                else if (strI == Resources.strRareCharacterL2 + oStyle.FindReplace[j, 0])
                                    blnIn = true;
                                else if (!string.IsNullOrEmpty(arrWords[intCount]))
                                {
                                    if (intCount == j)
                                        blnIn = true;
                                }

                                if (blnIn)
                                {
                                    // A non-empty field 3, read later in this group, overwrites
                                    // the comment copied into column 3 here.
                                    if (!string.IsNullOrEmpty(oStyle.FindReplace[j, 2]))
                                        arrStartList[intCount, 3] = string.Copy(oStyle.FindReplace[j, 2]);

                                    if (!string.IsNullOrEmpty(oStyle.FindReplace[j, 3]))
                                        arrStartList[intCount, 4] = string.Copy(oStyle.FindReplace[j, 3]);

                                    if (!string.IsNullOrEmpty(oStyle.FindReplace[j, 4]))
                                        arrStartList[intCount, 5] = string.Copy(oStyle.FindReplace[j, 4]);
                                }
                            }
                        }
                    }


                    // intCount advances only at field 0, so fields 1–3 of the group use intCount −
                    // 1.
                    intCount += 1;
                }

                if (intMod == 3)
                {
                    if (!string.IsNullOrEmpty(arrPipes[i]))
                        arrStartList[intCount - 1, intMod] = string.Copy(arrPipes[i]);
                }
                else if ((intMod == 1) && (!string.IsNullOrEmpty(arrStartList[intCount - 1, 4])))
                {
                    if (Convert.ToBoolean(arrStartList[intCount - 1, 4]))
                        arrStartList[intCount - 1, intMod] = string.Copy(arrPipes[i]);
                    else
                        arrStartList[intCount - 1, intMod] = arrPipes[i].ToLower();
                }
                else
                    arrStartList[intCount - 1, intMod] = arrPipes[i].ToLower();
            }

            // The fragments are sorted by ArrayAdjuster and joined by fnBigPattern, with strSpc in
            // front.
            ArrayAdjuster oAA = new ArrayAdjuster(arrTidiedList);
            arrTidiedList = oAA.SortItRevOneD();
            string strQuickList = string.Empty;
            string strList = Resources.strSpc;
            strList = strList + oAA.fnBigPattern(false);

            // Only a combined pattern longer than six characters is searched; otherwise no
            // matching runs and strOut stays empty.
            if (strList.Length > 6)
            {
                // The last character is replaced by strRareCharacterG before compiling, and the
                // regex ignores case.
                strList = strList.Substring(0, strList.Length - 1) + Resources.strRareCharacterG;
                Regex RA = new Regex(strList, RegexOptions.IgnoreCase);
                MatchCollection matches = RA.Matches(InputText);
                string strV = string.Empty;
                bool blnFound = false;
                string strHold = string.Empty;
                int intC = 0;
                // This uses integer division. A 200,000-character input and a 1,500-character
                // pattern give 200 × 15 / 10 = 300. Text under 1,000 characters or a pattern under
                // 100 characters gives 0.
                int intProgress = InputText.Length / 1000 * (strList.Length / 100);
                intProgress = intProgress / 10;
                if (OnProgressUpdated != null)
                    OnProgressUpdated(0, intProgress, 50);
                foreach (Match myMatch in matches)
                {
                    if (OnProgressUpdated != null)
                        OnProgressUpdated(1);
                    strV = myMatch.Value.ToString();
                    // Each match is lowercased and prefixed with strRareCharacterL, the same form
                    // as arrStartList column 2 and arrWords.
                    strQuickList = Resources.strRareCharacterL + strV.ToLower();

                    bool blnSQ = false;
                    bool blnDQ = false;
                    // An opening quote takes precedence, so a match with both kinds is treated as
                    // having only opening quotes.
                    if (strQuickList.IndexOf(Resources.strSingleQuoteOpen) > -1)
                        blnSQ = true;
                    else if (strQuickList.IndexOf(Resources.strSingleQuoteClose) > -1)
                        blnDQ = true;

                    blnFound = false;

                    for (int i = 0; i < arrStartList.GetLength(0) - 1; i++)
                    {
                        if (!string.IsNullOrEmpty(arrStartList[i, 0]))
                        {
                            bool blnMatch = false;
                            // A row matches on exact equality with its column 2. When the match
                            // has a quote, column 2 with its quote switched to the match's kind
                            // may appear inside it. Otherwise the arrWords form of an accented or
                            // listed term is used.
                            if (strQuickList == arrStartList[i, 2])
                                blnMatch = true;
                            else if (blnSQ)
                            {
                                if (strQuickList.IndexOf(arrStartList[i, 2].Replace(Resources.strSingleQuoteClose,
                                    Resources.strSingleQuoteOpen)) > -1)
                                    blnMatch = true;
                                else if (!string.IsNullOrEmpty(arrWords[i]))
                                {
                                    if (strQuickList.IndexOf(arrWords[i].Replace(Resources.strRareCharacterLMatch,
                                        Resources.strSingleQuoteOpen)) > -1)
                                        blnMatch = true;
                                }
                            }
                            else if (blnDQ)
                            {
                                if (strQuickList.IndexOf(arrStartList[i, 2].Replace(Resources.strSingleQuoteOpen,
                                    Resources.strSingleQuoteClose)) > -1)
                                    blnMatch = true;
                                else if (!string.IsNullOrEmpty(arrWords[i]))
                                {
                                    if (strQuickList.IndexOf(arrWords[i].Replace(Resources.strRareCharacterLMatch,
                                        Resources.strSingleQuoteClose)) > -1)
                                        blnMatch = true;
                                }
                            }
                            else if (!string.IsNullOrEmpty(arrWords[i]))
                            {
                                if (strQuickList == arrWords[i])
                                    blnMatch = true;
                            }

                            if (blnMatch)
                            {
                                // An inexact match is kept only if no later row matches exactly or
                                // with the quote swapped. If a later row does, it takes the hit
                                // when the outer loop reaches it. The hit is accepted when the
                                // scan reaches the second-to-last row.
                                if (strQuickList != arrStartList[i, 2])
                                {
                                    for (int jj = i + 1; jj < arrStartList.GetLength(0) - 1; jj++)
                                    {
                                        if (!string.IsNullOrEmpty(arrStartList[jj, 0]))
                                        {
                                            if (strQuickList == arrStartList[jj, 2])
                                            {
                                                blnFound = false;
                                                break;
                                            }
                                            else if (blnSQ)
                                            {
                                                if (strQuickList == arrStartList[jj, 2].Replace(Resources.strSingleQuoteClose,
                                                Resources.strSingleQuoteOpen))
                                                {
                                                    blnFound = false;
                                                    break;
                                                }

                                            }
                                            else if (blnDQ)
                                            {
                                                if (strQuickList == arrStartList[jj, 2].Replace(Resources.strSingleQuoteOpen,
                                                Resources.strSingleQuoteClose))
                                                {
                                                    blnFound = false;
                                                    break;
                                                }

                                            }

                                        }
                                        if (jj == arrStartList.GetLength(0) - 2)
                                            blnFound = true;
                                    }
                                }
                                else
                                    blnFound = true;


                                if (blnFound)
                                {
                                    // A match starting with strFATHA that is one character long,
                                    // or has a quote second, is stored exactly as found.
                                    if (strV.Substring(0, 1) == Resources.strFATHA)
                                    {
                                        if (strV.Length == 1)
                                            arrString2[i, 0] = string.Copy(strV);
                                        else if ((strV.Substring(1, 1) == Resources.strSingleQuoteClose) | (strV.Substring(1, 1) ==
                                          Resources.strSingleQuoteOpen))
                                            arrString2[i, 0] = string.Copy(strV);
                                        else
                                        {
                                            // Italics forms are stored lowercase. Superscript
                                            // keeps the first form recorded for the row: the
                                            // Settings entry with the same lowercase spelling,
                                            // otherwise the match as written.
                                            if (TestType == TestTypes.Italics)
                                                arrString2[i, 0] = strV.ToLower();
                                            else if (TestType == TestTypes.Superscript)
                                            {
                                                if (string.IsNullOrEmpty(arrString2[i, 0]))
                                                {
                                                    bool blnMatched = false;
                                                    string strLower = strV.ToLower();
                                                    for (int j = 0; j <= oStyle.Settings.GetUpperBound(0); j++)
                                                    {
                                                        if (oStyle.Settings[j, 0] != null && oStyle.Settings[j, 0].ToLower() == strLower)
                                                        {
                                                            arrString2[i, 0] = string.Copy(oStyle.Settings[j, 0]);
                                                            blnMatched = true;
                                                            break;
                                                        }
                                                    }
                                                    if (!blnMatched)
                                                        arrString2[i, 0] = string.Copy(strV);
                                                }

                                            }

                                        }
                                    }
                                    else
                                    {
                                        if (TestType == TestTypes.Italics)
                                            arrString2[i, 0] = strV.ToLower();
                                        else if (TestType == TestTypes.Superscript)
                                        {
                                            if (string.IsNullOrEmpty(arrString2[i, 0]))
                                            {
                                                bool blnMatched = false;
                                                string strLower = strV.ToLower();
                                                for (int j = 0; j <= oStyle.Settings.GetUpperBound(0); j++)
                                                {
                                                    if (oStyle.Settings[j, 0] != null && oStyle.Settings[j, 0].ToLower() == strLower)
                                                    {
                                                        arrString2[i, 0] = string.Copy(oStyle.Settings[j, 0]);
                                                        blnMatched = true;
                                                        break;
                                                    }
                                                }
                                                if (!blnMatched)
                                                    arrString2[i, 0] = string.Copy(strV);
                                            }

                                        }

                                    }
                                    // Column 1 holds field 1 and column 2 the comment. The case
                                    // flag becomes arrResults column 2.
                                    arrString2[i, 1] = string.Copy(arrStartList[i, 1]);

                                    if (!string.IsNullOrEmpty(arrStartList[i, 3]))
                                        arrString2[i, 2] = string.Copy(arrStartList[i, 3]);

                                    if (!string.IsNullOrEmpty(arrStartList[i, 4]))
                                    {
                                        if (Convert.ToBoolean(arrStartList[i, 4]))
                                            arrResults[i, 2] = 1;
                                    }

                                    if (!string.IsNullOrEmpty(arrStartList[i, 5]))
                                    {
                                        // The fix code is the FindReplace column 4 command, parsed
                                        // as an integer; Convert.ToInt32 throws on text that is
                                        // not numeric. Rows that never took it stay at 0.
                                        arrResults[i, 3] = Convert.ToInt32(arrStartList[i, 5]);
                                    }


                                    // Hits for this row.
                                    arrResults[i, 0] = arrResults[i, 0] + 1;
                                    // On the first hit, or for a form not yet in strOut, the
                                    // regex-safe form is appended. It is followed by
                                    // strRareCharacterS when it ends in an English letter (or a
                                    // digit for superscript), otherwise by strRareCharacterL. intC
                                    // counts these entries.
                                    if ((arrResults[i, 0] == 1) || (strOut.IndexOf(arrString2[i, 0] + Resources.strRareCharacterT) == -1
                                        & strOut.IndexOf(arrString2[i, 0] + Resources.strRareCharacterL) == -1))
                                    {
                                        intC += 1;
                                        string strB = string.Copy(arrString2[i, 0]);
                                        TextAdjuster oCAx = new TextAdjuster(strB);
                                        strB = oCAx.MakeSafeForRegex(false);
                                        string strRX = arrString2[i, 0].Substring(arrString2[i, 0].Length - 1, 1);
                                        oCAx.strStartText = strRX;
                                        if (oCAx.IsCharacterALetterInEnglish())
                                            strB = strB + Resources.strRareCharacterS;
                                        else if (TestType == TestTypes.Superscript && oCAx.IsCharacterNumeric())
                                            strB = strB + Resources.strRareCharacterS;
                                        else
                                            strB = strB + Resources.strRareCharacterL;

                                        strOut = strOut + strB;
                                    }
                                    // Each match is credited to one row only.
                                    break;
                                }

                            }
                        }
                    }

                }

                // Rows hit only once with fix code 0 are dropped. Their strOut entry, rebuilt with
                // the same suffix rule, is removed, and their counts and form are cleared.
                for (int i = 0; i <= arrResults.GetUpperBound(0); i++)
                {
                    if (arrResults[i, 0] == 1)
                    {
                        if (arrResults[i, 3] == 0)
                        {
                            TextAdjuster oCAr = new TextAdjuster(arrString2[i, 0]);
                            string strR = oCAr.MakeSafeForRegex(false);
                            oCAr.strStartText = arrString2[i, 0].Substring(arrString2[i, 0].Length - 1, 1);
                            if (oCAr.IsCharacterALetterInEnglish() || (TestType == TestTypes.Superscript && oCAr.IsCharacterNumeric()))
                                strR = strR + Resources.strRareCharacterS;
                            else
                                strR = strR + Resources.strRareCharacterL;
                            strOut = strOut.Replace(strR, string.Empty);
                            arrResults[i, 0] = 0;
                            arrResults[i, 1] = 0;
                            arrString2[i, 0] = string.Empty;

                        }
                    }
                }

                if (matches.Count > 0)
                {
                    // Both arrays are sorted together so their rows stay aligned, then arrString2
                    // is trimmed to intC rows.
                    MultiArrayAdjuster MAC = new MultiArrayAdjuster(arrString2);
                    MAC.SortItTwoArrays(ref arrString2, ref arrResults);
                    arrString2 = MAC.ReduceMultiArraySize(0, intC);

                    // With more than one match, strOut is split on '|' and rebuilt through
                    // ArrayAdjuster.
                    if (matches.Count > 1)
                    {
                        string[] arrParts = strOut.Split('|');
                        ArrayAdjuster oAAx = new ArrayAdjuster(arrParts);
                        arrParts = oAAx.SortItRevOneD();
                        strOut = oAAx.fnBigPattern(false);
                    }
                }
                else
                {
                    // No matches: both result arrays become null, so arrInt is null too.
                    arrResults = null;
                    arrString2 = null;
                }

            }

            arrString = arrString2;
            if (arrResults != null)
            {
                // arrInt takes arrString2's row count and all of arrResults' columns; the guard
                // leaves zeros in any row beyond arrResults.
                arrInt = new int[arrString2.GetUpperBound(0) + 1, arrResults.GetUpperBound(1) + 1];
                for (int i = 0; i <= arrString2.GetUpperBound(0); i++)
                {
                    for (int j = 0; j <= arrResults.GetUpperBound(1); j++)
                    {
                        if (i <= arrResults.GetUpperBound(0)) arrInt[i, j] = arrResults[i, j];
                    }
                }
            }
            else
            {
                if (OnProgressUpdated != null)
                    OnProgressUpdated(0, 0, 0, 50);
                arrInt = null;
            }

            // The defaults built above are removed from FindReplace, as described where blSwapOut
            // is set.
            if (blSwapOut)
                oStyle.FindReplace = null;

            return strOut;
        }


        /// <summary>
        /// When reverse locations exist and the test is not Italics, the summary gives both forms
        /// with their counts; otherwise it gives the main form only. The suffix is strS above 1,
        /// otherwise strXX1.
        /// </summary>
        public override string GetResultSummaryString(ITextResult textResult)
        {
            string strS1 = (textResult.MainLocationsCount > 1) ? Resources.strS : Resources.strXX1;
            string strS2 = (textResult.ReverseLocationsCount > 1) ? Resources.strS : Resources.strXX1;
            if (textResult.ReverseLocationsCount > 0 && textResult.TestType != TestTypes.Italics)
                return Resources.strResultsString1 + textResult.MainTextFound + Resources.strMostIntInstances 
                    + textResult.ReverseTextFound + Resources.strCommaContaining
                    + textResult.MainTextFound + Resources.strSuggestsChangingDotDotDot2
                    + textResult.MainLocationsCount + strS1 + Resources.strCommaUsingDotDotDot + 
                    textResult.ReverseTextFound + Resources.strSuggestsChangingDotDotDot2
                    + textResult.ReverseLocationsCount + strS2 + Resources.strFullStop2;
            else
                return Resources.strResultsString1 + textResult.MainTextFound + Resources.strSuggestsChangingDotDotDot
                + textResult.MainLocationsCount + strS1 + Resources.strFullStop2;
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);
            // Column 3 is the fix code written from the Settings command during GetInitialList.
            newResult.FixCode = oldResult.arrResultsCount[oldArrayIndex, 3];
            return newResult;
        }


    }
}
