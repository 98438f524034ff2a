/*
 * Integer codes for how a paragraph or list item ends: a full stop, colon, semicolon, comma,
 * trailing "and" or "or", no punctuation, or unknown.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static class Punctuation
    {
        /// <summary>
        /// The codes are not contiguous (3, 4 and 6 are unused), so compare them by name rather
        /// than treating them as a dense range.
        /// </summary>
        public const int bytUnknownPunc = 1;
        public const int bytFullStopAtEnd = 2;
        public const int bytColonAtEnd = 5;
        public const int bytSemiColonAtEnd = 7;
        public const int bytAndAtEnd = 8;
        public const int bytCommaAtEnd = 9;
        public const int bytOrAtEnd = 10;
        public const int bytNoPunc = 11;
    }
}
