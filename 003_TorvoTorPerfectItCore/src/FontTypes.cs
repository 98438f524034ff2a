/*
 * Integer codes 1 to 8 for font-feature combinations: none, all, underline, all caps, small caps,
 * and their pairings.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static class FontTypes
    {
        public const int lngNoFonts = 1;
        public const int lngAllFonts = 2;
        public const int lngUnderLineAndAllCaps = 3;
        public const int lngUnderLineAndSmallCaps = 4;
        public const int lngAllCapsAndSmallCaps = 5;
        public const int lngUnderLine = 6;
        public const int lngAllCaps = 7;
        public const int lngSmallCaps = 8;
    }
}
