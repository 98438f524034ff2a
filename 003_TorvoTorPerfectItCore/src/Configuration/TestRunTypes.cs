namespace TorvoTor.PerfectIt.Core.Configuration
{
    /// <summary>
    /// How a test is run: on one document, or over several files (MultiDoc), with or without the details;
    /// or not run at all, the test only named: in the choice of tests (Select), in the style sheet editor's
    /// list of tests (Tests) and for the style sheet's fixes (Fixes).
    /// </summary>
    public enum TestRunTypes
    {
        SingleFile = 0,
        MultipleFile = 1,
        MultipleFileWithDetails = 2,
        Select = 3,
        Tests = 4,
        Fixes = 5
    }
}
