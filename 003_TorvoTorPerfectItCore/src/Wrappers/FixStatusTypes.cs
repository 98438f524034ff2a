namespace TorvoTor.PerfectIt.Core.Wrappers
{
    /// <summary>
    /// Whether a location has been fixed.
    /// </summary>
    public enum FixStatusTypes
    {
        NotFixed = 0
    }
}
