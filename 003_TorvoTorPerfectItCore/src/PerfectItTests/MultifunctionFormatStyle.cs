namespace TorvoTor.PerfectIt.Core.PerfectItTests
{
    /// <summary>
    /// Marks in a style sheet's name that change how tests treat the document: a style sheet whose name holds
    /// "abbreviation" is one for abbreviation work (lower-case definitions after "mean: " are left alone and
    /// preferred spellings are checked inside references too).
    /// </summary>
    public static class MultifunctionFormatStyle
    {
        public const string abbreviation = "Abbreviation";
    }
}
