/*
 * Finds capitalised phrases in running text that also occur in another case, and turns them into
 * result rows. CapitalsBase.GetInitialList picks the paragraphs to read and collects candidate
 * phrases with a regular expression. It adds case-only replacements from the style sheet, counts
 * each case form, and fills the caller's tables along with strThingsInCaps and
 * arrCapsWithinCappedPhrases. BlnTestNoFullStop decides whether a position lies inside a sentence;
 * both collecting and counting use it to set aside capitals that only mark a sentence start. The
 * fix methods give each location the other form, and CapOfPhrases adds its own summary and result
 * wrapping.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NetSpell.SpellChecker;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Load;
using TorvoTor.PerfectIt.Core.Wrappers;


namespace TorvoTor.PerfectIt.Core.PerfectItTests.Capitals
{
    /// <summary>
    /// Binds the table capitalisation test type; everything else comes from HeaderCapsBase.
    /// </summary>
    public class CapInTbls : HeaderCapsBase
    {
        #region Constructors
        public CapInTbls()
            : base(TestTypes.CapInTbls)
        {
        }
        #endregion
    }

    public class CapOfHeadings : HeaderCapsBase
    {
        #region Constructors
        public CapOfHeadings()
            : base(TestTypes.CapOfHeadings)
        {
        }
        #endregion

        /// <summary>
        /// Reports true for the heading capitalisation test.
        /// </summary>
        public override bool ShouldGenerateStyleSettings
        {
            get { return true; }
        }
    }

    public class CapOfPhrases : CapitalsBase
    {
        #region Constructors
        public CapOfPhrases()
            : base(TestTypes.CapOfPhrases)
        {
        }
        #endregion

        public override string GetResultSummaryString(ITextResult textResult)
        {
            // Suffixes are "s" only when their count is above 1.
            string strLocationS = textResult.MainLocationsCount > 1 ? "s" : "";
            string strReverseLocationS = textResult.ReverseLocationsCount > 1 ? "s" : "";

            // Rows with other-form locations and Bespoke unset name both forms and both counts.
            // Otherwise only the main form and its count are reported. For example, 3 main and 1
            // other location give "3" followed by "s", and "1" with no suffix.
            if (textResult.ReverseLocationsCount > 0 && !textResult.Bespoke)
                return Localisation.cOccurenceString + textResult.MainTextFound + Localisation.cFoundWithNoCaps + textResult.ReverseTextFound +
                    Localisation.cMostOccurences + textResult.MainTextFound + "' (on " + textResult.MainLocationsCount + strLocationS + Localisation.cAndVurses +
                    textResult.ReverseTextFound + "' (on " + textResult.ReverseLocationsCount + strReverseLocationS + ".";
            else
                return Localisation.cOccurenceString + textResult.MainTextFound + Localisation.cOccursOn + textResult.MainLocationsCount + strLocationS + ".";
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            // Base wrapping runs first. Then column 2 of the old tables supplies the inner phrases
            // and their count, and a column 3 count above 0 sets Bespoke. These are the column
            // meanings GetInitialList gives its own tables.
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);

            newResult.CountInternalPhrases = oldResult.arrResultsCount[oldArrayIndex, 2];
            newResult.InternalPhrases = oldResult.arrResultsString[oldArrayIndex, 2];
            newResult.Bespoke = oldResult.arrResultsCount[oldArrayIndex, 3] > 0;

            return newResult;
        }
    }

    /// <summary>
    /// Shared base of the phrase capitalisation checks: collection, the sentence-position test, and
    /// the swap between main and other forms.
    /// </summary>
    public class CapitalsBase : PerfectItTest
    {

        #region Constructors
        public CapitalsBase(TestTypes testType)
            : base(testType)
        {
        }
        #endregion

        /// <summary>
        /// Style-sheet results. When null, or when BespokeExists is false, no exclusions and no
        /// preferred forms are applied.
        /// </summary>
        public StyleResults oStyle;
        /// <summary>
        /// Set by GetInitialList: a leading run of three spaces, then each phrase that keeps its
        /// capitals followed by three spaces.
        /// </summary>
        public string strThingsInCaps;
        /// <summary>
        /// Set by GetInitialList. Row i holds a result's main form, which is the most common form
        /// or the most common non-preferred one, plus its "|"-joined inner phrases. One extra row
        /// is left empty.
        /// </summary>
        public string[,] arrCapsWithinCappedPhrases;

        /// <summary>
        /// GetInitialList calls this three ways: with topValue and proportionOfBar to start, with
        /// count 1 for each step, and with countDirect 50 when no row is found.
        /// </summary>
        public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
        public event ProgressUpdateHandler OnProgressUpdated;

        public Spelling oSpell;

        // a capitalised word: a capital followed by a small letter (so not an acronym, "I" or "A")
        public const string strCapWord = @"\p{Lu}\p{Ll}[\p{L}\p{N}'’\-]*";
        // small words that may join the capitalised words of one phrase
        public const string strJoiningWords = @"of|and|the|for|on|in|at|to|de|von";

        /// <summary>
        /// Finds the phrases written with capitals inside sentences and the same phrases written
        /// in another case. Each phrase found in more than one case is one row of the results:
        /// [i,0] less common form (a style sheet's row: a form to change), [i,1] other form, [i,2] capitalised phrases inside it,
        /// [i,3] comment; counts [i,0] main, [i,1] other, [i,2] inside phrases, [i,3] 1 when the
        /// preference comes from the style sheet. Returns the capitalised phrases of the text
        /// (each between three spaces), also kept in strThingsInCaps.
        /// </summary>
        public string GetInitialList(ref string[,] arrString, ref int[,] arrInt, int[] arrExpected, string ListOfAllAcronyms, string strDefinedPhrases, string[] arrParagraphStrings, bool blnSingleWords)
        {
            string[] arrParas = GetParagraphsToCheck(arrExpected, arrParagraphStrings);
            // A phrase needs two words unless single words are asked for.
            int intMinWords = blnSingleWords ? 1 : 2;

            // Each list is upper-cased and wrapped in ¬ so an entry matches only whole, as
            // "¬PHRASE¬". An escaped \¬ in the exclusions becomes a plain separator.
            string strExcludeList = "¬";
            if (oStyle != null && oStyle.BespokeExists && !string.IsNullOrEmpty(oStyle.Exclude))
                strExcludeList += oStyle.Exclude.ToUpper().Replace(@"\¬", "¬") + "¬";
            string strDefined = "¬" + (strDefinedPhrases ?? string.Empty).ToUpper() + "¬";
            string strAcros = "¬" + (ListOfAllAcronyms ?? string.Empty).ToUpper() + "¬";

            // 1. the capitalised phrases used inside sentences
            Regex rxPhrase = new Regex(strCapWord + @"(?:\s+(?:(?:" + strJoiningWords + @")\s+)*" + strCapWord + ")*");
            // The pattern above takes a capitalised word plus further capitalised words, allowing
            // runs of joining words between them, so "Bank of England" is one match. lstCapped
            // keeps each distinct phrase before any filter. lstPhrases keeps those that pass the
            // filters, unique ignoring case.
            List<string> lstCapped = new List<string>();
            List<string> lstPhrases = new List<string>();
            // Progress starts with a total of twice the paragraph count. Each paragraph here, and
            // each candidate phrase below, adds one step.
            OnProgressUpdated?.Invoke(0, arrParas.Length * 2, 50);

            foreach (string strPara in arrParas)
            {
                OnProgressUpdated?.Invoke(1);
                if (string.IsNullOrEmpty(strPara)) continue;

                foreach (Match m in rxPhrase.Matches(strPara))
                {
                    string strPhrase = Regex.Replace(m.Value, @"\s+", " ");
                    int iStart = m.Index;
                    // A match at the paragraph start, or after sentence-ending punctuation,
                    // survives only if it has two or more words and its first word is listed in
                    // StartWordsNotNames. In that case the first word and any joining words after
                    // it are dropped.
                    if (iStart == 0 || !BlnTestNoFullStop(strPara, iStart))
                    {
                        // the first word starts a sentence: its capital says nothing
                        int iSpace = strPhrase.IndexOf(' ');
                        if (iSpace == -1 || SmartCase.StartWordsNotNames.IndexOf("|" + strPhrase.Substring(0, iSpace) + "|") == -1)
                            continue;
                        strPhrase = strPhrase.Substring(iSpace + 1);
                        strPhrase = Regex.Replace(strPhrase, "^(?:(?:" + strJoiningWords + @")\s+)+", string.Empty);
                    }

                    // Strips a possessive ending ('s or s') and any trailing joining words. A
                    // phrase left empty is skipped.
                    strPhrase = Regex.Replace(strPhrase, @"(?:['’]s|s['’])$", string.Empty);
                    strPhrase = Regex.Replace(strPhrase, @"(?:\s+(?:" + strJoiningWords + "))+$", string.Empty);
                    if (string.IsNullOrEmpty(strPhrase)) continue;

                    // Recorded before the length and list filters, so single words and excluded
                    // phrases can still appear in strThingsInCaps.
                    if (!lstCapped.Contains(strPhrase)) lstCapped.Add(strPhrase);

                    // Counts space-separated words, joining words included.
                    if (strPhrase.Split(' ').Length < intMinWords) continue;
                    if (strExcludeList.IndexOf("¬" + strPhrase.ToUpper() + "¬") > -1) continue;
                    if (strDefined.IndexOf("¬" + strPhrase.ToUpper() + "¬") > -1) continue;
                    if (strAcros.IndexOf("¬" + strPhrase.ToUpper() + "¬") > -1) continue;

                    // The duplicate check ignores case, so the first spelling seen stands for the
                    // phrase.
                    bool blnKnown = false;
                    foreach (string strKnown in lstPhrases)
                    {
                        if (string.Equals(strKnown, strPhrase, StringComparison.OrdinalIgnoreCase)) { blnKnown = true; break; }
                    }
                    if (!blnKnown) lstPhrases.Add(strPhrase);
                }
            }

            // 2. the style sheet's preferred capitalisation of phrases
            List<string> lstPreferred = new List<string>();
            // A find/replace row yields a preferred form only when find and replace differ in case
            // alone, for example "prime minister" and "Prime Minister"; the replace text is kept.
            // A table with one column supplies nothing.
            if (oStyle != null && oStyle.BespokeExists && oStyle.FindReplace != null)
            {
                for (int k = 0; k <= oStyle.FindReplace.GetUpperBound(0); k++)
                {
                    string strFind = oStyle.FindReplace[k, 0];
                    string strReplace = oStyle.FindReplace.GetUpperBound(1) >= 1 ? oStyle.FindReplace[k, 1] : null;
                    if (string.IsNullOrEmpty(strFind) || string.IsNullOrEmpty(strReplace)) continue;
                    if (strFind != strReplace && string.Equals(strFind, strReplace, StringComparison.OrdinalIgnoreCase))
                        lstPreferred.Add(strReplace);
                }
            }

            // 3. count every case form of each phrase, in the paragraphs holding its first word
            Dictionary<string, List<int>> dicWordParas = new Dictionary<string, List<int>>();
            // Maps each lower-cased word to the ascending indexes of the paragraphs holding it.
            // Paragraphs are read in order, so checking the last index stores each one once.
            // Counting then searches only the paragraphs that contain a phrase's first word.
            for (int iPara = 0; iPara < arrParas.Length; iPara++)
            {
                if (string.IsNullOrEmpty(arrParas[iPara])) continue;
                foreach (Match m in Regex.Matches(arrParas[iPara], @"[\p{L}\p{N}][\p{L}\p{N}'’\-]*"))
                {
                    string strKey = m.Value.ToLower();
                    List<int> lstParas;
                    if (!dicWordParas.TryGetValue(strKey, out lstParas)) dicWordParas[strKey] = lstParas = new List<int>();
                    if (lstParas.Count == 0 || lstParas[lstParas.Count - 1] != iPara) lstParas.Add(iPara);
                }
            }

            List<string[]> lstStrings = new List<string[]>();
            List<int[]> lstInts = new List<int[]>();
            List<string> lstPattern = new List<string>();

            // Preferred forms come first, then the found phrases that match none of them ignoring
            // case. An index below lstPreferred.Count therefore marks a style-sheet row.
            List<string> lstAll = new List<string>(lstPreferred);
            foreach (string strPhrase in lstPhrases)
            {
                bool blnPreferred = false;
                foreach (string strPref in lstPreferred)
                {
                    if (string.Equals(strPref, strPhrase, StringComparison.OrdinalIgnoreCase)) { blnPreferred = true; break; }
                }
                if (!blnPreferred) lstAll.Add(strPhrase);
            }

            for (int p = 0; p < lstAll.Count; p++)
            {
                OnProgressUpdated?.Invoke(1);
                string strPhrase = lstAll[p];
                bool blnBespoke = p < lstPreferred.Count;

                List<string> lstForms = new List<string>();
                List<int> lstCounts = new List<int>();
                // Matches the phrase in any case, with any whitespace between words and no letter
                // or digit directly on either side.
                Regex rxForms = new Regex(@"(?<![\p{L}\p{N}])" + Regex.Escape(strPhrase).Replace(@"\ ", @"\s+") + @"(?![\p{L}\p{N}])", RegexOptions.IgnoreCase);
                List<int> lstInParas;
                if (!dicWordParas.TryGetValue(FirstWordKey(strPhrase), out lstInParas)) lstInParas = new List<int>();

                foreach (int iPara in lstInParas)
                {
                    string strPara = arrParas[iPara];
                    foreach (Match m in rxForms.Matches(strPara))
                    {
                        string strForm = Regex.Replace(m.Value, @"\s+", " ");
                        // At a sentence start, a form that equals the phrase after its first
                        // letter is skipped. Any other form has its first letter lower-cased:
                        // "Bank Of England" found there for the phrase "Bank of England" counts as
                        // "bank Of England".
                        if (m.Index == 0 || !BlnTestNoFullStop(strPara, m.Index))
                        {
                            // at the start of a sentence only the other words tell the case
                            if (strForm.Substring(1) == strPhrase.Substring(1)) continue;
                            strForm = strForm.Substring(0, 1).ToLower() + strForm.Substring(1);
                        }

                        // Forms are told apart by exact text, and each count sits at the same
                        // index in lstCounts.
                        int iForm = lstForms.IndexOf(strForm);
                        if (iForm == -1)
                        {
                            lstForms.Add(strForm);
                            lstCounts.Add(1);
                        }
                        else lstCounts[iForm]++;
                    }
                }

                string strMain = null, strReverse = null;
                int iMain = 0, iReverse = 0;

                if (blnBespoke)
                {
                    // every form but the preferred one is to change
                    int iPref = lstForms.IndexOf(strPhrase);
                    // The most frequent non-preferred form becomes main, and on a tie the first
                    // form found wins. If the preferred form never occurs its count is 0. If no
                    // other form occurs, strMain stays null and the row is dropped below.
                    for (int f = 0; f < lstForms.Count; f++)
                    {
                        if (f == iPref) continue;
                        if (lstCounts[f] > iMain)
                        {
                            strMain = lstForms[f];
                            iMain = lstCounts[f];
                        }
                    }
                    strReverse = strPhrase;
                    iReverse = iPref > -1 ? lstCounts[iPref] : 0;
                }
                else
                {
                    // Keeps the top two counts, and a count equal to the leader does not displace
                    // it. Counts 3, 5, 1 give main 5 (the second form) and reverse 3 (the first
                    // form).
                    if (lstForms.Count < 2) continue;
                    for (int f = 0; f < lstForms.Count; f++)
                    {
                        if (lstCounts[f] > iMain)
                        {
                            strReverse = strMain;
                            iReverse = iMain;
                            strMain = lstForms[f];
                            iMain = lstCounts[f];
                        }
                        else if (lstCounts[f] > iReverse)
                        {
                            strReverse = lstForms[f];
                            iReverse = lstCounts[f];
                        }
                    }
                }

                // Drops the phrase when either form is missing.
                if (strMain == null || strReverse == null) continue;

                // capitalised phrases inside this one
                string strInternal = string.Empty;
                // Collects the shorter found phrases that occur in this one as whole words, joined
                // with "|". The IndexOf test screens candidates before the regex runs.
                int iInternal = 0;
                foreach (string strOther in lstPhrases)
                {
                    if (strOther.Length < strPhrase.Length && strPhrase.IndexOf(strOther, StringComparison.OrdinalIgnoreCase) > -1 &&
                        Regex.IsMatch(strPhrase, @"(?<!\S)" + Regex.Escape(strOther) + @"(?!\S)", RegexOptions.IgnoreCase))
                    {
                        strInternal += (iInternal > 0 ? "|" : string.Empty) + strOther;
                        iInternal++;
                    }
                }

                lstStrings.Add(new string[] { strMain, strReverse, strInternal, string.Empty });
                lstInts.Add(new int[] { iMain, iReverse, iInternal, blnBespoke ? 1 : 0 });
                // Adds two patterns per row, so half the count equals the number of rows.
                lstPattern.Add(Regex.Escape(strMain));
                lstPattern.Add(Regex.Escape(strReverse));
            }

            if (lstStrings.Count > 0)
            {
                arrString = new string[lstStrings.Count, 4];
                arrInt = new int[lstStrings.Count, 4];
                for (int i = 0; i < lstStrings.Count; i++)
                {
                    // the less common form first, as the first commit's rows (IntlSpelling): its places are listed and Fix gives the other
                    int iSwap = lstInts[i][3] == 0 && lstInts[i][0] > lstInts[i][1] ? 1 : 0;
                    for (int j = 0; j < 4; j++)
                    {
                        arrString[i, j] = lstStrings[i][j < 2 ? j ^ iSwap : j];
                        arrInt[i, j] = lstInts[i][j < 2 ? j ^ iSwap : j];
                    }
                }
            }
            else
            {
                // With no rows, both tables become null and progress is moved on directly.
                arrString = null;
                arrInt = null;
                OnProgressUpdated?.Invoke(0, 0, 0, 50);
            }

            // the phrases that stay capitalised: used by the heading and list checks
            strThingsInCaps = "   ";
            // A phrase is left out when it matches some row's main form ignoring case but not
            // exactly. Phrases with no row, or spelled exactly like a main form, stay.
            foreach (string strPhrase in lstCapped)
            {
                bool blnDiffers = false;
                for (int i = 0; i < lstStrings.Count; i++)
                {
                    if (string.Equals(lstStrings[i][0], strPhrase, StringComparison.OrdinalIgnoreCase) &&
                        lstStrings[i][0] != strPhrase)
                    {
                        blnDiffers = true;
                        break;
                    }
                }
                if (!blnDiffers) strThingsInCaps += strPhrase + "   ";
            }

            // Sized from lstPattern, which gives one row per result plus one. It is filled from
            // the unswapped lstStrings, so column 0 holds the main form.
            arrCapsWithinCappedPhrases = new string[lstPattern.Count / 2 + 1, 2];
            for (int i = 0; i < lstStrings.Count; i++)
            {
                arrCapsWithinCappedPhrases[i, 0] = lstStrings[i][0];
                arrCapsWithinCappedPhrases[i, 1] = lstStrings[i][2];
            }

            return strThingsInCaps;
        }

        /// <summary>
        /// Lower-cases the phrase's first word with the same pattern used to build the paragraph
        /// index, so the two keys agree. A phrase with no letter or digit gives an empty key.
        /// </summary>
        private static string FirstWordKey(string strPhrase)
        {
            Match m = Regex.Match(strPhrase, @"[\p{L}\p{N}][\p{L}\p{N}'’\-]*");
            return m.Value.ToLower();
        }

        /// <summary>
        /// The paragraphs of running text (type Paragraph after TransformToLocal); the whole text
        /// split at paragraph marks when the host passes no paragraph arrays.
        /// </summary>
        public string[] GetParagraphsToCheck(int[] arrExpected, string[] arrParagraphStrings)
        {
            // Without both arrays, the whole InputText is split at carriage returns; a null
            // InputText gives one empty paragraph.
            if (arrParagraphStrings == null || arrExpected == null)
                return (InputText ?? string.Empty).Split('\r');

            List<string> lstParas = new List<string>();
            // Index 0 is skipped and the loop stops at the end of the shorter array. Only
            // paragraphs typed as expected or confirmed are kept.
            for (int i = 1; i <= arrParagraphStrings.GetUpperBound(0) && i <= arrExpected.GetUpperBound(0); i++)
            {
                if (arrExpected[i] == ParagraphTypes.intExpectedParagraph || arrExpected[i] == ParagraphTypes.intConfirmedParagraph)
                    lstParas.Add(arrParagraphStrings[i]);
            }
            return lstParas.ToArray();
        }

        /// <summary>
        /// Looks back up to four characters before iPointWhereStart and returns true when the
        /// position reads as inside a sentence. A letter stops the scan with true, spaces are
        /// passed over, and a comma gives true. The marks ! . : ?, the ellipsis (8230) and any
        /// control character below 32 give false. For "end. The" at the T, the space is passed and
        /// the full stop gives false. Unlisted characters are passed over, and true comes back when
        /// nothing decides.
        /// </summary>
        public bool BlnTestNoFullStop(string strToCheck, int iPointWhereStart)
        {
            bool returnValue = true;

            for (int counter = 1; counter <= 4; counter++)
            {
                if (iPointWhereStart - counter >= 0)
                {
                    string sUp = strToCheck.Substring(iPointWhereStart - counter, 1).ToUpper();
                    // The character is upper-cased before testing, so any letter TextAdjuster
                    // recognises ends the scan.
                    TextAdjuster oTextTest = new TextAdjuster(sUp);

                    if (oTextTest.IsCharacterLowercase(0))
                        break;
                    if (oTextTest.IsCharacterUppercase(0))
                        break;
                    if (oTextTest.IsCharacterForeignLetter(0))
                        break;

                    int iSmall = System.Convert.ToInt32(System.Convert.ToChar(sUp));
                    if (iSmall < 32) return false;

                    switch (iSmall)
                    {
                        case 32:
                            break;
                        case 44:
                            return true; //when ,
                        case 33:
                            return false; //when !
                        case 46:
                            return false; //when .
                        case 58:
                            return false; //when :
                        case 63:
                            return false; //when ?
                        case 41:
                            // A closing bracket gives false when the position is 3 or less, when
                            // no character precedes the bracket, or when a digit does. If the
                            // character before it is a letter with another letter before that, the
                            // pair gives false when read as Roman numerals and true otherwise. A
                            // letter preceded by a non-letter gives false. Any other character, or
                            // a letter at the string's start, lets the scan go on.
                            if (iPointWhereStart > 3 && iPointWhereStart - counter - 1 >= 0)
                            {

                                //test that is not a page number eg. text[14]
                                // or (c)
                                sUp = strToCheck.Substring(iPointWhereStart - counter - 1, 1).ToUpper();
                                oTextTest = new TextAdjuster(sUp);
                                //check next char back from space is not a number
                                if (oTextTest.IsCharacterNumeric(0))
                                    return false;
                                else
                                {
                                    if (oTextTest.IsCharacterLowercase(0) | oTextTest.IsCharacterUppercase(0))
                                    {
                                        if (iPointWhereStart - counter - 2 >= 0)
                                        {
                                            string sUpUp = strToCheck.Substring(iPointWhereStart - counter - 2, 1).ToUpper();
                                            oTextTest = new TextAdjuster(sUpUp);
                                            if (oTextTest.IsCharacterLowercase(0) | oTextTest.IsCharacterUppercase(0))
                                            {
                                                sUpUp = sUpUp + sUp;
                                                //test that is not a roman number eg. text(m)
                                                oTextTest = new TextAdjuster(sUpUp);
                                                if (oTextTest.LettersAllRoman(false))
                                                    return false;
                                                else
                                                    return true;
                                            }
                                            else
                                                return false;
                                        }
                                    }
                                }
                            }
                            else
                                return false;
                            break;
                        case 8230:
                            return false;
                    }
                }
            }
            return returnValue;
        }

        #region Fixes

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            // Main locations take the other form and other locations take the main form.
            // string.Copy returns a new string object.
            string strReturn = string.Copy(locationType.IsMain ? textResult.ReverseTextFound : textResult.MainTextFound);
            return strReturn;
        }

        /// <summary>
        /// The options button value.
        /// </summary>
        public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            // The button shows the fix text itself.
            return fixWord;
        }

        public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return string.Empty;
        }

        #endregion
    }
}
