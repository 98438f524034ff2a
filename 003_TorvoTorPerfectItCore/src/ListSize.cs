/*
 * List lengths from Unknown 0 through VeryShort and Short to Long 3.
 */
namespace TorvoTor.PerfectIt.Core
{
    public enum ListSize
    {
        Unknown = 0,
        VeryShort = 1,
        Short = 2,
        Long = 3
    }
}
