/*
 * Integer codes 2 to 4 for outline, unknown and bullet numbering.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static class ListsAndNumbers
    {
        public const int bytOutlineNumbering = 2;
        public const int bytUnknownNumbering = 3;
        public const int bytBullets = 4;
    }
}
