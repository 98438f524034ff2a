/*
 * Pairs words in the input that are one edit apart and so look like one word written two ways, and
 * turns each stored pair back into a fix and a summary line. GetInitialList counts every word,
 * adds the style sheet's find/replace pairs, then compares words grouped by length and first
 * letter, and calls LevenshteinCalculator.ComputeDistance only for pairs that pass cheaper
 * filters. The arrString/arrInt rows it fills are the stored results. GetFixString later offers
 * the other form of a row, and WrapOldResult reads arrInt column 3 back as the case-sensitive
 * flag. oStyle and preventDuplicates are read by GetInitialList and may be null; lookup is filled
 * by it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Configuration;
using System.Text.RegularExpressions;
using System.Resources;

namespace TorvoTor.PerfectIt.Core.PerfectItTests
{
    public class LevenshteinDistance : PerfectItTest
    {
        /// <summary>
        /// GetInitialList calls this with count 0, a topValue and proportionOfBar 30 to start. It
        /// then calls it with count 1 for each tick: one per 100 words and one per length group.
        /// When no pair is found it calls it with countDirect 50.
        /// </summary>
        public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
        public event ProgressUpdateHandler OnProgressUpdated;

        /// <summary>
        /// GetInitialList reads this object's Exclude list and FindReplace pairs, and skips both
        /// when it is null.
        /// </summary>
        public StyleResults oStyle;
        /// <summary>
        /// Lowercased and searched for the marker form built from both words of a candidate pair; a
        /// pair written there in either order is not reported.
        /// </summary>
        public string preventDuplicates;
        /// <summary>
        /// Set by GetInitialList to every counted word of four or more letters that the style sheet
        /// does not exclude, grouped by length.
        /// </summary>
        public ILookup<int, string> lookup;

        public LevenshteinDistance(TestTypes testType)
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
        /// Finds pairs of words in the input text that are one edit apart and look like one word written two ways
        /// (judgement / judgment, complement / compliment), and the style sheet's find/replace pairs.
        /// arrString rows: [0] main form, [1] reverse form, [2] the style sheet's comment; arrInt rows: [0] main count,
        /// [1] reverse count, [2] 1 where the row comes from the style sheet, [3] 1 where both words are only ever
        /// capitalised (names: fixed exactly as written). The main form is the less common one (for a style sheet row,
        /// the form to be replaced). Returns the words found separated by "|".
        /// </summary>
        public string GetInitialList(ref string[,] arrString, ref int[,] arrInt)
        {
            // Keyed by lowercase word. dicCount counts occurrences. dicOnlyCapitals stays true
            // until the word appears once with a lowercase first letter. dicFirst keeps the index
            // of the first occurrence, which is used to order the rows and to break ties in
            // counts.
            Dictionary<string, int> dicCount = new Dictionary<string, int>();
            Dictionary<string, bool> dicOnlyCapitals = new Dictionary<string, bool>();
            Dictionary<string, int> dicFirst = new Dictionary<string, int>();

            // A word is a run of letters that touches no other letter, digit, apostrophe (straight
            // or curly) or hyphen. So no part of "don't", "well-known" or "A4" is counted.
            Regex reWords = new Regex(@"(?<![\p{L}\p{N}'’\-])\p{L}+(?![\p{L}\p{N}'’\-])");
            MatchCollection mc = reWords.Matches(InputText ?? string.Empty);

            // Example: 250 words give topValue 3 (250 / 100 + 1), with ticks at the 100th and
            // 200th word.
            OnProgressUpdated?.Invoke(0, mc.Count / 100 + 1, 30, 0);

            int intWord = 0;
            foreach (Match m in mc)
            {
                if (++intWord % 100 == 0) OnProgressUpdated?.Invoke(1, 0, 0, 0);

                string strWord = m.Value;
                string strLower = strWord.ToLower();
                bool blnCapital = char.IsUpper(strWord[0]);

                if (dicCount.ContainsKey(strLower))
                {
                    dicCount[strLower]++;
                    if (!blnCapital) dicOnlyCapitals[strLower] = false;
                }
                else
                {
                    dicCount.Add(strLower, 1);
                    dicOnlyCapitals.Add(strLower, blnCapital);
                    dicFirst.Add(strLower, m.Index);
                }
            }

            // words the style sheet says to leave alone
            HashSet<string> lstExclude = new HashSet<string>();
            if (oStyle != null && !string.IsNullOrEmpty(oStyle.Exclude))
            {
                foreach (string strEx in oStyle.Exclude.Split('|'))
                {
                    // Entries are trimmed and lowercased to match the dicCount keys; blank entries
                    // between pipes are dropped.
                    if (!string.IsNullOrEmpty(strEx.Trim())) lstExclude.Add(strEx.Trim().ToLower());
                }
            }

            // rows: main, reverse, comment, main count, reverse count, bespoke, case sensitive
            List<object[]> lstRows = new List<object[]>();
            HashSet<string> lstPaired = new HashSet<string>();

            // Style-sheet pairs go in first, marked bespoke and not case sensitive, and only when
            // the find word occurs in the text; the replace word may have count 0. Both orders go
            // into lstPaired, so the search below never adds the same two words as a second row.
            if (oStyle != null && oStyle.FindReplace != null)
            {
                for (int i = 0; i <= oStyle.FindReplace.GetUpperBound(0); i++)
                {
                    string strFind = oStyle.FindReplace[i, 0];
                    string strReplace = oStyle.FindReplace[i, 1];
                    if (string.IsNullOrEmpty(strFind) || string.IsNullOrEmpty(strReplace)) continue;

                    int intFind;
                    int intReplace;
                    dicCount.TryGetValue(strFind.ToLower(), out intFind);
                    dicCount.TryGetValue(strReplace.ToLower(), out intReplace);
                    if (intFind == 0) continue;

                    // The comment is optional and is read only when the array has a third column.
                    string strComment = oStyle.FindReplace.GetUpperBound(1) >= 2 ? oStyle.FindReplace[i, 2] : null;
                    lstRows.Add(new object[] { strFind.ToLower(), strReplace.ToLower(), strComment, intFind, intReplace, 1, 0 });
                    lstPaired.Add(strFind.ToLower() + "|" + strReplace.ToLower());
                    lstPaired.Add(strReplace.ToLower() + "|" + strFind.ToLower());
                }
            }

            // Words shorter than four letters and excluded words never enter the search.
            lookup = dicCount.Keys.Where(w => w.Length >= 4 && !lstExclude.Contains(w)).ToLookup(w => w.Length);
            // Lowercased because the words it is compared with are the lowercase dictionary keys.
            string strPrevent = string.IsNullOrEmpty(preventDuplicates) ? string.Empty : preventDuplicates.ToLower();

            // words by length and first letter: a pair starts with the same letter
            ILookup<string, string> lookupStart = lookup.SelectMany(g => g).ToLookup(w => w.Length + w.Substring(0, 1));

            // lookupStart keys join the length and the first letter, e.g. "judgment" becomes "8j".
            // Length groups are walked shortest first, with one progress tick per group.
            foreach (IGrouping<int, string> oGroup in lookup.OrderBy(g => g.Key))
            {
                OnProgressUpdated?.Invoke(1, 0, 0, 0);

                foreach (string strWord in oGroup)
                {
                    // compare with words of the same length and one letter longer
                    string strStart = strWord.Substring(0, 1);
                    // Only a word of the same length (one substitution) or one letter longer (one
                    // insertion) can be one edit away. A shorter partner is never needed, because
                    // the shorter word of a pair is the one that finds the longer.
                    foreach (string strOther in lookupStart[oGroup.Key + strStart].Concat(lookupStart[(oGroup.Key + 1) + strStart]))
                    {
                        // A same-length pair is checked once, when strWord sorts before strOther
                        // ordinally; this also skips comparing a word with itself.
                        if (strOther.Length == strWord.Length && string.CompareOrdinal(strOther, strWord) <= 0) continue;
                        // Candidates under five letters are skipped, so a four-letter word can
                        // pair only with five-letter words.
                        if (strOther.Length < 5) continue;
                        if (strOther[0] != strWord[0]) continue;
                        // The pair is already a style-sheet row or was found earlier.
                        if (lstPaired.Contains(strWord + "|" + strOther)) continue;

                        // words that differ only at their end are forms of one word (tested / tester, test / tests)
                        int intDiffer = 0;
                        while (intDiffer < strWord.Length && strWord[intDiffer] == strOther[intDiffer]) intDiffer++;
                        // The common prefix decides this. "tested"/"tester" share 5 letters, which
                        // is the length minus 1, so they are skipped. "test"/"tests" share all 4
                        // letters of the shorter word, so they are skipped. "judgment"/"judgement"
                        // share only 4 of 8, so they go on. The scan never passes the end of
                        // strOther, because it stops at strWord's length.
                        if (intDiffer >= (strOther.Length == strWord.Length ? strWord.Length - 1 : strWord.Length)) continue;

                        // The full distance is computed only for pairs that pass the cheap
                        // filters, and it must be exactly 1. Pairs named in preventDuplicates are
                        // then dropped.
                        if (LevenshteinCalculator.ComputeDistance(strWord, strOther) != 1) continue;

                        // a pair already changed in an earlier check
                        if (strPrevent.IndexOf("<−−−−>" + strWord + "<−−>" + strOther + "<−−−−>") > -1 ||
                            strPrevent.IndexOf("<−−−−>" + strOther + "<−−>" + strWord + "<−−−−>") > -1) continue;

                        // Only when both words are always written with a capital does the row
                        // become case sensitive. Its forms are then capitalised in arrString and
                        // used exactly as written.
                        int intCaseSensitive = dicOnlyCapitals[strWord] && dicOnlyCapitals[strOther] ? 1 : 0;
                        string strMain = strWord;
                        string strReverse = strOther;
                        // Example: "judgement" 3 times and "judgment" 7 times makes "judgement"
                        // the main form. With equal counts, the word that appears first in the
                        // text is the main form.
                        if (dicCount[strOther] < dicCount[strWord] || (dicCount[strOther] == dicCount[strWord] && dicFirst[strOther] < dicFirst[strWord]))
                        {
                            strMain = strOther;
                            strReverse = strWord;
                        }

                        lstRows.Add(new object[] { strMain, strReverse, null, dicCount[strMain], dicCount[strReverse], 0, intCaseSensitive });
                        lstPaired.Add(strWord + "|" + strOther);
                        lstPaired.Add(strOther + "|" + strWord);
                    }
                }
            }

            // Nothing found: both arrays become null and the result is empty.
            if (lstRows.Count == 0)
            {
                OnProgressUpdated?.Invoke(0, 0, 0, 50);
                arrString = null;
                arrInt = null;
                return string.Empty;
            }

            // in the order the main forms first occur
            lstRows = lstRows.OrderBy(r => dicFirst.ContainsKey((string)r[0]) ? dicFirst[(string)r[0]] : int.MaxValue).ToList();

            // lstRows is now ordered by where its main form first occurs. A style-sheet main
            // always has a dicFirst entry, because rows whose find word is absent were skipped.
            // OrderBy is stable, so rows with the same position keep their order.
            arrString = new string[lstRows.Count, 3];
            arrInt = new int[lstRows.Count, 4];
            List<string> lstForms = new List<string>();
            for (int i = 0; i < lstRows.Count; i++)
            {
                string strMain = (string)lstRows[i][0];
                string strReverse = (string)lstRows[i][1];
                bool blnCaseSensitive = (int)lstRows[i][6] == 1;

                // Case-sensitive rows get a capital first letter; all other forms stay lowercase.
                arrString[i, 0] = blnCaseSensitive ? CultureUpperFirst(strMain) : strMain;
                arrString[i, 1] = blnCaseSensitive ? CultureUpperFirst(strReverse) : strReverse;
                arrString[i, 2] = (string)lstRows[i][2];
                arrInt[i, 0] = (int)lstRows[i][3];
                arrInt[i, 1] = (int)lstRows[i][4];
                arrInt[i, 2] = (int)lstRows[i][5];
                arrInt[i, 3] = (int)lstRows[i][6];

                lstForms.Add(arrString[i, 0]);
                lstForms.Add(arrString[i, 1]);
            }

            // Each form is listed once, longest first, and forms of equal length keep their row
            // order. Example: rows judgement/judgment give "judgement|judgment".
            return string.Join("|", lstForms.Distinct().OrderByDescending(w => w.Length));
        }

        /// <summary>
        /// Uppercases only the first character, using the current culture. It needs a non-empty
        /// word, which GetInitialList always passes (four or more letters).
        /// </summary>
        private static string CultureUpperFirst(string strWord)
        {
            return strWord.Substring(0, 1).ToUpper() + strWord.Substring(1);
        }

        public string RemoveEndQuote(string strInput)
        {
            // Within each match of the strRareCharacterF pattern, every strSingleQuoteClose is
            // removed; text outside the matches is unchanged.
            Regex RX1 = new Regex(Resources.strRareCharacterF);
            string output = RX1.Replace(strInput, new MatchEvaluator(
                (Match myMatch) => { return myMatch.Value.Replace(Resources.strSingleQuoteClose, string.Empty); } ));
            return output;
        }

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            string strX = string.Empty;
            // A main location is offered the reverse form and a reverse location the main form, so
            // either side can be changed to match the other.
            if (locationType.IsMain)
                strX = string.Copy(textResult.ReverseTextFound);
            else
                strX = string.Copy(textResult.MainTextFound);

            // Case-sensitive rows keep the capitalisation stored in arrString; other rows are
            // passed through MatchCapitalization with oldWord.
            if (!textResult.CaseSensitive)
                strX = MatchCapitalization(oldWord, strX);

            return strX;
        }

        public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return fixWord;
        }

        public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return string.Empty;
        }

        public override string GetResultSummaryString(ITextResult textResult)
        {
            // An empty main form gives an empty summary.
            if (!string.IsNullOrEmpty(textResult.MainTextFound))
            {
                string strX = string.Copy(textResult.MainTextFound);
                // One trailing strRareCharacterL is dropped. If any remain inside, the summary
                // uses strOccursContextInCapacity and shows them as strSingleQuoteClose2.
                if (strX.Substring(strX.Length - 1, 1) == Resources.strRareCharacterL)
                {
                    strX = strX.Substring(0, strX.Length - 1);
                }
                string strY = Resources.strOccursContext;
                if (strX.IndexOf(Resources.strRareCharacterL) > -1)
                {
                    strY = Resources.strOccursContextInCapacity;
                    strX = strX.Replace(Resources.strRareCharacterL, Resources.strSingleQuoteClose2);
                }
                string output = Resources.strResultsString1 + strX + Resources.strSuggestsChangingDotDotDot3 + strY
                    + Resources.strContext2 + textResult.ReverseTextFound + Resources.strRareCharacterL3;
                return output;
            }
            else
                return string.Empty;
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);
            // Column 3 of the stored counts is the case-sensitive flag that GetInitialList writes
            // as arrInt[i, 3].
            newResult.CaseSensitive = oldResult.arrResultsCount[oldArrayIndex, 3] == 1;
            return newResult;
        }

    }
}

namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// Edit distance with a two-row table: each row i holds the distances from the first i
    /// characters of strFirst to every prefix of strSecond.
    /// </summary>
    public static class LevenshteinCalculator
    {
        /// <summary>
        /// The number of single-character insertions, deletions and substitutions that turn one string into the other.
        /// </summary>
        public static int ComputeDistance(string strFirst, string strSecond)
        {
            // With an empty or null side, the distance is the other string's length; two empty
            // strings give 0.
            if (string.IsNullOrEmpty(strFirst)) return string.IsNullOrEmpty(strSecond) ? 0 : strSecond.Length;
            if (string.IsNullOrEmpty(strSecond)) return strFirst.Length;

            // Only the previous and current rows are kept, so memory grows with the length of
            // strSecond only.
            int[] arrPrevious = new int[strSecond.Length + 1];
            int[] arrCurrent = new int[strSecond.Length + 1];
            for (int j = 0; j <= strSecond.Length; j++) arrPrevious[j] = j;

            for (int i = 1; i <= strFirst.Length; i++)
            {
                // Turning i characters into an empty prefix takes i deletions.
                arrCurrent[0] = i;
                for (int j = 1; j <= strSecond.Length; j++)
                {
                    int intCost = strFirst[i - 1] == strSecond[j - 1] ? 0 : 1;
                    // The cell takes the cheapest of insertion, deletion, or substitution (cost 0
                    // for equal characters). Example: "test" vs "tent" differ only at the third
                    // character, which gives 1.
                    arrCurrent[j] = Math.Min(Math.Min(arrCurrent[j - 1] + 1, arrPrevious[j] + 1), arrPrevious[j - 1] + intCost);
                }
                // The rows are swapped, so after the last row arrPrevious holds the final row;
                // that is why the result is read from it.
                int[] arrSwap = arrPrevious;
                arrPrevious = arrCurrent;
                arrCurrent = arrSwap;
            }

            return arrPrevious[strSecond.Length];
        }
    }
}
