/*
 * Works out the replacement text and the option-button labels for the occurrences that a checking
 * test found in a document. There are two routes. The builders marked Obsolete read shared 2-D
 * arrays that the caller fills first, and they branch on FunctionChooser. BuildFixText and
 * BuildOptionText walk an ITextResult's location lists and ask the test object for each string.
 * Both routes trim input except for Wildcards and OxfordComma, reuse the result of an identical
 * earlier text, log per-entry failures and set blnHitError rather than stopping, and append
 * input/result pairs to preventDuplicates for a fixed set of tests. Replacement text has to exist
 * before labels are built, because the label builders read FixArray or each location's FixText.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Reflection;
using TorvoTor.PerfectIt.Core.PerfectItTests.Capitals;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.Logging;
using NetSpell.SpellChecker.Dictionary;

namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// An instance keeps its state between calls. preventDuplicates keeps growing, oSpell is
    /// created once and reused, and blnHitError is only ever set to true here. An instance reused
    /// across runs therefore still reports earlier failures.
    /// </summary>
    public class Fix
    {
        private readonly ILoggerService io;

        private IDraftData ip;

        /// <summary>
        /// Set to true whenever computing one entry throws in any builder. The failing entry is
        /// left unset and the loop carries on with the next one.
        /// </summary>
        public bool blnHitError;
        /// <summary>
        /// Selects the branch in every switch of the Obsolete builders, MatchCapitalization,
        /// fGetArrayHeaderPassed and DescriptionToDisplay. BuildFixText and BuildOptionText use
        /// textResult.TestType instead. Assign it before calling any of the methods that read it.
        /// </summary>
        public FunctionChooser FunctionChooser;
        public bool blnDefinitionThenAcronym;
        /// <summary>
        /// Rows are matched by column 0 against arrCountResults[row, 2]. A row counts for the main
        /// pass when columns 1 and 2 differ, and for the reverse pass when they are equal. Columns
        /// 2 and 3 give the main and reverse codes that index case names, punctuation symbols and
        /// the heading case map.
        /// </summary>
        public int[,] arrCountResultsClassic;
        /// <summary>
        /// Per-row integer data for the current test. Column 0 is compared with the occurrence
        /// index for acronym definitions. Columns 2 and 3 pick sub-cases (style type, preference,
        /// compound kind) whose meaning differs from test to test.
        /// </summary>
        public int[,] arrCountResults;
        /// <summary>
        /// Per-row strings. For most tests columns 0 and 1 hold the two competing forms: the main
        /// pass (iMain 0) writes the column 1 form and the reverse pass writes the column 0 form.
        /// </summary>
        public string[,] arrStringResults;
        /// <summary>
        /// One row per result and one column per occurrence of it. Its dimensions size both
        /// FixArray and OptArray, and empty cells produce no entry.
        /// </summary>
        public string[,] arrTextFromRanges;
        public string[,] arrReverseTextFromRanges;
        public string[,] arrMainTextFromRanges;
        public string strCurrentStyle;
        /// <summary>
        /// Set by BuildFixArray to its result when iMain is 0; the reverse result goes to
        /// arrReverseFixArray instead.
        /// </summary>
        public string[,] arrMainFixArray;
        public string[,] arrReverseFixArray;
        /// <summary>
        /// Style-sheet data, read for letter sets, Settings and FindReplace. The caps setup and the
        /// acronym-definition setup skip it when it is null.
        /// </summary>
        public StyleResults oStyle;
        /// <summary>
        /// Created on the first heading-caps build and kept for every later one.
        /// </summary>
        public NetSpell.SpellChecker.Spelling oSpell;
        public int[,] arrErrorGroupingsMain;
        /// <summary>
        /// A lowercased concatenation of delimited input/result pairs. A pair is appended only when
        /// it isn't already found, so the string only grows over the life of the instance.
        /// </summary>
        public string preventDuplicates;
        /// <summary>
        /// Allocated by BuildOptionButtonArray only for CompoundWords, with one entry per row of
        /// arrTextFromRanges.
        /// </summary>
        public string[] arrDescriptionText;

        /// <summary>
        /// Set by BuildOptionButtonArray to its result when iMain is 0; the reverse labels go to
        /// arrReverseOptionButton.
        /// </summary>
        public string[,] arrMainOptionButton;
        public string[,] arrReverseOptionButton;

        /// <summary>
        /// Only the logger is taken. Every array and setting starts null and has to be assigned by
        /// the caller before the array-based builders run.
        /// </summary>
        public Fix(ILoggerService logger)
        {
            io = logger;
        }

        /// <summary>
        /// Creates a BareDraftData on the first read when nothing has been assigned; assigning null
        /// makes the next read create a fresh one. The heading-caps branch reads Text, Acros and
        /// CappedPhrases from it, so it should hold the document before heading caps are built.
        /// </summary>
        public IDraftData DraftData{
            get { 
                return ip ?? (ip = new BareDraftData()); 
            }
            set { ip = value; }
        }

        #region "Build Fix Arrays"

        /// <summary>
        /// Returns the largest value in column t of arrCountResults over the rows the loop visits.
        /// It starts from 0, so a column of zeros or negatives gives 0. The undo builders use the
        /// result as their second dimension.
        /// </summary>
        private int fGetMaxCount(int t)
        {
            int n = 0;
            for (int i = 0; i < arrCountResults.GetUpperBound(0); i++)
            {
                if (arrCountResults[i, t] > n) n = arrCountResults[i, t];
            }
            return n;
        }

        /// <summary>
        /// Rewrites strNewWord in place so that its capitalisation follows strOldWord, choosing a
        /// strategy from FunctionChooser and the two lengths. Equal lengths copy case letter by
        /// letter. The hyphen and en-dash tests rebuild the new word from the old one around a
        /// comma. The spelling-style tests apply whole-word rules, and any other test only adjusts
        /// the first letter.
        /// </summary>
        public void MatchCapitalization(string strOldWord, ref string strNewWord)
        {
            // For IntlSpelling, an accented old word whose replacement has no accents skips the
            // letter-by-letter copy. It falls through to the whole-word rules further down, which
            // compare letters case-insensitively rather than by position.
            bool blnAccentOverride = false;
            if (FunctionChooser == FunctionChooser.IntlSpelling)
            {
                TextAdjuster ta = new TextAdjuster(strOldWord);
                if (ta.TestForAccents())
                {
                    ta = new TextAdjuster(strNewWord);
                    if (!ta.TestForAccents()) blnAccentOverride = true;
                }
            }
            // Letter-by-letter copy for equal lengths, except for PrefSpellingAlternative. Each
            // position takes its case from the same position in the old word. Example: old
            // "Realise" and new "realize" give "Realize".
            if ((strNewWord.Length == strOldWord.Length) & !(FunctionChooser == FunctionChooser.PrefSpellingAlternative) & !blnAccentOverride)
            {
                string strReplacement = string.Empty;
                for (int i = 0; i < strOldWord.Length; i++)
                {
                    TextAdjuster ta = new TextAdjuster(strOldWord.Substring(i, 1));
                    // A character the TextAdjuster doesn't class as plain upper or lower but does
                    // class as foreign gets the old character converted, not the new one. Any
                    // other character takes the new word's character, lowercased.
                    if (ta.IsCharacterUppercase(0)) strReplacement += strNewWord.Substring(i, 1).ToUpper();
                    else if (ta.IsCharacterLowercase(0)) strReplacement += strNewWord.Substring(i, 1).ToLower();
                    else if (ta.IsCharacterLowerCaseForeign()) strReplacement += ta.ConvertCaseToForeignLower();
                    else if (ta.IsCharacterUpperCaseForeign()) strReplacement += ta.ConvertCaseToUpperForeign();
                    else strReplacement += strNewWord.Substring(i, 1).ToLower();
                }
                strNewWord = String.Copy(strReplacement);
            }
            else if ((FunctionChooser == FunctionChooser.HyphenationSpaces || FunctionChooser == FunctionChooser.HyphenationWords || FunctionChooser == FunctionChooser.EnDashHyphens) || FunctionChooser == FunctionChooser.EnDashSpaces)
            {
                // The hyphen and en-dash tests change the new word only when the lengths differ by
                // one or two and neither word has a hyphen. The result is then rebuilt from the
                // old word, so the old word's letters and case are kept.
                int intLengthDiff = strNewWord.Length - strOldWord.Length;
                if (intLengthDiff == 1 | (intLengthDiff == -1))
                {
                    if (strNewWord.IndexOf("-") == -1)
                    {
                        if (strOldWord.IndexOf("-") == -1)
                        {
                            // EnDashSpaces with a slash in the old word and a comma in the new one
                            // leaves the new word as it was.
                            if ((FunctionChooser == FunctionChooser.EnDashSpaces) && (strOldWord.IndexOf("/") > -1) && (strNewWord.IndexOf(",") > -1))
                            {
                            }
                            else
                            {
                                // With no comma in the old word, a comma is inserted into the old
                                // word at the position it has in the new one. Example: old
                                // "Cooperate" and new "co,operate" give "Co,operate".
                                int intHasEnDash = strOldWord.IndexOf(",");
                                if (intHasEnDash == -1)
                                {
                                    intHasEnDash = strNewWord.IndexOf(",");
                                    strNewWord = strOldWord.Substring(0, intHasEnDash) + "," + strOldWord.Substring(intHasEnDash, strOldWord.Length - intHasEnDash);
                                }
                                else
                                {
                                    // With a comma in the old word, the commas are removed and
                                    // everything after the first letter is lowercased. Example:
                                    // old "Co,Operate" gives "Cooperate".
                                    strNewWord = strOldWord.Replace(",", String.Empty);
                                    strNewWord = strNewWord.Substring(0, 1) + strNewWord.Substring(1, strNewWord.Length - 1).ToLower();
                                }
                            }
                        }
                    }
                }
                else if ((intLengthDiff == 2 | intLengthDiff == -2))
                {
                    // The same rebuild applies when the lengths differ by two.
                    if (strNewWord.IndexOf("-") == -1)
                    {
                        if (strOldWord.IndexOf("-") == -1)
                        {
                            int intHasEnDash = strOldWord.IndexOf(",");
                            if (intHasEnDash == -1)
                            {
                                intHasEnDash = strNewWord.IndexOf(",");
                                strNewWord = strOldWord.Substring(0, intHasEnDash) + "," + strOldWord.Substring(intHasEnDash, strOldWord.Length - intHasEnDash);
                            }
                            else
                            {
                                strNewWord = strOldWord.Replace(",", String.Empty);
                                strNewWord = strNewWord.Substring(0, 1) + strNewWord.Substring(1, strNewWord.Length - 1).ToLower();
                                intHasEnDash = strOldWord.LastIndexOf(",");
                                if ((intHasEnDash > -1) & (intHasEnDash != strOldWord.IndexOf(",")))
                                {
                                    strNewWord = strNewWord.Substring(0, 1) + strNewWord.Substring(1, strNewWord.Length - 1).ToLower();
                                }
                            }
                        }
                    }
                }
            }
            else if ((FunctionChooser == FunctionChooser.AbbrevInTwoForms || FunctionChooser == FunctionChooser.PreferredSpelling || FunctionChooser == FunctionChooser.IntlSpelling) 
			|| (FunctionChooser == FunctionChooser.CommonTypos || FunctionChooser == FunctionChooser.PrefSpellingAlternative))
            {
                // Whole-word rules for the spelling-style tests. An all-lowercase old word
                // lowercases the new one and an all-uppercase old word uppercases it; a mixed-case
                // old word is handled below.
                if (strOldWord.ToLower() == strOldWord) strNewWord = strNewWord.ToLower();
                else if (strOldWord.ToUpper() == strOldWord) strNewWord = strNewWord.ToUpper();
                else
                {
                    // Mixed case: the first letter follows the old word's first letter. If the old
                    // word's second character is uppercase, the rest of the new word is uppercased
                    // too.
                    TextAdjuster ta = new TextAdjuster(strOldWord.Substring(0, 1));
                    string strLeftLetter = String.Empty;
                    if (ta.IsCharacterUppercase(0)) strLeftLetter = strNewWord.Substring(0, 1).ToUpper();
                    else strLeftLetter = strNewWord.Substring(0, 1).ToLower();
                    ta = new TextAdjuster(strOldWord.Substring(1, 1));
                    if (ta.IsCharacterUppercase(0)) strNewWord = strLeftLetter + strNewWord.Substring(1, strNewWord.Length - 1).ToUpper();
                    else
                    {
                        // Different lengths lowercase the rest. With equal lengths, each later
                        // position keeps the old character when it matches the new one
                        // case-insensitively, and otherwise takes the new character. Example: old
                        // "Résumé" and new "resume" under IntlSpelling give "R", then "e" (since
                        // "é" and "e" differ), then "s", "u", "m" from the old word, then "e":
                        // "Resume".
                        if (!(strNewWord.Length == strOldWord.Length)) strNewWord = strLeftLetter + strNewWord.Substring(1, strNewWord.Length - 1).ToLower();
                        else
                        {
                            for (int i = 1; i < strOldWord.Length; i++)
                            {
                                if (strNewWord.Substring(i, 1).ToUpper() == strOldWord.Substring(i, 1).ToUpper()) strLeftLetter += strOldWord.Substring(i, 1);
                                else strLeftLetter += strNewWord.Substring(i, 1);
                            }
                            strNewWord = String.Copy(strLeftLetter);
                        }
                    }
                }
            }
            else if (strNewWord.Substring(0, 1).ToUpper() == strOldWord.Substring(0, 1).ToUpper())
            {
                // Other tests change anything only when both words start with the same letter,
                // ignoring case. An old word starting with a capital (or with a non-letter, which
                // equals its own upper case) capitalises an all-lowercase new word of two or more
                // characters, provided the rest of the old word is lowercase. Example: old
                // "Colour" and new "color" give "Color".
                if (strOldWord.Substring(0, 1).ToUpper() == strOldWord.Substring(0, 1))
                {
                    if (strNewWord.Length > 1)
                    {
                        if (strNewWord.ToLower() == strNewWord)
                        {
                            if (strOldWord.Substring(1, strOldWord.Length - 1).ToLower() == strOldWord.Substring(1, strOldWord.Length - 1)) strNewWord = strNewWord.Substring(0, 1).ToUpper() + strNewWord.Substring(1, strNewWord.Length - 1);
                        }
                    }
                }
                else if (FunctionChooser == FunctionChooser.ReferenceManager && strOldWord.ToLower() == strOldWord)
                {
                    // For ReferenceManager, an all-lowercase old word lowercases a new word in
                    // which only the first letter is capitalised.
                    if (strNewWord.Length > 1)
                    {
                        if (strNewWord.Substring(0, 1).ToUpper() == strNewWord.Substring(0, 1))
                        {
                            if (strNewWord.Substring(1, strNewWord.Length - 1).ToLower() == strNewWord.Substring(1, strNewWord.Length - 1)) strNewWord = strNewWord.ToLower();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the replacement text for every cell of arrTextFromRanges, for the main pass
        /// (iMain 0) or the reverse pass (any other value). It stores the result in arrMainFixArray
        /// or arrReverseFixArray as well as returning it. arrTextFromRanges, arrStringResults and
        /// arrCountResults must be set first, and the caps and punctuation tests also need
        /// arrCountResultsClassic.
        /// </summary>
        [Obsolete("BuildFixText should be used instead.", false)]
        public String[,] BuildFixArray(int iMain = 0)
        {

            // Same shape as arrTextFromRanges. Cells with empty text, and cells whose computation
            // throws, stay null.
            String[,] FixArray = new String[arrTextFromRanges.GetUpperBound(0) + 1, arrTextFromRanges.GetUpperBound(1) + 1];

            // Decides the order of the long and short forms for AcronymDefinitions: true writes
            // "long (short)" and false writes "short (long)".
            bool blnProcessChangeTableAcronyms = true;

            // Default letter sets handed to ConvertCase for heading caps. GetLowerCaseForSmartCase
            // may replace them through ref when a style is present.
            string strLC = "abcdefghijklmnopqrstuvwxyz";
            string strUC = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            if ((FunctionChooser == FunctionChooser.HeadingCaps) || (FunctionChooser == FunctionChooser.TableHeadingCaps))
            {
                // The dictionary file is looked up beside the executing assembly. CodeBase is a
                // URI, so its path is unescaped (for example %20 back to a space) before the
                // folder is taken.
                if (oSpell == null)
                {
                    WordDictionary MainDictionary = new WordDictionary();
                    string strPerfectItFolder = System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path));
                    MainDictionary.DictionaryFile = strPerfectItFolder + @"\PerfectIt3Data\PerfectIt.dic";
                    MainDictionary.Initialize();
                    oSpell = new NetSpell.SpellChecker.Spelling();
                    oSpell.Dictionary = MainDictionary;
                }

                if (oStyle != null)
                {
                    TextAdjuster ta = new TextAdjuster(String.Empty);
                    ta.GetLowerCaseForSmartCase(oStyle, ref strLC, ref strUC, true);
                }
            }
            else if (FunctionChooser == FunctionChooser.AcronymDefinitions)
            {
                if (oStyle != null)
                {
                    if (oStyle.BespokeExists)
                    {
                        // Scans every Settings row. The first "noZeroWidthSpaceChecks" row whose
                        // value isn't "1" clears the flag and ends the scan; a row with "1" leaves
                        // the flag set and the scan continues.
                        for (int i = 0; i <= oStyle.Settings.GetUpperBound(0); i++)
                        {
                            if (!string.IsNullOrEmpty(oStyle.Settings[i, 0]))
                            {
                                if (oStyle.Settings[i, 0] == "noZeroWidthSpaceChecks")
                                {
                                    if (oStyle.Settings[i, 1] != "1")
                                    {
                                        blnProcessChangeTableAcronyms = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            for (int i = 0; i <= arrTextFromRanges.GetUpperBound(0); i++)
            {
                for (int j = 0; j <= arrTextFromRanges.GetUpperBound(1); j++)
                {
                    bool RunTests = true;
                    if (String.IsNullOrEmpty(arrTextFromRanges[i, j])) RunTests = false;
                    else if (j > 0)
                    {
                        // An identical text earlier in the same row reuses that cell's result, so
                        // each distinct text is computed once per row. Matching is exact and
                        // case-sensitive, and happens before trimming.
                        for (int u = 0; u < j; u++)
                        {
                            if (arrTextFromRanges[i, j] == arrTextFromRanges[i, u])
                            {
                                FixArray[i, j] = FixArray[i, u];
                                RunTests = false;
                            }
                        }
                    }
                    if (RunTests)
                    {
                        String instring = arrTextFromRanges[i, j];
                        // Wildcards and OxfordComma keep their spaces. The Oxford comma patterns
                        // are anchored at the end of the text, so trailing spaces would change
                        // what they match.
                        if (!(FunctionChooser == FunctionChooser.Wildcards || FunctionChooser == FunctionChooser.OxfordComma)) instring = instring.Trim();
                        string instringup = instring.ToUpper();
                        string FixString = string.Empty;
                        try
                        {
                            // The row of arrCountResultsClassic for the caps and punctuation
                            // tests; 0 for every other test.
                            int intPassArray = fGetArrayHeaderPassed(iMain, i, j);

                            switch (FunctionChooser)
                            {
                                case FunctionChooser.HyphenationSpaces:
                                case FunctionChooser.HyphenationWords:
                                case FunctionChooser.EnDashSpaces:
                                case FunctionChooser.EnDashHyphens:
                                    // The hyphen and en-dash tests try these steps in order: swap
                                    // the exact column 0 or column 1 text inside the input; match
                                    // the whole input case-insensitively; realign a partial match
                                    // with SetFixReplaceEvery; substitute the hyphen or comma
                                    // directly; and finally use the whole other form.
                                    if (instring.IndexOf(arrStringResults[i, 0]) > -1) FixString = instring.Replace(arrStringResults[i, 0], arrStringResults[i, 1]);
                                    else if (instring.IndexOf(arrStringResults[i, 1]) > -1) FixString = instring.Replace(arrStringResults[i, 1], arrStringResults[i, 0]);
                                    // a place written with a capital (a sentence's start) is its row's form: the other form, with the place's first letter
                                    else if (instringup == arrStringResults[i, 0].ToUpper()) FixString = instring.Substring(0, 1) + arrStringResults[i, 1].Substring(1);
                                    else if (instringup == arrStringResults[i, 1].ToUpper()) FixString = instring.Substring(0, 1) + arrStringResults[i, 0].Substring(1);
                                    else if ((FunctionChooser == FunctionChooser.HyphenationSpaces) && (instringup.IndexOf(arrStringResults[i, 0].ToUpper()) > -1))
                                    {
                                        // The partial-match branches keep the input's own letters
                                        // and change only the dash characters at positions where
                                        // the target form has a different one. HyphenationSpaces
                                        // compares against an en dash and the en-dash tests
                                        // compare against a hyphen.
                                        FixString = SetFixReplaceEvery(arrStringResults[i, 1], instring, true);
                                    }
                                    else if ((FunctionChooser == FunctionChooser.HyphenationSpaces) && (instringup.IndexOf(arrStringResults[i, 1].ToUpper()) > -1))
                                    {
                                        FixString = SetFixReplaceEvery(arrStringResults[i, 0], instring, true);
                                    }
                                    else if ((FunctionChooser == FunctionChooser.EnDashHyphens | FunctionChooser == FunctionChooser.EnDashSpaces) && (instringup.IndexOf(arrStringResults[i, 0].ToUpper()) > -1))
                                    {
                                        FixString = SetFixReplaceEvery(arrStringResults[i, 1], instring, false);
                                    }
                                    else if ((FunctionChooser == FunctionChooser.EnDashHyphens | FunctionChooser == FunctionChooser.EnDashSpaces) && (instringup.IndexOf(arrStringResults[i, 1].ToUpper()) > -1))
                                    {
                                        FixString = SetFixReplaceEvery(arrStringResults[i, 0], instring, false);
                                    }
                                    else if (instring.IndexOf("-") > -1)
                                    {
                                        // A hyphen in the input becomes an en dash for the en-dash
                                        // tests and a comma for the hyphenation tests.
                                        if ((FunctionChooser == FunctionChooser.EnDashHyphens | FunctionChooser == FunctionChooser.EnDashSpaces)) FixString = instring.Replace("-", "–");
                                        else FixString = instring.Replace("-", ",");
                                    }
                                    else if (instring.IndexOf(",") > -1)
                                    {
                                        // A comma becomes a hyphen for HyphenationSpaces and an en
                                        // dash for EnDashSpaces, and is removed for the other two
                                        // tests.
                                        if (FunctionChooser == FunctionChooser.HyphenationSpaces) FixString = instring.Replace(",", "-");
                                        else if (FunctionChooser == FunctionChooser.EnDashSpaces) FixString = instring.Replace(",", "–");
                                        else FixString = instring.Replace(",", String.Empty);
                                    }
                                    else if (iMain == 0) FixString = String.Copy(arrStringResults[i, 1]);
                                    else FixString = String.Copy(arrStringResults[i, 0]);
                                    // Every branch above ends here, so the input's capitalisation
                                    // is applied to whichever form was chosen.
                                    MatchCapitalization(instring, ref FixString);
                                    break;
                                case FunctionChooser.CompoundWords:
                                    // the lower option's places take the main form, a closed place the reverse form: the joiner of the other list's form
                                    char[] arrJoiners = { ' ', '\u00A0', '-' };
                                    // intOtherJoiner is the position of the first space, no-break
                                    // space or hyphen in the other form, or -1 when that form is
                                    // closed up.
                                    int intJoiner = instring.IndexOfAny(arrJoiners), intOtherJoiner = arrStringResults[i, 1 - iMain].IndexOfAny(arrJoiners);
                                    // Example: input "email" with other form "e-mail" inserts "-"
                                    // at index 1, giving "e-mail". Input "e mail" on the reverse
                                    // pass has its space removed and "-" put in its place.
                                    if (iMain == 1 || intJoiner == -1)
                                    {
                                        string strJoiner = intOtherJoiner == -1 ? String.Empty : arrStringResults[i, 1 - iMain].Substring(intOtherJoiner, 1);
                                        FixString = intJoiner == -1 ? instring.Insert(intOtherJoiner, strJoiner) : instring.Remove(intJoiner, 1).Insert(intJoiner, strJoiner);
                                        break;
                                    }
                                    // On the main pass with a joined input, the sub-case comes
                                    // from columns 2 and 3. Code 3 in column 3 closes the word up;
                                    // other codes swap a space for a hyphen or a hyphen for a
                                    // space.
                                    if ((arrCountResults[i, 2] != 4) || (arrCountResults[i, 3] == 0))
                                    {
                                        if (arrCountResults[i, 3] == 3)
                                        {
                                            if (instring.IndexOf(" ") > -1)
                                            {
                                                FixString = instring.Replace(" ", String.Empty);
                                            }
                                            else if (instring.IndexOf("-") > -1)
                                            {
                                                FixString = instring.Replace("-", String.Empty);
                                            }
                                        }
                                        else
                                        {
                                            if (instring.IndexOf(" ") > -1)
                                            {
                                                FixString = instring.Replace(" ", "-");
                                            }
                                            else if (instring.IndexOf("-") > -1)
                                            {
                                                FixString = instring.Replace("-", " ");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When column 2 is 4 and column 3 is non-zero, the length
                                        // of arrStringResults[i, 7] gives the split point for a
                                        // closed input. Example: column 7 "well", input
                                        // "wellknown" and column 3 code 2 give "well-known".
                                        int intLeftSize = arrStringResults[i, 7].Length;
                                        if (arrCountResults[i, 3] == 1)
                                        {
                                            if (instring.IndexOf("-") > -1) FixString = instring.Replace("-", " ");
                                            else FixString = instring.Substring(0, intLeftSize) + " " + instring.Substring(intLeftSize, instring.Length - intLeftSize);
                                        }
                                        else if (arrCountResults[i, 3] == 2)
                                        {
                                            if (instring.IndexOf(" ") > -1) FixString = instring.Replace(" ", "-");
                                            else FixString = instring.Substring(0, intLeftSize) + "-" + instring.Substring(intLeftSize, instring.Length - intLeftSize);
                                        }
                                        else if (arrCountResults[i, 3] == 3)
                                        {
                                            // After closing up, the text is checked from the
                                            // removed joiner onward. If those two characters are
                                            // upper case but the three are not, everything after
                                            // the first letter is lowercased. Example: "X Ray"
                                            // becomes "XRay"; " R" is upper and " Ra" is not, so
                                            // the result is "Xray". When no joiner was found the
                                            // position is -1, Substring throws, and the empty
                                            // catch keeps the closed-up text.
                                            int intPunctuationPosn = instring.IndexOf(" ");
                                            if (intPunctuationPosn > -1) FixString = instring.Replace(" ", String.Empty);
                                            else
                                            {
                                                intPunctuationPosn = instring.IndexOf("-");
                                                if (intPunctuationPosn > -1) FixString = instring.Replace("-", String.Empty);
                                            }
                                            try
                                            {
                                                string strTest = instring.Substring(intPunctuationPosn, 2);
                                                if (strTest == strTest.ToUpper())
                                                {
                                                    if (!(intPunctuationPosn + 3 > instring.Length))
                                                    {
                                                        strTest = instring.Substring(intPunctuationPosn, 3);
                                                        if (strTest != strTest.ToUpper()) FixString = FixString.Substring(0, 1) + FixString.Substring(1, FixString.Length - 1).ToLower();
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    break;
                                case FunctionChooser.PrefSpellingAlternative:
                                    // Candidates are the pipe-separated forms in the other column.
                                    // Among those of the same length as the input, the one with
                                    // the smallest non-zero Levenshtein distance wins; candidate 0
                                    // is used when none qualifies. Example: input "grey" with
                                    // candidates "gray|greyish" picks "gray" at distance 1.
                                    TextAdjuster ta = new TextAdjuster(instring);
                                    string[] arrTest = new string[0];
                                    if (iMain == 0) arrTest = arrStringResults[i, 1].Split('|');
                                    else arrTest = arrStringResults[i, 0].Split('|');
                                    int[] arrDasherTests = new int[arrTest.Length];
                                    PerfectItTests.LevenshteinDistance ld = new PerfectItTests.LevenshteinDistance((TestTypes)FunctionChooser);
                                    int intTemp = 0, intTemp2 = 0;
                                    for (int u = 0; u <= arrTest.GetUpperBound(0); u++)
                                    {
                                        if (!String.IsNullOrEmpty(arrTest[u]))
                                        {
                                            if (arrTest[u].Length == instring.Length)
                                            {
                                                arrDasherTests[u] = LevenshteinCalculator.ComputeDistance(arrTest[u], instring);
                                                if (arrDasherTests[u] > 0)
                                                {
                                                    if ((intTemp == 0) | (arrDasherTests[u] < intTemp))
                                                    {
                                                        intTemp = arrDasherTests[u];
                                                        intTemp2 = u;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    FixString = arrTest[intTemp2];
                                    // A chosen form of a different length is fitted to the input.
                                    // A longer one is cut to the input's length; a shorter one is
                                    // extended with the input's remaining characters.
                                    if (FixString.Length != instring.Length)
                                    {
                                        if (FixString.Length < instring.Length)
                                        {
                                            ta = new TextAdjuster(FixString);
                                            string strModified = ta.RemoveAccents();
                                            // If the candidate without accents is a prefix of the
                                            // input, the input's tail is appended. Otherwise each
                                            // position keeps the candidate's accented characters
                                            // and takes the input's character wherever the two
                                            // differ, and the input's extra characters are
                                            // appended.
                                            if (instring.Substring(0, strModified.Length) == strModified) FixString = FixString.Substring(0, FixString.Length) + instring.Substring(FixString.Length, instring.Length - FixString.Length);
                                            else
                                            {
                                                for (int k = 0; k < instring.Length; k++)
                                                {
                                                    if (k < FixString.Length)
                                                    {
                                                        ta = new TextAdjuster(FixString.Substring(k, 1));
                                                        if (ta.TestForAccents())
                                                        {
                                                        }
                                                        else
                                                        {
                                                            if (FixString.Substring(k, 1) != instring.Substring(k, 1))
                                                            {
                                                                if (k == 0)
                                                                {
                                                                    FixString = instring.Substring(0, 1) + FixString.Substring(1, FixString.Length - 1);
                                                                }
                                                                else
                                                                {
                                                                    FixString = FixString.Substring(0, k) + instring.Substring(k, 1) + FixString.Substring(k + 1, FixString.Length - k - 1);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else FixString += instring.Substring(k, 1);
                                                }
                                            }
                                        }
                                        else if (FixString.Length > instring.Length)
                                        {
                                            FixString = FixString.Substring(0, instring.Length);
                                        }
                                    }
                                    MatchCapitalization(instring, ref FixString);
                                    break;
                                case FunctionChooser.AbbrevInTwoForms:
                                    // The search and replacement run on the uppercased input, so
                                    // the text stays in capitals until MatchCapitalization
                                    // restores the input's case. The main pass replaces the column
                                    // 2 form with the column 3 form; the reverse pass does the
                                    // opposite.
                                    if (iMain == 0) FixString = instringup.Replace(arrStringResults[i, 2].ToUpper(), arrStringResults[i, 3].ToUpper());
                                    else FixString = instringup.Replace(arrStringResults[i, 3].ToUpper(), arrStringResults[i, 2].ToUpper());
                                    // Sub-cases 11 and 12, taken from column 2, apply further
                                    // fixed literal substitutions to the uppercased text before
                                    // the case is matched.
                                    if (arrCountResults[i, 2] == 11)
                                    {
                                        if (FixString.Length > 3)
                                        {
                                            if (FixString.Substring(FixString.Length - 3, 3) == "ERS")
                                                FixString = FixString.Substring(0, FixString.Length - 1) + ".";
                                            else if (FixString.Substring(FixString.Length - 3, 3).ToUpper() == "REVS")
                                                FixString = FixString.Substring(0, FixString.Length - 4) + ".";
                                            if (FixString.IndexOf("'S") > -1) FixString = FixString.Replace(".P.T.O", "P.S.");
                                        }
                                    }
                                    else if (arrCountResults[i, 2] == 12)
                                    {
                                        if ((FixString.IndexOf("R") == 0 || FixString.IndexOf("S") == 0))
                                        {
                                            switch (instringup)
                                            {
                                                case "R00M":
                                                    FixString = "RooM";
                                                    break;
                                                case "ONE":
                                                    FixString = "OnE";
                                                    break;
                                                case "BREAK":
                                                    FixString = "BreaK";
                                                    break;
                                                case "OU":
                                                    FixString = "AU";
                                                    break;
                                                case "00M":
                                                    FixString = "OoM";
                                                    break;
                                                case "OoM":
                                                    FixString = "00M";
                                                    break;
                                            }
                                        }
                                    }
                                    MatchCapitalization(instring, ref FixString);
                                    break;
                                case FunctionChooser.NumbersAsWords:
                                    // A numeric input is looked up in SpelledNumbers by its
                                    // integer value, keeping any trailing full stop; a value of 0
                                    // or below gives "0 (nought)". A word input is lowercased with
                                    // its commas turned into full stops, and its index in
                                    // SpelledNumbers becomes the digits. Example: "7." gives
                                    // SpelledNumbers[7] followed by "."; a word not in the list
                                    // leaves the text empty.
                                    TextAdjuster tempTA1 = new TextAdjuster(instring);
                                    if (tempTA1.IsNumeric())
                                    {
                                        if (instring.LastIndexOf(".") == instring.Length - 1) FixString = PerfectItTests.NumbersInText.SpelledNumbers[Convert.ToInt32(instring.Substring(0, instring.Length - 1))] + ".";
                                        else if (Convert.ToInt32(instring) > 0) FixString = PerfectItTests.NumbersInText.SpelledNumbers[Convert.ToInt32(instring)];
                                        else FixString = "0 (nought)";
                                    }
                                    else
                                    {
                                        instring = instring.Replace(",", ".").ToLower();
                                        int iter = PerfectItTests.NumbersInText.SpelledNumbers.IndexOf(instring);
                                        if (!(iter < 0))
                                        {
                                            FixString = Convert.ToString(iter);
                                        }
                                    }
                                    break;
                                case FunctionChooser.Wildcards:
                                    // Column 1 is the replacement pattern and column 0 is the
                                    // search pattern the input was found with.
                                    FixString = WildcardReplaceWord(arrStringResults[i, 1], arrStringResults[i, 0], instring);
                                    break;
                                case FunctionChooser.ProofingMarks:
                                    {
                                        // The text stays as it is. The option button chosen in
                                        // BuildOptionButtonArray decides whether the mark is
                                        // inserted or removed.
                                        FixString = instring;
                                        break;
                                    }
                                case FunctionChooser.ParaPlus:
                                    // Removes every U+2011 non-breaking hyphen.
                                    FixString = instring.Replace("\u2011", String.Empty);
                                    break;
                                case FunctionChooser.OxfordComma:
                                    // Column 2 holds the preference. With the Oxford comma, a
                                    // comma is inserted before a final " and word" or " or word"
                                    // that lacks one; without it, that comma is removed. Example:
                                    // "red, white and blue" becomes "red, white, and blue", and
                                    // the other branch turns it back. Each branch then applies its
                                    // own fixed sequence of literal character replacements.
                                    if ((OxfordCommaPreferenceTypes) (arrCountResults[i, 2]) == OxfordCommaPreferenceTypes.UseOxfordComma)
                                    {
                                        FixString = Regex.Replace(instring, @"(?<!,)( (and|or) \S+)$", ",$1", RegexOptions.IgnoreCase);
                                        FixString = FixString.Replace(",/", ",");
                                        FixString = FixString.Replace("/þ", "/");
                                        FixString = FixString.Replace("/ý", "/");
                                        FixString = FixString.Replace("/ú", "/");
                                        FixString = FixString.Replace("ýþ", "ýð");
                                        FixString = FixString.Replace("Ü/", "Ü–");
                                        FixString = FixString.Replace("Ú/", "Ú–");
                                        FixString = FixString.Replace("Ù/", "Ù–");
                                    }
                                    else
                                    {
                                        FixString = Regex.Replace(instring, @",( (and|or) \S+)$", "$1", RegexOptions.IgnoreCase);
                                        FixString = FixString.Replace("/", "/þ");
                                        FixString = FixString.Replace("/", "/ý");
                                        FixString = FixString.Replace("/", "/ú");
                                        FixString = FixString.Replace("ýð", "ýþ");
                                        FixString = FixString.Replace("Ü–", "Ü/");
                                        FixString = FixString.Replace("Ú–", "Ú/");
                                        FixString = FixString.Replace("Ù–", "Ù/");
                                    }
                                    break;
                                case FunctionChooser.ReferenceManager:
                                    // The other column's form, with the capitalisation matched
                                    // unless column 3 holds 1.
                                    if (iMain == 0) FixString = String.Copy(arrStringResults[i, 1]);
                                    else FixString = String.Copy(arrStringResults[i, 0]);
                                    if (arrCountResults[i, 3] != 1) MatchCapitalization(instring, ref FixString);
                                    break;
                                case FunctionChooser.IntlSpelling:
                                case FunctionChooser.PreferredSpelling:
                                case FunctionChooser.CommonTypos:
                                    // The other column's form. For PreferredSpelling, an input
                                    // that starts with the column 0 form and is longer keeps its
                                    // extra ending. Example: column 0 "organise", column 1
                                    // "organize" and input "organised" give "organized".
                                    if (iMain == 0) FixString = String.Copy(arrStringResults[i, 1]);
                                    else FixString = String.Copy(arrStringResults[i, 0]);
                                    if (FunctionChooser == FunctionChooser.PreferredSpelling)
                                    {
                                        if (instring.Length > arrStringResults[i, 0].Length)
                                        {
                                            if (instring.IndexOf(arrStringResults[i, 0]) == 0)
                                            {
                                                string strDifference = instring.Substring(arrStringResults[i, 0].Length, instring.Length - arrStringResults[i, 0].Length);
                                                FixString += strDifference;
                                            }
                                        }
                                    }
                                    // IntlSpelling rows with 1 in column 2 keep the form exactly
                                    // as listed; every other row gets the input's capitalisation.
                                    if (FunctionChooser != FunctionChooser.IntlSpelling)
                                        MatchCapitalization(instring, ref FixString);
                                    else if (arrCountResults[i, 2] != 1) MatchCapitalization(instring, ref FixString);
                                    break;
                                case FunctionChooser.StyleVariance:
                                    // Column 2 gives the style type and, for several types, column
                                    // 3 gives the option. A type or option not handled here leaves
                                    // the text empty.
                                    switch ((PerfectItTests.StyleObject.StyleType)(arrCountResults[i, 2]))
                                    {
                                        case PerfectItTests.StyleObject.StyleType.Decades:
                                            // Decades: a full stop or a straight apostrophe is
                                            // removed; otherwise a right single quote becomes a
                                            // left one.
                                            if (instring.IndexOf(".") > -1) FixString = instring.Replace(".", String.Empty);
                                            else if (instring.IndexOf("'") > -1) FixString = instring.Replace("'", String.Empty);
                                            else FixString = instring.Replace("’", "‘");
                                            break;
                                        case PerfectItTests.StyleObject.StyleType.QuotesWithPunctuation:
                                            // Swaps the first two characters, moving a closing
                                            // quote to the other side of the punctuation mark. A
                                            // one-character input is copied unchanged.
                                            if (instring.Length >= 2) FixString = instring.Substring(1, 1) + instring.Substring(0, 1);
                                            else FixString = String.Copy(instring);
                                            break;
                                        case PerfectItTests.StyleObject.StyleType.Xfold:
                                            // Xfold: commas are removed; otherwise a space is put
                                            // before "x" or "×".
                                            if (instring.IndexOf(",") > -1) FixString = instring.Replace(",", String.Empty);
                                            else if (instring.IndexOf("x") > -1) FixString = instring.Replace("x", " x");
                                            else if (instring.IndexOf("×") > -1) FixString = instring.Replace("×", " ×");
                                            else if (instring.IndexOf("×") > -1) FixString = instring.Replace("×", " ×");
                                            break;
                                        case PerfectItTests.StyleObject.StyleType.ThousandSeparator:
                                            // Column 1, when present, replaces the default setting
                                            // of 4. Column 3 chooses the separator: 1 strips
                                            // spaces, commas and no-break spaces; 2 uses a space;
                                            // 3 a no-break space; 4 a comma.
                                            int intSetting = 4;
                                            if (!String.IsNullOrEmpty(arrStringResults[i, 1])) intSetting = Convert.ToInt32(arrStringResults[i, 1]);
                                            switch (arrCountResults[i, 3])
                                            {
                                                case 1:
                                                    FixString = instring.Replace(" ", String.Empty);
                                                    FixString = FixString.Replace(",", String.Empty);
                                                    FixString = FixString.Replace(Convert.ToString(Convert.ToChar(160)), String.Empty);
                                                    break;
                                                case 2:
                                                    if (instring.IndexOf(",") > -1) FixString = instring.Replace(",", " ");
                                                    else if (instring.IndexOf(Convert.ToString(Convert.ToChar(160))) > -1) FixString = instring.Replace(Convert.ToString(Convert.ToChar(160)), " ");
                                                    else
                                                    {
                                                        // A digit run without separators is grouped from the
                                                        // right, with the separator inserted before every
                                                        // third digit unless that digit is the first.
                                                        // Example: "1234567" with code 4 gives "1,234,567".
                                                        for (int i2 = 0; i2 < instring.Length; i2++)
                                                        {
                                                            if ((i2 + 1) % 3 == 0)
                                                            {
                                                                if (!(i2 + 1 == instring.Length)) FixString = " " + instring.Substring(instring.Length - i2 - 1, 1) + FixString;
                                                                else FixString = instring.Substring(instring.Length - i2 - 1, 1) + FixString;
                                                            }
                                                            else FixString = instring.Substring(instring.Length - i2 - 1, 1) + FixString;
                                                        }
                                                    }
                                                    break;
                                                case 3:
                                                    if (instring.IndexOf(" ") > -1) FixString = instring.Replace(" ", Convert.ToString(Convert.ToChar(160)));
                                                    else if (instring.IndexOf(",") > -1) FixString = instring.Replace(",", Convert.ToString(Convert.ToChar(160)));
                                                    else
                                                    {
                                                        for (int i2 = 0; i2 < instring.Length; i2++)
                                                        {
                                                            if ((i2 + 1) % 3 == 0)
                                                            {
                                                                if (!(i2 + 1 == instring.Length)) FixString = Convert.ToString(Convert.ToChar(160)) + instring.Substring(instring.Length - i2 - 1, 1) + FixString;
                                                                else FixString = instring.Substring(instring.Length - i2 - 1, 1) + FixString;
                                                            }
                                                            else FixString = instring.Substring(instring.Length - i2 - 1, 1) + FixString;
                                                        }
                                                    }
                                                    break;
                                                case 4:
                                                    if (instring.IndexOf(" ") > -1) FixString = instring.Replace(" ", ",");
                                                    else if (instring.IndexOf(Convert.ToString(Convert.ToChar(160))) > -1) FixString = instring.Replace(Convert.ToString(Convert.ToChar(160)), ",");
                                                    else
                                                    {
                                                        for (int i2 = 0; i2 < instring.Length; i2++)
                                                        {
                                                            if ((i2 + 1) % 3 == 0)
                                                            {
                                                                if (!(i2 + 1 == instring.Length)) FixString = "," + instring.Substring(instring.Length - i2 - 1, 1) + FixString;
                                                                else FixString = instring.Substring(instring.Length - i2 - 1, 1) + FixString;
                                                            }
                                                            else FixString = instring.Substring(instring.Length - i2 - 1, 1) + FixString;
                                                        }
                                                    }
                                                    break;
                                            }
                                            // With setting 5, a result exactly four characters
                                            // long has its spaces, commas and no-break spaces
                                            // removed.
                                            if (intSetting == 5)
                                            {
                                                if (FixString.Length == 4)
                                                {
                                                    FixString = FixString.Replace(" ", String.Empty);
                                                    FixString = FixString.Replace(",", String.Empty);
                                                    FixString = FixString.Replace(Convert.ToString(Convert.ToChar(160)), String.Empty);
                                                }
                                            }
                                            break;
                                        case PerfectItTests.StyleObject.StyleType.Decimals:
                                            // Decimals: a comma becomes a full stop; otherwise a
                                            // full stop becomes a comma.
                                            if (instring.IndexOf(",") > -1) FixString = instring.Replace(",", ".");
                                            else if (instring.IndexOf(".") > -1) FixString = instring.Replace(".", ",");
                                            break;
                                        case PerfectItTests.StyleObject.StyleType.Currency:
                                            // Currency: an existing no-break space is removed.
                                            // Otherwise one is added after the first symbol found
                                            // among $, ¢, £ and ¥, checked in that order.
                                            if (instring.IndexOf(Convert.ToString(Convert.ToChar(160))) > -1) FixString = instring.Replace(Convert.ToString(Convert.ToChar(160)), String.Empty);
                                            else if (instring.IndexOf("$") > -1) FixString = instring.Replace("$", "$" + Convert.ToString(Convert.ToChar(160)));
                                            else if (instring.IndexOf("¢") > -1) FixString = instring.Replace("¢", "¢" + Convert.ToString(Convert.ToChar(160)));
                                            else if (instring.IndexOf("£") > -1) FixString = instring.Replace("£", "£" + Convert.ToString(Convert.ToChar(160)));
                                            else if (instring.IndexOf("¥") > -1) FixString = instring.Replace("¥", "¥" + Convert.ToString(Convert.ToChar(160)));
                                            break;
                                        case PerfectItTests.StyleObject.StyleType.MeasurementNonBreakingSpaces:
                                            // A comma becomes a no-break space. Otherwise one is
                                            // inserted before the first non-numeric character that
                                            // is a letter, % or °. Example: "5kg" becomes "5", a
                                            // no-break space, then "kg".
                                            if (instring.IndexOf(",") > -1) FixString = instring.Replace(",", Convert.ToString(Convert.ToChar(160)));
                                            else
                                            {
                                                for (int i2 = 0; i2 < instring.Length; i2++)
                                                {
                                                    string strChar = instring.Substring(i2, 1);
                                                    TextAdjuster taChar = new TextAdjuster(strChar);
                                                    if (!taChar.IsNumeric())
                                                    {
                                                        if (taChar.IsCharacterALetterInEnglish(0) || taChar.IsCharacterForeignLetter(0) || ("%°".IndexOf(strChar) > -1))
                                                        {
                                                            FixString = instring.Substring(0, i2) + Convert.ToString(Convert.ToChar(160)) + instring.Substring(i2, instring.Length - i2);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case PerfectItTests.StyleObject.StyleType.DatesNonBreakingSpaces:
                                            // Dates: every comma becomes a no-break space.
                                            FixString = instring.Replace(",", Convert.ToString(Convert.ToChar(160)));
                                            break;
                                        case PerfectItTests.StyleObject.StyleType.Ordinals:
                                            TextAdjuster taTest = new TextAdjuster(instring);
                                            // Option 1 turns a number into a spelled ordinal.
                                            // Options 2 and 3 turn a spelled ordinal into a
                                            // number, leaving an input that already starts with a
                                            // digit unchanged.
                                            switch (arrCountResults[i, 3])
                                            {
                                                case 1:
                                                    FixString = taTest.numberToSpelledOrdinals();
                                                    break;
                                                case 2:
                                                case 3:
                                                    string strFirstChar = instring.Substring(0, 1);
                                                    TextAdjuster taFirstChar = new TextAdjuster(strFirstChar);
                                                    if (taFirstChar.IsNumeric()) FixString = instring;
                                                    else FixString = taTest.SpelledOrdinalToNumber();
                                                    break;
                                            }
                                            break;
                                        case PerfectItTests.StyleObject.StyleType.Percentages:
                                            // Option 1 closes up "% ". Option 2 puts a space
                                            // before % or turns "percent " into %. Option 3
                                            // replaces a whitespace-led "percent" and at most one
                                            // following whitespace with %, so "50 percent" becomes
                                            // "50%". Option 4 does the same and puts a no-break
                                            // space in front of the whole text.
                                            switch (arrCountResults[i, 3])
                                            {
                                                case 1:
                                                    FixString = FixString.Replace(",", String.Empty);
                                                    FixString = instring.Replace("% ", "%");
                                                    break;
                                                case 2:
                                                    if (instring.IndexOf("%") > -1) FixString = instring.Replace("%", " %");
                                                    else
                                                    {
                                                        FixString = instring.Replace("percent ", "%");
                                                        FixString = FixString.Replace("Percentages ", "%");
                                                    }
                                                    break;
                                                case 3:
                                                    FixString = Regex.Replace(instring, @"\spercent\s?", "%", RegexOptions.IgnoreCase);
                                                    break;
                                                case 4:
                                                    FixString = Convert.ToString(Convert.ToChar(160)) + Regex.Replace(instring, @"\spercent\s?", "%", RegexOptions.IgnoreCase);
                                                    break;
                                            }
                                            break;
                                        case PerfectItTests.StyleObject.StyleType.AbbreviationFormat:
                                            // Full stops are removed; otherwise a full stop is
                                            // added after every character, so "ABC" becomes
                                            // "A.B.C.".
                                            if (instring.IndexOf(".") > -1) FixString = instring.Replace(".", String.Empty);
                                            else
                                            {
                                                for (int i2 = 0; i2 < instring.Length; i2++) FixString = FixString + instring.Substring(i2, 1) + ".";
                                            }
                                            break;
                                        case PerfectItTests.StyleObject.StyleType.ConvertHyphenToEnDash:
                                            // Both dash types replace the input with a fixed dash
                                            // string chosen by column 3.
                                            switch (arrCountResults[i, 3])
                                            {
                                                case 1:
                                                    FixString = "-";
                                                    break;
                                                case 2:
                                                    FixString = "–";
                                                    break;
                                            }
                                            break;
                                        case PerfectItTests.StyleObject.StyleType.SpacingAroundDashes:
                                            switch (arrCountResults[i, 3])
                                            {
                                                case 1:
                                                    FixString = "–";
                                                    break;
                                                case 2:
                                                    FixString = "-";
                                                    break;
                                                case 3:
                                                    FixString = " - ";
                                                    break;
                                                case 4:
                                                    FixString = " – ";
                                                    break;
                                            }
                                            break;
                                    }
                                    break;
                                case FunctionChooser.Contractions:
                                    // Contractions: the column form is swapped for the other one,
                                    // and if nothing changed, full stops are removed. A result
                                    // containing ".." loses its last character, and a result
                                    // ending in ".g" gets a closing full stop, so "e.g" becomes
                                    // "e.g.".
                                    if (iMain == 0) FixString = instring.Replace(arrStringResults[i, 0], arrStringResults[i, 1]);
                                    else FixString = instring.Replace(arrStringResults[i, 1], arrStringResults[i, 0]);
                                    if (instring == FixString.Trim()) FixString = instring.Replace(".", String.Empty);
                                    if (FixString.IndexOf("..") > -1) FixString = FixString.Substring(0, FixString.Length - 1);
                                    if (FixString.IndexOf(".") > -1)
                                    {
                                        if (FixString.Substring(FixString.Length - 2, 2) == ".g") FixString += ".";
                                    }
                                    break;
                                case FunctionChooser.AcronymForms:
                                    string strOther = String.Empty;
                                    // The main pass writes column 2 and the reverse pass column 3.
                                    // A curly quote that follows the other form in the input is
                                    // carried over to the end. When the other form is absent, a
                                    // quote following the column 4 alternative is carried over
                                    // instead.
                                    if (iMain == 1)
                                    {
                                        FixString = String.Copy(arrStringResults[i, 3]);
                                        strOther = String.Copy(arrStringResults[i, 2]);
                                    }
                                    else
                                    {
                                        FixString = String.Copy(arrStringResults[i, 2]);
                                        strOther = String.Copy(arrStringResults[i, 3]);
                                    }
                                    string strOtherUp = strOther.ToUpper();
                                    if (instringup.IndexOf(strOtherUp) > -1)
                                    {
                                        if (instringup.IndexOf(strOtherUp + "’") > -1) FixString += "’";
                                        if (instringup.IndexOf(strOtherUp + "‘") > -1) FixString += "‘";
                                    }
                                    else
                                    {
                                        if (FixString.Substring(FixString.Length - 1, 1).ToUpper() != "’")
                                        {
                                            string strAlt = String.Copy(arrStringResults[i, 4]);
                                            string strAltUp = strAlt.ToUpper();
                                            if (instringup.IndexOf(strAltUp + "’") > -1) FixString += "’";
                                            if (instringup.IndexOf(strAltUp + "‘") > -1) FixString += "‘";
                                        }
                                    }
                                    break;
                                case FunctionChooser.AcronymDefinitions:
                                    // The short form is the first non-empty pipe-separated
                                    // alternative in column 0, or empty when there is none.
                                    string[] arrAlternatives = arrStringResults[i, 0].Split('|');
                                    string strShort = String.Empty;
                                    for (int n = 0; n < arrAlternatives.Length; n++)
                                    {
                                        if (!String.IsNullOrEmpty(arrAlternatives[n]))
                                        {
                                            strShort = arrAlternatives[n];
                                            break;
                                        }
                                    }
                                    // Cells whose index j is below column 0 minus 1 get the
                                    // definition written out; later cells get the short form
                                    // alone. Example: short "ABC", long "Alpha Beta Council" and
                                    // input "ABC" give "Alpha Beta Council (ABC)", or "ABC (Alpha
                                    // Beta Council)" when the style setting cleared the flag.
                                    if (j < arrCountResults[i, 0] - 1)
                                    {
                                        string strLong = arrStringResults[i, 2];
                                        if (!blnProcessChangeTableAcronyms)
                                        {
                                            if (instring.IndexOf(strShort + "‘") > -1) strShort += "‘";
                                            else if (instring.IndexOf(strShort + "’") > -1) strShort += "’";
                                            else if (instring.IndexOf(strShort + "'s") > -1) strShort += "'s";
                                            FixString = strShort + " (" + strLong + ")";
                                        }
                                        else
                                        {
                                            // A quote or "'s" that follows the short form in the
                                            // input moves to the end of the long form, unless the
                                            // long form already ends in ’. In that case it goes on
                                            // the short form, and only when the input ends in ’.
                                            if (strLong.Substring(strLong.Length - 1, 1) != "’")
                                            {
                                                if (instring.IndexOf(strShort + "‘") > -1) strLong += "‘";
                                                else if (instring.IndexOf(strShort + "’") > -1) strLong += "’";
                                                else if (instring.IndexOf(strShort + "'s") > -1) strLong += "'s";
                                            }
                                            else if (instring.Substring(instring.Length - 1, 1) == "’")
                                            {
                                                if (strShort.Substring(strShort.Length - 1, 1) != "’")
                                                {
                                                    if (instring.IndexOf(strShort + "‘") > -1) strShort += "‘";
                                                    else if (instring.IndexOf(strShort + "’") > -1) strShort += "’";
                                                    else if (instring.IndexOf(strShort + "'s") > -1) strShort += "'s";
                                                }
                                            }
                                            FixString = strLong + " (" + strShort + ")";
                                        }
                                    }
                                    else
                                    {
                                        // The short form takes the quote or "'s" that follows the
                                        // long form in the input; failing that, the one that
                                        // follows the short form; otherwise none.
                                        if (instringup.IndexOf(arrStringResults[i, 2].ToUpper() + "’") > -1) FixString = strShort + "’";
                                        else if (instringup.IndexOf(arrStringResults[i, 2].ToUpper() + "‘") > -1) FixString = strShort + "‘";
                                        else if (instringup.IndexOf(arrStringResults[i, 2].ToUpper() + "'S") > -1) FixString = strShort + "'s";
                                        else if (instring.IndexOf(strShort + "’") > -1) FixString = strShort + "’";
                                        else if (instring.IndexOf(strShort + "‘") > -1) FixString = strShort + "‘";
                                        else if (instring.IndexOf(strShort + "'s") > -1) FixString = strShort + "'s";
                                        else FixString = strShort;
                                    }
                                    break;
                                case FunctionChooser.AcronymsUsedOnce:
                                    // Column 1, with a curly quote added when the input has one
                                    // straight after the column 1 form.
                                    if (instringup.IndexOf(arrStringResults[i, 1].ToUpper() + "’") > -1) FixString = arrStringResults[i, 1] + "’";
                                    else if (instringup.IndexOf(arrStringResults[i, 1].ToUpper() + "‘") > -1) FixString = arrStringResults[i, 1] + "‘";
                                    else FixString = arrStringResults[i, 1];
                                    break;
                                case FunctionChooser.StyleSheetFindReplace:
                                    // Without a style sheet the text stays empty. With one, the
                                    // first FindReplace row whose find text matches column 0
                                    // (ignoring case) supplies the replacement. Any exception
                                    // during the lookup also leaves the text empty.
                                    if (oStyle.BespokeExists)
                                    {
                                        try
                                        {
                                            string strFind = arrStringResults[i, 0].ToUpper();
                                            for (int k2 = 0; k2 <= oStyle.FindReplace.GetUpperBound(0); k2++)
                                            {
                                                if (!String.IsNullOrEmpty(oStyle.FindReplace[k2, 0]))
                                                {
                                                    if (strFind == oStyle.FindReplace[k2, 0].ToUpper())
                                                    {
                                                        FixString = oStyle.FindReplace[k2, 1];
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    break;
                                case FunctionChooser.AcronymsNotDefined:
                                    // Later cells get column 2, with a quote when the input has
                                    // one after the column 3 form. Otherwise a quote found after
                                    // column 2 in the first cell's text is reused, provided this
                                    // cell's text appears within that first text. The first cell
                                    // gets the first pipe-separated form in column 1.
                                    if (j > 0)
                                    {
                                        string strFirst = arrTextFromRanges[i, 0].Trim();
                                        strFirst = strFirst.ToUpper();
                                        string strFirstFix = String.Empty;
                                        if (strFirst.IndexOf(arrStringResults[i, 2].ToUpper() + "’") > -1) strFirstFix = arrStringResults[i, 2] + "’";
                                        else if (strFirst.IndexOf(arrStringResults[i, 2].ToUpper() + "‘") > -1) strFirstFix = arrStringResults[i, 2] + "‘";
                                        if (instringup.IndexOf(arrStringResults[i, 3].ToUpper() + "’") > -1) FixString = arrStringResults[i, 2] + "’";
                                        else if (instringup.IndexOf(arrStringResults[i, 3].ToUpper() + "‘") > -1) FixString = arrStringResults[i, 2] + "‘";
                                        else
                                        {
                                            if (!String.IsNullOrEmpty(strFirstFix))
                                            {
                                                if (strFirst.IndexOf(instringup) > -1) FixString = String.Copy(strFirstFix);
                                                else FixString = String.Copy(arrStringResults[i, 2]);
                                            }
                                            else FixString = String.Copy(arrStringResults[i, 2]);
                                        }
                                    }
                                    else
                                    {
                                        string[] arrForms = arrStringResults[i, 1].Split('|');
                                        FixString = String.Copy(arrForms[0]);
                                    }
                                    break;
                                case FunctionChooser.CapOfPhrases:
                                    // The other column's form, with no capitalisation matching.
                                    if (iMain == 0) FixString = String.Copy(arrStringResults[i, 1]);
                                    else FixString = String.Copy(arrStringResults[i, 0]);
                                    break;
                                case FunctionChooser.HeadingCaps:
                                case FunctionChooser.TableHeadingCaps:
                                    // Maps the case codes stored in arrCountResultsClassic to
                                    // ConvertCase modes: 7, 2, 6 and 4 become 1 to 4, and every
                                    // other code up to 10 becomes 0. Example: a stored code of 6
                                    // calls ConvertCase with mode 3. A code above 10 throws and is
                                    // logged by the catch below.
                                    int[] arrCaseMap = new int[11];
                                    arrCaseMap[7] = 1;
                                    arrCaseMap[2] = 2;
                                    arrCaseMap[6] = 3;
                                    arrCaseMap[4] = 4;
                                    HeaderCapsBase headerCaps = new HeaderCapsBase((TestTypes)FunctionChooser) { InputText = DraftData.Text };
                                    bool blnCaseChanged = false;
                                    if (iMain == 0) FixString = headerCaps.ConvertCase(arrCaseMap[arrCountResultsClassic[intPassArray, 2]], instring, DraftData.Acros, DraftData.CappedPhrases, ref blnCaseChanged, oSpell, strLC, strUC);
                                    else FixString = headerCaps.ConvertCase(arrCaseMap[arrCountResultsClassic[intPassArray, 3]], instring, DraftData.Acros, DraftData.CappedPhrases, ref blnCaseChanged, oSpell, strLC, strUC);
                                    break;
                                case FunctionChooser.HeadingPunctuation:
                                case FunctionChooser.BulletPunctuation:
                                    PunctuationSigns punctuationSigns = new PunctuationSigns();
                                    // The input is replaced by the symbol for the end-punctuation
                                    // code in column 2 (main) or column 3 (reverse) of the chosen
                                    // arrCountResultsClassic row.
                                    string[] arrSymbols = punctuationSigns.PunctuationSymbols(true);
                                    arrSymbols[(int)FinalPunctuation.FullStop] = "."; // the lists' code for a full stop, as the table's fix below gives it
                                    arrSymbols[(int)FinalPunctuation.SemiColon] = ";"; // and each other end a list can take (NoPunctuation's slot is empty already)
                                    arrSymbols[(int)FinalPunctuation.AndAtEnd] = " and";
                                    arrSymbols[(int)FinalPunctuation.Comma] = ",";
                                    arrSymbols[(int)FinalPunctuation.Or] = " or";
                                    if (iMain == 0) FixString = arrSymbols[arrCountResultsClassic[intPassArray, 2]];
                                    else FixString = arrSymbols[arrCountResultsClassic[intPassArray, 3]];
                                    break;
                                case FunctionChooser.BulletCaps:
                                case FunctionChooser.TableCaps:
                                    // Flips the case of an ASCII first letter by adding or
                                    // subtracting 32, so "apple" becomes "Apple". A first
                                    // character outside A–Z and a–z leaves the text empty.
                                    int intFirstChar = Convert.ToInt32(Convert.ToChar(instring.Substring(0, 1)));
                                    if (intFirstChar >= 65 & intFirstChar <= 90) FixString = Convert.ToString(Convert.ToChar(intFirstChar + 32)) + instring.Substring(1, instring.Length - 1);
                                    if (intFirstChar >= 97 & intFirstChar <= 122) FixString = Convert.ToString(Convert.ToChar(intFirstChar - 32)) + instring.Substring(1, instring.Length - 1);
                                    break;
                                case FunctionChooser.BulletEndPunctuation:
                                    // A full stop is added when the text has none; otherwise the
                                    // result is empty.
                                    if (String.IsNullOrEmpty(arrTextFromRanges[i, j])) FixString = ".";
                                    else
                                    {
                                        if (arrTextFromRanges[i, j].IndexOf(".") == -1) FixString = ".";
                                        else FixString = String.Empty;
                                    }
                                    break;
                            }
                            FixArray[i, j] = String.Copy(FixString);
                            // The tests listed here record the pair of trimmed input and result,
                            // in the same format that AddPreventDuplicates uses.
                            switch (FunctionChooser)
                            {
                                case FunctionChooser.HyphenationSpaces:
                                case FunctionChooser.HyphenationWords:
                                case FunctionChooser.EnDashSpaces:
                                case FunctionChooser.EnDashHyphens:
                                case FunctionChooser.Wildcards:
                                case FunctionChooser.IntlSpelling:
                                case FunctionChooser.AbbrevInTwoForms:
                                case FunctionChooser.PreferredSpelling:
                                case FunctionChooser.CommonTypos:
                                case FunctionChooser.CompoundWords:
                                case FunctionChooser.Contractions:
                                case FunctionChooser.CapOfPhrases:
                                    string strPD = "<−−−−>" + instring + "<−−>" + FixString + "<−−−−>";
                                    if (String.IsNullOrEmpty(preventDuplicates) || preventDuplicates.IndexOf(strPD) == -1) preventDuplicates += strPD.ToLower();
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // The cell stays null, the error is logged with the input and whatever
                            // result had been built so far, and the loop moves on to the next
                            // cell.
                            String strLog = String.Empty;
                            String strBUString = "There has been an error in the program. The instring text was <−−>";
                            strLog = strBUString;
                            strLog = strLog + "( " + instring + " )";
                            strLog = strLog + "< −−> and the FixString was <−−>(" + FixString;
                            strLog = strLog + ")";
                            io.LogError(strLog, ex);
                            blnHitError = true;
                        }
                    }
                }
            }
            if (iMain == 0) arrMainFixArray = FixArray;
            else arrReverseFixArray = FixArray;
            return FixArray;
        }

        /// <summary>
        /// Builds the replacement for a wildcard match. strNewWord is the replacement pattern,
        /// strOldPattern the search pattern and strOldWord the found text. An empty or null
        /// replacement gives an empty string. "$n" references are filled from the match's groups,
        /// formatting codes are carried over where needed, and bracketed tokens such as [TAB],
        /// [NBSP] or [{n}] become the characters they name.
        /// </summary>
        public string WildcardReplaceWord(string strNewWord, string strOldPattern, string strOldWord)
        {

            if (!String.IsNullOrEmpty(strNewWord))
            {
                Regex tempExprHasWC = new Regex(@"\$");
                if (tempExprHasWC.IsMatch(strNewWord))
                {
                    SearchFunctions sF = new SearchFunctions();
                    // The search pattern and the found text are matched with their formatting
                    // codes stripped. Groups come from the first match that has any non-empty
                    // group, counting the whole-match group.
                    string strOriginalWithoutFormatting = sF.PatternWithoutFormatting(strOldPattern);
                    string strPattern = sF.WordToRegex(strOriginalWithoutFormatting);
                    Regex tempExprWords = new Regex(strPattern);
                    String strWordWithoutFormatting = sF.PatternWithoutFormatting(strOldWord);
                    MatchCollection tempExprFindItems = tempExprWords.Matches(strWordWithoutFormatting);
                    string[] arrWordParts = new String[1];
                    foreach (Match tempExprFindItem in tempExprFindItems)
                    {
                        bool blnHasResults = false;
                        arrWordParts = new String[tempExprFindItem.Groups.Count];
                        int lPCC = 0;
                        foreach (Group tempExprSubItem in tempExprFindItem.Groups)
                        {
                            arrWordParts[lPCC] = tempExprSubItem.Value;
                            if (!string.IsNullOrEmpty(arrWordParts[lPCC])) blnHasResults = true;
                            lPCC = lPCC + 1;
                        }
                        if (blnHasResults)
                        {
                            break;
                        }
                    }
                    // References are replaced from the highest group number down, so "$12" is
                    // replaced before "$1" could replace the start of it. Group 0, the whole
                    // match, is never substituted.
                    for (int i = arrWordParts.GetUpperBound(0); i > Convert.ToInt32(0); --i)
                    {
                        string strWildcard = "$" + Convert.ToString(i);
                        strNewWord = strNewWord.Replace(strWildcard, string.Copy(arrWordParts[i]));
                    }
                    // When the found text carried formatting codes, runs matching the dotted-word
                    // pattern are located. If they occur only at the very start and the very end,
                    // nothing more is done. Otherwise each captured group equal to a formatted
                    // segment of the found text is wrapped in the new word with "__" plus its
                    // codes plus "__" on both sides.
                    if (strWordWithoutFormatting != strOldWord)
                    {
                        string strSimplerWC = @"[a-zA-Z0-9_\[\]\*@]+";
                        Regex tempExprFound = new Regex(@"\.+" + strSimplerWC + @"\.", RegexOptions.IgnoreCase);
                        MatchCollection tempExprFindItems1 = tempExprFound.Matches(strOldWord);
                        bool blnBeginningFound = false;
                        bool blnEndFound = false;
                        bool blnMiddleFound = false;
                        bool blnUsesWildcards = false;
                        foreach (Match tempExprFindItem1 in tempExprFindItems1)
                        {
                            if (tempExprFindItem1.Index == 0) blnBeginningFound = true;
                            else if ((tempExprFindItem1.Index + tempExprFindItem1.Value.Length) == strOldWord.Length) blnEndFound = true;
                            else
                            {
                                blnMiddleFound = true;
                                break;
                            }
                        }
                        if (blnBeginningFound & blnEndFound & !blnMiddleFound) blnUsesWildcards = true;
                        if (!blnUsesWildcards)
                        {
                            string[,] arrAddCodes = sF.PatternFormats(strOldWord);
                            for (int i = 1; i <= arrWordParts.GetUpperBound(0); ++i)
                            {
                                for (int iw = 0; iw <= arrAddCodes.GetUpperBound(0); iw++)
                                {
                                    if (!String.IsNullOrEmpty(arrAddCodes[iw, 0]) && !String.IsNullOrEmpty(arrWordParts[i])) if (arrWordParts[i].Trim() == arrAddCodes[iw, 0].Trim())
                                        {
                                            if (!String.IsNullOrEmpty(arrAddCodes[iw, 1]))
                                            {
                                                String strFormattingCodes = "__" + arrAddCodes[iw, 1] + "__";
                                                string strToReplace = string.Copy(arrAddCodes[iw, 0]);
                                                if (!string.IsNullOrEmpty(arrAddCodes[iw, 0].Trim())) strToReplace = arrAddCodes[iw, 0].Trim();
                                                strNewWord = strNewWord.Replace(strToReplace, strFormattingCodes + strToReplace + strFormattingCodes);
                                            }
                                        }
                                }
                            }
                        }
                    }
                }

                // [ZWSP] becomes a zero-width space. The <ZWSP>, [SP] and <SP> replacements run
                // only when [ZWSP] is present.
                Regex tempExprHasZWSP = new Regex(@"\[ZWSP\]");
                if (tempExprHasZWSP.IsMatch(strNewWord))
                {
                    strNewWord = strNewWord.Replace("[ZWSP]", "\u200b");
                    strNewWord = strNewWord.Replace("<ZWSP>", @"ZWSP");
                    strNewWord = strNewWord.Replace("[SP]", " ");
                    strNewWord = strNewWord.Replace("<SP>", @"SP");
                }
                Regex tempExprHasUn = new Regex(@"\[U\+");
                if (tempExprHasUn.IsMatch(strNewWord))
                {
                    strNewWord = strNewWord.Replace("[U+2011]", "‑");
                    strNewWord = strNewWord.Replace("[U+2010]", "‐");
                }
                // A "[{n}]" token, optionally with zeros before the brace and extra text before
                // the closing bracket, becomes the single character with code n. A "[U{n}…]" token
                // becomes code point n. Example: "[U{8364}]" becomes "€".
                String pattern = @"\[0*\{\d+\}[^\]]*\]";
                Regex re = new Regex(pattern);
                MatchEvaluator me = new MatchEvaluator(ConvertWordToAscii);
                strNewWord = re.Replace(strNewWord, me);

                pattern = @"\[U\{\d+\}[^\]]*\]";
                re = new Regex(pattern);
                me = new MatchEvaluator(ConvertWordToUnicode);
                strNewWord = re.Replace(strNewWord, me);

                // Named tokens map to fixed characters: soft hyphen, non-breaking hyphen,
                // character codes 11, 12 and 14, tab, carriage return, no-break space, minus sign
                // and en dash. [FF] becomes the literal text "[U+FB00]".
                strNewWord = Regex.Replace(strNewWord, @"\[SHY\]", Convert.ToString(Convert.ToChar(173)));
                strNewWord = Regex.Replace(strNewWord, @"\[NBHY\]", "\u2011");
                strNewWord = Regex.Replace(strNewWord, @"\[FF\]", @"[U+FB00]");
                strNewWord = Regex.Replace(strNewWord, @"\[SLB\]", Convert.ToString(Convert.ToChar(11)));
                strNewWord = Regex.Replace(strNewWord, @"\[PEND\]", Convert.ToString(Convert.ToChar(12)));
                strNewWord = Regex.Replace(strNewWord, @"\[COL\]", Convert.ToString(Convert.ToChar(14)));
                strNewWord = Regex.Replace(strNewWord, @"\[TAB\]", Convert.ToString(Convert.ToChar(9)));
                strNewWord = Regex.Replace(strNewWord, @"\[PARA\]", Convert.ToString(Convert.ToChar(13)));
                strNewWord = Regex.Replace(strNewWord, @"\[NBSP\]", Convert.ToString(Convert.ToChar(160)));
                strNewWord = Regex.Replace(strNewWord, @"\[HYMINUSNOSPACE\]", "\u2212");
                strNewWord = Regex.Replace(strNewWord, @"\[ENHYNOSPACE\]", "\u2013");
            }
            else strNewWord = String.Empty;
            return strNewWord;
        }

        /// <summary>
        /// Realigns the dash characters in the input to a target form. For each position of
        /// MatchChar, a hyphen in the input takes the target's character when that is the other
        /// dash, and the other dash takes the target's hyphen, comma or slash. Every other position
        /// keeps the input's character, so its letters and case survive. The input must be at least
        /// as long as the target. Example with blnHyphen true: target "pre–war" and input "Pre-war
        /// years" build "Pre–war" and return "Pre–war years".
        /// </summary>
        private string SetFixReplaceEvery(string MatchChar, string instring, bool blnHyphen = true)
        {
            string FixString = string.Empty;
            string secondMatchChar = "–";
            if (!blnHyphen) secondMatchChar = "-";
            for (int i = 0; i < MatchChar.Length; i++)
            {
                //loop through the instring and match to see what characters are there
                string cChar = MatchChar.Substring(i, 1);
                string mChar = instring.Substring(i, 1);
                if (mChar == "-")
                {
                    if (cChar == secondMatchChar)
                    {
                        FixString += cChar;
                    }
                    else FixString += mChar;
                }
                else if (mChar == secondMatchChar)
                {
                    if (cChar == "-") FixString += cChar;
                    else if (cChar == ",") FixString += cChar;
                    else if (cChar == "/") FixString += cChar;
                    else FixString += mChar;
                }
                else
                {
                    FixString += mChar;
                }
            }
            // Every occurrence of the input's leading segment, not only the first, is replaced by
            // the realigned text.
            MatchChar = instring.Replace(instring.Substring(0, FixString.Length), FixString);
            return MatchChar;
        }

        /// <summary>
        /// Fills FixText for each location in the main, reverse, extra-main and extra-reverse
        /// lists, in that order. Each distinct text is handed to the test object for
        /// textResult.TestType. This must run before BuildOptionText, which reads FixText.
        /// </summary>
        public void BuildFixText(ITextResult textResult)
        {
            for (int i = 0; i < textResult.MainLocations.Count; i++)
            {
                SubBuildFix(LocationTypes.Main, DraftData, textResult, textResult.MainLocations, i);
            }

            for (int i = 0; i < textResult.ReverseLocations.Count; i++)
            {
                SubBuildFix(LocationTypes.Reverse, DraftData, textResult, textResult.ReverseLocations, i);
            }

            for (int i = 0; i < textResult.ExtraMainLocations.Count; i++)
            {
                SubBuildFix(LocationTypes.ExtraMain, DraftData, textResult, textResult.ExtraMainLocations, i);
            }

            for (int i = 0; i < textResult.ExtraReverseLocations.Count; i++)
            {
                SubBuildFix(LocationTypes.ExtraReverse, DraftData, textResult, textResult.ExtraReverseLocations, i);
            }

        }

        /// <summary>
        /// Handles one location: it shares an earlier duplicate's result or asks the test object,
        /// and records the pair.
        /// </summary>
        private void SubBuildFix(LocationTypes locationTypes, IDraftData draftData, ITextResult textResult, IList<ILocation> locations, int i)
        {
            ILocation location = locations[i];
            string instring = location.OriginalText;
            // Locations with no original text are skipped and keep their FixText.
            if (String.IsNullOrEmpty(instring)) return;
            // An earlier location in the same list with the same untrimmed text shares its
            // FixText. That value is null if the earlier location's computation failed.
            ILocation duplicateLocation = FoundDuplicate(locations, i);
            if (duplicateLocation != null)
            {
                locations[i].FixText = duplicateLocation.FixText;
            }
            else
            {
                String FixString = String.Empty;
                if (!(textResult.TestType == TestTypes.Wildcards
                    || textResult.TestType == TestTypes.OxfordComma)) instring = instring.Trim();

                try
                {
                    // The test object works on the trimmed text (except for Wildcards and
                    // OxfordComma). The pair is recorded in preventDuplicates only after FixText
                    // has been set.
                    FixString = textResult.TestType.GetPerfectItTest().GetFixString(locationTypes, draftData, textResult, instring);
                    location.FixText = FixString;
                    AddPreventDuplicates(textResult.TestType, instring, FixString);
                }
                catch (Exception ex)
                {
                    // On failure FixText keeps its previous value, and the error text carries the
                    // input and any result built so far.
                    String strError = "PROBLEM</>";
                    strError += "( " + instring + " )</>";
                    strError += "( " + FixString + " )</>";
                    io.LogError(strError, ex.Message + ex.StackTrace);
                    blnHitError = true;
                }
            }
        }

        /// <summary>
        /// Returns the first location before index i whose OriginalText equals that of location i
        /// (an exact, case-sensitive comparison), or null. The scan is linear, so handling a whole
        /// list costs quadratic time.
        /// </summary>
        private static ILocation FoundDuplicate(IList<ILocation> locations, int i)
        {
            for (int k = 0; k < i; k++)
            {
                if (locations[k].OriginalText == locations[i].OriginalText)
                {
                    return locations[k];
                }
            }
            return null;
        }

        /// <summary>
        /// For the heading, bullet and table caps and punctuation tests, returns the
        /// arrCountResultsClassic row for occurrence col of the given result row. It takes the rows
        /// whose column 0 equals arrCountResults[row, 2] and that count for this pass, and returns
        /// the (col+1)-th of them. Example: qualifying rows 3, 5 and 8 with col 1 give 5. If fewer
        /// rows qualify, the number of qualifying rows found is returned instead; other tests get
        /// 0.
        /// </summary>
        private int fGetArrayHeaderPassed(int iMain, int row, int col)
        {
            int headerPassed = 0;
            {
                switch (FunctionChooser)
                {
                    case FunctionChooser.HeadingCaps:
                    case FunctionChooser.HeadingPunctuation:
                    case FunctionChooser.BulletPunctuation:
                    case FunctionChooser.BulletCaps:
                    case FunctionChooser.TableCaps:
                    case FunctionChooser.BulletEndPunctuation:
                    case FunctionChooser.TableHeadingCaps:
                        int originalNo = arrCountResults[row, 2];
                        for (int x = 0; x <= arrCountResultsClassic.GetUpperBound(0); x++)
                        {
                            if (arrCountResultsClassic[x, 0] == originalNo)
                            {
                                bool blnContinue = false;
                                switch (FunctionChooser)
                                {
                                    case FunctionChooser.HeadingCaps:
                                    case FunctionChooser.HeadingPunctuation:
                                    case FunctionChooser.BulletPunctuation:
                                    case FunctionChooser.BulletCaps:
                                    case FunctionChooser.TableCaps:
                                    case FunctionChooser.BulletEndPunctuation:
                                    case FunctionChooser.TableHeadingCaps:
                                        if (iMain == 0)
                                        {
                                            if (!(arrCountResultsClassic[x, 1] == arrCountResultsClassic[x, 2])) blnContinue = true;
                                        }
                                        else
                                        {
                                            if (arrCountResultsClassic[x, 1] == arrCountResultsClassic[x, 2]) blnContinue = true;
                                        }
                                        break;
                                }
                                if (blnContinue)
                                {
                                    if (headerPassed == col)
                                    {
                                        headerPassed = x;
                                        break;
                                    }
                                    else headerPassed++;
                                }
                            }
                        }
                        break;
                }
            }
            return headerPassed;
        }

        /// <summary>
        /// For the listed tests, appends the delimited input/result pair, lowercased, when that
        /// exact pair isn't already in preventDuplicates. Other tests add nothing.
        /// </summary>
        private void AddPreventDuplicates(TestTypes functionChooser, string instring, string fixString)
        {
            switch (functionChooser)
            {
                case TestTypes.AbbrevInTwoForms:
                case TestTypes.CommonTypos:
                case TestTypes.CompoundWords:
                case TestTypes.Contractions:
                case TestTypes.EnDashHyphens:
                case TestTypes.EnDashSpaces:
                case TestTypes.HyphenationSpaces:
                case TestTypes.HyphenationWords:
                case TestTypes.IntlSpelling:
                case TestTypes.PreferredSpelling:
                case TestTypes.Wildcards:
                case TestTypes.CapOfPhrases:
                    string strPD = String.Format(@"<−−−−>{0}<−−>{1}<−−−−>", instring, fixString);
                    if (String.IsNullOrEmpty(preventDuplicates) || preventDuplicates.IndexOf(strPD) == -1)
                    {
                        preventDuplicates += strPD.ToLower();
                    }
                    break;
            }
        }

        /// <summary>
        /// Turns the first "{digits}" in the match into one UTF-16 character with that code. A
        /// value above 65535 makes Convert.ToChar throw OverflowException.
        /// </summary>
        public static string ConvertWordToAscii(Match m)
        {
            string tempVal1 = Regex.Match(m.Value, @"\{(\d+)\}").Groups[1].Value;
            int intTemp = Convert.ToInt32(tempVal1);
            String strTemp = Convert.ToString(Convert.ToChar(intTemp));
            return strTemp;
        }

        /// <summary>
        /// Turns the first "{digits}" into the string for that Unicode code point, which is two
        /// characters for values above 0xFFFF. Surrogate values, and values above 0x10FFFF, throw.
        /// </summary>
        public static string ConvertWordToUnicode(Match m)
        {
            string tempVal = Regex.Match(m.Value, @"\{(\d+)\}").Groups[1].Value;
            String strTemp = Char.ConvertFromUtf32(Convert.ToInt32(tempVal));
            return strTemp;
        }

        /// <summary>
        /// An empty comment ends the text with a full stop. Otherwise " Also check " and the
        /// comment are appended as given, with no full stop added.
        /// </summary>
        public void AddCommentEnding(ref String strStartText, String strComment)
        {
            if (String.IsNullOrEmpty(strComment)) strStartText = strStartText + ".";
            else strStartText = strStartText + " Also check " + strComment;
        }

        #endregion

        #region "BuildOptionButtonArray"
        /// <summary>
        /// Sets option-button text for the main and reverse location lists only; the extra lists
        /// are not visited. It reads each location's FixText, so BuildFixText must have run first.
        /// </summary>
        public void BuildOptionText(ITextResult textResult)
        {
            for (int i = 0; i < textResult.MainLocations.Count; i++)
            {
                BuildSubOptionText(LocationTypes.Main, DraftData, textResult, textResult.MainLocations, i);
            }

            for (int i = 0; i < textResult.ReverseLocations.Count; i++)
            {
                BuildSubOptionText(LocationTypes.Reverse, DraftData, textResult, textResult.ReverseLocations, i);
            }
        }

        /// <summary>
        /// Handles one location's labels. Its FixText is passed through to the test object along
        /// with the trimmed input.
        /// </summary>
        private void BuildSubOptionText(LocationTypes locationTypes, IDraftData draftData, ITextResult textResult, IList<ILocation> locations, int i)
        {
            ILocation location = locations[i];
            string instring = location.OriginalText;
            string FixString = location.FixText;
            if (String.IsNullOrEmpty(instring)) return;
            // A duplicate earlier in the list hands over its labels. Main locations copy the top
            // button and the description; reverse locations copy the bottom button.
            ILocation duplicateLocation = FoundDuplicate(locations, i);
            if (duplicateLocation != null)
            {
                if (locationTypes.IsMain)
                {
                    location.TopOptionButtonText = duplicateLocation.TopOptionButtonText;
                    location.FixDescriptionText = duplicateLocation.FixDescriptionText;
                }
                else location.BottomOptionButtonText = duplicateLocation.BottomOptionButtonText;
            }
            else
            {
                if (!(textResult.TestType == TestTypes.Wildcards
                    || textResult.TestType == TestTypes.OxfordComma)) instring = instring.Trim();
                String strButtonText = String.Empty;
                String strDescriptionText = String.Empty;
                try
                {
                    // Only main locations get an instruction string, and that call also receives
                    // the list index i.
                    strButtonText = textResult.TestType.GetPerfectItTest().GetOptionButtonString(locationTypes, draftData, textResult, instring, FixString);

                    if (locationTypes.IsMain)
                    {
                        location.TopOptionButtonText = strButtonText;
                        strDescriptionText = textResult.TestType.GetPerfectItTest().GetOptionInstructionString(locationTypes, i, draftData, textResult, instring, FixString);
                        location.FixDescriptionText = strDescriptionText;
                    }
                    else location.BottomOptionButtonText = strButtonText;

                    // Here preventDuplicates records the button text, not FixText, paired with the
                    // input.
                    AddPreventDuplicates(textResult.TestType, instring, strButtonText);
                }
                catch (Exception ex)
                {
                    io.LogError(ex.Message+ex.StackTrace);
                    blnHitError = true;
                }
            }
        }

        /// <summary>
        /// Builds an option-button label for each cell from FixArray, which should come from
        /// BuildFixArray with the same iMain. The result is stored in arrMainOptionButton or
        /// arrReverseOptionButton and returned. Some tests copy FixArray whole and only
        /// post-process column 0; the rest build each label below.
        /// </summary>
        [Obsolete("BuildOptionText should be used instead.", false)]
        public String[,] BuildOptionButtonArray(String[,] FixArray, int iMain = 0)
        {

            String[,] OptArray = new String[this.arrTextFromRanges.GetUpperBound(0) + 1, this.arrTextFromRanges.GetUpperBound(1) + 1];
            bool copyEntireArray = false;

            MultiArrayAdjuster MArrayA = new MultiArrayAdjuster(FixArray);

            // Tests that set copyEntireArray skip the per-cell loop and get only the
            // post-processing at the end; the spelling tests copy only on the main pass.
            // StyleVariance copies but still runs the loop, which then decorates the copied text.
            switch (FunctionChooser)
            {
                case FunctionChooser.HyphenationSpaces:
                case FunctionChooser.HyphenationWords:
                case FunctionChooser.EnDashSpaces:
                case FunctionChooser.EnDashHyphens:
                case FunctionChooser.ReferenceManager:
                case FunctionChooser.AbbrevInTwoForms:
                case FunctionChooser.PrefSpellingAlternative:
                case FunctionChooser.Contractions:
                case FunctionChooser.AcronymForms:
                case FunctionChooser.CapOfPhrases:
                    copyEntireArray = true;
                    OptArray = MArrayA.Copy2DStringArray();
                    break;
                case FunctionChooser.IntlSpelling:
                case FunctionChooser.PreferredSpelling:
                case FunctionChooser.CommonTypos:
                    if (iMain == 0)
                    {
                        copyEntireArray = true;
                        OptArray = MArrayA.Copy2DStringArray();
                    }
                    break;
                case FunctionChooser.StyleVariance:
                    OptArray = MArrayA.Copy2DStringArray();
                    break;
                case FunctionChooser.CompoundWords:
                    arrDescriptionText = new String[this.arrTextFromRanges.GetUpperBound(0) + 1];
                    break;
            }

            if (!copyEntireArray)
            {
                for (int i = 0; i <= this.arrTextFromRanges.GetUpperBound(0); i++)
                {
                    for (int j = 0; j <= this.arrTextFromRanges.GetUpperBound(1); j++)
                    {
                        bool RunTests = true;
                        if (String.IsNullOrEmpty(this.arrTextFromRanges[i, j]))
                        {
                            // Empty cells: spelling tests still build a label; NumbersAsWords does
                            // so only when column 5 is positive; CompoundWords only for column 3
                            // code 2 with a non-empty FixArray cell. Every other test skips them.
                            switch (FunctionChooser)
                            {
                                case FunctionChooser.IntlSpelling:
                                case FunctionChooser.PreferredSpelling:
                                case FunctionChooser.CommonTypos:
                                    break;
                                case FunctionChooser.NumbersAsWords:
                                    RunTests = false;
                                    if (!(i > arrCountResults.GetUpperBound(0)))
                                    {
                                        if (arrCountResults[i, 5] > 0) RunTests = true;
                                    }
                                    break;
                                case FunctionChooser.CompoundWords:
                                    RunTests = false;
                                    if (!(i > arrCountResults.GetUpperBound(0)))
                                    {
                                        if (arrCountResults[i, 3] == 2)
                                        {
                                            if (!(j > FixArray.GetUpperBound(0)))
                                            {
                                                if (!string.IsNullOrEmpty(FixArray[i, j])) RunTests = true;
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    RunTests = false;
                                    break;
                            }
                        }
                        else if (j > 0)
                        {
                            switch (FunctionChooser)
                            {
                                // Acronym tests don't reuse an earlier identical cell, because
                                // their labels depend on the occurrence index j.
                                case FunctionChooser.AcronymDefinitions:
                                case FunctionChooser.AcronymsUsedOnce:
                                case FunctionChooser.AcronymsNotDefined:
                                    break;
                                default:
                                    for (int k = 0; k < j; k++)
                                    {
                                        if (arrTextFromRanges[i, j] == arrTextFromRanges[i, k])
                                        {
                                            OptArray[i, j] = OptArray[i, k];
                                            RunTests = false;
                                        }
                                    }
                                    break;
                            }
                        }
                        if (RunTests)
                        {
                            // Same search as fGetArrayHeaderPassed, giving the
                            // arrCountResultsClassic row for occurrence j. It stays 0 for other
                            // tests.
                            int intPassArray = 0;
                            int headerPassed = 0;
                            switch (FunctionChooser)
                            {
                                case FunctionChooser.HeadingCaps:
                                case FunctionChooser.HeadingPunctuation:
                                case FunctionChooser.BulletPunctuation:
                                case FunctionChooser.BulletCaps:
                                case FunctionChooser.TableCaps:
                                case FunctionChooser.BulletEndPunctuation:
                                case FunctionChooser.TableHeadingCaps:
                                    intPassArray = arrCountResults[i, 2];
                                    for (int x = 0; x <= arrCountResultsClassic.GetUpperBound(0); x++)
                                    {
                                        if (arrCountResultsClassic[x, 0] == intPassArray)
                                        {
                                            bool blnContinue = false;
                                            switch (FunctionChooser)
                                            {
                                                case FunctionChooser.HeadingCaps:
                                                case FunctionChooser.HeadingPunctuation:
                                                case FunctionChooser.BulletPunctuation:
                                                case FunctionChooser.BulletCaps:
                                                case FunctionChooser.TableCaps:
                                                case FunctionChooser.BulletEndPunctuation:
                                                case FunctionChooser.TableHeadingCaps:
                                                    if (iMain == 0)
                                                    {
                                                        if (!(arrCountResultsClassic[x, 1] == arrCountResultsClassic[x, 2])) blnContinue = true;
                                                    }
                                                    else
                                                    {
                                                        if (arrCountResultsClassic[x, 1] == arrCountResultsClassic[x, 2]) blnContinue = true;
                                                    }
                                                    break;
                                            }
                                            if (blnContinue)
                                            {
                                                if (headerPassed == j)
                                                {
                                                    headerPassed = x;
                                                    break;
                                                }
                                                else headerPassed++;
                                            }
                                        }
                                    }
                                    break;
                            }
                            string strButtonText = String.Empty;
                            try
                            {
                                switch (FunctionChooser)
                                {
                                    case FunctionChooser.CompoundWords:
                                        // CompoundWords labels join "Change to", part of the
                                        // column form for this pass (column iMain + 2), and an
                                        // action phrase. The phrase is chosen from columns 2 and 3
                                        // and from whether the built text has a space or a hyphen.
                                        string strRemValString = String.Empty;
                                        string strReplacementValString = "Change to";
                                        if ((arrCountResults[i, 2] != 4) | (arrCountResults[i, 3] == 0))
                                        {
                                            if (arrCountResults[i, 3] == 3)
                                            {
                                                strReplacementValString = String.Empty;
                                                strRemValString = "Remove all punctuation";
                                            }
                                            else
                                            {
                                                if (FixArray[i, j].IndexOf(" ") == -1) strRemValString = "Replace comma with hyphen";
                                                else if (FixArray[i, j].IndexOf("-") == -1) strRemValString = "Replace hyphen with comma";
                                                else
                                                {
                                                    strReplacementValString = String.Empty;
                                                    strRemValString = "Remove all punctuation";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (arrCountResults[i, 3] == 2) strRemValString = "Replace left comma with hyphen";
                                            if (arrCountResults[i, 3] == 1) strRemValString = "Replace hyphen with left comma";
                                            else if (arrCountResults[i, 3] == 3)
                                            {
                                                strReplacementValString = String.Empty;
                                                strRemValString = "Remove hyphen/commas after number";
                                            }
                                        }
                                        string strFoundString = String.Empty;
                                        string strActualVal = arrStringResults[i, iMain + 2];
                                        string[] sTexts1 = strActualVal.Split('|');
                                        if (arrCountResults[i, 2] == 3)
                                        {
                                            strRemValString = strRemValString.Substring(1, strRemValString.Length - 1);
                                            if (FixArray[i, j].IndexOf(" ") == -1) strReplacementValString = strReplacementValString + "-";
                                            else strReplacementValString = strReplacementValString + " ";
                                            if (FixArray[i, j].IndexOf(" ") > -1)
                                            {
                                                int intHyphenPosition = arrStringResults[i, iMain + 2].IndexOf("-");
                                                strFoundString = sTexts1[0].Substring(intHyphenPosition + 1, sTexts1[0].Length - intHyphenPosition - 1);
                                            }
                                            else
                                            {
                                                int intHyphenPosition = arrStringResults[i, iMain + 2].IndexOf(" ");
                                                strFoundString = sTexts1[0].Substring(intHyphenPosition + 1, sTexts1[0].Length - intHyphenPosition - 1);
                                            }
                                            strButtonText = strReplacementValString + strFoundString + strRemValString;
                                        }
                                        else
                                        {
                                            // The part shown is the first form's leading segment.
                                            // Its length is that of column 7 when set; otherwise
                                            // it runs up to the position of the space or hyphen in
                                            // FixArray's text.
                                            if (!string.IsNullOrEmpty(arrStringResults[i, 7])) strFoundString = sTexts1[0].Substring(0, arrStringResults[i, 7].Length);
                                            else if (FixArray[i, j].IndexOf(" ") > -1) strFoundString = sTexts1[0].Substring(0, FixArray[i, j].IndexOf(" "));
                                            else if (FixArray[i, j].IndexOf("-") > -1) strFoundString = sTexts1[0].Substring(0, FixArray[i, j].IndexOf("-"));
                                            strButtonText = strReplacementValString + strFoundString + strRemValString;
                                        }
                                        // The row's description follows column 2. Codes 1 to 4
                                        // each give a fixed phrase, and code 4 quotes this pass's
                                        // column text in lowercase.
                                        switch (arrCountResults[i, 2])
                                        {
                                            case 1:
                                                arrDescriptionText[i] = "Change all instances";
                                                break;
                                            case 4:
                                                arrDescriptionText[i] = "Replace ‘" + arrStringResults[i, iMain].ToLower() + "’";
                                                break;
                                            case 2:
                                                arrDescriptionText[i] = "Remove hyphen/comma";
                                                break;
                                                case 3:
                                                arrDescriptionText[i] = "Replace hyphen/comma";
                                                break;
                                        }
                                        break;
                                    case FunctionChooser.StyleVariance:
                                        // Starts from the copied text and appends wording for
                                        // ordinals and dash types; other style types show the text
                                        // alone.
                                        if (!string.IsNullOrEmpty(OptArray[i, j]))
                                        {
                                            strButtonText = String.Copy(OptArray[i, j]);
                                            switch ((PerfectItTests.StyleObject.StyleType)(arrCountResults[i, 2]))
                                            {
                                                case PerfectItTests.StyleObject.StyleType.Ordinals:
                                                    if (arrCountResults[i, 3] == 2) strButtonText += " comma after";
                                                    else if (arrCountResults[i, 3] == 3) strButtonText += " hyphen and comma after";
                                                    break;
                                                case PerfectItTests.StyleObject.StyleType.SpacingAroundDashes:
                                                case PerfectItTests.StyleObject.StyleType.ConvertHyphenToEnDash:
                                                    if (strButtonText.IndexOf(" ") > -1) strButtonText += " spaces";
                                                    else if (strButtonText.IndexOf("-") > -1) strButtonText += " hyphens";
                                                    if (OptArray[i, j].IndexOf(",") > -1) strButtonText += " commas";
                                                    else strButtonText += " full stops";
                                                    break;
                                            }
                                        }
                                        break;
                                    case FunctionChooser.OxfordComma:
                                        if ((OxfordCommaPreferenceTypes)(arrCountResults[i, 2]) == OxfordCommaPreferenceTypes.UseOxfordComma)
                                        {
                                            strButtonText = "Use /, separator";
                                        }
                                        else
                                        {
                                            strButtonText = "Use / separator";
                                        }
                                        break;
                                    case FunctionChooser.ParaPlus:
                                        // ParaPlus and ProofingMarks labels come from column 3.
                                        // Code 0 depends on the pass, and ProofingMarks code 3
                                        // depends on whether this is the first occurrence.
                                        switch (arrCountResults[i, 3])
                                        {
                                            case 0:
                                                if (iMain == 0) strButtonText = "Insert and delete";
                                                else strButtonText = "Remove (delete)";
                                                break;
                                            case 1:
                                                strButtonText = "Remove (highlight)";
                                                break;
                                            case 2:
                                                strButtonText = "Insert";
                                                break;
                                            case 3:
                                                strButtonText = "Remove (delete)";
                                                break;
                                        }
                                        break;
                                    case FunctionChooser.ProofingMarks:
                                        switch (arrCountResults[i, 3])
                                        {
                                            case 0:
                                                if (iMain == 0) strButtonText = "Insert2";
                                                else strButtonText = "Remove (delete)";
                                                break;
                                            case 1:
                                                strButtonText = "Remove (delete)";
                                                break;
                                            case 2:
                                                strButtonText = "Insert2";
                                                break;
                                            case 3:
                                                if (j == 0) strButtonText = "Insert2";
                                                else strButtonText = "Remove (delete)";
                                                break;
                                        }
                                        break;
                                    case FunctionChooser.NumbersAsWords:
                                        // NumbersAsWords labels depend on which marker substring
                                        // appears in column 4. The markers are tested in order, so
                                        // a text holding the full marker gets the first label.
                                        if (i <= arrStringResults.GetUpperBound(0))
                                        {
                                            if (iMain == 0)
                                            {
                                                if (arrStringResults[i, 4].IndexOf("<−−>") > -1 | arrStringResults[i, 4].IndexOf("−−>") > -1) strButtonText = "Converted to a number";
                                                else if (arrStringResults[i, 4].IndexOf("<−−") > -1 | arrStringResults[i, 4].IndexOf("−−") > -1) strButtonText = "Converted number";
                                                else if (arrStringResults[i, 4].IndexOf("<−") > -1 | arrStringResults[i, 4].IndexOf(">") > -1) strButtonText = "Converted number";
                                            }
                                            else
                                            {
                                                if (arrStringResults[i, 4].IndexOf("<−−>") > -1 | arrStringResults[i, 4].IndexOf("−−>") > -1) strButtonText = "Converted from a number";
                                                else if (arrStringResults[i, 4].IndexOf("<−−") > -1 | arrStringResults[i, 4].IndexOf("−−") > -1) strButtonText = "Convert to number";
                                                else if (arrStringResults[i, 4].IndexOf("<−") > -1 | arrStringResults[i, 4].IndexOf(">") > -1) strButtonText = "Convert to number";
                                            }
                                        }
                                        break;
                                    case FunctionChooser.IntlSpelling:
                                    case FunctionChooser.PreferredSpelling:
                                    case FunctionChooser.CommonTypos:
                                        // On the reverse pass PreferredSpelling and CommonTypos
                                        // get fixed labels and IntlSpelling gets an empty one. The
                                        // main pass never reaches here, because it copied
                                        // FixArray.
                                        if (FunctionChooser == FunctionChooser.PreferredSpelling) strButtonText = "Abbrevs in Two Forms";
                                        else if (FunctionChooser == FunctionChooser.CommonTypos) strButtonText = "Alternative";
                                        break;
                                    case FunctionChooser.AcronymDefinitions:
                                        // Mirrors the text cases in BuildFixArray: earlier cells
                                        // offer the written-out definition and later ones the
                                        // abbreviation.
                                        if (j < arrCountResults[i, 0] - 1)
                                        {
                                            strButtonText = "Change to ‘" + FixArray[i, j] + "’";
                                        }
                                        else
                                        {
                                            strButtonText = "Use the abbreviation";
                                        }
                                        break;
                                    case FunctionChooser.AcronymsUsedOnce:
                                        if (j > 0)
                                        {
                                            strButtonText = "Use the abbreviation";
                                        }
                                        else strButtonText = "Use ‘" + FixArray[i, j] + "’ in full";
                                        break;
                                    case FunctionChooser.StyleSheetFindReplace:
                                        strButtonText = "Use the style sheet’s choice";
                                        break;
                                    case FunctionChooser.AcronymsNotDefined:
                                        if (j > 0)
                                        {
                                            strButtonText = "Abbreviate to ‘" + FixArray[i, j] + "’";
                                        }
                                        else strButtonText = "Use ‘" + FixArray[i, j] + "’ with its definition";
                                        break;
                                    case FunctionChooser.HeadingCaps:
                                    case FunctionChooser.TableHeadingCaps:
                                        WordsForCase wordsForCase = new WordsForCase();
                                        string[] arrCaseWords = wordsForCase.arrWordsForCase();
                                        // The case name is taken from WordsForCase by the classic
                                        // row's code in column 2 (main) or column 3 (reverse).
                                        if (iMain == 0) strButtonText = arrCaseWords[arrCountResultsClassic[headerPassed, 2]];
                                        else strButtonText = arrCaseWords[arrCountResultsClassic[headerPassed, 3]];
                                        break;
                                    case FunctionChooser.HeadingPunctuation:
                                    case FunctionChooser.BulletPunctuation:
                                        PunctuationSigns punctuationSigns = new PunctuationSigns();
                                        string[] arrPunctuationNames = punctuationSigns.PresentPunctuationNames();
                                        arrPunctuationNames[(int)FinalPunctuation.FullStop] = "Full Stop"; // the lists' codes name the end their fix gives (BuildFixArray), not the table's quotes and dashes
                                        // CopyTo fills five consecutive slots starting at
                                        // SemiColon. The names therefore line up with And, Comma,
                                        // Or and NoPunctuation only while FinalPunctuation keeps
                                        // those members in that order directly after SemiColon.
                                        new[] { "Semicolon", "And", "Comma", "Or", "No Punctuation" }.CopyTo(arrPunctuationNames, (int)FinalPunctuation.SemiColon);
                                        if (iMain == 0) strButtonText = arrPunctuationNames[arrCountResultsClassic[headerPassed, 2]];
                                        else strButtonText = arrPunctuationNames[arrCountResultsClassic[headerPassed, 3]];
                                        break;
                                    case FunctionChooser.BulletCaps:
                                    case FunctionChooser.TableCaps:
                                        WordsForCase wordsForNames = new WordsForCase();
                                        string[] arrNameCaps = wordsForNames.arrNameCaps();
                                        if (iMain == 0) strButtonText = arrNameCaps[arrCountResultsClassic[headerPassed, 2]];
                                        else
                                        {
                                            // On the reverse pass the label toggles between names
                                            // 3 and 4, based on the current code in column 1.
                                            string strCurrentCaps = arrNameCaps[arrCountResultsClassic[headerPassed, 1]];
                                            if (strCurrentCaps == arrNameCaps[3]) strButtonText = arrNameCaps[4];
                                            else strButtonText = arrNameCaps[3];
                                        }
                                        break;
                                    case FunctionChooser.BulletEndPunctuation:
                                        PunctuationSigns endPunctuationSigns = new PunctuationSigns();
                                        string[] arrEndPunctuationNames = endPunctuationSigns.PresentPunctuationNames();
                                        if (iMain == 0) strButtonText = arrEndPunctuationNames[arrCountResultsClassic[headerPassed, 2]];
                                        else
                                        {
                                            // On the reverse pass the label toggles between names
                                            // 11 and 2, based on the current code in column 1.
                                            string strCurrentPunctuation = arrEndPunctuationNames[arrCountResultsClassic[headerPassed, 1]];
                                            if (strCurrentPunctuation == arrEndPunctuationNames[11]) strButtonText = arrEndPunctuationNames[2];
                                            else strButtonText = arrEndPunctuationNames[11];
                                        }
                                        break;
                                    case FunctionChooser.TableAutofit:
                                        strButtonText = "AutoFit the table";
                                        break;
                                    case FunctionChooser.TitlePageOddSpacing:
                                        strButtonText = "Fix the spacing";
                                        break;
                                    case FunctionChooser.TableCaptionFont:
                                        strButtonText = "Match the caption font";
                                        break;
                                    case FunctionChooser.Footnotes:
                                    case FunctionChooser.FootProofing:
                                    case FunctionChooser.TOCSpacing:
                                    case FunctionChooser.OversizedImageControl:
                                    case FunctionChooser.HeaderOddSpacing:
                                    case FunctionChooser.UnicodeZeroWidthSpace:
                                        strButtonText = "Delete instances";
                                        break;
                                    case FunctionChooser.Wildcards:
                                        // Wildcards: an empty replacement means deletion, and
                                        // column 3 holds a custom label. Otherwise the label
                                        // quotes the replacement text. Text carrying "__"
                                        // formatting codes is shown stripped, with the coded text
                                        // in parentheses.
                                        if (String.IsNullOrEmpty(arrStringResults[i, 1])) strButtonText = "Delete instances";
                                        else if (!string.IsNullOrEmpty(arrStringResults[i, 3])) strButtonText = string.Copy(arrStringResults[i, 3]);
                                        else
                                        {
                                            if (FixArray[i, j].IndexOf("__") == -1) strButtonText = "Replace with ‘" + FixArray[i, j] + "’<>";
                                            else
                                            {
                                                SearchFunctions sF = new SearchFunctions();
                                                string strOriginalWithoutFormatting = sF.PatternWithoutFormatting(FixArray[i, j]);
                                                strButtonText = "Replace with ‘" + strOriginalWithoutFormatting + "’ (" + string.Copy(FixArray[i, j]) + ")<>";
                                            }
                                        }
                                        break;
                                }
                                OptArray[i, j] = string.Copy(strButtonText);
                            }
                            catch (Exception ex)
                            {
                                // The cell keeps its previous content, and the error is logged
                                // with whatever button text had been built.
                                String strLog = String.Empty;
                                strLog += "There has been an error in the program.</>";
                                strLog = strLog + "( " + strButtonText + " )</>";
                                io.LogError(strLog, ex);
                                blnHitError = true;
                            }
                        }
                    }
                }
            }
            else
            {
                switch (FunctionChooser)
                {
                    case FunctionChooser.HyphenationSpaces:
                    case FunctionChooser.HyphenationWords:
                    case FunctionChooser.EnDashSpaces:
                    case FunctionChooser.EnDashHyphens:
                    case FunctionChooser.IntlSpelling:
                    case FunctionChooser.AbbrevInTwoForms:
                    case FunctionChooser.PreferredSpelling:
                    case FunctionChooser.CommonTypos:
                        // Post-processing of copied labels, in column 0 only. Unless column 2 is
                        // 1: a label starting lowercase is lowercased entirely; an all-capitals
                        // label is lowercased; a capitalised one is lowercased only when column 2
                        // is 0 and it doesn't contain "ERS".
                        for (int i = 0; i <= OptArray.GetUpperBound(0); i++)
                        {
                            if (!String.IsNullOrEmpty(OptArray[i, 0]))
                            {
                                string strValue = string.Copy(OptArray[i, 0]);
                                if (!(arrCountResults[i, 2] == 1))
                                {
                                    TextAdjuster ta = new TextAdjuster(strValue.Substring(0, 1));
                                    if (ta.IsCharacterLowercase(0)) strValue = strValue.ToLower();
                                    else if (strValue.Substring(1, strValue.Length - 1).ToLower() == strValue.Substring(1, strValue.Length - 1))
                                    {
                                        if (strValue.IndexOf("ERS") == -1)
                                        {
                                            if (arrCountResults[i, 2] == 0) strValue = strValue.ToLower();
                                        }
                                    }
                                    else if (strValue.ToUpper() == strValue) strValue = strValue.ToLower();
                                }
                                OptArray[i, 0] = strValue;
                            }
                        }
                        break;
                    case FunctionChooser.ReferenceManager:
                        // ReferenceManager labels drop a final full stop and turn every other full
                        // stop into " and ", so "A.B." becomes "A and B".
                        for (int i = 0; i <= OptArray.GetUpperBound(0); i++)
                        {
                            if (!String.IsNullOrEmpty(OptArray[i, 0]))
                            {
                                string strValue = string.Copy(OptArray[i, 0]);
                                if (strValue.Substring(strValue.Length - 1, 1) == ".") strValue = strValue.Substring(0, strValue.Length - 1);
                                strValue = strValue.Replace(".", " and ");
                                OptArray[i, 0] = strValue;
                            }
                        }
                        break;
                }

            }

            if (iMain == 0) arrMainOptionButton = OptArray;
            else arrReverseOptionButton = OptArray;
            return OptArray;

        }
        #endregion

        #region "BuildUndoArray"
        /// <summary>
        /// An empty label grid sized from the row bound of arrStringResults and the largest column
        /// 0 count. Every cell starts null.
        /// </summary>
        public String[,] BuildMainUndoArray()
        {
            int intMax = fGetMaxCount(0);
            String[,] undoArray = new String[this.arrStringResults.GetUpperBound(0), intMax];
            return undoArray;
        }

        /// <summary>
        /// Same as the main undo grid, but sized from the largest column 1 count.
        /// </summary>
        public String[,] BuildReverseUndoArray()
        {
            int intMax = fGetMaxCount(1);
            String[,] undoArray = new String[this.arrStringResults.GetUpperBound(0), intMax];
            return undoArray;
        }

        #endregion

        #region "DescriptionToDisplay"
        /// <summary>
        /// Returns five flags saying which description areas to show for the current test. Index 0
        /// is never set, index 4 is set only for the spelling, style and Oxford comma group, and a
        /// test not listed gets all false.
        /// </summary>
        public bool[] DescriptionToDisplay()
        {
            bool[] blnDescriptions = new bool[5];
            switch (FunctionChooser)
            {
                case FunctionChooser.HyphenationSpaces:
                case FunctionChooser.HyphenationWords:
                case FunctionChooser.EnDashSpaces:
                case FunctionChooser.EnDashHyphens:
                case FunctionChooser.ReferenceManager:
                case FunctionChooser.AbbrevInTwoForms:
                case FunctionChooser.PrefSpellingAlternative:
                case FunctionChooser.NumbersAsWords:
                case FunctionChooser.CompoundWords:
                case FunctionChooser.ProofingMarks:
                case FunctionChooser.Contractions:
                case FunctionChooser.AcronymForms:
                case FunctionChooser.CapOfPhrases:
                case FunctionChooser.HeadingCaps:
                case FunctionChooser.ParaPlus:
                case FunctionChooser.HeadingPunctuation:
                case FunctionChooser.BulletPunctuation:
                case FunctionChooser.BulletCaps:
                case FunctionChooser.TableCaps:
                case FunctionChooser.BulletEndPunctuation:
                case FunctionChooser.TableHeadingCaps:
                    blnDescriptions[1] = true;
                    blnDescriptions[2] = true;
                    blnDescriptions[3] = false;
                    break;
                case FunctionChooser.IntlSpelling:
                case FunctionChooser.StyleVariance:
                case FunctionChooser.PreferredSpelling:
                case FunctionChooser.CommonTypos:
                case FunctionChooser.OxfordComma:
                    blnDescriptions[1] = true;
                    blnDescriptions[2] = false;
                    blnDescriptions[3] = true;
                    blnDescriptions[4] = true;
                    break;
                case FunctionChooser.Wildcards:
                case FunctionChooser.Footnotes:
                case FunctionChooser.AcronymDefinitions:
                case FunctionChooser.AcronymsUsedOnce:
                case FunctionChooser.StyleSheetFindReplace:
                case FunctionChooser.AcronymsNotDefined:
                case FunctionChooser.FootProofing:
                case FunctionChooser.TOCSpacing:
                case FunctionChooser.OversizedImageControl:
                case FunctionChooser.HeaderOddSpacing:
                case FunctionChooser.TableAutofit:
                case FunctionChooser.TableCaptionFont:
                case FunctionChooser.TitlePageOddSpacing:
                case FunctionChooser.UnicodeZeroWidthSpace:
                    blnDescriptions[1] = false;
                    blnDescriptions[2] = false;
                    blnDescriptions[3] = true;
                    break;
            }
            return blnDescriptions;
        }
        #endregion
    }
}
