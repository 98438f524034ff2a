using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Core.PerfectItTests
{
    public class LongSentencesBase : PerfectItTest
    {
        public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
        public event ProgressUpdateHandler OnProgressUpdated;
        public StyleResults oStyle;

        // words allowed before a sentence or a quotation counts as long, when the style sheet gives no limit
        public const int DefaultSentenceLimit = 40;
        public const int DefaultQuoteLimit = 40;

        // quotations: curly double, guillemets, straight double, curly single (a ’ before a letter is an apostrophe)
        private const string QuotePattern = "“[^”]+”|«[^»]+»|\"[^\"]+\"|‘.+?’(?![\\p{L}])";

        public LongSentencesBase(TestTypes testType)
            : base(testType)
        {
        }

        /// <summary>
        /// Finds the sentences (test 38) or quotations (test 37) of the body text that are longer than the
        /// style sheet's limit in words. One row per place: [i,0] the sentence or quotation; counts [i,0] 1,
        /// [i,2] its number of words, [i,3] its paragraph. Returns the places as one regex pattern.
        /// </summary>
        public string GetInitialList(ref string[,] arrString, ref int[,] arrInt, int[] arrExpected, string[] arrParagraphStrings, int FunctionChooser)
        {
            bool blnQuotes = FunctionChooser == (int)TestTypes.LongQuotes;
            int intLimit = GetWordLimit(blnQuotes ? DefaultQuoteLimit : DefaultSentenceLimit);

            List<string> lstFound = new List<string>();
            List<int[]> lstCounts = new List<int[]>();

            int UBound = arrParagraphStrings == null ? -1 : arrParagraphStrings.GetUpperBound(0);
            OnProgressUpdated?.Invoke(0, UBound + 1, 100, 0);

            for (int i = 1; i <= UBound; i++)
            {
                OnProgressUpdated?.Invoke(1, 0, 0, 0);

                if (string.IsNullOrEmpty(arrParagraphStrings[i])) continue;
                if (arrExpected != null && i <= arrExpected.GetUpperBound(0) && !IsBodyText(arrExpected[i])) continue;

                List<string> lstParts = blnQuotes ? GetQuotations(arrParagraphStrings[i]) : GetSentences(arrParagraphStrings[i]);
                foreach (string strPart in lstParts)
                {
                    int intWords = CountWords(strPart);
                    if (intWords > intLimit)
                    {
                        lstFound.Add(strPart);
                        lstCounts.Add(new int[] { 1, 0, intWords, i });
                    }
                }
            }

            if (lstFound.Count == 0)
            {
                arrString = null;
                arrInt = null;
                OnProgressUpdated?.Invoke(0, 0, 0, 50);
                return string.Empty;
            }

            arrString = new string[lstFound.Count, 2];
            arrInt = new int[lstFound.Count, 4];
            string[] arrPattern = new string[lstFound.Count];
            for (int i = 0; i < lstFound.Count; i++)
            {
                arrString[i, 0] = lstFound[i];
                for (int j = 0; j < 4; j++) arrInt[i, j] = lstCounts[i][j];
                arrPattern[i] = Regex.Escape(lstFound[i]);
            }

            return string.Join("|", arrPattern);
        }

        /// <summary>
        /// The style sheet's limit: the first setting holding a whole number; else the default.
        /// </summary>
        public int GetWordLimit(int intDefault)
        {
            if (oStyle != null && oStyle.Settings != null && oStyle.Settings.GetUpperBound(1) >= 1)
            {
                for (int k = 0; k <= oStyle.Settings.GetUpperBound(0); k++)
                {
                    int intValue;
                    if (int.TryParse(oStyle.Settings[k, 1], out intValue) && intValue > 0)
                        return intValue;
                }
            }
            return intDefault;
        }

        private static bool IsBodyText(int intExpected)
        {
            switch (intExpected)
            {
                case ParagraphTypes.intExpectedParagraph:
                case ParagraphTypes.intConfirmedParagraph:
                case ParagraphTypes.intExpectedSplitPara:
                case ParagraphTypes.intExpectedBullet:
                case ParagraphTypes.intExpectedNumberedList:
                case ParagraphTypes.intExpectedParaInTable:
                case ParagraphTypes.intExpectedParaInNumberedList:
                case ParagraphTypes.intExpectedParaInBullets:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The sentences of a paragraph: a sentence ends at . ! ? or … followed by a space and a capital,
        /// a digit or a quotation mark, unless the full stop ends an abbreviation (e.g., Dr., ...).
        /// </summary>
        public List<string> GetSentences(string strParagraph)
        {
            List<string> lstSentences = new List<string>();
            string strText = strParagraph.Replace("\r", string.Empty).Replace("\a", string.Empty);
            int iStart = 0;

            foreach (Match m in Regex.Matches(strText, "[.!?…]+[”’\"')\\]]*(?=\\s+[\\p{Lu}\\d“‘\"(])"))
            {
                if (m.Value.StartsWith(".") && m.Value.Length == 1)
                {
                    Match mWord = Regex.Match(strText.Substring(0, m.Index), @"([\p{L}.]+)$");
                    string strWord = mWord.Success ? mWord.Value.ToLower() : string.Empty;
                    if (strWord.Length > 0 && (Phrases.strNotEnd.IndexOf(";" + strWord + ";") > -1 || Phrases.strNotEnd.StartsWith(strWord + ";") ||
                        SmartCase.WordsWeDontCapitalise.IndexOf(";" + strWord + ".;") > -1 ||
                        Regex.IsMatch(strWord, @"^(mr|mrs|ms|dr|prof|st|no|vol|fig|p|pp)$") || Regex.IsMatch(strWord, @"^\p{L}$")))
                        continue;
                }

                int iEnd = m.Index + m.Length;
                string strSentence = strText.Substring(iStart, iEnd - iStart).Trim();
                if (strSentence.Length > 0) lstSentences.Add(strSentence);
                iStart = iEnd;
            }

            if (iStart < strText.Length)
            {
                string strLast = strText.Substring(iStart).Trim();
                if (strLast.Length > 0) lstSentences.Add(strLast);
            }

            return lstSentences;
        }

        /// <summary>
        /// The quotations of a paragraph, with their quotation marks; a quotation opened and not closed runs
        /// to the end of the paragraph.
        /// </summary>
        public List<string> GetQuotations(string strParagraph)
        {
            List<string> lstQuotes = new List<string>();
            string strText = strParagraph.Replace("\r", string.Empty).Replace("\a", string.Empty);
            int iLastEnd = 0;

            foreach (Match m in Regex.Matches(strText, QuotePattern))
            {
                lstQuotes.Add(m.Value);
                iLastEnd = m.Index + m.Length;
            }

            int iOpen = strText.IndexOf('“', iLastEnd);
            if (iOpen > -1 && strText.IndexOf('”', iOpen) == -1)
                lstQuotes.Add(strText.Substring(iOpen).TrimEnd());

            return lstQuotes;
        }

        public static int CountWords(string strText)
        {
            // "e.g." and "U.S." are one word each
            return Regex.Matches(strText, @"[\p{L}\p{N}](?:[\p{L}\p{N}'’\-]|\.(?=[\p{L}\p{N}]))*").Count;
        }
    }
}
