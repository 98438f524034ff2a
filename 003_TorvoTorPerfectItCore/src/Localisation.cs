namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// Pieces of the result summaries of the list and capitals tests.
    /// </summary>
    public static class Localisation
    {
        public const string cCapWithinABulletedList = "bulleted list item";
        public const string cCapWithinANoList = "numbered list item";
        public const string cFoundString = " of the ";
        public const string cNoString = "No ";
        public const string cOption = " use the option ‘";
        public const string cAndString = "’, and ";
        public const string cNoOptionB = "not ";
        public const string cWithPunctuation = "’ punctuation";

        public const string cOccurenceString = "‘";
        public const string cFoundWithNoCaps = "’ is also found as ‘";
        public const string cMostOccurences = "’. Most uses are ‘";
        public const string cAndVurses = ") and ‘";
        public const string cOccursOn = "’ occurs on ";
    }
}
