using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NetSpell.SpellChecker;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Capitals
{
    public class HeaderCapsBase : PerfectItTest
    {
        #region Constructors
        public HeaderCapsBase(TestTypes testType)
            : base(testType)
        {
        }
        #endregion

        public StyleResults oStyle;
        public Spelling oSpell;
        // the style sheet's case for each heading group (TitleCase values, 0 = take the document's)
        public int[] arrSimpleHeadingCase;

        public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
        public event ProgressUpdateHandler OnProgressUpdated;

        // group of the table cells in a heading row, and of the other table cells
        private const int GroupTableHeadingCells = 1;
        private const int GroupTableCells = 2;
        // group of captions and titles that have no heading level
        private const int GroupCaptions = 10;

        /// <summary>
        /// Finds the headings (test 36) or table cells (test 49) whose case differs from the case most
        /// used by their group. One row per paragraph: counts [i,0] group, [i,1] the paragraph's case,
        /// [i,2] the group's case, [i,3] the other case of the group, [i,6] 1 when the case comes from
        /// the style sheet (TitleCase values); strings [i,0] the text, [i,1] the text in the group's case.
        /// intMaxLength: longer paragraphs are not taken as headings (0: no limit).
        /// </summary>
        public string GetInitialList(ref string[,] arrString, ref int[,] arrInt, int[] arrExpected, int intMaxLength, string[] arrParagraphStrings,
            string ListOfAllAcronyms, string strPhrasesInCaps, string[] arrStringFontName, int[,] arrTableNoAndHeading, bool[] arrOutsideBorder, int[] arrHeaderNumbers)
        {
            string strPattern = string.Empty;
            arrString = null;
            arrInt = null;

            if (arrExpected == null || arrParagraphStrings == null)
                return strPattern;

            int UBound = Math.Min(arrExpected.GetUpperBound(0), arrParagraphStrings.GetUpperBound(0));
            int[] arrGroup = new int[UBound + 1];
            int[] arrCase = new int[UBound + 1];
            string strLC = "abcdefghijklmnopqrstuvwxyz";
            string strUC = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

            OnProgressUpdated?.Invoke(0, UBound, 100, 0);

            for (int i = 1; i <= UBound; i++)
            {
                OnProgressUpdated?.Invoke(1, 0, 0, 0);

                string strText = arrParagraphStrings[i];
                if (string.IsNullOrEmpty(strText)) continue;
                strText = strText.Trim();
                if (strText.Length == 0) continue;
                if (intMaxLength > 0 && strText.Length > intMaxLength) continue;

                int iGroup = 0;
                if (TestType == TestTypes.CapInTbls)
                {
                    if (arrExpected[i] == ParagraphTypes.intExpectedDataInTable)
                    {
                        bool blnOutside = arrOutsideBorder != null && i <= arrOutsideBorder.GetUpperBound(0) && arrOutsideBorder[i];
                        // a cell that is a sentence is not a label
                        if (!blnOutside && !strText.EndsWith("."))
                        {
                            bool blnHeadingRow = arrTableNoAndHeading != null && i <= arrTableNoAndHeading.GetUpperBound(0) &&
                                arrTableNoAndHeading.GetUpperBound(1) >= 1 && arrTableNoAndHeading[i, 1] > 0;
                            iGroup = blnHeadingRow ? GroupTableHeadingCells : GroupTableCells;
                        }
                    }
                }
                else
                {
                    if (arrHeaderNumbers != null && i <= arrHeaderNumbers.GetUpperBound(0) && arrHeaderNumbers[i] > 0)
                        iGroup = arrHeaderNumbers[i];
                    else
                    {
                        switch (arrExpected[i])
                        {
                            case ParagraphTypes.intExpectedFigureHeader:
                            case ParagraphTypes.intExpectedTitleInTable:
                            case ParagraphTypes.intExpectedTableOfAcronymsHeader:
                            case ParagraphTypes.intExpectedReferencesHeader:
                            case ParagraphTypes.intExpectedTOCHeader:
                            case ParagraphTypes.intExpectedTitleInTableRegular:
                            case ParagraphTypes.intExpectedTitleInTableBold:
                            case ParagraphTypes.intExpectedTitleInTableItalic:
                            case ParagraphTypes.intExpectedTitleInTableBoldItalic:
                            case ParagraphTypes.intExpectedTitleInTableAllCaps:
                                iGroup = GroupCaptions;
                                break;
                        }
                    }
                }

                if (iGroup == 0) continue;

                arrGroup[i] = iGroup;
                arrCase[i] = GetCase(strText, ListOfAllAcronyms, strPhrasesInCaps, strLC, strUC);
            }

            // the case each group mostly uses
            Dictionary<int, int[]> dicCounts = new Dictionary<int, int[]>();
            Dictionary<int, int> dicFirstCase = new Dictionary<int, int>();
            for (int i = 1; i <= UBound; i++)
            {
                if (arrGroup[i] == 0 || !IsDefiniteCase(arrCase[i])) continue;
                if (!dicCounts.ContainsKey(arrGroup[i]))
                {
                    dicCounts[arrGroup[i]] = new int[11];
                    dicFirstCase[arrGroup[i]] = arrCase[i];
                }
                dicCounts[arrGroup[i]][arrCase[i]]++;
            }

            Dictionary<int, int> dicTarget = new Dictionary<int, int>();
            Dictionary<int, int> dicOther = new Dictionary<int, int>();
            Dictionary<int, bool> dicBespoke = new Dictionary<int, bool>();
            int[] arrChoices = new int[] { TitleCase.bytSentenceCase, TitleCase.bytSmartCase, TitleCase.bytAllWordsStartCaps, TitleCase.bytUpperCase };

            foreach (KeyValuePair<int, int[]> kv in dicCounts)
            {
                int[] c = kv.Value;
                int[] arrScore = new int[11];
                arrScore[TitleCase.bytSentenceCase] = c[TitleCase.bytSentenceCase];
                arrScore[TitleCase.bytUpperCase] = c[TitleCase.bytUpperCase];
                arrScore[TitleCase.bytSmartCase] = c[TitleCase.bytSmartCase] + c[TitleCase.bytEitherSmartorAllCaps];
                arrScore[TitleCase.bytAllWordsStartCaps] = c[TitleCase.bytAllWordsStartCaps] + c[TitleCase.bytEitherSmartorAllCaps];

                // ties go to the case the group uses first
                int iFirst = dicFirstCase[kv.Key] == TitleCase.bytEitherSmartorAllCaps ? TitleCase.bytSmartCase : dicFirstCase[kv.Key];
                int iTarget = iFirst;
                foreach (int iChoice in arrChoices)
                {
                    if (arrScore[iChoice] > arrScore[iTarget]) iTarget = iChoice;
                }

                int iOther = 0;
                foreach (int iChoice in arrChoices)
                {
                    if (iChoice == iTarget) continue;
                    if (iChoice == TitleCase.bytSmartCase && iTarget == TitleCase.bytAllWordsStartCaps) { if (c[TitleCase.bytSmartCase] == 0) continue; }
                    else if (iChoice == TitleCase.bytAllWordsStartCaps && iTarget == TitleCase.bytSmartCase) { if (c[TitleCase.bytAllWordsStartCaps] == 0) continue; }
                    if (arrScore[iChoice] > 0 && (iOther == 0 || arrScore[iChoice] > arrScore[iOther])) iOther = iChoice;
                }

                bool blnBespoke = false;
                if (arrSimpleHeadingCase != null && kv.Key <= arrSimpleHeadingCase.GetUpperBound(0) && arrSimpleHeadingCase[kv.Key] > 0)
                {
                    if (arrSimpleHeadingCase[kv.Key] != iTarget && iOther == 0) iOther = iTarget;
                    iTarget = arrSimpleHeadingCase[kv.Key];
                    blnBespoke = true;
                }
                if (iOther == 0) iOther = iTarget;

                dicTarget[kv.Key] = iTarget;
                dicOther[kv.Key] = iOther;
                dicBespoke[kv.Key] = blnBespoke;
            }

            // only groups with a paragraph in another case are results
            Dictionary<int, bool> dicGroupFails = new Dictionary<int, bool>();
            for (int i = 1; i <= UBound; i++)
            {
                if (arrGroup[i] == 0 || !IsDefiniteCase(arrCase[i])) continue;
                if (!Conforms(arrCase[i], dicTarget[arrGroup[i]])) dicGroupFails[arrGroup[i]] = true;
            }

            if (dicGroupFails.Count == 0)
            {
                OnProgressUpdated?.Invoke(0, 0, 0, 50);
                return strPattern;
            }

            arrString = new string[UBound + 2, 2];
            arrInt = new int[UBound + 2, 7];
            List<string> lstPattern = new List<string>();

            for (int i = 1; i <= UBound; i++)
            {
                if (arrGroup[i] == 0 || !IsDefiniteCase(arrCase[i])) continue;
                if (!dicGroupFails.ContainsKey(arrGroup[i])) continue;

                int iTarget = dicTarget[arrGroup[i]];
                string strText = arrParagraphStrings[i].Trim();
                bool blnConforms = Conforms(arrCase[i], iTarget);

                arrInt[i, 0] = arrGroup[i];
                arrInt[i, 1] = blnConforms ? iTarget : arrCase[i];
                arrInt[i, 2] = iTarget;
                arrInt[i, 3] = dicOther[arrGroup[i]];
                arrInt[i, 6] = dicBespoke[arrGroup[i]] ? 1 : 0;
                arrString[i, 0] = strText;

                if (blnConforms)
                    arrString[i, 1] = strText;
                else
                {
                    bool blnCaseChanged = false;
                    arrString[i, 1] = ConvertCase(CaseToConversion(iTarget), strText, ListOfAllAcronyms, strPhrasesInCaps, ref blnCaseChanged, oSpell, strLC, strUC);
                    string strEscaped = Regex.Escape(strText);
                    if (!lstPattern.Contains(strEscaped)) lstPattern.Add(strEscaped);
                }
            }

            strPattern = string.Join("|", lstPattern.ToArray());
            return strPattern;
        }

        #region Fixes

        // a heading in the other case takes the group's case; one in the group's case takes the other case
        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            int iCase = locationType.IsMain ? textResult.FixCode : textResult.ReverseFixCode;
            bool blnCaseChanged = false;
            return ConvertCase(CaseToConversion(iCase), oldWord, draftData?.Acros, draftData?.CappedPhrases, ref blnCaseChanged, oSpell, null, null);
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);
            newResult.FixCode = oldResult.arrResultsCount[oldArrayIndex, 2];
            newResult.ReverseFixCode = oldResult.arrResultsCount[oldArrayIndex, 3];
            return newResult;
        }

        #endregion

        /// <summary>
        /// TitleCase value of a case to ConvertCase's code (the map Fix uses).
        /// </summary>
        public static int CaseToConversion(int iTitleCase)
        {
            switch (iTitleCase)
            {
                case TitleCase.bytSmartCase:
                    return 1;
                case TitleCase.bytSentenceCase:
                    return 2;
                case TitleCase.bytAllWordsStartCaps:
                    return 3;
                case TitleCase.bytUpperCase:
                    return 4;
            }
            return 0;
        }

        // a table cell that begins in lower case (49) differs from each case its column is written in
        private bool IsDefiniteCase(int iCase)
        {
            return iCase == TitleCase.bytSentenceCase || iCase == TitleCase.bytUpperCase || iCase == TitleCase.bytSmartCase ||
                iCase == TitleCase.bytAllWordsStartCaps || iCase == TitleCase.bytEitherSmartorAllCaps || TestType == TestTypes.CapInTbls && iCase == TitleCase.bytLowerCase;
        }

        private static bool Conforms(int iCase, int iTarget)
        {
            if (iCase == iTarget) return true;
            return iCase == TitleCase.bytEitherSmartorAllCaps && (iTarget == TitleCase.bytSmartCase || iTarget == TitleCase.bytAllWordsStartCaps);
        }

        /// <summary>
        /// The case a heading is written in (TitleCase values).
        /// </summary>
        public int GetCase(string strText, string strAcros, string strCappedPhrases, string strLC, string strUC)
        {
            string strProtected = ProtectCappedPhrases(strText, strCappedPhrases);
            List<string> lstWords = GetWords(strProtected);
            if (lstWords.Count == 0)
                return Regex.IsMatch(strText, @"\d") ? TitleCase.bytIsNumber : TitleCase.bytUnknownCase;

            string strAcroList = "¬" + (strAcros ?? string.Empty).ToUpper() + "¬";
            string strLetters = Regex.Replace(strText, @"[^\p{L}]", string.Empty);
            if (strLetters.Length > 1 && strLetters == ToUpperCase(strLetters, strLC, strUC))
            {
                if (lstWords.Count == 1 && strAcroList.IndexOf("¬" + lstWords[0].ToUpper() + "¬") > -1)
                    return TitleCase.bytUnknownCase;
                return TitleCase.bytUpperCase;
            }

            if (!StartsUpper(lstWords[0].TrimStart('\u0001'))) return TitleCase.bytLowerCase;

            int iMajorCapped = 0, iMajorLower = 0, iMinorCapped = 0, iMinorLower = 0;
            for (int w = 1; w < lstWords.Count; w++)
            {
                string strWord = lstWords[w];
                if (strWord.StartsWith("\u0001")) continue; // a capitalised phrase or after a colon: capitalised in every case
                if (IsAcronym(strWord, strAcroList)) continue;

                bool blnMinor = IsMinorWord(strWord);
                if (StartsUpper(strWord))
                {
                    if (blnMinor) iMinorCapped++;
                    else if (IsName(strWord)) continue;
                    else iMajorCapped++;
                }
                else
                {
                    if (blnMinor) iMinorLower++;
                    else iMajorLower++;
                }
            }

            if (iMajorCapped + iMajorLower + iMinorCapped + iMinorLower == 0) return TitleCase.bytUnknownCase;
            if (iMajorCapped == 0 && iMinorCapped == 0) return TitleCase.bytSentenceCase;
            if (iMajorLower == 0)
            {
                if (iMajorCapped > 0 && iMinorCapped == 0 && iMinorLower == 0) return TitleCase.bytEitherSmartorAllCaps;
                if (iMinorCapped == 0) return TitleCase.bytSmartCase;
                if (iMinorLower == 0) return TitleCase.bytAllWordsStartCaps;
            }
            return TitleCase.bytUnknownCase;
        }

        /// <summary>
        /// Converts a heading to a case: 1 smart (title) case, 2 sentence case, 3 all words start with
        /// capitals, 4 upper case. Abbreviations and capitalised phrases keep their capitals; in
        /// sentence case so do names (words the dictionary only knows capitalised).
        /// strLC/strUC: the small letters and their capitals, position for position.
        /// </summary>
        public string ConvertCase(int iCase, string strText, string strAcros, string strCappedPhrases, ref bool blnCaseChanged, Spelling oSpell, string strLC, string strUC)
        {
            blnCaseChanged = false;
            if (string.IsNullOrEmpty(strText)) return strText;
            if (strLC == null || strUC == null || strLC.Length != strUC.Length)
            {
                strLC = "abcdefghijklmnopqrstuvwxyz";
                strUC = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            }

            string strResult;
            if (iCase == 4)
                strResult = ToUpperCase(strText, strLC, strUC);
            else
            {
                string strAcroList = "¬" + (strAcros ?? string.Empty).ToUpper() + "¬";
                string strLetters = Regex.Replace(strText, @"[^\p{L}]", string.Empty);
                bool blnFromUpper = strLetters.Length > 1 && strLetters == ToUpperCase(strLetters, strLC, strUC);
                char[] arrKeep = CappedPhrasePositions(strText, strCappedPhrases);

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                int iWord = 0;
                bool blnAfterColon = false;
                foreach (Match m in Regex.Matches(strText, @"[\p{L}\p{N}'’]+|[^\p{L}\p{N}'’]+"))
                {
                    string strPart = m.Value;
                    if (!Regex.IsMatch(strPart, @"\p{L}"))
                    {
                        if (strPart.IndexOf(':') > -1) blnAfterColon = true;
                        sb.Append(strPart);
                        continue;
                    }

                    bool blnFirst = iWord == 0 || blnAfterColon;
                    bool blnKeep = true;
                    for (int k = m.Index; k < m.Index + strPart.Length; k++)
                    {
                        if (arrKeep[k] == '\0') blnKeep = false;
                    }
                    bool blnAcro = blnFromUpper ? strAcroList.IndexOf("¬" + strPart.ToUpper() + "¬") > -1 : IsAcronym(strPart, strAcroList);
                    bool blnAfterHyphen = m.Index > 0 && strText[m.Index - 1] == '-';
                    string strWord = strPart;

                    if (blnKeep)
                        strWord = new string(arrKeep, m.Index, strPart.Length);
                    else if (blnAcro)
                    {
                    }
                    else if (blnFromUpper)
                    {
                        strWord = ToLowerCase(strPart, strLC, strUC);
                        if (blnFirst || iCase != 2 && !(iCase == 1 && IsMinorWord(strWord) && !blnAfterHyphen))
                            strWord = Capitalise(strWord, strLC, strUC);
                        else if (iCase == 2 && IsName(Capitalise(strWord, strLC, strUC), oSpell))
                            strWord = Capitalise(strWord, strLC, strUC);
                    }
                    else if (blnFirst)
                        strWord = Capitalise(strPart, strLC, strUC);
                    else if (iCase == 2)
                    {
                        if (StartsUpper(strPart) && !IsName(strPart, oSpell) && !strPart.Equals("I") && !strPart.StartsWith("I'") && !strPart.StartsWith("I’"))
                            strWord = Decapitalise(strPart, strLC, strUC);
                    }
                    else if (iCase == 1 && IsMinorWord(strPart) && !blnAfterHyphen)
                        strWord = ToLowerCase(strPart, strLC, strUC);
                    else
                        strWord = Capitalise(strPart, strLC, strUC);

                    sb.Append(strWord);
                    iWord++;
                    blnAfterColon = false;
                }
                strResult = sb.ToString();
            }

            blnCaseChanged = strResult != strText;
            return strResult;
        }

        // the characters of the capitalised phrases (any separator: three spaces or |) at their places in the text; '\0' elsewhere
        private static char[] CappedPhrasePositions(string strText, string strCappedPhrases)
        {
            char[] arrKeep = new char[strText.Length + 1];
            foreach (string strPhrase in SplitCappedPhrases(strCappedPhrases))
            {
                foreach (Match m in Regex.Matches(strText, @"(?<![\p{L}\p{N}])" + Regex.Escape(strPhrase) + @"(?![\p{L}\p{N}])", RegexOptions.IgnoreCase))
                {
                    for (int k = 0; k < m.Length; k++) arrKeep[m.Index + k] = strPhrase[k];
                }
            }
            return arrKeep;
        }

        private static List<string> SplitCappedPhrases(string strCappedPhrases)
        {
            List<string> lstPhrases = new List<string>();
            if (string.IsNullOrEmpty(strCappedPhrases)) return lstPhrases;
            foreach (string strPart in Regex.Split(strCappedPhrases, @"\|| {3}|¬"))
            {
                string strPhrase = strPart.Trim();
                if (strPhrase.Length == 0) continue;
                if (strPhrase.IndexOf('\\') > -1)
                {
                    try { strPhrase = Regex.Unescape(strPhrase); }
                    catch (ArgumentException) { }
                }
                // only phrases that hold a capital tell anything
                if (strPhrase.ToLower() != strPhrase && !lstPhrases.Contains(strPhrase)) lstPhrases.Add(strPhrase);
            }
            return lstPhrases;
        }

        // the words of a heading; words of capitalised phrases and words after a colon start with \u0001
        private static string ProtectCappedPhrases(string strText, string strCappedPhrases)
        {
            char[] arrKeep = CappedPhrasePositions(strText, strCappedPhrases);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool blnAfterColon = false;
            for (int k = 0; k < strText.Length; k++)
            {
                char c = strText[k];
                bool blnWordStart = char.IsLetter(c) && (k == 0 || !char.IsLetterOrDigit(strText[k - 1]) && strText[k - 1] != '\'' && strText[k - 1] != '’');
                if (blnWordStart && (arrKeep[k] != '\0' || blnAfterColon && sb.ToString().Trim().Length > 0)) sb.Append('\u0001');
                if (blnWordStart) blnAfterColon = false;
                if (c == ':') blnAfterColon = true;
                sb.Append(c);
            }
            return sb.ToString();
        }

        private static List<string> GetWords(string strText)
        {
            List<string> lstWords = new List<string>();
            foreach (Match m in Regex.Matches(strText, @"\u0001?[\p{L}][\p{L}\p{N}'’]*"))
                lstWords.Add(m.Value);
            return lstWords;
        }

        private static bool IsMinorWord(string strWord)
        {
            return SmartCase.smartLowerListForVersion33.IndexOf("|" + strWord.ToLower() + "|") > -1;
        }

        private static bool StartsUpper(string strWord)
        {
            return strWord.Length > 0 && char.IsUpper(strWord[0]);
        }

        // an abbreviation: in the document's list, or two or more capitals
        private static bool IsAcronym(string strWord, string strAcroList)
        {
            if (strAcroList.IndexOf("¬" + strWord.ToUpper() + "¬") > -1) return true;
            int iCaps = 0;
            foreach (char c in strWord)
            {
                if (char.IsUpper(c)) iCaps++;
            }
            return iCaps > 1;
        }

        private bool IsName(string strWord)
        {
            return IsName(strWord, oSpell);
        }

        // a name keeps its capital: listed as a name, or the dictionary knows it only with the capital
        private static bool IsName(string strWord, Spelling oSpell)
        {
            string strClean = Regex.Replace(strWord, @"(['’]s)$", string.Empty);
            if (SmartCase.NamesThatAreNames.IndexOf(strClean + ";") == 0 || SmartCase.NamesThatAreNames.IndexOf(";" + strClean + ";") > -1)
                return true;
            if (oSpell == null || strClean.Length < 2) return false;
            string strLower = strClean.ToLower();
            return !oSpell.TestWord(strLower) && oSpell.TestWord(strClean);
        }

        private static string ToUpperCase(string strText, string strLC, string strUC)
        {
            char[] arr = strText.ToCharArray();
            for (int k = 0; k < arr.Length; k++)
            {
                int iAt = strLC.IndexOf(arr[k]);
                arr[k] = iAt > -1 ? strUC[iAt] : char.ToUpper(arr[k]);
            }
            return new string(arr);
        }

        private static string ToLowerCase(string strText, string strLC, string strUC)
        {
            char[] arr = strText.ToCharArray();
            for (int k = 0; k < arr.Length; k++)
            {
                int iAt = strUC.IndexOf(arr[k]);
                arr[k] = iAt > -1 ? strLC[iAt] : char.ToLower(arr[k]);
            }
            return new string(arr);
        }

        private static string Capitalise(string strWord, string strLC, string strUC)
        {
            return ToUpperCase(strWord.Substring(0, 1), strLC, strUC) + strWord.Substring(1);
        }

        private static string Decapitalise(string strWord, string strLC, string strUC)
        {
            return ToLowerCase(strWord.Substring(0, 1), strLC, strUC) + strWord.Substring(1);
        }
    }
}
