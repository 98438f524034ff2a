using System;
using System.Text;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace IxvoTro
{
    public partial class WildcardFR
    {
        // the codes a pattern carries for formatted words: __B__word__B__ (see SearchFunctions.PatternFormats)
        private const string FormatMarkerEdge = "__";

        #region Search loop
        /// <summary>
        /// Finds every place of one find pattern in a story. For the cleanup (60) each place is replaced
        /// by the pattern's replacement; otherwise each place is kept in the group of the pattern.
        /// </summary>
        private void SearchLoop(Ranges findMatch, string strWildTemp, int intWhichToCheck, int k, string[,] arrChecking,
            bool allowUserVerify, int intMin, string strTitle, Word.Range rngStory)
        {
            if (string.IsNullOrEmpty(strWildTemp) || rngStory == null) return;
            // the cleanup's patterns mark plain text with <trash.n> (as its replacements do): not Word's to find
            strWildTemp = System.Text.RegularExpressions.Regex.Replace(strWildTemp, "<trash[^>]*>", string.Empty);

            int lngStoryEnd = rngStory.End;
            Word.Range rng = rngStory.Duplicate;
            rng.Collapse(Word.WdCollapseDirection.wdCollapseStart);

            int intFound = 0;
            int lngLastStart = -1;

            while (intFound < intMin)
            {
                rng.SetRange(rng.Start, lngStoryEnd);
                if (!findMatch.SelectionFind(docTesting, ref rng, strWildTemp, strTitle, false, searchWild)) break;
                if (rng.Start >= lngStoryEnd || rng.Start <= lngLastStart && rng.End <= lngLastStart) break;
                if (string.IsNullOrEmpty(rng.Text)) break;

                lngLastStart = rng.Start;

                if (blnSelectionSearch && docRange != null && !rng.InRange(docRange))
                {
                    rng.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
                    continue;
                }

                if (FormatMatches(rng, arrChecking))
                {
                    if (FunctionChooser == 60)
                    {
                        bool blnChange = true;
                        if (allowUserVerify)
                        {
                            rng.Select();
                            DialogResult answer = MessageBox.Show("Change \"" + rng.Text + "\"?", strTitle, MessageBoxButtons.YesNoCancel);
                            if (answer == DialogResult.Cancel) break;
                            blnChange = answer == DialogResult.Yes;
                        }

                        if (blnChange)
                        {
                            string strReplacement = oStyle.FindReplace.GetUpperBound(1) >= 1 ? oStyle.FindReplace[k, 1] : string.Empty;
                            string strFormat = PatternFormatCode(strReplacement);
                            int lngOldEnd = rng.End;
                            rng.Text = ReplacementText(strReplacement);
                            lngStoryEnd += rng.End - lngOldEnd;
                            if (!string.IsNullOrEmpty(strFormat)) ChangeRange(rng, strFormat);

                            if (arrCountResults != null && k <= arrCountResults.GetUpperBound(0) && arrCountResults.GetUpperBound(1) >= 3)
                                arrCountResults[k, 3]++;
                        }
                    }
                    else
                    {
                        arrMainMatches[intWhichToCheck, arrCountResults[intWhichToCheck, 0]] = rng.Duplicate;
                        if (arrCountResults[intWhichToCheck, 0] == 0)
                        {
                            arrStringResults[intWhichToCheck, 0] = rng.Text;
                            arrStringResults[intWhichToCheck, 1] = oStyle.FindReplace.GetUpperBound(1) >= 1 ? oStyle.FindReplace[k, 1] : string.Empty;
                            arrStringResults[intWhichToCheck, 2] = oStyle.FindReplace[k, 0];
                        }
                        arrCountResults[intWhichToCheck, 0]++;
                    }

                    intFound++;
                }

                rng.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
                if (UpdateForm != null) UpdateForm(1, 0, 0);
            }
        }

        /// <summary>
        /// Whether each formatted word of the pattern has that format in the found range.
        /// </summary>
        private bool FormatMatches(Word.Range rng, string[,] arrChecking)
        {
            if (arrChecking == null) return true;

            string strFound = rng.Text ?? string.Empty;
            for (int i = 0; i <= arrChecking.GetUpperBound(0); i++)
            {
                if (string.IsNullOrEmpty(arrChecking[i, 0]) || string.IsNullOrEmpty(arrChecking[i, 1])) continue;

                int iHere = strFound.IndexOf(arrChecking[i, 0], StringComparison.OrdinalIgnoreCase);
                if (iHere == -1) return false;

                Word.Range rngWord = rng.Duplicate;
                rngWord.SetRange(rng.Start + iHere, rng.Start + iHere + arrChecking[i, 0].Length);
                if (FormatCode(rngWord) != arrChecking[i, 1].ToUpper()) return false;
            }

            return true;
        }

        /// <summary>
        /// The text the cleanup puts in place of a found place: Word's codes turned into their characters.
        /// </summary>
        private static string ReplacementText(string strReplacement)
        {
            if (string.IsNullOrEmpty(strReplacement)) return string.Empty;

            string strText = System.Text.RegularExpressions.Regex.Replace(strReplacement, "__(B|I|U|BI|SUP|SUB)__", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            strText = strText.Replace("<trash.n>", string.Empty)
                             .Replace("<trash.c>", " ")
                             .Replace("<trash.h>", "\u2014")
                             .Replace("^p", "\r")
                             .Replace("^t", "\t")
                             .Replace("^l", "\v")
                             .Replace("^s", "\u00A0")
                             .Replace("^+", "\u2014")
                             .Replace("^=", "\u2013")
                             .Replace("^45", "-");
            if (strText.Length >= 2 && strText[0] == '\'' && strText[strText.Length - 1] == '\'') strText = strText.Substring(1, strText.Length - 2);
            return strText;
        }

        /// <summary>
        /// The format code a replacement carries (__B__...__B__), or empty.
        /// </summary>
        private static string PatternFormatCode(string strReplacement)
        {
            if (string.IsNullOrEmpty(strReplacement)) return string.Empty;
            System.Text.RegularExpressions.Match formatMatch = System.Text.RegularExpressions.Regex.Match(strReplacement, "__(B|I|U|BI|SUP|SUB)__", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return formatMatch.Success ? formatMatch.Groups[1].Value.ToUpper() : string.Empty;
        }
        #endregion

        #region Formats
        /// <summary>
        /// Splits a range into runs of one format: [i, 0] the text of the run, [i, 1] its marker
        /// (__B__, __I__, __BI__, __U__, __SUP__, __SUB__), empty for plain text.
        /// </summary>
        private string[,] GetCurrentFormat(Word.Range rng)
        {
            if (rng == null || string.IsNullOrEmpty(rng.Text)) return new string[1, 2];

            int lngStart = rng.Start;
            int lngEnd = rng.End;
            var runTexts = new System.Collections.Generic.List<string>();
            var runMarkers = new System.Collections.Generic.List<string>();

            StringBuilder sbRun = new StringBuilder();
            string strRunCode = null;
            Word.Range rngChar = rng.Duplicate;

            for (int lngPos = lngStart; lngPos < lngEnd; lngPos++)
            {
                rngChar.SetRange(lngPos, lngPos + 1);
                string strCode = FormatCode(rngChar);
                if (strRunCode != null && strCode != strRunCode)
                {
                    runTexts.Add(sbRun.ToString());
                    runMarkers.Add(strRunCode.Length == 0 ? string.Empty : FormatMarkerEdge + strRunCode + FormatMarkerEdge);
                    sbRun.Clear();
                }
                strRunCode = strCode;
                sbRun.Append(rngChar.Text);
            }

            runTexts.Add(sbRun.ToString());
            runMarkers.Add(string.IsNullOrEmpty(strRunCode) ? string.Empty : FormatMarkerEdge + strRunCode + FormatMarkerEdge);

            string[,] markupArray = new string[runTexts.Count, 2];
            for (int i = 0; i < runTexts.Count; i++)
            {
                markupArray[i, 0] = runTexts[i];
                markupArray[i, 1] = runMarkers[i];
            }

            return markupArray;
        }

        /// <summary>
        /// The code of the format a range has all through: B, I, BI, U, SUP, SUB or empty.
        /// </summary>
        private static string FormatCode(Word.Range rng)
        {
            if (rng.Font.Superscript == -1 || rng.Font.Superscript == 1) return "SUP";
            if (rng.Font.Subscript == -1 || rng.Font.Subscript == 1) return "SUB";

            bool blnBold = rng.Font.Bold == -1 || rng.Font.Bold == 1;
            bool blnItalic = rng.Font.Italic == -1 || rng.Font.Italic == 1;
            if (blnBold && blnItalic) return "BI";
            if (blnBold) return "B";
            if (blnItalic) return "I";
            if (rng.Font.Underline != Word.WdUnderline.wdUnderlineNone) return "U";
            return string.Empty;
        }

        /// <summary>
        /// Gives a range the format of a pattern's code (B, I, BI, U, SUP, SUB).
        /// </summary>
        public void ChangeRange(Word.Range rng, string strFormatCode)
        {
            if (rng == null || string.IsNullOrEmpty(strFormatCode)) return;

            switch (strFormatCode.Trim('_').ToUpper())
            {
                case "B":
                    rng.Font.Bold = 1;
                    break;
                case "I":
                    rng.Font.Italic = 1;
                    break;
                case "BI":
                    rng.Font.Bold = 1;
                    rng.Font.Italic = 1;
                    break;
                case "U":
                    rng.Font.Underline = Word.WdUnderline.wdUnderlineSingle;
                    break;
                case "SUP":
                    rng.Font.Superscript = 1;
                    break;
                case "SUB":
                    rng.Font.Subscript = 1;
                    break;
            }
        }
        #endregion
    }
}
