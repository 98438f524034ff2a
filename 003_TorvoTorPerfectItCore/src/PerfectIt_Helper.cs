namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// Characters, words and patterns the abbreviation tests find abbreviations with.
    /// </summary>
    public static class PerfectIt_Helper
    {
        public static string Period() { return "."; }

        public static string Comma() { return ","; }

        public static string Slash() { return "/"; }

        public static string Apostrophe() { return "’"; }

        public static string ApostropheStraight() { return "'"; }

        // The plural or possessive ending of an abbreviation (CDs, BBC's).
        public static string ApostropheS() { return "s"; }

        public static string CloseCommaRoundBracket() { return ")"; }

        // A definition that starts with this word is a number, not a phrase.
        public static string Number() { return "number"; }

        /// <summary>
        /// An abbreviation with the character before it: group 5 capitals and digits (ABC, G8, ABCs), group 11
        /// letters with full stops (U.S.A.), group 15 letters joined by an ampersand or slash (R&amp;D, A/B).
        /// The empty groups keep those numbers.
        /// </summary>
        public static string UpperCaseRegEx()
        {
            return @"(^|[^A-Za-z0-9])(()()([A-Z][A-Z0-9]*[A-Z0-9](?:['’]?s)?)|()()()()()((?:[A-Z]\.){2,}[A-Z]?)|()()()([A-Z]+[&/][A-Z]+))";
        }

        /// <summary>
        /// What may follow an abbreviation besides a character that is not a small letter or digit: the end of the
        /// text, and with blnPossessive an apostrophe and s.
        /// </summary>
        public static string StringList47(bool blnPossessive)
        {
            return blnPossessive ? @"$|['’]s\b" : "$";
        }

        // Capitals that are words or numerals, not abbreviations to define.
        public static string StringList36()
        {
            return "¬I¬II¬III¬IV¬V¬VI¬VII¬VIII¬IX¬X¬XI¬XII¬AM¬PM¬OK¬TV¬UK¬US¬USA¬EU¬UN¬ID¬CEO¬PhD¬";
        }
    }
}
