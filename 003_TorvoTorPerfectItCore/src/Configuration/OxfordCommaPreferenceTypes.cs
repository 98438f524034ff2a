namespace TorvoTor.PerfectIt.Core.Configuration
{
    /// <summary>
    /// The style sheet's Oxford comma choice, as kept in column 2 of the Oxford comma test's count results.
    /// </summary>
    public enum OxfordCommaPreferenceTypes
    {
        UseOxfordComma = 1,
        DoNotUseOxfordComma = 2
    }
}
