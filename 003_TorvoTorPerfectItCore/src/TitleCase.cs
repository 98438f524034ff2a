/*
 * Integer codes for the capitalisation style a heading or phrase follows, from sentence case or
 * lowercase to all capitals, plus unknown and number.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static class TitleCase
    {

        public const int bytTestCase = 0;

        public const int bytUnknownCase = 1;

        public const int bytSentenceCase = 2;

        public const int bytLowerCase = 3;

        public const int bytUpperCase = 4;

        /// <summary>
        /// Codes 5, 9 and 10 mark ambiguous results where more than one style fits the text. A test
        /// should accept any of the styles the code names.
        /// </summary>
        public const int bytEitherSentenceOrSmartOrAllCaps = 5;
        public const int bytAllWordsStartCaps = 6;
        public const int bytSmartCase = 7;
        public const int bytIsNumber = 8;

        public const int bytEitherSentenceOrSmartCaps = 9;
        public const int bytEitherSmartorAllCaps = 10;
    }
}
