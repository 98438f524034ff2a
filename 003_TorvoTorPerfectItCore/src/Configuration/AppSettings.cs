namespace TorvoTor.PerfectIt.Core.Configuration
{
    /// <summary>
    /// Names the add-in's style-sheet forms use: files, the default style sheet, the help file.
    /// </summary>
    public static class AppSettings
    {
        // every style sheet file holds its root as <STYLE NAME="..." FORMAT="PerfectIt3"> (Styles.Definitions.Export)
        public const string strROOTSTART = "\" FORMAT=\"" + Styles.Definitions.strXML_FORMAT + "\"";

        public const string strDOT_XML = ".xml";

        public const string strDEFAULT_STYLESHEET_NAME = "(Default)";

        public const string strWORDHARNESSHELP = "Help.chm";
    }
}
