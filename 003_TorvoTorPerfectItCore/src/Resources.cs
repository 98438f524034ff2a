namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// The engine's strings: texts shown in the task pane, and the markers and pattern pieces the italics,
    /// superscript and confused-words tests build their patterns from. The italics list is kept as
    /// "word¦¦|word¦¦" pairs split on ¦, and its pattern pieces are separated by |.
    /// </summary>
    public static class Resources
    {
        // Italics and superscript: the default lists and the style-sheet choices (ItalicsPreferences values).
        public const string strItalics = "et al.|ibid.|per se|vice versa|a priori|a posteriori|de facto|de jure|in vitro|in vivo|in situ|ad hoc|inter alia|bona fide|status quo|sic";
        public const string strSuperscript = "^TM|^2|^3|CO2|H2O";
        public const string cmdMakeItalicized = "2";
        public const string cmdLeaveIgnored = "4";

        // Pattern pieces.
        public const string strSpc = @"(?<![A-Za-z])(";
        public const string strRareCharacterG = ")";
        public const string strRareCharacterT = @"\b";
        public const string strRareCharacterS = @"\b|";
        public const string strRareCharacterL = "|";
        public const string strRareCharacterL2 = "|";
        public const string strRareCharacterLStart = "¦¦|";
        public const string strRareCharacterLEnd = "¦¦";
        public const string strRareCharacterR = "['‘’]";
        public const string strRareCharacterLMatch = "['‘’]";
        public const string strRareCharacterF = @"[A-Za-z]’(?=\s|$|[.,;:!?])";
        public const string strRegexBoundaryMatch = @"\";
        public const string strRegexBoundaryReplace = "";
        public const string strRareCharactersListQuotedForRegex = @"\.";
        public const string strRareCharactersListRegex = @"\s?\";
        public const string strRareCharactersList1 = "|résumé|exposé|rosé|pâté|protégé|";
        public const string strSingleQuoteOpen = "‘";
        public const string strSingleQuoteClose = "’";
        public const string strSingleQuoteClose2 = "’, ‘";
        public const string strFATHA = "\u064E";

        // Result summaries.
        public const string strResultsString1 = "‘";
        public const string strSuggestsChangingDotDotDot = "’ is found in ";
        public const string strSuggestsChangingDotDotDot2 = "’ in ";
        public const string strSuggestsChangingDotDotDot3 = "’ ";
        public const string strMostIntInstances = "’ and ‘";
        public const string strCommaContaining = "’ are both used: ‘";
        public const string strCommaUsingDotDotDot = ", ‘";
        public const string strS = " places";
        public const string strXX1 = " place";
        public const string strFullStop2 = ".";
        public const string strOccursContext = "occurs where the context suggests";
        public const string strOccursContextInCapacity = "occur where the context suggests";
        public const string strContext2 = " ‘";
        public const string strRareCharacterL3 = "’.";

        // Option buttons.
        public const string strMakePlain = "Make roman";
        public const string strMakeItalicized = "Make italic";
        public const string strMakeSuper = "Make superscript";
        public const string strSubscript = "Make subscript";
        public const string strMakeNormal = "Make normal";
        public const string strCommandElim = "Make superscript or subscript";

        public static class Strings
        {
            public const string comment_instruction = "Review the comment or note, then delete it or move on.";
            public const string labelOption = "Option: ";
            public const string Combine_FixAsIs = " Leave as it is";
            public const string Combine_FixAsHyph = " Hyphenate";
            public const string Combine_FixAsSpace = " Use a space";
            public const string Bespoke_FixAsHyph = " Hyphenate (style sheet)";
            public const string Bespoke_FixAsIs = " Leave as it is (style sheet)";
            public const string ct_CommonTypos_instruction = "Check each location and fix the typo where it is one.";
            public const string ct_contractions_instruction = "Check each location and expand the contraction where it is not wanted.";
            public const string time = " time";
            public const string times = " times";
        }

        public static class PerfectItCoreResources
        {
            public const string RightArrow = " → ";
            public const string LeftFullBracket = " (";
            public const string RightFullBracket = ")";
        }
    }
}
