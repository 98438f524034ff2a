/*
 * Finds style points (decades, thousands separators, currency signs, percent signs, ordinals,
 * e.g./i.e., and dashes in number ranges) written in more than one way in InputText, and builds
 * the replacement text for a chosen fix. GetInitialList runs every regex in StyleForms over the
 * text. For each style point it picks a main way, from the style sheet through Preferences when
 * oStyle is set, else the most common fixable way. It then emits one row per text written another
 * way, plus an escaped alternation pattern of those texts. WrapOldResult copies a row's
 * fine-tuning, style type and fix code into a TextResult, and GetFixString, GetOptionButtonString
 * and GetResultSummaryString switch on those values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests
{
    /// <summary>
    /// Passes TestTypes.StylePoints to the base test; the results are keyed by
    /// StyleObject.StyleType values stored as ints.
    /// </summary>
    public class StylePoints : PerfectItTest
    {
        /// <summary>
        /// Raised only by GetInitialList, with (0, number of style points, 50, 0) at the start, (1,
        /// 0, 0, 0) once per style point, and (0, 0, 0, 50) when nothing is found.
        /// </summary>
        public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0,
            int countDirect = 0);

        /// <summary>
        /// Read only by Preferences: Settings column 0 holds a style point's name and column 1 its
        /// choice. When oStyle is null, the main way is chosen by frequency alone.
        /// </summary>
        public StyleResults oStyle;

        public StylePoints()
            : base(TestTypes.StylePoints)
        {
        }

        /// <summary>
        /// Always true for this test.
        /// </summary>
        public override bool ShouldGenerateStyleSettings
        {
            get { return true; }
        }

        /// <summary>
        /// Raised with the null-conditional operator, so GetInitialList runs the same with no
        /// subscriber.
        /// </summary>
        public event ProgressUpdateHandler OnProgressUpdated;

        // one way of writing a style point: the style sheet's choice it is (its place in StyleTypePreferences),
        // its pattern, and the fix code that turns other ways into it (-1: the fix code cannot turn other ways into it)
        private class StyleForm
        {
            /// <summary>
            /// Compared with the index stored by Preferences, which is never negative, so a form
            /// with -1 can never be the style sheet's choice.
            /// </summary>
            public int Option;
            /// <summary>
            /// Built once, when the static StyleForms table is first used, with default
            /// RegexOptions, so matching is case-sensitive.
            /// </summary>
            public Regex Pattern;
            /// <summary>
            /// When this form is the main way, the value is written to column 3 of every other
            /// form's rows and later read back as FixCode. A negative value bars the form from
            /// being the main way.
            /// </summary>
            public int FixCodeTo;
            public StyleForm(int option, string pattern, int fixCodeTo)
            {
                Option = option;
                // A pattern that fails to parse throws here, during the static initialiser, and
                // makes the class unusable.
                Pattern = new Regex(pattern);
                FixCodeTo = fixCodeTo;
            }
        }

        // the style points looked for and the ways each can be written
        private static readonly Dictionary<StyleObject.StyleType, StyleForm[]> StyleForms = new Dictionary<StyleObject.StyleType, StyleForm[]>
        {
            {
                StyleObject.StyleType.Decades, new[]
                {
                    new StyleForm(0, @"(?<![\d\p{L}])\d{3}0s(?![\p{L}\d])", 0),
                    new StyleForm(1, @"(?<![\d\p{L}])\d{3}0['’]s(?![\p{L}\d])", -1)
                }
            },
            {
                StyleObject.StyleType.ThousandSeparator, new[]
                {
                    new StyleForm(0, @"(?<![\d.,])\d{1,3}(?:,\d{3})+(?![\d,]|\.\d)", 4),   // Fix's code for commas, as the pane's fix reads it
                    new StyleForm(2, @"(?<![\d.,\u00A0])\d{1,3}(?:\u00A0\d{3})+(?![\d\u00A0])", 3),
                    new StyleForm(1, @"(?<![\d.,\u00A0])\d{5,}(?![\d,\u00A0]|\.\d)", 1)
                }
            },
            {
                StyleObject.StyleType.Currency, new[]
                {
                    new StyleForm(0, @"[$£€](?=\d)", 0),
                    new StyleForm(1, @"[$£€]\u00A0(?=\d)", 0)
                }
            },
            {
                StyleObject.StyleType.Percentages, new[]
                {
                    new StyleForm(0, @"(?<=\d)%", 1),
                    new StyleForm(-1, @"(?<=\d)[ \u00A0]%", -1)
                }
            },
            {
                StyleObject.StyleType.Ordinals, new[]
                {
                    new StyleForm(1, @"(?<![\d\p{L}])[1-9](?:st|nd|rd|th)(?![\p{L}\d])", 2),
                    new StyleForm(0, @"(?<![\p{L}\-])(?:[Ff]irst|[Ss]econd|[Tt]hird|[Ff]ourth|[Ff]ifth|[Ss]ixth|[Ss]eventh|[Ee]ighth|[Nn]inth)(?![\p{L}\-])", 1)
                }
            },
            {
                StyleObject.StyleType.AbbreviationFormat, new[]
                {
                    new StyleForm(0, @"(?<![\p{L}.])(?:e\.g\.|i\.e\.)", 0),
                    new StyleForm(1, @"(?<![\p{L}.])(?:eg|ie)(?![\p{L}.])", 0)
                }
            },
            {
                StyleObject.StyleType.ConvertHyphenToEnDash, new[]
                {
                    new StyleForm(0, @"(?<![\d.,\-–])\d{1,4}–\d{1,4}(?!\d|[.,\-–]\d)", 2),   // the whole range, which the pane's search finds (its place is then the dash); Fix's code for an en dash
                    new StyleForm(1, @"(?<![\d.,\-–])\d{1,4}-\d{1,4}(?!\d|[.,\-–]\d)", 1)
                }
            }
        };

        /// <summary>
        /// Finds style points written in more than one way (decades, thousands separators, currency, percentages,
        /// ordinals, abbreviations, hyphens in number ranges), or against the style sheet's preference.
        /// Row 0 is left empty (the all-capitals row); then one row per text written in a way that is against the main one (the most common, or the style sheet's):
        /// arrString rows: [0] the places' text, [1] fine-tuning data (none here), [2] comment;
        /// arrInt rows: [0] places with that text, [1] places written the main way, [2] the style type,
        /// [3] the fix code that turns them into the main way. Returns the places' texts as a pattern.
        /// </summary>
        public string GetInitialList(ref string[,] arrString, ref int[,] arrInt, int intTestType = 1)
        {
            // A null InputText becomes empty, so every Matches call finds nothing and the method
            // returns an empty string with null arrays.
            string text = InputText ?? string.Empty;
            // Read once per call; a style point with an entry here skips the frequency vote
            // entirely.
            Dictionary<StyleObject.StyleType, int> preferences = Preferences();

            // rowsText and rowsCount are parallel: index i in both describes the same output row.
            // places gathers every offending match text, repeats included.
            List<string[]> rowsText = new List<string[]>();
            List<int[]> rowsCount = new List<int[]>();
            List<string> places = new List<string>();

            // row 0 stays the all-capitals row of the search's fixed order, which is not looked for here
            rowsText.Add(new string[3]);
            // Added together with the string placeholder so the two lists stay aligned; the row's
            // counts stay zero.
            rowsCount.Add(new int[4]);

            // The total passed is the number of style points in StyleForms, seven in this table.
            OnProgressUpdated?.Invoke(0, StyleForms.Count, 50, 0);

            foreach (KeyValuePair<StyleObject.StyleType, StyleForm[]> point in StyleForms)
            {
                // One step per style point, sent before any skip, so the steps add up to the total
                // given at the start.
                OnProgressUpdated?.Invoke(1, 0, 0, 0);

                // found[i] lines up with point.Value[i]; each pattern scans the whole text on its
                // own.
                List<List<Match>> found = point.Value.Select(f => f.Pattern.Matches(text).Cast<Match>().ToList()).ToList();

                // the main way: the style sheet's, else the most common one the fix code can turn the others into
                int main = -1;
                // When several forms qualified, the last one would win. If none qualifies, the
                // style point is dropped. Example: a Decades choice of 1 finds form 1, whose
                // FixCodeTo is -1, so main stays -1 and no Decades rows are made.
                if (preferences.ContainsKey(point.Key))
                {
                    for (int i = 0; i < point.Value.Length; i++)
                        if (point.Value[i].Option == preferences[point.Key] && point.Value[i].FixCodeTo >= 0) main = i;
                    // With a preference, rows are made even when only one way occurs, and even
                    // when the main way has no matches (column 1 is then 0).
                    if (main == -1) continue;
                }
                else if (found.Count(f => f.Count > 0) > 1)
                {
                    // Reached only when at least two forms have matches. The strict '>' keeps the
                    // earliest form on a tie. Example: "1st" three times and "first" twice makes
                    // form 0 (count 3, FixCodeTo 2) the main way, so the "first" row gets fix code
                    // 2.
                    int best = -1;
                    for (int i = 0; i < point.Value.Length; i++)
                    {
                        if (point.Value[i].FixCodeTo < 0 || found[i].Count == 0) continue;
                        if (best == -1 || found[i].Count > found[best].Count) best = i;
                    }
                    main = best;
                }
                // Also catches a style point with no preference and fewer than two forms found, or
                // with no fixable form among those found.
                if (main == -1) continue;

                // Every non-main form that occurred produces rows; the main form's own matches are
                // never reported.
                for (int i = 0; i < point.Value.Length; i++)
                {
                    if (i == main || found[i].Count == 0) continue;

                    // a row for each text written that way, as the pane places a match on the row of its own text
                    foreach (IGrouping<string, Match> same in found[i].GroupBy(m => m.Value))
                    {
                        // Columns 1 and 2 stay null, so GetFixString falls back to its default
                        // thousands style for these rows.
                        rowsText.Add(new[] { same.Key, null, null });
                        // Example: "1990's" twice and "1980s" five times, with no preference. Form
                        // 1 cannot be main, so the row is [2, 5, Decades, 0]. The GroupBy is
                        // case-sensitive, so "First" and "first" get separate rows.
                        rowsCount.Add(new[] { same.Count(), found[main].Count, (int)point.Key, point.Value[main].FixCodeTo });
                    }
                    // Repeats are kept here and removed by Distinct when the pattern is built.
                    places.AddRange(found[i].Select(m => m.Value));
                }
            }

            // Only placeholder row 0 remains, so nothing was found; callers must handle null
            // arrays and an empty pattern.
            if (rowsText.Count == 1)
            {
                OnProgressUpdated?.Invoke(0, 0, 0, 50);
                arrString = null;
                arrInt = null;
                return string.Empty;
            }

            // The arrays are sized to all rows, row 0 included, whose strings are null and counts
            // zero.
            arrString = new string[rowsText.Count, 3];
            arrInt = new int[rowsText.Count, 4];
            for (int i = 0; i < rowsText.Count; i++)
            {
                for (int j = 0; j < 3; j++) arrString[i, j] = rowsText[i][j];
                for (int j = 0; j < 4; j++) arrInt[i, j] = rowsCount[i][j];
            }

            // Escape is needed because texts such as "e.g." or "$" hold regex metacharacters.
            // Longest-first order matters because .NET alternation takes the first branch that
            // matches, so "1,234,567" must come before "1,234".
            return string.Join("|", places.Distinct().OrderByDescending(p => p.Length).Select(p => Regex.Escape(p)));
        }

        // the style sheet's preferences: Settings rows [0] the style point's name, [1] the choice made (one of its
        // StyleTypePreferences, or its place among them); "No preference" sets none
        private Dictionary<StyleObject.StyleType, int> Preferences()
        {
            // Empty when oStyle or Settings is null or Settings has fewer than two columns;
            // GetInitialList then uses frequency for every style point.
            Dictionary<StyleObject.StyleType, int> result = new Dictionary<StyleObject.StyleType, int>();
            if (oStyle == null || oStyle.Settings == null || oStyle.Settings.GetUpperBound(1) < 1) return result;

            // StyleNames is indexed by each StyleType's numeric value, as the lookup below uses
            // names[(int)type].
            StyleObject styleObject = new StyleObject();
            string[] names = styleObject.StyleNames();
            // Rows with an empty name or choice are skipped. A later row for the same style point
            // overwrites an earlier one.
            for (int i = 0; i <= oStyle.Settings.GetUpperBound(0); i++)
            {
                if (string.IsNullOrEmpty(oStyle.Settings[i, 0]) || string.IsNullOrEmpty(oStyle.Settings[i, 1])) continue;
                foreach (StyleObject.StyleType type in StyleForms.Keys)
                {
                    // Names are compared case-insensitively, and a type whose number lies past the
                    // end of names is skipped instead of throwing.
                    if ((int)type >= names.Length || !string.Equals(names[(int)type], oStyle.Settings[i, 0], StringComparison.OrdinalIgnoreCase)) continue;

                    string[] choices = styleObject.StyleTypePreferences(type).Split('|');
                    // A choice given as text becomes its position in the '|'-separated list.
                    int option = Array.FindIndex(choices, c => string.Equals(c, oStyle.Settings[i, 1], StringComparison.OrdinalIgnoreCase));
                    // Otherwise the choice may be given directly as an integer; anything else is
                    // ignored.
                    if (option == -1 && !int.TryParse(oStyle.Settings[i, 1], out option)) continue;
                    // The last entry in the list (the no-preference choice) is never stored, and
                    // neither are negative or too-large numbers. With three choices, only 0 and 1
                    // are kept; 2 or 7 are dropped.
                    if (option >= 0 && option < choices.Length - 1) result[type] = option;
                }
            }
            return result;
        }

        /// <summary>
        ///     Fix the text based on the classification and fix code in the text result, return the replacement
        ///     string.
        /// </summary>
        public override string GetFixString(LocationTypes locationType, IDraftData draftData, ITextResult textResult,
            string oldWord)
        {
            // Returned unchanged as empty when no case or branch below sets it, for example an
            // unhandled fix code.
            var newWord = string.Empty;

            // Several cases handle types that GetInitialList here never emits, such as Xfold,
            // Decimals or SpacingAroundDashes.
            switch ((StyleObject.StyleType) textResult.ClassificationOfType)
            {
                    #region 3.Decades

                case StyleObject.StyleType.Decades:
                    // The first apostrophe kind found, checked in the order right quote, left
                    // quote, straight, is removed everywhere in the word. Example: "1990’s"
                    // becomes "1990s".
                    if (oldWord.IndexOf("’") > -1)
                        newWord = oldWord.Replace("’", string.Empty);
                    else if (oldWord.IndexOf("‘") > -1)
                        newWord = oldWord.Replace("‘", string.Empty);
                    else if (oldWord.IndexOf("'") > -1)
                        newWord = oldWord.Replace("'", string.Empty);
                    else
                        newWord = oldWord.Replace("’", "‘");

                    break;

                    #endregion

                    #region 4.Punctuation in or out of quotes

                case StyleObject.StyleType.QuotesWithPunctuation:
                    // Built from only the first two characters, swapped, so "”," becomes ",”"; a
                    // one-character word is returned as it is.
                    newWord = oldWord.Length > 1 ? oldWord.Substring(1, 1) + oldWord.Substring(0, 1) : oldWord;

                    break;

                    #endregion

                    #region 9.Multiplication X

                case StyleObject.StyleType.Xfold:

                    // The checks are case-sensitive and the first one that matches wins; every
                    // lowercase "x" is removed, not just the first.
                    if (oldWord.IndexOf("x") > -1)
                        newWord = oldWord.Replace("x", string.Empty);
                    else if (oldWord.IndexOf("multiply") > -1)
                        newWord = oldWord.Replace("multiply", "times");
                    else if (oldWord.IndexOf("times") > -1)
                        newWord = oldWord.Replace("times", "multiply");
                    else if (oldWord.IndexOf("← X") > -1)
                        newWord = oldWord.Replace("← X", "X");

                    break;

                    #endregion

                    #region 10.Thousands Separator

                case StyleObject.StyleType.ThousandSeparator:

                    // Stays 4 for rows from GetInitialList, whose fine-tuning column is null.
                    // Non-numeric data would make Convert.ToInt32 throw FormatException.
                    int thouStyle = 4; // SI default here

                    if (!string.IsNullOrEmpty(textResult.FineTuningData))
                        thouStyle = Convert.ToInt32(textResult.FineTuningData);

                    // Removes every comma, dot and non-breaking space, so "12,345" or "12 345"
                    // becomes "12345".
                    if (textResult.FixCode == 1)
                    {
                        newWord = oldWord.Replace(",", string.Empty);
                        newWord = newWord.Replace(".", string.Empty);
                        newWord = newWord.Replace(Convert.ToString(Convert.ToChar(160)), string.Empty);
                    }
                    else if (textResult.FixCode == 2)
                    {
                        // A dot or a non-breaking space is swapped for a comma. Plain digits are
                        // walked from the right instead. Example: "12345" builds "5", "45",
                        // ",345", "2,345", "12,345".
                        if (oldWord.IndexOf(".") > -1)
                            newWord = oldWord.Replace(".", ",");
                        else if (oldWord.IndexOf(Convert.ToString(Convert.ToChar(160))) > -1)
                            newWord = oldWord.Replace(Convert.ToString(Convert.ToChar(160)), ",");
                        else
                            for (int z = 0; z < oldWord.Length; z++)
                            {
                                // A comma goes before every third digit from the right unless that
                                // digit is the leftmost, so "345" stays "345".
                                if ((z + 1)%3 == 0)
                                {
                                    if (!((z + 1) == oldWord.Length))
                                        newWord = ","
                                                  + oldWord.Substring(oldWord.Length - z - 1, 1)
                                                  + newWord;
                                    else
                                        newWord = oldWord.Substring(oldWord.Length - z - 1, 1)
                                                  + newWord;
                                }
                                else
                                {
                                    if (thouStyle != 4)
                                    // means it is for US, IND Style where thousand starts all right likе 10,00.00 
                                    {
                                        // Skips a comma in the input when the result already
                                        // starts with one, so a separator is never doubled.
                                        if (!string.IsNullOrEmpty(newWord) && newWord.Substring(0, 1) == ",")
                                        {
                                            if (oldWord.Substring(oldWord.Length - z - 1, 1) == ",")
                                                continue;
                                            newWord = oldWord.Substring(oldWord.Length - z - 1, 1)
                                                      + newWord;
                                        }
                                        else
                                            newWord = oldWord.Substring(oldWord.Length - z - 1, 1)
                                                      + newWord;
                                    }
                                    else
                                        newWord = oldWord.Substring(oldWord.Length - z - 1, 1)
                                                  + newWord;
                                }
                            }
                    }
                    else if (textResult.FixCode == 3)
                    {
                        // A comma or a dot becomes a non-breaking space. Plain digits get one
                        // after the digit at each multiple of three from the right: "12345" builds
                        // "5", "45", "345", "2 345", "12 345".
                        if (oldWord.IndexOf(",") > -1)
                            newWord = oldWord.Replace(",", Convert.ToString(Convert.ToChar(160)));
                        else if (oldWord.IndexOf(".") > -1)
                            newWord = oldWord.Replace(".", Convert.ToString(Convert.ToChar(160)));
                        else
                            for (int z = 0; z < oldWord.Length; z++)
                                if (z != 0 && z%3 == 0)
                                    newWord = oldWord.Substring(oldWord.Length - z - 1, 1)
                                              + Convert.ToString(Convert.ToChar(160)) + newWord;
                                else
                                    newWord = oldWord.Substring(oldWord.Length - z - 1, 1) + newWord;
                    }
                    else if (textResult.FixCode == 4)
                    {
                        // The same as fix code 3 but with dots: "12,345" and "12345" both become
                        // "12.345".
                        if (oldWord.IndexOf(",") > -1)
                            newWord = oldWord.Replace(",", ".");
                        else if (oldWord.IndexOf(Convert.ToString(Convert.ToChar(160))) > -1)
                            newWord = oldWord.Replace(Convert.ToString(Convert.ToChar(160)), ".");
                        else
                            for (int z = 0; z < oldWord.Length; z++)
                                if (z != 0 && z%3 == 0)
                                    newWord = oldWord.Substring(oldWord.Length - z - 1, 1) + "." + newWord;
                                else
                                    newWord = oldWord.Substring(oldWord.Length - z - 1, 1) + newWord;
                    }

                    // With style 5, separators are stripped when the result is not four characters
                    // long and has no comma, or when it holds a non-breaking space. Example:
                    // "12.345", six characters, becomes "12345".
                    if (thouStyle == 5)
                        if (newWord.Length != 4 && !(thouStyle == 5 & newWord.IndexOf(",") > -1) ||
                            (thouStyle == 5 & newWord.IndexOf(Convert.ToString(Convert.ToChar(160))) > -1))
                        {
// Removes the separators for no 4 number sets
                            newWord = newWord.Replace(",", string.Empty);
                            newWord = newWord.Replace(".", string.Empty);
                            newWord = newWord.Replace(Convert.ToString(Convert.ToChar(160)), string.Empty);
                        }

                    break;

                    #endregion

                    #region 12.Decimals

                case StyleObject.StyleType.Decimals:
                    // The dot is checked first, so a word holding both marks only has its dots
                    // turned into commas.
                    if (oldWord.IndexOf(".") > -1)
                        newWord = oldWord.Replace(".", ",");
                    else if (oldWord.IndexOf(",") > -1)
                        newWord = oldWord.Replace(",", ".");

                    break;

                    #endregion

                    #region 13.Currency

                case StyleObject.StyleType.Currency:
                    // An existing non-breaking space is removed ("$ " becomes "$"). Otherwise one
                    // is added after the first sign found, checked as $, £, €. The fix code is not
                    // read, so both Currency forms' code 0 works.
                    if (oldWord.IndexOf(Convert.ToString(Convert.ToChar(160))) > -1)
                        newWord = oldWord.Replace(Convert.ToString(Convert.ToChar(160)), string.Empty);
                    else if (oldWord.IndexOf("$") > -1)
                        newWord = oldWord.Replace("$", "$" + Convert.ToString(Convert.ToChar(160)));
                    else if (oldWord.IndexOf("£") > -1)
                        newWord = oldWord.Replace("£", "£" + Convert.ToString(Convert.ToChar(160)));
                    else if (oldWord.IndexOf("€") > -1)
                        newWord = oldWord.Replace("€", "€" + Convert.ToString(Convert.ToChar(160)));
                    else if (oldWord.IndexOf("€") > -1)
                        newWord = oldWord.Replace("€", "€" + Convert.ToString(Convert.ToChar(160)));

                    break;

                    #endregion

                    #region 15.Measurements with non breaking spaces

                case StyleObject.StyleType.MeasurementNonBreakingSpaces:
                    // A hyphen becomes a non-breaking space. Otherwise one is inserted before the
                    // first character TextAdjuster reports as non-numeric that is a letter or a
                    // listed unit sign, and the loop stops. If none is found, the result stays
                    // empty.
                    if (oldWord.IndexOf("-") > -1)
                        newWord = oldWord.Replace("-", Convert.ToString(Convert.ToChar(160)));
                    else
                        for (int z = 0; z < oldWord.Length; z++)
                        {
                            string singleSymb = oldWord.Substring(z, 1);
                            var measUnit = new TextAdjuster(singleSymb);
                            if (!(measUnit.IsNumeric()))
                                if (measUnit.IsCharacterALetterInEnglish(0) || measUnit.IsCharacterForeignLetter(0) ||
                                    ("Ёё°µ%AaD'R°℉K").IndexOf(singleSymb) > -1)
                                {
                                    newWord = oldWord.Substring(0, z)
                                              + Convert.ToString(Convert.ToChar(160))
                                              + oldWord.Substring(z, oldWord.Length - z);
                                    break;
                                }
                        }

                    break;

                    #endregion

                    #region 16.Dates - Нon breaking spaces between the month's name and the year

                case StyleObject.StyleType.DatesNonBreakingSpaces:
                    // Every hyphen in the word becomes a non-breaking space.
                    newWord = oldWord.Replace("-", Convert.ToString(Convert.ToChar(160)));
                    break;

                    #endregion

                    #region 17.Ordinals

                case StyleObject.StyleType.Ordinals:
                    // Matches GetInitialList's codes: spelled rows under a numeric main way carry
                    // 2, and numeric rows under a spelled main way carry 1. Other codes leave the
                    // result empty.
                    var ord = new TextAdjuster(oldWord);

                    switch (textResult.FixCode)
                    {
                        case 1:
                            newWord = ord.numberToSpelledOrdinals();

                            break;
                        case 2:
                        case 3:

                            string firstSymbol = oldWord.Substring(0, 1);
                            var isNum = new TextAdjuster(firstSymbol);
                            // A word that already starts with a digit is returned unchanged.
                            if (isNum.IsNumeric())
                                newWord = oldWord;
                            else
                                newWord = ord.SpelledOrdinalToNumber();

                            break;
                    }

                    break;

                    #endregion

                    #region 18.Space before the percent sign

                case StyleObject.StyleType.Percentages:

                    switch (textResult.FixCode)
                    {
                        case 1:
                            newWord = oldWord.Replace(" %", "%");
                            newWord = newWord.Replace(Convert.ToString(Convert.ToChar(160)), string.Empty);

                            break;
                        case 2:
                            if (oldWord.IndexOf(" % ") > -1)
                                newWord = oldWord.Replace(" % ", "% ");
                            else
                            {
                                newWord = oldWord.Replace(" %", "%");
                                newWord = newWord.Replace("%", "% ");
                            }

                            break;
                        case 3:
                            // "percentage" is listed before "percent", so the longer word is
                            // replaced whole, with no stray "age" left behind.
                            newWord = Regex.Replace(oldWord, @"percentage|percent|pc", " % ", RegexOptions.IgnoreCase);
                            break;
                        case 4:
                            newWord = Convert.ToString(Convert.ToChar(160)) +
                                      Regex.Replace(oldWord, @"percentage|percent|pc", " % ",
                                          RegexOptions.IgnoreCase);
                            break;
                    }

                    break;

                    #endregion

                    #region 20.Abbreviation format (eg e.g.)

                case StyleObject.StyleType.AbbreviationFormat:
                    // Dots are removed ("e.g." becomes "eg"). Otherwise a dot follows every
                    // character ("ie" becomes "i.e."). The fix code, 0 for both forms, is not
                    // read.
                    if (oldWord.IndexOf(".") > -1)
                        newWord = oldWord.Replace(".", string.Empty);
                    else
                        for (int z = 0; z < oldWord.Length; z++)
                            newWord = newWord + oldWord.Substring(z, 1) + ".";

                    break;

                    #endregion

                    #region 21.Convert Hyphen to En dash for time period

                case StyleObject.StyleType.ConvertHyphenToEnDash:
                    // Only the dash itself is returned, not the number range, with code 1 giving
                    // an en dash and code 2 a hyphen.
                    switch (textResult.FixCode)
                    {
                        case 1:
                            newWord = "–";
                            break;
                        case 2:
                            newWord = "-";
                            break;
                    }

                    break;

                    #endregion

                    #region 21.Spacing around dashes

                case StyleObject.StyleType.SpacingAroundDashes:
                    // Codes 3 and 4 put a space before or after the en dash.
                    switch (textResult.FixCode)
                    {
                        case 1:
                            newWord = "-";
                            break;
                        case 2:
                            newWord = "–";
                            break;
                        case 3:
                            newWord = " –";
                            break;
                        case 4:
                            newWord = "– ";
                            break;
                    }

                    break;

                    #endregion
            }

            // Empty for any type outside the switch.
            return newWord;
        }

        public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData,
            ITextResult textResult, string oldWord, string fixWord)
        {
            // The label starts as the fix word itself. A null or empty fixWord is returned as it
            // is, and so are types without a case below.
            string sizes = fixWord;

            if (!string.IsNullOrEmpty(fixWord))
            {
                {
                    switch ((StyleObject.StyleType) textResult.ClassificationOfType)
                    {
                        case StyleObject.StyleType.AbbreviationFormat:
                        case StyleObject.StyleType.Currency:
                        case StyleObject.StyleType.Decades:
                        case StyleObject.StyleType.Decimals:
                        case StyleObject.StyleType.Percentages:
                        case StyleObject.StyleType.ThousandSeparator:
                        case StyleObject.StyleType.QuotesWithPunctuation:
                        case StyleObject.StyleType.Xfold:
                            break;
                        case StyleObject.StyleType.Ordinals:

                            // Ordinal labels get the fix code appended as text, so fix code 2 on
                            // "1st" gives "1st2 ".
                            if (textResult.FixCode == 2)
                                sizes += "2 ";
                            else if (textResult.FixCode == 3)
                                sizes += "3 ";
                            break;

                        case StyleObject.StyleType.SpacingAroundDashes:
                        case StyleObject.StyleType.ConvertHyphenToEnDash:
                            // The en dash is checked first, so a fix word holding both dashes is
                            // labelled "en dash".
                            if (sizes.IndexOf("–") > -1)
                                sizes += "en dash ";
                            else if (sizes.IndexOf("-") > -1)
                                sizes += "hyphen ";

                            // One of the two spacing phrases is always appended for these types,
                            // even when the fix word holds no space.
                            if (fixWord.IndexOf(Convert.ToString(Convert.ToChar(160))) > -1)
                                sizes += "with non breaking space";
                            else
                                sizes += "with spaces";

                            break;
                    }
                }
            }

            return sizes;
        }

        public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex,
            IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            // This test always returns empty instruction text.
            return string.Empty;
        }

        /// <summary>
        ///     Return the string that should appear in the “classification of” portion of the result summary list
        /// </summary>
        /// <param name="textResult">The result of the test.</param>
        /// <returns>The string.</returns>
        public override string GetResultSummaryString(ITextResult textResult)
        {
            // Empty when there are no main locations or the type has no case below.
            var rtn = string.Empty;

            if (textResult.MainLocationsCount > 0)
            {
                var stylePoint = new StyleObject();
                string[] sNames = stylePoint.StyleNames();

                switch ((StyleObject.StyleType) textResult.ClassificationOfType)
                {
                    case StyleObject.StyleType.AbbreviationFormat:
                    case StyleObject.StyleType.Currency:
                    case StyleObject.StyleType.Decades:
                    case StyleObject.StyleType.Decimals:
                    case StyleObject.StyleType.Ordinals:
                    case StyleObject.StyleType.ThousandSeparator:
                    case StyleObject.StyleType.MeasurementNonBreakingSpaces:
                    case StyleObject.StyleType.DatesNonBreakingSpaces:
                        // Names are indexed by the type's numeric value, and straight apostrophes
                        // are shown as right quotes. Example: "... point in 3 places with a term
                        // 1990’s."
                        return sNames[textResult.ClassificationOfType] + " point in " + textResult.MainLocationsCount +
                               " places with a term " + textResult.MainTextFound.Replace("'", "’") + ".";

                    case StyleObject.StyleType.Percentages:
                    case StyleObject.StyleType.QuotesWithPunctuation:
                    case StyleObject.StyleType.SpacingAroundDashes:
                    case StyleObject.StyleType.ConvertHyphenToEnDash:
                    case StyleObject.StyleType.Xfold:

                        // These types give no term, only the count of places.
                        return sNames[textResult.ClassificationOfType] + " point in " + textResult.MainLocationsCount +
                               " places.";
                }
            }

            return rtn;
        }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            // The base is called first so the fields below overwrite whatever it set. Column 1 of
            // the string row becomes FineTuningData; columns 2 and 3 of the count row become type
            // and fix code, the layout GetInitialList writes.
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);

            newResult.FineTuningData = oldResult.arrResultsString[oldArrayIndex, 1];
            newResult.ClassificationOfType = oldResult.arrResultsCount[oldArrayIndex, 2];
            newResult.FixCode = oldResult.arrResultsCount[oldArrayIndex, 3];

            return newResult;
        }
    }
}
