namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// The strings SearchFunctions builds its patterns from: Word's wildcard codes and what they become in a .NET
    /// pattern, the pieces of the big pattern of a test, the formatting codes of a pattern, and the quote,
    /// apostrophe and dash characters it checks around a match.
    /// </summary>
    internal static class Strings1
    {
        // Pieces of a test's pattern.
        public const string azg = "|";
        public const string aGB = "||";
        public const string azf = @"\b";
        public const string aza = "(";
        public const string ayU = @"\b(";
        public const string ayZ = ")";
        public const string ayE = ")";
        public const string ayX = @"(?<![A-Za-z0-9])";
        public const string ayt = @"\b)";
        public const string ayC = @"\s)";
        // the apostrophe a form may end with (Fix puts it back from the place); a full stop stays in the form, so "B.B.C." is found whole
        public const string aHA = "\u2019";

        // Formatting codes in a pattern: __B__word__B__.
        public const string aNX = "__";
        public const string aNY = "__";
        public const string aJc = "(B|I|U|BI|SUP|SUB)";
        public const string aJV = "\u200B";
        public const string aQv = "";

        // Word wildcards to .NET: one or more, word ends, any text, special characters.
        public const string aFy = "[";
        public const string aGc = "+";
        public const string aGd = @"[a-z]{2}\\b";
        public const string aGh = @"\>";
        public const string aGi = ">";
        public const string aGp = @"\<";
        public const string aGq = "<";
        public const string aGx = @"(\b)";
        public const string aGy = @"\*";
        public const string aGz = "*";
        public const string aGM = @"[^\r]*";
        public const string aJl = "^#";
        public const string aJS = @"\d";
        public const string aJT = "^$";
        public const string aKd = "[A-Za-z]";
        public const string aKe = "^?";
        public const string aKt = @"[\s\S]";
        public const string aKu = "[!";
        public const string aKB = "[^";
        public const string aMU = "@";
        public const string aOt = "+";
        public const string aMV = @"\?";
        public const string aNG = "?";
        public const string aMD = ".";

        // Word's ^ codes: named ones, then ^n character numbers padded to four digits (^13 -> ^0013).
        public const string aNs = "^";
        public const string aNK = @"\^[~=+s]";
        public const string aNW = "^~";
        public const string aOo = "\u2011";
        public const string aOp = "^=";
        public const string aOy = "^+";
        public const string aOT = "\u2014";
        public const string aPq = "^s";
        public const string aPz = "\u00A0";
        public const string aJU = @"\^[0-9]{1,5}";
        public const string aJA = "^";
        public const string aJR = "000";
        public const string aJQ = "00";
        public const string aJP = "0";
        public const string aOS = "^0013";
        public const string aJh = @"\r";
        public const string aQj = "^0009";
        public const string aOm = "^t";
        public const string aQy = @"\t";
        public const string aPA = "^^";
        public const string aQk = "^p";
        public const string aQz = @"[\r\n]";
        public const string aPS = "^0011";
        public const string aOw = @"\v";
        public const string aNt = "^0012";
        public const string aOg = @"\f";
        public const string aQa = "^0160";
        public const string aQp = @"\u00A0";
        public const string aPC = "^0145";
        public const string aOd = "^0146";
        public const string aPj = "^0039";
        public const string aQt = "['‘’]";
        public const string aPl = "^0147";
        public const string aPi = "^0034";
        public const string aPx = "[\"“”]";
        public const string aMY = "^0148";
        public const string aNl = "[“”\"]";
        public const string aMW = "^0150";
        public const string aMX = @"\u2013";

        // Sentences, paragraphs and quotes around a match.
        public const string ayA = @"[.!?]\s";
        public const string ayl = @"[\r\n]";
        public const string aox = "'’”";
        public const string ayz = @"^\s*['‘]";
        public const string ayN = @"['’]\W?$";
        public const string aot = "s";
        public const string ayB = @"^\s*[“";
        public const string ayI = @"[”";
        public const string ayO = "]";

        // Characters at the ends of a match.
        public const string ayh = "-";
        public const string ayi = "\u2013";
        public const string ayf = " ";
        public const string ayW = "\u00A0";
        public const string aBM = "'";
        public const string aBN = "’";
    }
}
