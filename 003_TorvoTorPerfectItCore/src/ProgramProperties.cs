namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// The product's name as the user sees it: the white-label build (Solriza) shows its own name.
    /// </summary>
    public static class ProgramProperties
    {
        public static string PerfectItName(bool Solriza)
        {
            return Solriza ? "Solriza" : "PerfectIt";
        }
    }
}
