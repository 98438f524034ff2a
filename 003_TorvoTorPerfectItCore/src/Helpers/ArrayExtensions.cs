/*
 * Lazily yields one row of a 2D array; a null array or a row past the last yields nothing.
 */
using System.Collections.Generic;

namespace TorvoTor.PerfectIt.Core.Helpers
{
    public static class ArrayExtensions
    {
        public static IEnumerable<T> Slice<T>(this T[,] array, int row)
        {
            // Runs on first enumeration; a negative row passes here and throws when read.
            if (array == null || array.GetUpperBound(0) < row)
            {
                yield break;
            }

            for (var i = 0; i < array.GetLength(1); i++)
            {
                yield return array[row, i];
            }
        }
    }
}
