/*
 * Integer codes classifying table-cell content: numbers, ranges, paragraphs, short entries, and
 * one or more sentences with or without final punctuation.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static class TableCells
    {
        /// <summary>
        /// The codes are declared out of numeric order and skip 5, 7 and 11. Compare them by name,
        /// not by value.
        /// </summary>
        public const int bytIsNumber = 1;

        public const int bytIsRangeOrUsesNumbers = 9;

        public const int bytIsParagraphs = 12;

        public const int bytPuncNotFullStop = 13;

        public const int bytShortOrOneWordWithPunctuation = 2;

        public const int bytShortOrOneWordNoPunctuation = 4;

        public const int bytIsSentencesWithFinalPunc = 6;

        public const int bytIsSentencesWithoutFinalPunc = 10;

        public const int bytIsOneSentenceWithPunc = 3;

        public const int bytIsOneSentenceWithoutPunc = 8;
    }
}
