/*
 * Caption labels separated by bars, ready to drop into a regex alternation that detects table and
 * figure titles.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static class TableWords
    {
        public const string fnTableTitles = "Table|Figure|Case|Case Study|Case study|Box|Graphic|Diagram|Chart|Example|Equation|Map|Plan|Exhibit|List|Fig|Claim|Index";
    }
}
