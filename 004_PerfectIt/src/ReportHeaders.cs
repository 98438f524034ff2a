namespace IxvoTro
{
    // titles of the report windows
    public static class ReportHeaders
    {
        public const string rhAbbreviations = "Table of abbreviations";
        public const string rhLog = "Log summary";
        public const string rhCommentsExtractor = "Comments in this document";
    }
}
