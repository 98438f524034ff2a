/*
 * Integer codes 1 to 4 for compass, number, fraction and prefix compounds.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static class Compounds
    {
        public const int lngCompass = 1;
        public const int lngNumber = 2;
        public const int lngFraction = 3;
        public const int lngPrefix = 4;
    }
}
