namespace TorvoTor.PerfectIt.Core.Configuration
{
    /// <summary>
    /// Paragraph-based tests whose groups can be bespoke (a style-sheet choice): the bullet and list tests keep the
    /// bespoke flag in column 4 of their count results, the capitals-in-tables test in column 5 (the table punctuation
    /// test's results have four columns and no bespoke flag).
    /// </summary>
    public static class ItemTypes
    {
        public const int ForwardAcrossenfigordereasy = GlobalVar.TestBulletPuncWithinAList;
        public const int AcroFirstMention = GlobalVar.TestPuncWithinANoList;
        public const int TableOrderConsistency = GlobalVar.TestBulletCapWithinAList;
        public const int FiguresOrderConsistency = GlobalVar.TestCapWithinANoList;
        public const int EndofsentancePeriodoptional = GlobalVar.TestCapInTbls;
    }
}
