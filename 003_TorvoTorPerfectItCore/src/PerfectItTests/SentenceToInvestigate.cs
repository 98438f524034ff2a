namespace TorvoTor.PerfectIt.Core.PerfectItTests
{
    /// <summary>
    /// A place in the document where an abbreviation or one of its definitions is found: where it is, which
    /// abbreviation (its row in the abbreviation matches) and whether the place holds the abbreviation or a
    /// definition.
    /// </summary>
    public class SentenceToInvestigate
    {
        public int LocationInDocument { get; set; }

        public int AbbrevNumber { get; set; }

        public bool Abbreviation { get; set; }

        public bool Definition { get; set; }
    }
}
