using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using NetSpell.SpellChecker;

namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// Rules on one piece of text (a character, a word or a paragraph): what kind of character stands at a
    /// place, cleaning of punctuation and of Word's control characters, accents, case, numbers and list sizes.
    /// </summary>
    public class TextAdjuster
    {
        // The text the rules look at; the cleaning methods change it.
        public string strStartText;

        private const string RomanLetters = "IVXLCDM";

        private static readonly string[] Ordinals =
        {
            "zeroth", "first", "second", "third", "fourth", "fifth", "sixth", "seventh", "eighth", "ninth", "tenth",
            "eleventh", "twelfth", "thirteenth", "fourteenth", "fifteenth", "sixteenth", "seventeenth", "eighteenth",
            "nineteenth", "twentieth"
        };

        public TextAdjuster(string strText)
        {
            strStartText = strText ?? string.Empty;
        }

        #region Characters

        private bool CharacterAt(int intPosition, out char chr)
        {
            chr = '\0';
            if (intPosition < 0 || intPosition >= strStartText.Length) return false;
            chr = strStartText[intPosition];
            return true;
        }

        public bool IsCharacterUppercase(int intPosition = 0)
        {
            char chr;
            return CharacterAt(intPosition, out chr) && chr >= 'A' && chr <= 'Z';
        }

        public bool IsCharacterLowercase(int intPosition = 0)
        {
            char chr;
            return CharacterAt(intPosition, out chr) && chr >= 'a' && chr <= 'z';
        }

        public bool IsCharacterALetterInEnglish(int intPosition = 0)
        {
            return IsCharacterUppercase(intPosition) || IsCharacterLowercase(intPosition);
        }

        public bool IsCharacterNumeric(int intPosition = 0)
        {
            char chr;
            return CharacterAt(intPosition, out chr) && chr >= '0' && chr <= '9';
        }

        // A letter outside a-z and A-Z: accented Latin letters, Greek, Cyrillic ...
        public bool IsCharacterForeignLetter(int intPosition = 0)
        {
            char chr;
            return CharacterAt(intPosition, out chr) && chr > 127 && char.IsLetter(chr);
        }

        public bool IsCharacterLowerCaseForeign(int intPosition = 0)
        {
            char chr;
            return IsCharacterForeignLetter(intPosition) && CharacterAt(intPosition, out chr) && char.IsLower(chr);
        }

        public bool IsCharacterUpperCaseForeign(int intPosition = 0)
        {
            char chr;
            return IsCharacterForeignLetter(intPosition) && CharacterAt(intPosition, out chr) && char.IsUpper(chr);
        }

        public bool IsCharacterGreekLetter(int intPosition = 0)
        {
            char chr;
            return CharacterAt(intPosition, out chr) && chr >= '\u0370' && chr <= '\u03FF' && char.IsLetter(chr);
        }

        // Word's control characters: paragraph and cell marks, fields, tabs, line breaks.
        public bool IsCharacterSymbolBelow32(int intPosition = 0)
        {
            char chr;
            return CharacterAt(intPosition, out chr) && chr < 32;
        }

        public string ConvertCaseToForeignLower()
        {
            return strStartText.ToLower();
        }

        public string ConvertCaseToUpperForeign()
        {
            return strStartText.ToUpper();
        }

        #endregion

        #region Cleaning

        // Paragraph text as Word gives it, made plain: control characters and non-breaking spaces become spaces,
        // runs of spaces become one, and the ends are trimmed.
        public string CleanUpParaText()
        {
            StringBuilder sb = new StringBuilder(strStartText.Length);
            foreach (char chr in strStartText)
            {
                if (chr < 32 || chr == '\u00A0') sb.Append(' ');
                else sb.Append(chr);
            }

            strStartText = Regex.Replace(sb.ToString(), " {2,}", " ").Trim();
            return strStartText;
        }

        public string CleanStartStringOfAllPunc()
        {
            int i = 0;
            while (i < strStartText.Length && !char.IsLetterOrDigit(strStartText[i])) i++;
            strStartText = strStartText.Substring(i);
            return strStartText;
        }

        public string CleanEndStringOfAllPunc()
        {
            int i = strStartText.Length;
            while (i > 0 && !char.IsLetterOrDigit(strStartText[i - 1])) i--;
            strStartText = strStartText.Substring(0, i);
            return strStartText;
        }

        // The first word of a split paragraph that has any, without the punctuation around it.
        public string getStrFirstWordFromSplit(string[] arrSplit)
        {
            if (arrSplit == null) return string.Empty;

            foreach (string strWord in arrSplit)
            {
                if (string.IsNullOrEmpty(strWord) || strWord.Trim().Length == 0) continue;

                TextAdjuster oWord = new TextAdjuster(strWord.Trim());
                oWord.CleanStartStringOfAllPunc();
                string strClean = oWord.CleanEndStringOfAllPunc();
                return strClean.Length > 0 ? strClean : strWord.Trim();
            }

            return string.Empty;
        }

        #endregion

        #region Accents

        public string RemoveAccents()
        {
            string strDecomposed = strStartText.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder(strDecomposed.Length);
            foreach (char chr in strDecomposed)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(chr) != UnicodeCategory.NonSpacingMark) sb.Append(chr);
            }

            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        public bool TestForAccents()
        {
            return RemoveAccents() != strStartText.Normalize(NormalizationForm.FormC);
        }

        // A pattern that finds a word with or without its accents: each accented letter of strPattern becomes a
        // class of itself and its plain letter (strPlain is the pattern's text without accents).
        public string CombineAccentsForRegex(string strPattern, string strPlain)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char chr in strPattern ?? string.Empty)
            {
                string strLetter = chr.ToString();
                string strBase = new TextAdjuster(strLetter).RemoveAccents();
                if (strBase != strLetter && strBase.Length > 0 && (strPlain ?? string.Empty).IndexOf(strBase, StringComparison.OrdinalIgnoreCase) > -1)
                    sb.Append("[" + strLetter + strBase + "]");
                else
                    sb.Append(strLetter);
            }

            return sb.ToString();
        }

        public string CreateNoForeignVersionUpper()
        {
            return RemoveAccents().ToUpper();
        }

        // A form of a phrase for comparing definitions: no accents, capitals, letters and digits only, one space
        // between words.
        public string CreateUpperCaseGenericVersion()
        {
            string strGeneric = Regex.Replace(RemoveAccents().ToUpper(), "[^A-Z0-9]+", " ");
            return strGeneric.Trim();
        }

        // Adds the accented letters to the lower and upper case alphabets used for smart case.
        public void GetLowerCaseForSmartCase(StyleResults oStyle, ref string strLC, ref string strUC, bool blnAddForeign)
        {
            if (!blnAddForeign) return;

            for (int intCode = 0xC0; intCode <= 0x17F; intCode++)
            {
                char chr = (char)intCode;
                if (!char.IsLower(chr)) continue;
                char chrUpper = char.ToUpper(chr);
                if (chrUpper == chr || !char.IsUpper(chrUpper)) continue;
                if (strLC.IndexOf(chr) == -1 && strUC.IndexOf(chrUpper) == -1)
                {
                    strLC += chr;
                    strUC += chrUpper;
                }
            }
        }

        // The text ends in a punctuation mark (a fix then carries that mark over to the replaced text).
        public bool EndPuncForFix()
        {
            return strStartText.Length > 0 && char.IsPunctuation(strStartText[strStartText.Length - 1]);
        }

        // The text ends in a letter, and not in a list item's closing 'and' or 'or' (which a fix replaces whole, as it does a full stop).
        public bool EndLetterForFix()
        {
            return strStartText.Length > 0 && char.IsLetter(strStartText[strStartText.Length - 1]) && GetGatherPunctuationCode() == (int)FinalPunctuation.NoPunctuation;
        }

        #endregion

        #region Regex

        // True when the text holds a character that has a meaning in a Word wildcard search.
        public bool ThereAreWildcards()
        {
            return strStartText.IndexOfAny(@"?*@<>[]{}()\^".ToCharArray()) > -1;
        }

        // What an entry of the wildcard Special menu (WildcardOptions.SpecialMenu, same order) puts in the text;
        // the menu's last entry, after Other, is the paragraph mark.
        public string returnWildcardCharacter(WildcardOptions.WildOptions option)
        {
            switch (option)
            {
                case WildcardOptions.WildOptions.AnyCharacter: return "?";
                case WildcardOptions.WildOptions.CharacterinRange: return "[-]";
                case WildcardOptions.WildOptions.BeginningofWord: return "<";
                case WildcardOptions.WildOptions.EndofWord: return ">";
                case WildcardOptions.WildOptions.Expression: return "()";
                case WildcardOptions.WildOptions.Not: return "[!]";
                case WildcardOptions.WildOptions.NumOccurrences: return "{,}";
                case WildcardOptions.WildOptions.Previous1orMore: return "@";
                case WildcardOptions.WildOptions.OrMoreCharacters: return "*";
                case WildcardOptions.WildOptions.LiteralCharacter: return "\\";
                case WildcardOptions.WildOptions.TabCharacter: return "^t";
                case WildcardOptions.WildOptions.CaretCharacter: return "^^";
                case WildcardOptions.WildOptions.EmDash: return "^+";
                case WildcardOptions.WildOptions.EnDash: return "^=";
                case WildcardOptions.WildOptions.NonbreakingHyphen: return "^~";
                case WildcardOptions.WildOptions.NonbreakingSpace: return "^s";
                case WildcardOptions.WildOptions.Acute: return "á";
                case WildcardOptions.WildOptions.Angstrom: return "å";
                case WildcardOptions.WildOptions.Caret: return "â";
                case WildcardOptions.WildOptions.Cedilla: return "ç";
                case WildcardOptions.WildOptions.Grave: return "à";
                case WildcardOptions.WildOptions.Ligatures: return "æ";
                case WildcardOptions.WildOptions.Tilde: return "ñ";
                case WildcardOptions.WildOptions.Umlaut: return "ü";
                case WildcardOptions.WildOptions.Other: return string.Empty;
                default: return "^13";
            }
        }

        // A pattern written with Word's codes for a .NET Regex: ^n the character n, ^14 and ^15 an opening and a closing bracket or quote.
        public string WordCodesForRegex()
        {
            string strPattern = strStartText.Replace("^14", @"[(\[“‘]").Replace("^15", @"[)\]”’]");
            return Regex.Replace(strPattern, @"\^(\d+)", m => Regex.Escape(((char)int.Parse(m.Groups[1].Value)).ToString()));
        }

        // The text as a literal in a pattern; with blnAnySpace a space stands for any white space.
        public string MakeSafeForRegex(bool blnAnySpace = true)
        {
            string strSafe = Regex.Escape(strStartText);
            strSafe = strSafe.Replace("]", @"\]").Replace("}", @"\}").Replace(@"\|", "|");
            if (blnAnySpace) strSafe = strSafe.Replace(@"\ ", @"\s");
            else strSafe = strSafe.Replace(@"\ ", " ");
            return strSafe;
        }

        // True when the text holds a character that has a meaning in a pattern, so it cannot go in as it is.
        public bool CheckNoRegex()
        {
            return strStartText.IndexOfAny(@"\^$.|?*+()[]{}".ToCharArray()) > -1;
        }

        // Whether the found text matches one of the strings of a group: the same, or the string followed by
        // something that is not a letter (a possessive, a plural marker, punctuation).
        public bool DoesItMatch(string strFound, string strGroupString, int iCountDelimited, int intFunctionChooser, int[,] arrCountResults, bool blnMain, ref bool blnLookAgain, int iStage)
        {
            if (string.IsNullOrEmpty(strFound) || string.IsNullOrEmpty(strGroupString)) return false;

            // the forms of a group joined by "|" (SearchFunctions.Delimited): the text is one of them
            if (iCountDelimited > 0 && strGroupString.IndexOf('|') > -1) return Array.IndexOf(strGroupString.Split('|'), strFound) > -1;

            // lists (39): a group's string is one list of a form, and every list of that form (with or without the serial comma) is of the group
            if (intFunctionChooser == 39) return Regex.IsMatch(strFound, @", (?:AND|OR) \S+$", RegexOptions.IgnoreCase) == Regex.IsMatch(strGroupString, @", (?:AND|OR) \S+$", RegexOptions.IgnoreCase);

            // used before its definition (25): the other form is the definition, the text that holds the abbreviation
            if (intFunctionChooser == 25 && !blnMain) return strFound.Length > strGroupString.Length && Regex.IsMatch(strFound, @"\b" + Regex.Escape(strGroupString) + @"\b");

            if (strFound == strGroupString) return true;

            if (iCountDelimited == 0 && strFound.Length > strGroupString.Length && strFound.StartsWith(strGroupString, StringComparison.Ordinal))
            {
                char chrNext = strFound[strGroupString.Length];
                return !char.IsLetterOrDigit(chrNext);
            }

            return false;
        }

        #endregion

        #region Words

        // Whether the text (an abbreviation) stands inside brackets in the sentence.
        public bool CheckIfBracketed(string strSentence)
        {
            if (string.IsNullOrEmpty(strSentence) || string.IsNullOrEmpty(strStartText)) return false;

            int intPosition = strSentence.IndexOf(strStartText, StringComparison.OrdinalIgnoreCase);
            while (intPosition > -1)
            {
                int intOpen = strSentence.LastIndexOf('(', intPosition);
                int intClose = strSentence.LastIndexOf(')', intPosition);
                int intCloseAfter = strSentence.IndexOf(')', intPosition + strStartText.Length);
                if (intOpen > intClose && intCloseAfter > -1) return true;
                intPosition = strSentence.IndexOf(strStartText, intPosition + 1, StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }

        // Whether the text (the first word of a title) is one of the title words (separated by ±, |, comma,
        // semicolon or space) of tables and figures.
        public bool CheckTitleIsReallyATable(string strTitleWords)
        {
            TextAdjuster oWord = new TextAdjuster(strStartText);
            oWord.CleanStartStringOfAllPunc();
            string strWord = oWord.CleanEndStringOfAllPunc().ToUpper();
            if (strWord.Length == 0 || string.IsNullOrEmpty(strTitleWords)) return false;

            foreach (string strTitle in strTitleWords.Split(new[] { '±', '|', ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (strTitle.Trim().ToUpper() == strWord) return true;
            }

            return false;
        }

        // Whether a capitalised first word is a name: a known name, or a word whose lower case form is neither in
        // the document nor in the dictionary.
        public bool IsItAName(Spelling oSpell, string strInputText)
        {
            TextAdjuster oWord = new TextAdjuster(strStartText);
            oWord.CleanStartStringOfAllPunc();
            string strWord = oWord.CleanEndStringOfAllPunc();
            if (strWord.Length == 0 || !char.IsUpper(strWord[0])) return false;

            if (SmartCase.NamesThatAreNames.IndexOf(strWord + ";", StringComparison.Ordinal) == 0 ||
                SmartCase.NamesThatAreNames.IndexOf(";" + strWord + ";", StringComparison.Ordinal) > -1) return true;
            if (SmartCase.StartWordsNotNames.IndexOf("|" + strWord + "|", StringComparison.Ordinal) > -1) return false;

            string strLower = strWord.ToLower();
            if (!string.IsNullOrEmpty(strInputText) && Regex.IsMatch(strInputText, @"\b" + Regex.Escape(strLower) + @"\b")) return false;
            if (oSpell != null && oSpell.TestWord(strLower)) return false;

            return true;
        }

        // The text a list box shows for a place found: the words around it, with Word's paragraph, cell, line-break and
        // tab marks shown as "|"; where those words no longer hold the text found, the text found with its neighbours.
        public string GetTextForListbox(string strWords, string strFound, string strNeighbours)
        {
            string strShown = strWords ?? string.Empty;
            if (!string.IsNullOrEmpty(strFound) && !string.IsNullOrEmpty(strNeighbours) && strShown.IndexOf(strFound, StringComparison.Ordinal) == -1)
                strShown = strNeighbours;
            foreach (char chrMark in new[] { '\r', '\a', '\v', '\t', '\n' })
                strShown = strShown.Replace(chrMark.ToString(), "|");
            return strShown.Trim();
        }

        // A phrase changed out of capitals no longer counts among the document's capitalised phrases (each kept
        // between three spaces).
        public void NotACappedPhrase(ref string strPhrasesInCaps)
        {
            if (string.IsNullOrEmpty(strPhrasesInCaps) || string.IsNullOrEmpty(strStartText)) return;
            strPhrasesInCaps = strPhrasesInCaps.Replace("   " + strStartText + "   ", "   ");
        }

        #endregion

        #region Numbers

        public bool IsNumeric()
        {
            double dblValue;
            string strText = strStartText.Trim();
            return strText.Length > 0 && double.TryParse(strText, NumberStyles.Any, CultureInfo.InvariantCulture, out dblValue);
        }

        // Whether the text is a number that starts a paragraph: 1, 1.2, 3.1.4 ...
        public bool IsStringStarterNumber()
        {
            return Regex.IsMatch(strStartText, @"^[0-9]+(\.[0-9]+)*\.?$");
        }

        public bool LettersAllRoman(bool blnCaseSensitive)
        {
            if (strStartText.Length == 0) return false;

            foreach (char chr in strStartText)
            {
                char chrTest = blnCaseSensitive ? chr : char.ToUpper(chr);
                if (RomanLetters.IndexOf(chrTest) == -1) return false;
            }

            return true;
        }

        // Roman numerals as a number (iv -> 4); 0 when the text is not a Roman number.
        public int RomanToArabic()
        {
            string strRoman = strStartText.Trim().ToUpper();
            if (strRoman.Length == 0 || !new TextAdjuster(strRoman).LettersAllRoman(true)) return 0;

            int[] arrValues = { 1, 5, 10, 50, 100, 500, 1000 };
            int intTotal = 0;
            for (int i = 0; i < strRoman.Length; i++)
            {
                int intValue = arrValues[RomanLetters.IndexOf(strRoman[i])];
                int intNext = i + 1 < strRoman.Length ? arrValues[RomanLetters.IndexOf(strRoman[i + 1])] : 0;
                intTotal += intValue < intNext ? -intValue : intValue;
            }

            return intTotal;
        }

        // Letters as a number, the way columns are counted: A -> 1, Z -> 26, AA -> 27; 0 for anything else.
        public int ConvLtrToNum()
        {
            string strLetters = strStartText.Trim().ToUpper();
            if (strLetters.Length == 0) return 0;

            int intTotal = 0;
            foreach (char chr in strLetters)
            {
                if (chr < 'A' || chr > 'Z') return 0;
                intTotal = intTotal * 26 + (chr - 'A' + 1);
            }

            return intTotal;
        }

        // first -> 1st, twenty-first stays as it is (only the ordinals up to twentieth are spelled).
        public string SpelledOrdinalToNumber()
        {
            string strWord = strStartText.Trim();
            int intIndex = Array.IndexOf(Ordinals, strWord.ToLower());
            if (intIndex < 1) return strStartText;

            return intIndex + OrdinalSuffix(intIndex);
        }

        // 1st -> first, 20th -> twentieth; other text is returned as it is.
        public string numberToSpelledOrdinals()
        {
            Match m = Regex.Match(strStartText.Trim(), @"^([0-9]+)(st|nd|rd|th)$", RegexOptions.IgnoreCase);
            if (!m.Success) return strStartText;

            int intNumber = Convert.ToInt32(m.Groups[1].Value);
            if (intNumber < 1 || intNumber >= Ordinals.Length) return strStartText;

            return Ordinals[intNumber];
        }

        private static string OrdinalSuffix(int intNumber)
        {
            if (intNumber % 100 >= 11 && intNumber % 100 <= 13) return "th";
            switch (intNumber % 10)
            {
                case 1: return "st";
                case 2: return "nd";
                case 3: return "rd";
                default: return "th";
            }
        }

        #endregion

        #region Sizes

        // How long a list item is: a few words, a phrase or short sentence, or a long sentence.
        public ListSize GetListSize()
        {
            return (ListSize)GetParaSize(0);
        }

        // The size of the text from intStart on: 0 empty, 1 up to four words, 2 up to fifteen words in one
        // sentence, 3 longer or more than one sentence.
        public int GetParaSize(int intStart)
        {
            string strText = intStart > 0 && intStart < strStartText.Length ? strStartText.Substring(intStart) : strStartText;
            strText = new TextAdjuster(strText).CleanUpParaText();
            if (strText.Length == 0) return (int)ListSize.Unknown;

            int intWords = strText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length;
            bool blnTwoSentences = Regex.IsMatch(strText, @"[.!?]\s+[A-Z]");

            if (blnTwoSentences || intWords > 15) return (int)ListSize.Long;
            if (intWords > 4) return (int)ListSize.Short;
            return (int)ListSize.VeryShort;
        }

        // How a paragraph ends, as the list and table checks compare it (FinalPunctuation values): a full stop,
        // colon, semicolon, comma, a closing 'and' or 'or', no punctuation, or another sign.
        public int GetGatherPunctuationCode()
        {
            string strText = strStartText.TrimEnd();
            if (strText.Length == 0) return (int)FinalPunctuation.emptyCode;

            string strLower = strText.ToLower();
            if (Regex.IsMatch(strLower, @"(^|[\s,;])and$")) return (int)FinalPunctuation.AndAtEnd;
            if (Regex.IsMatch(strLower, @"(^|[\s,;])or$")) return (int)FinalPunctuation.Or;

            char chrLast = strText[strText.Length - 1];
            if (char.IsLetterOrDigit(chrLast)) return (int)FinalPunctuation.NoPunctuation;
            switch (chrLast)
            {
                case '.':
                    return strText.EndsWith("...") ? (int)FinalPunctuation.Unknown : (int)FinalPunctuation.FullStop;
                case ':':
                    return (int)FinalPunctuation.Colon;
                case ';':
                    return (int)FinalPunctuation.SemiColon;
                case ',':
                    return (int)FinalPunctuation.Comma;
            }

            return (int)FinalPunctuation.Unknown;
        }

        #endregion
    }
}
