/*
 * Numeric codes that tell tables, figures and boxes apart among inserted items.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static class TypeOfInsert
    {

        public const int lngTable = 1;

        public const int lngFigure = 2;

        public const int lngBox = 3;
    }
}
