/*
 * Contract for two operations: one returns a string array, the other returns a string and takes an
 * optional loop flag.
 */
namespace TorvoTor.PerfectIt.Core.AdjustArrays
{
    public interface IArrayAdjuster
    {
        string[] SortItRevOneD();

        /// <summary>
        /// Callers using this interface get the false default from here at compile time, even if an
        /// implementation declares a different default.
        /// </summary>
        string fnBigPattern(bool withinLoop = false);
    }
}
