/*
 * Int-backed codes 0 to 11 for closing punctuation; the emptyCode members hold 0, 3, 4 and 6.
 */
namespace TorvoTor.PerfectIt.Core
{
    public enum FinalPunctuation : int
    {
        emptyCode = 0,
        Unknown = 1,
        FullStop = 2,
        emptyCode3 = 3,
        emptyCode4 = 4,
        Colon = 5,
        emptyCode6 = 6,
        SemiColon = 7,
        AndAtEnd = 8,
        Comma = 9,
        Or = 10,
        NoPunctuation = 11
    }
}
