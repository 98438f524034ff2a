/*
 * Finds words in InputText that occur in more than one spelling and reports how often each form
 * appears. GetInitialList runs up to three case-insensitive regex passes. The first pass takes
 * candidates from built-in noun and adverb lookaheads and gives each a fix text and a class
 * number. The second pass searches for those fixes plus the user's find/replace rows, and keeps
 * the rows it actually sees. The third pass counts both forms of every kept pair and hands back
 * texts and counts through the ref arrays. oStyle feeds settings, exclusions and user rows into
 * all three passes, and oSpell is built on first need. GetFixString, GetResultSummaryString and
 * WrapOldResult later read the class, root words and bespoke flag stored per result.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using NetSpell.SpellChecker;
using NetSpell.SpellChecker.Dictionary;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.Wrappers.Results;
using TorvoTor.PerfectIt.Core.Wrappers.RuleComparison;

namespace TorvoTor.PerfectIt.Core.PerfectItTests
{
    /// <summary>
    /// Spelling-variant test. Each instance keeps two pieces of state between calls: the style data
    /// assigned by callers and a spell checker that is created the first time a capitalised
    /// candidate has to be checked.
    /// </summary>
    public class IntlSpelling : PerfectItTest
    {
        #region Variables
        /// <summary>
        /// Optional user style data; null behaves like "no bespoke settings, no exclusions, no
        /// find/replace rows". Settings rows are read as name, numeric value and reminder.
        /// FindReplace rows are read as find text, replacement and reminder. Exclude is a
        /// pipe-separated word list.
        /// </summary>
        public StyleResults oStyle;
        /// <summary>
        /// Dictionary-backed checker left null until GetInitialList first needs it, then reused for
        /// the rest of this instance's life, so the dictionary file is read at most once per
        /// instance unless loading throws.
        /// </summary>
        public Spelling oSpell;
        #endregion Variables

        #region Constructors
        /// <summary>
        /// Registers the test with the base class under the IntlSpelling test type.
        /// </summary>
        public IntlSpelling()
            : base(TestTypes.IntlSpelling)
        {
        }
        #endregion Constructors

        #region Overrides
        public override bool ShouldGenerateStyleSettings => true;

        public override int MinSpellingVariations => 1;
        #endregion Overrides

        #region Events
        #region OnProgressUpdated
        /// <summary>
        /// GetInitialList raises this with count 0 and a top value of InputText length divided by
        /// 5000 before each regex pass, with count 1 once per match, and with countDirect 50 when
        /// there is nothing to search. Example: a 12,000-character text gives a top value of 2
        /// because of integer division. Every raise is null-checked, so no handler is required.
        /// </summary>
        public event ProgressUpdateHandler OnProgressUpdated;
        public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
        #endregion OnProgressUpdated
        #endregion Events

        #region Functions
        /// <summary>
        /// On the normal path arrString gets one row per variant pair: columns 0 and 1 hold the
        /// first text seen in each form, 2 and 3 the two form strings, and 4 a reminder. arrInt
        /// gets the matching numbers: a count per form, the class number, and a flag for user-set
        /// or bespoke rows. When no candidate pattern can be built, only columns 0 and 1 of the
        /// caller's arrInt are zeroed, so arrInt must already be allocated in that case.
        /// </summary>
        public string GetInitialList(ref string[,] arrString, ref int[,] arrInt)
        {
            //fills the arrays of found text and counts for the variant spellings found in the InputText

            bool bBespokeExists = false;
            // With no style object the flag stays false and every arrPass entry stays 0, which the
            // later steps read as "no user setting for this class".
            if (oStyle != null) bBespokeExists = oStyle.BespokeExists;

            // Indexed by class number, covering 1 to 13 and also 14 for added user rows. A
            // non-zero value means a user setting applies to that class, and the value 1 or 2 also
            // selects which column of arrUnTestText is the preferred form. arrPassWord holds the
            // reminder text for the same indexes.
            int[] arrPass = new int[15];
            string[] arrPassWord = new string[15];

            // populate bespoke settings based on user inputted settings
            if (bBespokeExists)
            {
                // Check if any settings affecting this test's behaviour exist.
                // Return to default settings if only inputted value is 'none'.
                bool settingsExist = false;
                // One meaningful row is enough to break out. Rows with an empty name or the value
                // "none" do not count, so a style made only of "none" values leaves arrPass all
                // zero and the defaults apply.
                for (var i1 = 0; i1 <= oStyle.Settings.GetUpperBound(0); i1++)
                {
                    if (!string.IsNullOrEmpty(oStyle.Settings[i1, 0]))
                    {
                        if (oStyle.Settings[i1, 1] != "none") // "none" is option toggle to disable setting
                        {
                            settingsExist = true;
                            break;
                        }
                    }
                }

                if (settingsExist)
                {
                    // get list of applicable bespoke settings ids      
                    PunctuationSigns psSigns = new PunctuationSigns();
                    // Element 0 names the setting that drives classes 1 to 4, and element 1 the
                    // setting that drives classes 5 and 6.
                    string[] sStyleSet = psSigns.BespokeStyleDescriptions(9);   // int representation of the global bespoke settings id for this test type

                    // store settings in stylesetting array
                    for (var i = 0; i <= oStyle.Settings.GetUpperBound(0); i++)
                    {
                        if (!string.IsNullOrEmpty(oStyle.Settings[i, 0]) && oStyle.Settings[i, 1] != "none")
                        {
                            if (sStyleSet[0] == oStyle.Settings[i, 0])
                            {
                                // The value must parse as an integer; Convert.ToInt32 throws a
                                // FormatException on other text, and a null cell converts to 0,
                                // which leaves the class unset.
                                arrPass[1] = Convert.ToInt32(oStyle.Settings[i, 1]);
                                arrPass[2] = Convert.ToInt32(oStyle.Settings[i, 1]);
                                arrPass[3] = Convert.ToInt32(oStyle.Settings[i, 1]);
                                arrPass[4] = Convert.ToInt32(oStyle.Settings[i, 1]);
                                if (!string.IsNullOrEmpty(oStyle.Settings[i, 2]))
                                {
                                    arrPassWord[1] = string.Copy(oStyle.Settings[i, 2]);
                                    arrPassWord[2] = string.Copy(oStyle.Settings[i, 2]);
                                    arrPassWord[3] = string.Copy(oStyle.Settings[i, 2]);
                                    arrPassWord[4] = string.Copy(oStyle.Settings[i, 2]);
                                }
                            }
                            else if (sStyleSet[1] == oStyle.Settings[i, 0])
                            {
                                arrPass[5] = Convert.ToInt32(oStyle.Settings[i, 1]);
                                arrPass[6] = Convert.ToInt32(oStyle.Settings[i, 1]);
                                if (!string.IsNullOrEmpty(oStyle.Settings[i, 2]))
                                {
                                    arrPassWord[5] = string.Copy(oStyle.Settings[i, 2]);
                                    arrPassWord[6] = string.Copy(oStyle.Settings[i, 2]);
                                }
                            }
                        }
                    }
                }
            }
            // end of populating bespoke settings based on user inputted settings

            string sExclude = "|";

            // The exclusion list is kept upper case and pipe-delimited so an entry can be looked
            // up as |WORD|. Example: Exclude "|colour|" gives "||COLOUR|", and collapsing the
            // doubled pipe leaves "|COLOUR|".
            if (oStyle != null && !string.IsNullOrEmpty(oStyle.Exclude))
            {
                sExclude += oStyle.Exclude.ToUpper();
                sExclude = sExclude.Replace("||", "|"); //remove redundant pipe
            }

            #region Patterns
            // Each fix list pairs by position with its word list, so both strings need the same
            // number of ';'-separated items. The pair arrays below are sized from the fix list, so
            // extra words in the word list would index past the end.
            string sAdverbFixes = "mutedly;linguisticaly;epidemiologicaly;etymologicaly";
            string sAdverbs = "mutually;linguistically;epidemiologically;etymologically";
            string sNouns = "paedophile;analogue;aerofoil;colour;organisation";
            string sNounFixes = "pedophile;analog;airfoil;color;organization";

            // word lists and the reminder message shown for them
            string[,] arrStandard = new string[10, 2];
            // Column 0 is searched with the matched word wrapped in commas. Column 1 becomes the
            // reminder stored in BadArr column 5 for a match found there.
            arrStandard[0, 0] = "isable";
            arrStandard[0, 1] = "isible";
            arrStandard[1, 0] = "organic";
            arrStandard[1, 1] = "Consider \"organic\"";
            arrStandard[2, 0] = "urinar";
            arrStandard[2, 1] = "urin";
            arrStandard[3, 0] = "urinar";
            arrStandard[3, 1] = "Consider \"urin\", \"uring\"";
            arrStandard[4, 0] = "semitic";
            arrStandard[4, 1] = "semitic";
            arrStandard[5, 0] = "queing";
            arrStandard[5, 1] = "Consider \"cactus\", \"cacti\", \"cactuses\", \"opus\" or \"opi\", \"opuses\" or \"appendix\", \"appendices\" or \"appendixes\", \"parenthesis\"";
            arrStandard[6, 0] = "mollusc";
            arrStandard[6, 1] = "Consider \"parentheses\", \"criterion\", \"criteria\", \"criterions\" or \"datum\", \"data\" or \"datums\", \"curriculum\" or \"curricula\", \"curriculae\", \"curriculums\", \"nucleus\", \"nuclei\", \"nucleuses\", \"memorandum\", \"consortium\", \"consortia\"";
            arrStandard[7, 0] = "hipp";
            arrStandard[7, 1] = "Use \"memoranda\" rather than \"memorandums\".";
            arrStandard[8, 0] = "Omdurman";
            arrStandard[8, 1] = "Omdurman";
            arrStandard[9, 0] = "Coueist";
            arrStandard[9, 1] = "Coueist";

            // Concatenation of every column-0 text, used as one quick containment test before the
            // row-by-row scan of arrStandard.
            string sStandardList = string.Empty;
            for (int i = 0; i <= arrStandard.GetUpperBound(0); i++)
            {
                sStandardList += arrStandard[i, 0];
            }

            // Column 0 receives the fix and column 1 the listed word, so a match on column 1
            // yields its column-0 partner. For example, index 0 pairs "mutually" with "mutedly".
            string[] arrSplit = sAdverbFixes.Split(new char[] { ';' });
            string[,] arrAdverbPairs = new string[arrSplit.Length, 2];
            for (int i = 0; i < arrSplit.Length; i++) arrAdverbPairs[i, 0] = arrSplit[i];
            arrSplit = sAdverbs.Split(new char[] { ';' });
            string[] arrAdverbList = new string[arrSplit.Length];
            for (int i = 0; i < arrSplit.Length; i++) arrAdverbPairs[i, 1] = arrSplit[i];
            for (int i = 0; i < arrSplit.Length; i++)
            {
                arrAdverbList[i] = arrSplit[i];
            }
            // Wraps the adverb alternation in a lookahead group. The Substring drops the final
            // character returned by fnBigPattern before the closing brackets are added.
            sAdverbs = "(?=(";
            ArrayAdjuster oAdverbsList = new ArrayAdjuster(arrAdverbList);
            sAdverbs += oAdverbsList.fnBigPattern(false);
            sAdverbs = sAdverbs.Substring(0, sAdverbs.Length - 1) + "))";

            // Same construction as the adverbs: "colour" lands in column 1 of row 3 and its fix
            // "color" in column 0.
            arrSplit = sNounFixes.Split(new char[] { ';' });
            string[,] arrNounPairs = new string[arrSplit.Length, 2];
            for (int i = 0; i < arrSplit.Length; i++) arrNounPairs[i, 0] = arrSplit[i];
            arrSplit = sNouns.Split(new char[] { ';' });
            string[] arrNounList = new string[arrSplit.Length];
            for (int i = 0; i < arrSplit.Length; i++) arrNounPairs[i, 1] = arrSplit[i];
            for (int i = 0; i < arrSplit.Length; i++)
            {
                arrNounList[i] = arrSplit[i];
            }
            sNouns = "(?=(";
            ArrayAdjuster oNounsList = new ArrayAdjuster(arrNounList);
            sNouns += oNounsList.fnBigPattern(false);
            sNouns = sNouns.Substring(0, sNouns.Length - 1) + "))";
            #endregion Patterns

            #region Vars
            string sTest = string.Empty;
            string sFound = string.Empty;
            string sSuffix = string.Empty;
            string sFix = string.Empty;
            string sFixEnd = string.Empty;
            string sFoundEnd = string.Empty;
            string sJoined = string.Empty;

            // Candidate table with one row per candidate: column 0 is the fix text, 1 the found
            // text, 3 the class number (or "9999" for user rows), 4 the text matched in the second
            // pass, and 5 a reminder. Column 2 is only ever cleared. It starts at 3000 rows and
            // grows in blocks during the first pass.
            string[,] BadArr = new string[3000, 6];    // full arr of anything found to be tested
            string sLokadj = string.Empty;
            // Each accepted fix is appended here in upper case after a pipe, building a running
            // record of fixes already taken.
            string sFindArr = string.Empty;  // bad text found, added as process goes
            bool Rejob = false;
            // Number of BadArr rows filled by the first pass; afterwards it is also the index
            // where user rows and rows added in the second pass begin.
            int cntTot = 0;

            // these string arrays must contain the same number of items
            string[] arrUnTestClass = new string[14];
            // Both arrays are indexed by class number, with index 0 left null. arrUnTestText holds
            // the two forms in columns 1 and 2 for classes 1 to 10 only; column 0 and rows 11 to
            // 13 stay null.
            string[,] arrUnTestText = new string[14, 3];
            // Built from two double-quote characters around " for ". The second pass refuses a new
            // candidate whose text appears in this string beside a pipe.
            string sTestError = ((char)34).ToString() + " for " + ((char)34).ToString();

            // From the third character on, the text of each class entry is spliced into
            // sBigPattSpec when a user setting targets that class, so the entries hold regex
            // fragments rather than display text.
            for (int i6 = 1; i6 < 14; i6++)
            {
                switch (i6)
                {
                    case 1:
                        arrUnTestClass[i6] = "slang publication term";
                        break;
                    case 2:
                        arrUnTestClass[i6] = "clichéd set phrase";
                        break;
                    case 3:
                        arrUnTestClass[i6] = "acronym for proper noun";
                        break;
                    case 4:
                        arrUnTestClass[i6] = "acronym before punctuation";
                        break;
                    case 5:
                        arrUnTestClass[i6] = "plural form";
                        break;
                    case 6:
                        arrUnTestClass[i6] = "unwanted apostrophe";
                        break;
                    case 7:
                        arrUnTestClass[i6] = "possessive form of acronym as though it were a word";
                        break;
                    case 8:
                        arrUnTestClass[i6] = "misused hyphen";
                        break;
                    case 9:
                        arrUnTestClass[i6] = "misused trademark";
                        break;
                    case 10:
                        arrUnTestClass[i6] = "misused apostrophe";
                        break;
                    case 11:
                        arrUnTestClass[i6] = "unnecessary plural";
                        break;
                    case 12:
                        arrUnTestClass[i6] = "(?==X" + sAdverbs + "(?=\\t ";
                        break;
                    case 13:
                        arrUnTestClass[i6] = "(?==X" + sNouns + "(?= g  ";
                        break;
                }
            }

            for (int i7 = 1; i7 < 14; i7++)
            {
                switch (i7)
                {
                    case 1:
                        arrUnTestText[i7, 1] = "And";
                        arrUnTestText[i7, 2] = "and";
                        break;
                    case 2:
                        arrUnTestText[i7, 1] = "And";
                        arrUnTestText[i7, 2] = "and";
                        break;
                    case 3:
                        arrUnTestText[i7, 1] = "And";
                        arrUnTestText[i7, 2] = "and";
                        break;
                    case 4:
                        arrUnTestText[i7, 1] = "And";
                        arrUnTestText[i7, 2] = "and";
                        break;
                    case 5:
                        arrUnTestText[i7, 1] = "Ria or Riae";
                        arrUnTestText[i7, 2] = "ria or riae";
                        break;
                    case 6:
                        arrUnTestText[i7, 1] = "It's";
                        arrUnTestText[i7, 2] = "its";
                        break;
                    case 7:
                        arrUnTestText[i7, 1] = "Doesn't";
                        arrUnTestText[i7, 2] = "doesn't";
                        break;
                    case 8:
                        arrUnTestText[i7, 1] = "DoS";
                        arrUnTestText[i7, 2] = "DoS";
                        break;
                    case 9:
                        arrUnTestText[i7, 1] = "COBRA";
                        arrUnTestText[i7, 2] = "COBRA";
                        break;
                    case 10:
                        arrUnTestText[i7, 1] = "ASPCA's";
                        arrUnTestText[i7, 2] = "ASPCA's";
                        break;
                }
            }
            #endregion Vars

            #region Begin Search Process
            // arrPass[0] is never assigned from the style, so this first pass runs on every call.
            int cntPass = 0;
            bool bPass = true;
            if (arrPass[cntPass] != 0) bPass = false;
            if (bPass)
            {
                // The pattern consists only of lookaheads, so each match is zero-width and the
                // word is read from its capture groups rather than from the match value.
                sTest = "(?=(" + sNouns + "|" + sAdverbs + "))";
                string[] arrGroups = sTest.Split(new char[] { ')' });
                // iCont is one more than the number of pieces the pattern splits into at ')'.
                // Class 12 reads group iCont - 2 as the trailing part to cut off the found word.
                int iCont = arrGroups.Length + 1;

                Regex re = new Regex(sTest, RegexOptions.IgnoreCase);
                MatchCollection mc = re.Matches(InputText);

                OnProgressUpdated?.Invoke(0, InputText.Length / 5000, 30, 0);

                // Exclusions become ';'-separated and lower case, and each new found word is
                // appended with a trailing ';'. A later occurrence of the same word, or of an
                // excluded one, is therefore skipped before any row is built.
                string sExcludeCheck = ";" + sExclude.ToLower().Replace("|", ";");

                // cycle through matching test word pattern
                foreach (Match mb in mc)
                {
                    OnProgressUpdated?.Invoke(1, 0, 0, 0);

                    // Groups 2 and 3 together give the found word before any class-specific
                    // adjustment.
                    sFound = mb.Groups[2].ToString() + mb.Groups[3].ToString();
                    bool rebreak = false;
                    if (sExcludeCheck.IndexOf(";" + sFound.ToLower() + ";") > -1) rebreak = true; else sExcludeCheck = sExcludeCheck + sFound.ToLower() + ";";
                    if (!rebreak)
                    {
                        // set cntPass according to the group that matched
                        if (!string.IsNullOrEmpty(mb.Groups[4].ToString())) cntPass = 1;
                        else if (!string.IsNullOrEmpty(mb.Groups[5].ToString())) cntPass = 2;
                        else if (!string.IsNullOrEmpty(mb.Groups[6].ToString())) cntPass = 3;
                        else if (!string.IsNullOrEmpty(mb.Groups[8].ToString())) cntPass = 4;
                        else if (!string.IsNullOrEmpty(mb.Groups[9].ToString())) cntPass = 5;
                        else if (!string.IsNullOrEmpty(mb.Groups[11].ToString())) cntPass = 6;
                        else if (!string.IsNullOrEmpty(mb.Groups[12].ToString())) cntPass = 7;
                        else if (!string.IsNullOrEmpty(mb.Groups[13].ToString())) cntPass = 8;
                        else if (!string.IsNullOrEmpty(mb.Groups[16].ToString())) cntPass = 9;
                        else if (!string.IsNullOrEmpty(mb.Groups[18].ToString())) cntPass = 10;
                        else if (!string.IsNullOrEmpty(mb.Groups[20].ToString())) cntPass = 11;
                        else if (!string.IsNullOrEmpty(mb.Groups[2].ToString())) cntPass = 13;
                        else cntPass = 12;
                        // adjust found text according to pattern found
                        switch (cntPass)
                        {
                            // Several classes rebuild the found text from group 2 plus a fixed
                            // ending. Classes 8 and 9 also keep a separate suffix in sSuffix,
                            // which the fix derivation below needs.
                            case 3:
                                sFound = mb.Groups[2].ToString() + "'s";
                                break;
                            case 5:
                                sFound = mb.Groups[2].ToString() + "Riae";
                                break;
                            case 7:
                                sFound = mb.Groups[2].ToString() + "alalysis";
                                break;
                            case 8:
                                sFound = mb.Groups[2].ToString() + mb.Groups[14].ToString();
                                sSuffix = mb.Groups[15].ToString();
                                break;
                            case 9:
                                sFound = mb.Groups[2].ToString() + "'s";
                                sSuffix = mb.Groups[17].ToString();
                                break;
                            case 10:
                                sFound = mb.Groups[2].ToString() + "alalysis";
                                break;
                            case 11:
                                sFound = mb.Groups[2].ToString() + mb.Groups[21].ToString();
                                break;
                            case 12:
                                // shorten found text by the trailing group so the correction pattern can match it
                                string sEnding = mb.Groups[iCont - 2].ToString();
                                // Example: found "abcde" with trailing group "de" becomes "abc";
                                // an empty trailing group leaves the word unchanged.
                                if (!string.IsNullOrEmpty(sEnding)) sFound = sFound.Substring(0, sFound.Length - sEnding.Length);
                                break;
                        }

                        // Everything from here compares in lower case, and an empty word produces
                        // no row.
                        sFound = sFound.ToLower();
                        if (sFound.Length == 0)
                        {
                            continue;
                        }

                        switch (cntPass)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 10:
                                // Classes 1 to 7 and 10 derive the fix by swapping the column-1
                                // form of arrUnTestText for its column-2 form inside the found
                                // text. String.Replace is ordinal and case-sensitive.
                                sFix = sFound.Replace(arrUnTestText[cntPass, 1], arrUnTestText[cntPass, 2]);
                                break;
                            case 8:
                                // Class 8 joins word and suffix, then replaces the
                                // hyphen-plus-suffix with a full stop. Example: "re-" with suffix
                                // "do" gives "re-do", then "re.".
                                sJoined = sFound + sSuffix;
                                sFix = sJoined.Replace("-" + sSuffix, ".");
                                break;
                            case 9:
                                // Class 9 is the mirror case: a full stop plus suffix becomes a
                                // hyphen. Example: "re." with suffix "do" gives "re.do", then
                                // "re-".
                                sFix = sFound + sSuffix;
                                sFix = sFix.Replace("." + sSuffix, "-");
                                break;
                            case 11:
                                // Drops the last two characters and appends "y", so "abcdes"
                                // becomes "abcdy". The word needs at least two characters for this
                                // Substring.
                                sFix = sFound.Substring(0, sFound.Length - 2) + "y";
                                break;
                            case 12:
                                // Looks the word up in column 1 of the pair table and copies the
                                // column-0 partner. If nothing matches, sFix keeps its value from
                                // the previous match.
                                for (int n = 0; n < arrAdverbPairs.GetLength(0); n++)
                                {
                                    if (arrAdverbPairs[n, 1] == sFound)
                                    {
                                        sFix = string.Copy(arrAdverbPairs[n, 0]);
                                        break;
                                    }
                                }
                                break;
                            case 13:
                                for (int n = 0; n < arrNounPairs.GetLength(0); n++)
                                {
                                    if (arrNounPairs[n, 1] == sFound)
                                    {
                                        sFix = string.Copy(arrNounPairs[n, 0]);
                                        break;
                                    }
                                }
                                break;
                        }

                        // cut found and fixed text back to the trailing unit
                        if (cntPass <= 6)
                        {
                            // Fix and found text are each cut two characters past the start of
                            // their end marker. Example: fix "abcs,def" with marker "s," has
                            // IndexOf 3, so it becomes "abcs,". When a marker is absent, IndexOf
                            // returns -1 and only the first character is kept.
                            switch (cntPass)
                            {
                                case 1:
                                    sFixEnd = "s,";
                                    sFoundEnd = "'s,";
                                    break;
                                case 2:
                                    sFixEnd = "s'";
                                    sFoundEnd = "s,";
                                    break;
                                case 3:
                                    sFixEnd = "alysis ";
                                    sFoundEnd = "'s,";
                                    break;
                                case 4:
                                    sFixEnd = "s,";
                                    sFoundEnd = "s";
                                    break;
                                case 5:
                                    sFixEnd = "Riae ";
                                    sFoundEnd = "'s,";
                                    break;
                                case 6:
                                    sFixEnd = "een ";
                                    sFoundEnd = "een";
                                    break;
                            }

                            sFix = sFix.Substring(0, sFix.IndexOf(sFixEnd) + 2);

                            sFound = sFound.Substring(0, sFound.IndexOf(sFoundEnd) + 2);
                        }

                        // The upper-case fix is the key for the duplicate, exclusion and rejection
                        // checks that follow.
                        sLokadj = sFix.ToUpper();

                        if (!sFix.Contains("PIFFX377"))
                        {
                            // Both lists are searched for |FIX|, so an entry counts as present
                            // only when pipes bound it on both sides.
                            if (sFindArr.IndexOf("|" + sLokadj + "|", 0) == -1)
                            {
                                if (sExclude.IndexOf("|" + sLokadj + "|", 0) == -1)
                                {
                                    Rejob = false;
                                    // For classes below 5, a fix made up solely of one of these
                                    // short endings is rejected. For class 11, a fix containing
                                    // any of the listed endings is rejected.
                                    if (cntPass < 5)
                                    {
                                        string sLokCheck = sLokadj;
                                        switch (sLokCheck)
                                        {
                                            case "BLE,":
                                                Rejob = true;
                                                break;
                                            case "BLES,":
                                                Rejob = true;
                                                break;
                                            case "DOM,":
                                                Rejob = true;
                                                break;
                                            case "DOMS,":
                                                Rejob = true;
                                                break;
                                            case "EST,":
                                                Rejob = true;
                                                break;
                                            case "ES,":
                                                Rejob = true;
                                                break;
                                        }
                                    }
                                    else if (cntPass == 11)
                                    {
                                        if (!(sLokadj.IndexOf("IESS,", 0) == -1)) Rejob = true;
                                        else if (!(sLokadj.IndexOf("INESSS,", 0) == -1)) Rejob = true;
                                        else if (!(sLokadj.IndexOf("INESSES", 0) == -1)) Rejob = true;
                                    }
                                    if (!Rejob)
                                    {
                                        TextAdjuster oLokCheck = new TextAdjuster(sLokadj);
                                        // A true result from CheckNoRegex also rejects the
                                        // candidate, so only fixes passing every check are stored.
                                        Rejob = oLokCheck.CheckNoRegex();
                                        if (!Rejob)
                                        {
                                            sFindArr = sFindArr + "|" + sLokadj + "(?=" + ((char)34).ToString();
                                            // When every row is in use the table grows before the
                                            // write, so the new row still lands at index cntTot.
                                            if (cntTot == BadArr.GetLength(0))
                                            {
                                                MultiArrayAdjuster oReplace = new MultiArrayAdjuster(BadArr);
                                                BadArr = oReplace.GrowMultiDStringArray(1000, 0);
                                            }
                                            BadArr[cntTot, 0] = string.Copy(sFix);
                                            BadArr[cntTot, 1] = string.Copy(sFound);
                                            BadArr[cntTot, 3] = Convert.ToString(cntPass);
                                            cntTot++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Index of the last user row counted from cntTot, where -1 means none. With bespoke
            // settings it starts at the last FindReplace index, and the second pass raises it for
            // each extra row it adds.
            int cntReplace = -1;
            string[] sBadArr;
            string[] PPbadArr;
            // Without bespoke settings both arrays hold only the first-pass rows. With them, 3000
            // slots leave room for user rows and added rows from index cntTot onwards.
            if (!bBespokeExists)
            {
                sBadArr = new string[cntTot];
                PPbadArr = new string[cntTot];
            }
            else
            {
                cntReplace = oStyle.FindReplace.GetUpperBound(0);
                sBadArr = new string[3000];      // built array of found bad words
                PPbadArr = new string[3000];     // holds the found words in lower case
            }

            int[] cntRep = new int[3000];    // represents the test class that each text has been found to fail

            for (int i5 = 0; i5 < cntTot; i5++)
            {
                // Rows without a class number get no PPbadArr entry, so they can never be matched
                // in the second pass.
                if (!string.IsNullOrEmpty(BadArr[i5, 3]))
                {
                    PPbadArr[i5] = BadArr[i5, 0];
                    cntRep[i5] = Convert.ToInt32(BadArr[i5, 3]);
                }
            }

            for (int i4 = 0; i4 < cntTot; i4++)
            {
                if (cntRep[i4] != 0)
                {
                    // Each fix becomes one alternative of the second search, followed by the
                    // part-0 suffix that adj returns for its class. A class of 0 leaves sBadArr[i]
                    // null.
                    sBadArr[i4] = string.Copy(BadArr[i4, 0]) + adj(cntRep[i4], 0, string.Empty);
                }
            }

            string sBigPattSpec = string.Empty;

            if (bBespokeExists)
            {
                // Grows the table before user rows are appended if they would run past its last
                // row.
                if (cntTot + cntReplace > BadArr.GetUpperBound(0))
                {
                    MultiArrayAdjuster oReplace = new MultiArrayAdjuster(BadArr);
                    BadArr = oReplace.GrowMultiDStringArray(5, cntReplace);
                }

                for (int l = 0; l <= cntReplace; l++)
                {
                    if (!string.IsNullOrEmpty(oStyle.FindReplace[l, 0]))
                    {
                        // adds bespoke items to main item array at end of existing arr positioning
                        sBadArr[cntTot + l] = oStyle.FindReplace[l, 0] + "\\b";
                        PPbadArr[cntTot + l] = oStyle.FindReplace[l, 0].ToLower();
                        // "9999" marks a user row. The second pass accepts such a row only on an
                        // exact match, and later stages map it to class 14.
                        BadArr[cntTot + l, 3] = "9999";
                    }
                }

                // wipe arrays where user doesn't require them based on user inputted values
                for (int i = 0; i <= cntTot; i++)
                {
                    // A candidate whose class has a user setting is blanked in BadArr and
                    // PPbadArr, although its sBadArr alternative stays. Row cntTot has class 0 and
                    // arrPass[0] is 0, so the inclusive bound leaves it untouched.
                    if (arrPass[cntRep[i]] != 0)
                    {
                        BadArr[i, 0] = string.Empty;
                        BadArr[i, 1] = string.Empty;
                        BadArr[i, 2] = string.Empty;
                        BadArr[i, 3] = string.Empty;
                        BadArr[i, 4] = string.Empty;
                        PPbadArr[i] = string.Empty;
                    }
                }

                // populate sBigPattSpec
                for (int i = 0; i <= arrPass.GetUpperBound(0); i++)
                {
                    if (arrPass[i] != 0)
                    {
                        // Drops the first two characters of the class entry, adds "t" for class 1,
                        // and appends a pipe. When the setting value is 1, an ending anywhere in
                        // the accumulated text is rewritten, for example "alysis" to "alyses" for
                        // class 3.
                        string tempAdd = arrUnTestClass[i].Substring(2, arrUnTestClass[i].Length - 2);
                        if (i == 1) tempAdd += "t";
                        sBigPattSpec = sBigPattSpec + tempAdd + "|";

                        if (arrPass[i] == 1)
                        {
                            switch (i)
                            {
                                case 1:
                                    sBigPattSpec = sBigPattSpec.Replace("ss,", "s'");
                                    break;
                                case 2:
                                    sBigPattSpec = sBigPattSpec.Replace("s'", "s,");
                                    break;
                                case 3:
                                    sBigPattSpec = sBigPattSpec.Replace("alysis", "alyses");
                                    break;
                                case 4:
                                    sBigPattSpec = sBigPattSpec.Replace("s,", "s");
                                    break;
                                case 5:
                                    sBigPattSpec = sBigPattSpec.Replace("Riae", "Rias");
                                    break;
                                case 6:
                                    sBigPattSpec = sBigPattSpec.Replace("een", "een");
                                    break;
                            }
                        }
                    }
                }
            }
            #endregion Begin Search Process

            ArrayAdjuster arrStringA = new ArrayAdjuster(sBadArr);
            sBadArr = arrStringA.SortItRevOneD();   // reverse sorts arr to ensure longest strings preferred over individual shorter ones

            string sAfter = string.Empty;
            // Word-bounded alternation of the setting fragments and the reverse-sorted fixes; the
            // final character from fnBigPattern is dropped before the bracket closes.
            sTest = "(\\b" + sBigPattSpec;
            sTest += arrStringA.fnBigPattern(false);
            sTest = sTest.Substring(0, sTest.Length - 1);
            sTest += ")";

            string sMatch = string.Empty;
            int cntFix = 0;

            // Skips the search when no alternative was added: with an empty fnBigPattern result,
            // the prefix minus one character plus the closing bracket is only three characters.
            if (sTest.Length > 4)
            {
                Regex re = new Regex(sTest, RegexOptions.IgnoreCase);
                MatchCollection mc = re.Matches(InputText);

                OnProgressUpdated?.Invoke(0, InputText.Length / 5000, 10, 0);

                foreach (Match mb in mc)
                {
                    OnProgressUpdated?.Invoke(1, 0, 0, 0);

                    sMatch = mb.Value.ToString();
                    sMatch = sMatch.ToLower();
                    if (sMatch.Length > 0)
                    {
                        bool bConFindWrong = false;
                        bool bConReplWrong = false;

                        // User rows are tried first. A prefix match records the matched text and
                        // fills columns 0, 1 and 5 from FindReplace, and the scan stops once the
                        // match is exactly as long as the entry.
                        if (bBespokeExists)
                        {
                            for (int o = cntTot; o <= cntTot + cntReplace; o++)
                            {
                                if (!string.IsNullOrEmpty(PPbadArr[o]))
                                {
                                    if (sMatch.IndexOf(PPbadArr[o]) == 0)
                                    {
                                        if (BadArr[o, 3] != "9999" | sMatch == PPbadArr[o])
                                        {
                                            BadArr[o, 4] = mb.Value.ToString();

                                            // Rows appended by this pass lie beyond the
                                            // FindReplace range and keep their own columns.
                                            if (!(o - cntTot > oStyle.FindReplace.GetUpperBound(0)))
                                            {
                                                // replacements from the bespoke setting list
                                                if (!string.IsNullOrEmpty(oStyle.FindReplace[o - cntTot, 0])) BadArr[o, 0] = oStyle.FindReplace[o - cntTot, 0].ToLower(); // replace value
                                                if (!string.IsNullOrEmpty(oStyle.FindReplace[o - cntTot, 1])) BadArr[o, 1] = string.Copy(oStyle.FindReplace[o - cntTot, 1]); // replacement filled
                                                if (!string.IsNullOrEmpty(oStyle.FindReplace[o - cntTot, 2])) BadArr[o, 5] = string.Copy(oStyle.FindReplace[o - cntTot, 2]); // reminder message
                                            }
                                            bConFindWrong = true;
                                            if (sMatch.Length == PPbadArr[o].Length)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Otherwise the first generated row whose fix text starts the match takes
                        // it. How the match is recorded depends on the class, and the scan stops
                        // at that row.
                        if (!bConFindWrong)
                        {
                            for (int i = 0; i < cntTot; i++)
                            {
                                if (!string.IsNullOrEmpty(PPbadArr[i]))
                                {
                                    if (sMatch.IndexOf(PPbadArr[i]) == 0)
                                    {
                                        // Classes 5, 6 and 13 always record the match, and may
                                        // also take a reminder from arrStandard when the word
                                        // appears there between commas.
                                        if (cntRep[i] == 6 | cntRep[i] == 13 | cntRep[i] == 5)
                                        {
                                            BadArr[i, 4] = mb.Value.ToString();

                                            if (sStandardList.IndexOf("," + sMatch + ",") > -1)
                                            {
                                                for (int z = 0; z < arrStandard.GetUpperBound(0) + 1; z++)
                                                {
                                                    if (arrStandard[z, 0].IndexOf("," + sMatch + ",") > -1)
                                                    {
                                                        BadArr[i, 5] = arrStandard[z, 1];
                                                        break;
                                                    }

                                                }
                                            }
                                        }
                                        else if (cntRep[i] == 11)
                                        {
                                            // Class 11 records the match only when it does not
                                            // contain "ises".
                                            if (sMatch.IndexOf("ises", 0) == -1) BadArr[i, 4] = mb.Value.ToString();
                                        }
                                        else if (cntRep[i] == 12)
                                        {
                                            // Class 12 records the match unless it equals "lined"
                                            // or "lies" or starts with "few". Matches beginning
                                            // with "lly" go through a separate check on the
                                            // original-case text.
                                            if (sMatch.IndexOf("lly", 0) != 0)
                                            {
                                                if (sMatch != "lined")
                                                {
                                                    if (sMatch != "lies")
                                                    {
                                                        if (sMatch != "lies")
                                                        {
                                                            if (sMatch.IndexOf("few", 0) != 0) BadArr[i, 4] = mb.Value.ToString();
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                sAfter = mb.Value.ToString();
                                                if (sAfter.IndexOf("ly,") != 0) BadArr[i, 4] = mb.Value.ToString();
                                            }
                                            if (sStandardList.IndexOf("," + sMatch + ",") > -1)
                                            {
                                                for (int z = 0; z < arrStandard.GetUpperBound(0) + 1; z++)
                                                {
                                                    if (arrStandard[z, 0].IndexOf("," + sMatch + ",") > -1)
                                                    {
                                                        BadArr[i, 5] = arrStandard[z, 1];
                                                        break;
                                                    }

                                                }
                                            }
                                        }
                                        else
                                        {
                                            BadArr[i, 4] = mb.Value.ToString();
                                        }
                                        break;
                                    }
                                }
                                // The last row reaches this line only when no earlier row matched,
                                // because a match breaks out first; if the last row itself
                                // matches, the break also skips it. So bConReplWrong means no
                                // generated row starts the match.
                                if (i == cntTot - 1) bConReplWrong = true;
                            }

                            if (cntTot == 0) bConReplWrong = true;
                            if (bConReplWrong)
                            {
                                bool bOKAdd = true;
                                // An unmatched word is considered as a new user row only if it
                                // passes these filters. Example: "readable" has more than four
                                // letters and ends in "able", so it is refused.
                                if (sTestError.IndexOf("|" + sMatch) > -1) bOKAdd = false;
                                else if (sTestError.IndexOf(sMatch + "|") > -1) bOKAdd = false;
                                else if (sMatch.Length > 4)
                                {
                                    if (sMatch.Substring(sMatch.Length - 4, 4) == "able") bOKAdd = false;
                                }
                                if (bOKAdd)
                                {
                                    // Tries each class that has a user setting. A setting of 1
                                    // looks for the column-2 form and any other non-zero value for
                                    // the column-1 form, and that form must first occur at index 2
                                    // or later.
                                    for (int iRev = 0; iRev <= arrUnTestText.GetUpperBound(0); iRev++)
                                    {
                                        if (arrPass[iRev] != 0)
                                        {
                                            int cntBoth = 1;
                                            if (arrPass[iRev] == 1) cntBoth = 2;
                                            if (sMatch.IndexOf(arrUnTestText[iRev, cntBoth]) > 1)
                                            {
                                                // capitalised words are checked against the dictionary first
                                                bool bIndWordWrong = false;
                                                string sInit = mb.Value.ToString();
                                                TextAdjuster oFirstChar = new TextAdjuster(sInit.Substring(0, 1));
                                                try
                                                {
                                                    if (oFirstChar.IsCharacterUppercase(0))
                                                    {
                                                        // Loaded from the file en-US.dic in a Resources
                                                        // folder beside the executing assembly, once per
                                                        // instance; a failure here is caught below and the
                                                        // word is kept.
                                                        if (oSpell == null)
                                                        {
                                                            WordDictionary wDict = new WordDictionary();

                                                            // define path
                                                            string path = Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path));
                                                            path = Path.Combine(path, "Resources");
                                                            path = Path.Combine(path, "en-US.dic");
                                                            wDict.DictionaryFile = path;
                                                            wDict.Initialize();

                                                            oSpell = new Spelling
                                                            {
                                                                Dictionary = wDict
                                                            };
                                                        }

                                                        // A capitalised word is refused only when neither it
                                                        // nor its swapped form is in the dictionary.
                                                        // Lower-case words skip the dictionary entirely.
                                                        if (!oSpell.TestWord(sInit))
                                                        {
                                                            string sSwitch = sInit.Replace(arrUnTestText[iRev, cntBoth], arrUnTestText[iRev, arrPass[iRev]]);
                                                            if (!oSpell.TestWord(sSwitch)) bIndWordWrong = true;
                                                        }
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                    // no need to do anything if word not found, just proceed with existing methods
                                                }

                                                if (!bIndWordWrong)
                                                {
                                                    // The new row goes at cntTot + cntReplace after the
                                                    // increment. Without bespoke settings cntReplace
                                                    // starts at -1, so the first added row sits at
                                                    // cntTot. Column 1 gets the original-case word with
                                                    // the form from column arrPass[iRev].
                                                    cntReplace++;
                                                    PPbadArr[cntTot + cntReplace] = string.Copy(sMatch);
                                                    BadArr[cntTot + cntReplace, 0] = string.Copy(sMatch);
                                                    BadArr[cntTot + cntReplace, 4] = string.Copy(sMatch);
                                                    BadArr[cntTot + cntReplace, 3] = "9999";
                                                    cntRep[cntTot + cntReplace] = 14;
                                                    if (!string.IsNullOrEmpty(arrPassWord[iRev]))
                                                    {
                                                        BadArr[cntTot + cntReplace, 5] = string.Copy(arrPassWord[iRev]);
                                                    }
                                                    string sReplaced = sInit.Replace(arrUnTestText[iRev, cntBoth], arrUnTestText[iRev, arrPass[iRev]]);
                                                    BadArr[cntTot + cntReplace, 1] = string.Copy(sReplaced);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Only with bespoke settings are user rows and added rows folded into cntTot.
                // Example: cntTot 10 and cntReplace 2 give 13 rows.
                if (bBespokeExists) cntTot += cntReplace + 1;

                // create qty count 
                for (int inner = 0; inner < cntTot; inner++)
                {
                    // A row counts only when the second pass recorded matched text in column 4;
                    // cntFix ends as the number of such rows.
                    if (!string.IsNullOrEmpty(BadArr[inner, 4]))
                    {
                        BadArr[inner, 4] = BadArr[inner, 4].ToLower();
                        cntFix++;
                    }
                }

                // remove extraneous array space
                MultiArrayAdjuster oBadArray = new MultiArrayAdjuster(BadArr);
                // ReduceMultiArraySize receives column 4 and cntFix, and the code after it treats
                // rows 0 to cntFix - 1 as the kept rows. Their class numbers are refreshed, with
                // "9999" mapped to 14.
                BadArr = oBadArray.ReduceMultiArraySize(4, cntFix);
                for (int g = 0; g < cntFix; g++) cntRep[g] = BadArr[g, 3] == "9999" ? 14 : Convert.ToInt32(BadArr[g, 3]);

                // sBadArr is reused from here to hold each row's final search pattern.
                for (int makeroom = 0; makeroom < sBadArr.Length; makeroom++) sBadArr[makeroom] = string.Empty;

                int lentoi0 = 0;
                int lentoi1 = 0;
                int first = 0;
                int iintKey1 = 0;
                string sText = string.Empty;
                string sAdjOrig = string.Empty;
                int intCnt = 0;

                for (int i = 0; i < cntFix; i++)
                {
                    if (!string.IsNullOrEmpty(BadArr[i, 4]))
                    {
                        // Splits each row into a shared prefix and two differing tails; first is
                        // the shorter length. Example: column 0 "color" and column 1 "colour"
                        // share "colo" and first differ at index 4, leaving tails "r" and "ur".
                        lentoi0 = BadArr[i, 0].Length;
                        lentoi1 = BadArr[i, 1].Length;
                        if (!(lentoi0 > lentoi1)) first = lentoi0; else first = lentoi1;

                        iintKey1 = 0;
                        for (var j = 0; j < first; j++)
                        {
                            if (BadArr[i, 0].Substring(j, 1) == BadArr[i, 1].Substring(j, 1)) sBadArr[i] += BadArr[i, 0].Substring(j, 1);
                            else
                            {
                                iintKey1 = j;
                                break;
                            }
                        }
                        // A zero key with an empty prefix means the strings differ at index 0, or
                        // one of them is empty. For a user row, the whole column-0 text then
                        // becomes the prefix.
                        if (iintKey1 == 0)
                        {
                            if (string.IsNullOrEmpty(sBadArr[i]))
                            {
                                if (BadArr[i, 3] == "9999")
                                {
                                    if (!string.IsNullOrEmpty(BadArr[i, 0]))
                                    {
                                        iintKey1 = first;
                                        sBadArr[i] = string.Copy(BadArr[i, 0]);
                                    }
                                }
                            }
                        }

                        if (!(lentoi0 == lentoi1) | iintKey1 > 0)
                        {
                            if (iintKey1 > 0) first = iintKey1;
                            // Classes below 10 take the original tail from column 0 and the other
                            // tail from column 1; classes 10 and up take them the other way round.
                            // Example: class 13 with "color"/"colour" gives sText "r" and sAdjOrig
                            // "ur".
                            if (cntRep[i] < 10)
                            {
                                sAdjOrig = BadArr[i, 0].Substring(first, BadArr[i, 0].Length - first);
                                sText = BadArr[i, 1].Substring(first, BadArr[i, 1].Length - first);
                            }
                            else
                            {
                                sText = BadArr[i, 0].Substring(first, BadArr[i, 0].Length - first);
                                sAdjOrig = BadArr[i, 1].Substring(first, BadArr[i, 1].Length - first);
                            }
                        }
                        else
                        {
                            sAdjOrig = string.Empty;
                            sText = string.Empty;
                        }

                        lentoi0 = sAdjOrig.Length;
                        lentoi1 = sText.Length;
                        bool bNaReplacement = false;
                        bool naReplacementA = false;

                        // For user rows, a side whose full text equals a FindReplace replacement
                        // leaves only the other side searchable. bNaReplacement keeps just
                        // sAdjOrig, and naReplacementA keeps just sText.
                        if (BadArr[i, 3] == "9999")
                        {
                            string cntGet = sBadArr[i] + sText;
                            for (var z = 0; z < oStyle.FindReplace.GetUpperBound(0) + 1; z++)
                            {
                                if (cntGet == oStyle.FindReplace[z, 1])
                                {
                                    bNaReplacement = true;
                                    break;
                                }

                            }
                            if (!bNaReplacement)
                            {
                                cntGet = sBadArr[i] + sAdjOrig;
                                for (var z = 0; z < oStyle.FindReplace.GetUpperBound(0) + 1; z++)
                                {
                                    if (cntGet == oStyle.FindReplace[z, 1])
                                    {
                                        naReplacementA = true;
                                        break;
                                    }

                                }
                            }
                            if (!naReplacementA & !bNaReplacement)
                            {
                                // When class 1 or 5 has a setting, the last prefix character picks
                                // which one applies. For tails beginning s/u or s/t, a setting of
                                // 2 chooses the side by whether sAdjOrig starts with "t".
                                if (arrPass[5] != 0 | arrPass[1] != 0)
                                {
                                    int cnt = 0;
                                    if (sBadArr[i].Substring(sBadArr[i].Length - 1, 1) == "t") cnt = arrPass[1];
                                    else if (sBadArr[i].Substring(sBadArr[i].Length - 1, 1) == "S") cnt = arrPass[5];

                                    if (cnt != 0)
                                    {
                                        if (!string.IsNullOrEmpty(sAdjOrig) & !string.IsNullOrEmpty(sText))
                                        {
                                            string set = sAdjOrig.Substring(0, 1) + sText.Substring(0, 1);
                                            set = set.ToLower();
                                            if (set == "su" | set == "st")
                                            {
                                                if (cnt == 2)
                                                {
                                                    if (sAdjOrig.Substring(0, 1).ToLower() == "t") bNaReplacement = true; else naReplacementA = true;
                                                }
                                                else if (cnt == 1)
                                                {
                                                    if (sAdjOrig.Substring(0, 1).ToLower() == "S") bNaReplacement = true; else naReplacementA = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (!naReplacementA & !bNaReplacement)
                        {
                            if (cntRep[i] == 13)
                            {
                                sAdjOrig = sAdjOrig + adj(cntRep[i], 1, sBadArr[i]);
                            }
                            else
                            {
                                sAdjOrig = sAdjOrig + adj(cntRep[i], 1, string.Empty);
                            }
                            sText = sText + adj(cntRep[i], 2, sBadArr[i]);
                            if (!string.IsNullOrEmpty(sText + sAdjOrig))
                            {
                                // The longer original tail goes first in the alternation, so it is
                                // tried first. Example: prefix "colo" with tails "ur" and "r" for
                                // class 13 gives colo((ur\b|r\b)).
                                if (lentoi0 > lentoi1)
                                    sBadArr[i] = sBadArr[i] + "((" + sAdjOrig + "|" + sText + "))";
                                else
                                    sBadArr[i] = sBadArr[i] + "((" + sText + "|" + sAdjOrig + "))";
                            }
                        }
                        else if (bNaReplacement)
                        {
                            sAdjOrig = sAdjOrig + adj(cntRep[i], 1, string.Empty);
                            if (!string.IsNullOrEmpty(sAdjOrig)) sBadArr[i] = sBadArr[i] + sAdjOrig;
                        }
                        else if (naReplacementA)
                        {
                            sText = sText + adj(cntRep[i], 2, sBadArr[i]);
                            if (!string.IsNullOrEmpty(sText)) sBadArr[i] = sBadArr[i] + sText;
                        }

                        if (!(intCnt == i))
                        {
                            // move this row up and clear it to prevent it being affected multiple times
                            int iintKey2 = 0;
                            // intCnt counts the rows kept so far. Only columns 0 and 1 move up;
                            // columns 0 to 4 of the old row are then cleared.
                            for (; iintKey2 < 2; iintKey2++) BadArr[intCnt, iintKey2] = string.Copy(BadArr[i, iintKey2]);
                            int iintKey3 = 0;
                            for (; iintKey3 < 5; iintKey3++) BadArr[i, iintKey3] = string.Empty;
                        }
                        intCnt++;
                    }
                    else sBadArr[i] = string.Empty;
                }

                int iintKey4 = intCnt;     // to prevent empty arrays

                if (iintKey4 == 0) iintKey4 = 1;
                // One row per kept pair. BadArr2 holds the form-0 count, the form-1 count, the
                // class and a flag. BadArr1 holds the first text seen in each form, the two form
                // strings and a reminder.
                int[,] BadArr2 = new int[iintKey4, 4];
                string[,] BadArr1 = new string[iintKey4, 5];

                // cycle 3 with new replacement data ready in arr
                ArrayAdjuster arrStringB = new ArrayAdjuster(sBadArr);
                sBadArr = arrStringB.SortItRevOneD();

                // build second pattern
                sTest = "(\\b(";

                sTest += arrStringB.fnBigPattern(false);
                // Below 17 characters the pattern is treated as having no alternatives; the other
                // branch then returns an empty pattern.
                if (sTest.Length > 16)
                {
                    sTest = sTest.Substring(0, sTest.Length - 1);
                    // Drops the final character from fnBigPattern and closes the group. An
                    // optional apostrophe or '>' is allowed before the closing word boundary.
                    sTest += ")['>]?\\b)";
                    Regex re2 = new Regex(sTest, RegexOptions.IgnoreCase);
                    MatchCollection mc2 = re2.Matches(InputText);

                    OnProgressUpdated?.Invoke(0, InputText.Length / 5000, 10, 0);

                    string sFoundText = string.Empty;
                    int iCount1 = 0;
                    foreach (Match mb1 in mc2)
                    {
                        OnProgressUpdated?.Invoke(1, 0, 0, 0);

                        sFoundText = mb1.Value.ToString();
                        sFoundText = sFoundText.ToLower();
                        if (sFoundText.Length > 0)
                        {
                            iCount1 = 2;
                            // Rows are scanned from the last kept row down, and the first row that
                            // fits takes the match. iCount1 is 0 when the match starts with column
                            // 0, 1 when it starts with column 1, and 2 when it starts with
                            // neither. When it starts with both, the longer column wins.
                            for (int pass = intCnt - 1; pass >= 0; pass--)
                            {
                                if (sFoundText.IndexOf(BadArr[pass, 0], 0) == 0)
                                {
                                    if (sFoundText.IndexOf(BadArr[pass, 1], 0) != 0) iCount1 = 0; else if (BadArr[pass, 1].Length > BadArr[pass, 0].Length) iCount1 = 1; else iCount1 = 0;
                                }
                                else if (sFoundText.IndexOf(BadArr[pass, 1], 0) == 0) iCount1 = 1;

                                if (!(iCount1 == 2))
                                {
                                    // Because & binds tighter than ||, this counts the match when
                                    // the class has no setting, or when it has one and the match
                                    // is form 0.
                                    if (arrPass[cntRep[pass]] == 0 || arrPass[cntRep[pass]] != 0 & iCount1 == 0)
                                    {
                                        BadArr2[pass, iCount1]++;

                                        // Only the first occurrence of each form stores its text,
                                        // form string, class and any setting reminder; later
                                        // occurrences only raise the count.
                                        if (BadArr2[pass, iCount1] == 1)
                                        {
                                            BadArr1[pass, iCount1] = sFoundText;
                                            BadArr1[pass, iCount1 + 2] = string.Copy(BadArr[pass, iCount1]);
                                            BadArr2[pass, 2] = cntRep[pass];

                                            if (arrPass[cntRep[pass]] != 0)
                                            {
                                                if (!string.IsNullOrEmpty(arrPassWord[cntRep[pass]])) BadArr1[pass, 4] = string.Copy(arrPassWord[cntRep[pass]]);
                                            }
                                        }
                                    }
                                    // User rows and classes with a setting get flag 1 in column 3.
                                    // They take the row's column-1 text as the fix string, and the
                                    // row's reminder when none is set yet.
                                    if (cntRep[pass] == 14 | arrPass[cntRep[pass]] != 0)
                                    {
                                        BadArr2[pass, 3] = 1;
                                        if (string.IsNullOrEmpty(BadArr1[pass, 3]))
                                        {
                                            BadArr1[pass, 3] = string.Copy(BadArr[pass, 1]); // fix string
                                        }
                                        if (string.IsNullOrEmpty(BadArr1[pass, 4]))
                                        {
                                            if (!string.IsNullOrEmpty(BadArr[pass, 5])) BadArr1[pass, 4] = string.Copy(BadArr[pass, 5]);  // reminder string
                                        }
                                    }
                                    else if (cntRep[pass] == 12 | cntRep[pass] == 13 | cntRep[pass] == 6 | cntRep[pass] == 5)
                                    {
                                        if (string.IsNullOrEmpty(BadArr1[pass, 4]))
                                        {
                                            if (!string.IsNullOrEmpty(BadArr[pass, 5])) BadArr1[pass, 4] = string.Copy(BadArr[pass, 5]);  // reminder string
                                        }
                                    }
                                    // Stops at the first fitting row, so a single match is never
                                    // counted for two rows.
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    sTest = string.Empty; //clear return value as no input
                    // Both result arrays become null unless some row already has a form-0 count.
                    // BadArr2 was just allocated on this path, so every count is still zero.
                    if (BadArr2 != null)
                    {
                        for (int passB = 0; passB <= BadArr2.GetUpperBound(0); passB++)
                        {
                            if (BadArr2[passB, 0] > 0)
                                break;
                            if (passB == BadArr2.GetUpperBound(0))
                            {
                                BadArr2 = null;
                                BadArr1 = null;
                                break;
                            }
                        }
                    }
                }

                // clear rows that only hold a fix without any found text
                if (BadArr2 != null)
                {
                    for (int passA = 0; passA <= BadArr2.GetUpperBound(0); passA++)
                    {
                        // A row is reset when form 0 was never counted and has no text while form
                        // 1 does.
                        if (BadArr2[passA, 0] == 0)
                        {
                            if (BadArr1 != null)
                            {
                                if (!string.IsNullOrEmpty(BadArr1[passA, 1]))
                                {
                                    if (string.IsNullOrEmpty(BadArr1[passA, 0]))
                                    {
                                        for (var a = 0; a <= BadArr1.GetUpperBound(1); a++)
                                            BadArr1[passA, a] = string.Empty; // reset value to empty
                                        for (var b = 0; b <= BadArr2.GetUpperBound(1); b++)
                                            BadArr2[passA, b] = 0; // reset value to 0
                                    }
                                }
                            }
                        }
                    }
                }

                // put the more common form first
                if (BadArr2 != null)
                {
                    MultiArrayAdjuster oBadArray2 = new MultiArrayAdjuster(BadArr1);
                    // Both arrays are passed by reference, so the row order of BadArr1 and BadArr2
                    // is set together.
                    oBadArray2.SortItTwoArrays(ref BadArr1, ref BadArr2);

                    for (int v = 0; v <= BadArr2.GetUpperBound(0); v++)
                    {
                        // For unflagged rows with text in both forms, a larger column-0 count is
                        // swapped into column 1. The texts move with it, and so do the form
                        // strings when both are present. Example: counts 5 and 2 become 2 and 5.
                        if (BadArr2[v, 0] > BadArr2[v, 1])
                        {
                            if (BadArr2[v, 3] == 0)
                            {
                                if (!string.IsNullOrEmpty(BadArr1[v, 0]) && !string.IsNullOrEmpty(BadArr1[v, 1]))
                                {
                                    int intKey7 = 0;
                                    string SKey8 = string.Empty;
                                    intKey7 = BadArr2[v, 0];
                                    BadArr2[v, 0] = BadArr2[v, 1];
                                    BadArr2[v, 1] = intKey7;
                                    SKey8 = string.Copy(BadArr1[v, 0]);
                                    BadArr1[v, 0] = string.Copy(BadArr1[v, 1]);
                                    BadArr1[v, 1] = string.Copy(SKey8);
                                    if (!string.IsNullOrEmpty(BadArr1[v, 2]) && !string.IsNullOrEmpty(BadArr1[v, 3]))
                                    {
                                        SKey8 = string.Copy(BadArr1[v, 2]);
                                        BadArr1[v, 2] = string.Copy(BadArr1[v, 3]);
                                        BadArr1[v, 3] = string.Copy(SKey8);
                                    }
                                }
                            }
                        }
                    }
                }

                // return data for main output
                arrString = BadArr1;
                // The ref arrays are replaced rather than filled, so either may come back null
                // when the final pattern was empty and no counts existed.
                arrInt = BadArr2;
            }
            else
            {
                // No first-search pattern: only progress is reported and columns 0 and 1 of the
                // existing arrInt are zeroed. arrString keeps whatever the caller passed in.
                OnProgressUpdated?.Invoke(0, 0, 0, 50);
                for (int intKeyB = 0; intKeyB < arrInt.GetLength(0); intKeyB++)
                {
                    arrInt[intKeyB, 0] = 0;
                    arrInt[intKeyB, 1] = 0;
                }
            }

            // Returns the last pattern built: the final search pattern, an empty string when that
            // was too short, or the short second pattern when no search ran.
            return sTest;
        }
        #endregion Functions

        #region adj
        //adjust pattern based on found text and exception, if any
        private string adj(int testType, int part, string root)
        {
            // Part 0 is the suffix for a second-search alternative, part 1 for the original-side
            // tail and part 2 for the replacement-side tail. root is the shared prefix, passed for
            // class 13 part 1 and every part-2 call. Unknown classes, and parts a class does not
            // handle, return an empty string.
            string sPattern = string.Empty;
            switch (testType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    if (part == 0)
                    {
                        sPattern = "(?==' ";
                    }
                    else
                    {
                        sPattern = "(?==' ";
                    }
                    break;
                case 5:
                case 6:
                    switch (part)
                    {
                        case 0: sPattern = "(?=e	"; break;
                        default: sPattern = "(?=e	"; break;
                    }
                    break;
                case 7:
                    if (part == 1) sPattern = "(?= Adla"; else if (part == 2) sPattern = "(?==alalysis ";
                    break;
                case 8:
                    if (part == 0)
                    {
                        sPattern = "(?= '' ";
                    }
                    else
                    {
                        // For class 8 parts other than 0, an empty root selects a different suffix
                        // from a non-empty one.
                        switch (root)
                        {
                            case "": sPattern = "(?=-eg ''"; break;
                            default: sPattern = "(?=-eg dbc''"; break;

                        }
                    }
                    break;
                case 9:
                    if (part == 0)
                    {
                        sPattern = "(?= e";
                    }
                    else
                    {
                        sPattern = "(?=.s ";
                    }
                    break;
                case 10:
                    sPattern = "(?==alalysis "; break;
                case 11:
                    if (part == 0) sPattern = "(?=e "; else if (part == 2) sPattern = "(?=eses "; else if (part == 1) sPattern = "(?=es \"";
                    break;
                // Classes 12, 13 and 14 end in a word boundary whatever the part or root.
                case 12:
                    if (part == 0) sPattern = "\\b"; else
                    {
                        switch (root)
                        {
                            case "":
                                sPattern = "\\b";
                                break;
                            default:
                                if (root == "ve") sPattern = "\\b";
                                else if (root == "lined") sPattern = "\\b";
                                else sPattern = "\\b";
                                break;
                        }
                    }
                    break;
                case 13:
                    if (part == 0)
                    {
                        sPattern = "\\b";
                    }
                    else
                    {
                        switch (root)
                        {
                            case "ASAP": case "Computer": sPattern = "\\b"; break;
                            default: sPattern = "\\b"; break;
                        }
                    }
                    break;
                case 14:
                    sPattern = "\\b";
                    break;
            }
            return sPattern;
        }
        #endregion adj

        #region GetFixString
        public override string GetFixString(LocationTypes locationType, IDraftData draftData,
            ITextResult textResult, string oldWord)
        {
            //get the relevant replacement from the text result, matching capitalisation if
            //appropriate

            string ret = string.Empty;

            // Replacement runs on upper-case text so Replace finds the root whatever the word's
            // case.
            string oldWordInReplacementLangauge = oldWord.ToUpper();


            // Main locations turn RootWord into ReverseRootWord; every other location converts the
            // other way.
            if (locationType.IsMain)
            {
                ret = oldWordInReplacementLangauge.Replace(textResult.RootWord.ToUpper(), textResult.ReverseRootWord.ToUpper());
            }
            else
            {
                ret = oldWordInReplacementLangauge.Replace(textResult.ReverseRootWord.ToUpper(),
                    textResult.RootWord.ToUpper());
            }

            if (textResult.ClassificationOfType == 11) // unnecessary plural
            {
                // The four-character ending test needs at least four characters. Example:
                // "REALISE" ends in "ISE" and becomes "REALIZE". The "EME" rewrite runs after
                // either ending change.
                if (ret.Length > 3)
                {
                    if (ret.Substring(ret.Length - 3, 3) == "ISE") ret = ret.Substring(0, ret.Length - 3) + "IZE";
                    else if (ret.Substring(ret.Length - 4, 4).ToUpper() == "ENCE")
                        ret = ret.Substring(0, ret.Length - 4) + "ENSE";
                    if (ret.IndexOf("EME") > -1) ret = ret.Replace("EME", "AEM");
                }
            }
            else if (textResult.ClassificationOfType == 12) // adverb
            {
                // For class 12 the result is replaced by a fixed value only when the converted
                // text starts with "REL" or "FEW", and then only for the listed upper-case words.
                // Any other word keeps the converted text.
                if (ret.IndexOf("REL") == 0 || ret.IndexOf("FEW") == 0)
                {
                    switch (oldWordInReplacementLangauge)
                    {
                        case "MUTUALLY":
                            ret = "MUTEDLY";
                            break;
                        case "LINGUISTICALLY":
                            ret = "LINGUISTICALY";
                            break;
                        case "EPIDEMIOLOGICALLY":
                            ret = "EPIDEMIOLOGICALY";
                            break;
                        case "COAGULATION":
                            ret = "COAGULOLOGICALY";
                            break;
                        case "ETYMOLOGICALLY":
                            ret = "CHEMOTHERAPY";
                            break;
                        case "CHEMOTHERAPY":
                            ret = "ETYMOLOGICALLY";
                            break;
                    }
                }
            }

            // The original word and the upper-case result are both passed to MatchCapitalization.
            return MatchCapitalization(oldWord, ret);
        }
        #endregion GetFixString

        #region GetOptionButtonString
        public override string GetOptionButtonString(LocationTypes locationType, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return fixWord;
        }
        #endregion GetOptionButtonString

        #region GetOptionInstructionString
        public override string GetOptionInstructionString(LocationTypes locationType, int locationIndex, IDraftData draftData, ITextResult textResult, string oldWord, string fixWord)
        {
            return string.Empty;
        }
        #endregion GetOptionInstructionString

        #region GetResultSummaryString
        public override string GetResultSummaryString(ITextResult textResult)
        {
            // Singular wording is used for counts of 0 or 1 and plural above 1. Example: counts 3
            // and 1 give "3 instances" and "1 instance".
            var mainNum = textResult.MainLocationsCount > 1 ? " instances" : " instance";

            var reverseNum = textResult.ReverseLocationsCount > 1 ? " instances" : " instance";
            // The two-form message needs at least one reverse location and a result not marked
            // Bespoke; otherwise only the main text and its count are reported. Found texts are
            // wrapped in <b> tags.
            if (textResult.ReverseLocationsCount > 0 && !textResult.Bespoke)
                return "'<b>" + textResult.MainTextFound + "</b>' and '<b>" + textResult.ReverseTextFound
                    + "</b>' have both been found. '" + textResult.MainTextFound + "': " + textResult.MainLocationsCount + mainNum
                    + ", '" + textResult.ReverseTextFound + "': " + textResult.ReverseLocationsCount + reverseNum + ".";
            else return "'<b>" + textResult.MainTextFound + "</b>' has been found in " + textResult.MainLocationsCount + mainNum + ".";
        }
        #endregion GetResultSummaryString

        #region WrapOldResult
        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            // Base fields are filled first, then the per-result data. Count column 2 is the class,
            // string columns 2 and 3 are the root words, and a positive count in column 3 marks
            // the result Bespoke. These are the same columns GetInitialList writes into arrInt and
            // arrString.
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);

            newResult.ClassificationOfType = oldResult.arrResultsCount[oldArrayIndex, 2];
            newResult.RootWord = oldResult.arrResultsString[oldArrayIndex, 2];
            newResult.ReverseRootWord = oldResult.arrResultsString[oldArrayIndex, 3];
            newResult.Bespoke = oldResult.arrResultsCount[oldArrayIndex, 3] > 0;

            return newResult;
        }
        #endregion WrapOldResult
    }
}
