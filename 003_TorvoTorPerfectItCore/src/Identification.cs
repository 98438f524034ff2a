/*
 * Integer codes: 0 marks a blank line, 5 bullets or numbering.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static class Identification
    {
        public const int lngBlankLine = 0;        
        public const int lngBulletsOrNumbering = 5;
    }
}
