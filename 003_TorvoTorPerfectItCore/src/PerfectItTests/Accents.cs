using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Core.PerfectItTests
{
    public class Accents : PerfectItTest
    {
        public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
        public event ProgressUpdateHandler OnProgressUpdated;

        public StyleResults oStyle;

        public Accents()
            : base(TestTypes.Accents)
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
        /// Finds words written both with and without accents (café / cafe, Zürich / Zurich), and the style sheet's
        /// find/replace pairs. arrString rows: [0] main form, [1] the other forms ("|"-separated), [2] the style sheet's
        /// comment; arrInt rows: [0] main count, [1] count of the other forms, [2] 1 where the row comes from the
        /// style sheet. The main form is the least common one, the others most common first (for a style sheet row, the form
        /// to be replaced).
        /// Returns a pattern that finds every form.
        /// </summary>
        public string GetInitialList(ref string[,] arrString, ref int[,] arrInt, int intTestType = 1)
        {
            // every word, by its form without accents
            Dictionary<string, Dictionary<string, int>> dicForms = new Dictionary<string, Dictionary<string, int>>();
            Dictionary<string, int> dicFirst = new Dictionary<string, int>();
            HashSet<string> lstAccented = new HashSet<string>();

            Regex reWords = new Regex(@"\p{L}+");
            MatchCollection mc = reWords.Matches(InputText ?? string.Empty);

            OnProgressUpdated?.Invoke(0, mc.Count / 100 + 1, 50, 0);

            int intWord = 0;
            foreach (Match m in mc)
            {
                if (++intWord % 100 == 0) OnProgressUpdated?.Invoke(1, 0, 0, 0);

                string strWord = m.Value.ToLower();
                string strPlain = RemoveAccents(strWord);
                if (strPlain != strWord) lstAccented.Add(strPlain);

                if (!dicForms.ContainsKey(strPlain))
                {
                    dicForms.Add(strPlain, new Dictionary<string, int>());
                    dicFirst.Add(strPlain, m.Index);
                }
                dicForms[strPlain][strWord] = dicForms[strPlain].TryGetValue(strWord, out int intCount) ? intCount + 1 : 1;
            }

            // words the style sheet says to leave alone
            HashSet<string> lstExclude = new HashSet<string>();
            if (oStyle != null && !string.IsNullOrEmpty(oStyle.Exclude))
            {
                foreach (string strEx in oStyle.Exclude.Split('|'))
                {
                    if (!string.IsNullOrEmpty(strEx.Trim())) lstExclude.Add(strEx.Trim().ToLower());
                }
            }

            // rows: main, others, comment, main count, others count, bespoke, first place
            List<object[]> lstRows = new List<object[]>();
            HashSet<string> lstDone = new HashSet<string>();

            if (oStyle != null && oStyle.FindReplace != null)
            {
                for (int i = 0; i <= oStyle.FindReplace.GetUpperBound(0); i++)
                {
                    string strFind = oStyle.FindReplace[i, 0];
                    string strReplace = oStyle.FindReplace[i, 1];
                    if (string.IsNullOrEmpty(strFind) || string.IsNullOrEmpty(strReplace)) continue;

                    strFind = strFind.ToLower();
                    strReplace = strReplace.ToLower();
                    string strPlain = RemoveAccents(strFind);
                    if (!dicForms.ContainsKey(strPlain) || !dicForms[strPlain].ContainsKey(strFind)) continue;

                    int intReplace;
                    dicForms[strPlain].TryGetValue(strReplace, out intReplace);
                    string strComment = oStyle.FindReplace.GetUpperBound(1) >= 2 ? oStyle.FindReplace[i, 2] : null;
                    lstRows.Add(new object[] { strFind, strReplace, strComment, dicForms[strPlain][strFind], intReplace, 1, dicFirst[strPlain] });
                    lstDone.Add(strPlain);
                }
            }

            foreach (string strPlain in lstAccented)
            {
                if (lstDone.Contains(strPlain)) continue;

                Dictionary<string, int> dicWord = dicForms[strPlain];
                if (dicWord.Count < 2) continue;
                if (dicWord.Keys.Any(w => lstExclude.Contains(w))) continue;

                List<string> lstRanked = dicWord.Keys.OrderBy(w => dicWord[w]).ToList();
                List<string> lstOthers = lstRanked.Skip(1).OrderByDescending(w => dicWord[w]).ToList();
                lstRows.Add(new object[] { lstRanked[0], string.Join("|", lstOthers), null, dicWord[lstRanked[0]], lstOthers.Sum(w => dicWord[w]), 0, dicFirst[strPlain] });
            }

            if (lstRows.Count == 0)
            {
                OnProgressUpdated?.Invoke(0, 0, 0, 50);
                arrString = null;
                arrInt = null;
                return string.Empty;
            }

            lstRows = lstRows.OrderBy(r => (int)r[6]).ToList();

            arrString = new string[lstRows.Count, 3];
            arrInt = new int[lstRows.Count, 3];
            List<string> lstForms = new List<string>();
            for (int i = 0; i < lstRows.Count; i++)
            {
                arrString[i, 0] = (string)lstRows[i][0];
                arrString[i, 1] = (string)lstRows[i][1];
                arrString[i, 2] = (string)lstRows[i][2];
                arrInt[i, 0] = (int)lstRows[i][3];
                arrInt[i, 1] = (int)lstRows[i][4];
                arrInt[i, 2] = (int)lstRows[i][5];

                lstForms.Add(arrString[i, 0]);
                lstForms.AddRange(arrString[i, 1].Split('|'));
            }

            return @"(?<!\p{L})(?:" + string.Join("|", lstForms.Distinct().OrderByDescending(w => w.Length).Select(w => Regex.Escape(w))) + @")(?!\p{L})";
        }

        // the word with its accents taken off (é -> e)
        private static string RemoveAccents(string strWord)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in strWord.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark) sb.Append(c);
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            // the other side's form nearest to the word (the one only its accents tell apart)
            string strForms = locationType.IsMain ? textResult.ReverseTextFound : textResult.MainTextFound;
            string strFix = string.Empty;
            int intBest = int.MaxValue;
            foreach (string strForm in strForms.Split('|'))
            {
                if (string.IsNullOrEmpty(strForm)) continue;
                int intDistance = LevenshteinCalculator.ComputeDistance(strForm.ToLower(), oldWord.ToLower());
                if (intDistance > 0 && intDistance < intBest)
                {
                    intBest = intDistance;
                    strFix = strForm;
                }
            }

            return MatchCapitalization(oldWord, strFix);
        }

        public override string GetResultSummaryString(ITextResult textResult)
        {
            if (string.IsNullOrEmpty(textResult.MainTextFound)) return string.Empty;

            string strMainNum = textResult.MainLocationsCount > 1 ? " instances" : " instance";
            string strReverseNum = textResult.ReverseLocationsCount > 1 ? " instances" : " instance";
            if (textResult.ReverseLocationsCount > 0 && !textResult.Bespoke)
                return "'" + textResult.MainTextFound + "' and '" + textResult.ReverseTextFound.Replace("|", "', '") + "' have both been found. '"
                    + textResult.MainTextFound + "': " + textResult.MainLocationsCount + strMainNum + ", other forms: "
                    + textResult.ReverseLocationsCount + strReverseNum + ".";
            return "'" + textResult.MainTextFound + "' has been found in " + textResult.MainLocationsCount + strMainNum
                + "; the style sheet prefers '" + textResult.ReverseTextFound + "'.";
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);
            newResult.Bespoke = oldResult.arrResultsCount[oldArrayIndex, 2] == 1;
            return newResult;
        }
    }
}
