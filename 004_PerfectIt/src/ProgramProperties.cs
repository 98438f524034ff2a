namespace IxvoTro
{
    public static class ProgramProperties
    {
        // the product name shown to the user: the white-label build is called Solriza
        public static string PerfectItName(bool solriza)
        {
            return solriza ? "Solriza" : "PerfectIt";
        }
    }
}
