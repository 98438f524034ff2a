/*
 * Italics-checking choices 0 to 6, from consistency through not checking to first-use variants.
 */
namespace TorvoTor.PerfectIt.Core
{
    public enum ItalicsPreferences
    {
        Consistency = 0,
        NoItalics = 1,
        AlwaysItalics = 2,
        ItalicsFirstOnly = 3,
        DoNotCheckItalics = 4,
        FirstUseAndFirstUseWrong = 5,
        FirstUseButFirstUseRight = 6
    }
}
