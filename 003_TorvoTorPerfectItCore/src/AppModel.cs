namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// Characters the tests build and split their lists with.
    /// </summary>
    public static class AppModel
    {
        // Separates the entries of a list (it never stands in document text).
        public const string NullChar = "\0";
        // Shown between the entries of a list in a result summary.
        public const string ArrowChar = " → ";
        public const string HyphenChar = "-";
        // The space between the parts of an open compound (long term / long-term).
        public const string DeluxeSpace = " ";
    }
}
