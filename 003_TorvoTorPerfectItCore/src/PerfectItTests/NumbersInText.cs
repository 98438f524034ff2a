using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Core.PerfectItTests
{
    public class NumbersInText : PerfectItTest
    {
        public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
        public event ProgressUpdateHandler OnProgressUpdated;

        public StyleResults oStyle;

        /// <summary>
        /// The numbers from zero to one hundred in words: SpelledNumbers[n] is n spelled out.
        /// </summary>
        public static readonly List<string> SpelledNumbers = BuildSpelledNumbers();

        public NumbersInText(TestTypes testType)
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

        private static List<string> BuildSpelledNumbers()
        {
            string[] arrUnits = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten", "eleven", "twelve",
                "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
            string[] arrTens = { string.Empty, string.Empty, "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };

            List<string> lstNumbers = new List<string>(arrUnits);
            for (int i = 20; i < 100; i++)
            {
                lstNumbers.Add(i % 10 == 0 ? arrTens[i / 10] : arrTens[i / 10] + "-" + arrUnits[i % 10]);
            }
            lstNumbers.Add("one hundred");
            return lstNumbers;
        }

        /// <summary>
        /// Finds numbers (0 to 100) written both as figures and as words, or against the style sheet's rule (spell out
        /// the numbers below a limit, figures from it on). arrString rows: [0] main form, [1] reverse form, [2] and [3]
        /// the same for the search's groups, [4] the way the main form goes ("<−−" figures to words, "−−>" words to figures), [5] the style
        /// sheet's comment; arrInt rows: [0] main count, [1] reverse count, [2] the number, [5] 1 where the rule says
        /// to spell the number out, 2 where it says to use figures (0: no rule). The main form is the more common one
        /// (the first found if as common; under the rule, the form against it). With MultipleFileWithDetails every number found is listed, in one form
        /// or both. Returns the forms found as a "|"-ended list for the search.
        /// </summary>
        public string GetInitialList(ref string[,] arrString, ref int[,] arrInt, TestRunTypes? runType)
        {
            bool blnDetails = runType == TestRunTypes.MultipleFileWithDetails;
            string strText = InputText ?? string.Empty;

            int intLimit = 0;
            string strComment = null;
            if (oStyle != null && oStyle.Settings != null)
            {
                for (int i = 0; i <= oStyle.Settings.GetUpperBound(0); i++)
                {
                    int intValue;
                    if (int.TryParse(oStyle.Settings[i, 1], out intValue) && intValue > 1 && intValue <= 101)
                    {
                        intLimit = intValue;
                        if (oStyle.Settings.GetUpperBound(1) >= 2) strComment = oStyle.Settings[i, 2];
                        break;
                    }
                }
            }

            int[] arrFigures = new int[SpelledNumbers.Count];
            int[] arrWords = new int[SpelledNumbers.Count];
            int[] arrFirstFigure = Enumerable.Repeat(int.MaxValue, SpelledNumbers.Count).ToArray();
            int[] arrFirstWord = Enumerable.Repeat(int.MaxValue, SpelledNumbers.Count).ToArray();

            OnProgressUpdated?.Invoke(0, 2, 50, 0);

            // figures standing alone: not part of decimals, thousands, times, dates, fractions, percentages or amounts
            Regex reFigures = new Regex(@"(?<![\d.,:/\-–$£€\p{L}])(\d{1,3})(?!\d|[.,:/\-–]\d|\s?%|\p{L})");
            foreach (Match m in reFigures.Matches(strText))
            {
                int intNumber = Convert.ToInt32(m.Groups[1].Value);
                if (intNumber >= SpelledNumbers.Count || m.Groups[1].Value.Length > 1 && m.Groups[1].Value[0] == '0') continue;
                arrFigures[intNumber]++;
                arrFirstFigure[intNumber] = Math.Min(arrFirstFigure[intNumber], m.Index);
            }
            OnProgressUpdated?.Invoke(1, 0, 0, 0);

            Regex reWords = new Regex(@"(?<![\p{L}\-])(" + string.Join("|", SpelledNumbers.OrderByDescending(w => w.Length).Select(w => w.Replace("-", "[-\\s]").Replace(" ", "\\s"))) + @")(?![\p{L}]|-\p{L})", RegexOptions.IgnoreCase);
            foreach (Match m in reWords.Matches(strText))
            {
                string strWord = Regex.Replace(m.Groups[1].Value.ToLower(), @"\s", " ");
                int intNumber = SpelledNumbers.IndexOf(strWord);
                if (intNumber < 0) intNumber = SpelledNumbers.IndexOf(strWord.Replace(" ", "-"));
                if (intNumber < 0) continue;
                arrWords[intNumber]++;
                arrFirstWord[intNumber] = Math.Min(arrFirstWord[intNumber], m.Index);
            }
            OnProgressUpdated?.Invoke(1, 0, 0, 0);

            // rows: main, reverse, main count, reverse count, number, rule
            List<object[]> lstRows = new List<object[]>();
            for (int n = 0; n < SpelledNumbers.Count; n++)
            {
                string strFigure = Convert.ToString(n);
                string strWord = SpelledNumbers[n];

                if (intLimit > 0 && n < intLimit && arrFigures[n] > 0)
                    lstRows.Add(new object[] { strFigure, strWord, arrFigures[n], arrWords[n], n, 1 });
                else if (intLimit > 0 && n >= intLimit && arrWords[n] > 0)
                    lstRows.Add(new object[] { strWord, strFigure, arrWords[n], arrFigures[n], n, 2 });
                else if (arrFigures[n] > 0 && arrWords[n] > 0 || blnDetails && arrFigures[n] + arrWords[n] > 0)
                {
                    if (arrWords[n] > arrFigures[n] || arrWords[n] == arrFigures[n] && arrFirstWord[n] < arrFirstFigure[n])
                        lstRows.Add(new object[] { strWord, strFigure, arrWords[n], arrFigures[n], n, 0 });
                    else
                        lstRows.Add(new object[] { strFigure, strWord, arrFigures[n], arrWords[n], n, 0 });
                }
            }

            if (lstRows.Count == 0)
            {
                OnProgressUpdated?.Invoke(0, 0, 0, 50);
                arrString = null;
                arrInt = null;
                return string.Empty;
            }

            lstRows = lstRows.OrderBy(r => Math.Min(arrFirstFigure[(int)r[4]], arrFirstWord[(int)r[4]])).ToList();

            arrString = new string[lstRows.Count, 6];
            arrInt = new int[lstRows.Count, 6];
            List<string> lstForms = new List<string>();
            for (int i = 0; i < lstRows.Count; i++)
            {
                arrString[i, 0] = (string)lstRows[i][0];
                arrString[i, 1] = (string)lstRows[i][1];
                arrString[i, 2] = arrString[i, 0];
                arrString[i, 3] = arrString[i, 1];
                arrInt[i, 0] = (int)lstRows[i][2];
                arrInt[i, 1] = (int)lstRows[i][3];
                arrInt[i, 2] = (int)lstRows[i][4];
                arrString[i, 4] = arrString[i, 0] == Convert.ToString(arrInt[i, 2]) ? "<−−" : "−−>";
                arrInt[i, 5] = (int)lstRows[i][5];
                if (arrInt[i, 5] > 0) arrString[i, 5] = strComment;

                if (arrInt[i, 0] > 0) lstForms.Add(arrString[i, 0]);
                if (arrInt[i, 1] > 0) lstForms.Add(arrString[i, 1]);
            }

            string strPattern = string.Empty;
            foreach (string strForm in lstForms.Distinct().OrderByDescending(w => w.Length)) strPattern += Regex.Escape(strForm) + "|";
            return strPattern;
        }

        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord)
        {
            // figures become words and words become figures
            string strWord = oldWord.Trim();
            int intNumber;
            if (int.TryParse(strWord, out intNumber))
                return intNumber >= 0 && intNumber < SpelledNumbers.Count ? SpelledNumbers[intNumber] : oldWord;

            intNumber = SpelledNumbers.IndexOf(Regex.Replace(strWord.ToLower(), @"\s", " "));
            return intNumber < 0 ? oldWord : Convert.ToString(intNumber);
        }

        public override string GetResultSummaryString(ITextResult textResult)
        {
            if (string.IsNullOrEmpty(textResult.MainTextFound)) return string.Empty;

            string strMainNum = textResult.MainLocationsCount > 1 ? " times" : " time";
            string strReverseNum = textResult.ReverseLocationsCount > 1 ? " times" : " time";
            if (textResult.ReverseLocationsCount > 0)
                return "'" + textResult.MainTextFound + "' is used " + textResult.MainLocationsCount + strMainNum + " and '"
                    + textResult.ReverseTextFound + "' " + textResult.ReverseLocationsCount + strReverseNum + ".";
            return "'" + textResult.MainTextFound + "' is used " + textResult.MainLocationsCount + strMainNum + ".";
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);
            newResult.Bespoke = oldResult.arrResultsCount[oldArrayIndex, 5] > 0;
            return newResult;
        }
    }
}
