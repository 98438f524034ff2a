namespace TorvoTor.PerfectIt.Core.Configuration
{
    /// <summary>
    /// How a test is run: on one document, or over several files (MultiDoc), with or without the details.
    /// </summary>
    public enum TestRunTypes
    {
        SingleFile = 0,
        MultipleFile = 1,
        MultipleFileWithDetails = 2
    }
}
