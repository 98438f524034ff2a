using System;
using System.Linq;
using TorvoTor.PerfectIt.Core.AdjustArrays;

namespace TorvoTor.PerfectIt.Core
{
    /// <summary>
    /// Turns a list of strings into one regex alternation, longest first so that the longer of two overlapping
    /// entries wins.
    /// </summary>
    public class ArrayAdjuster : IArrayAdjuster
    {
        private string[] _arrStringArray;

        public ArrayAdjuster(string[] arrStringArray)
        {
            this._arrStringArray = arrStringArray ?? new string[0];
        }

        // Sorts the list by length, longest first (entries of one length keep their order).
        public string[] SortItRevOneD()
        {
            this._arrStringArray = this._arrStringArray
                .Select((s, i) => new { s, i })
                .OrderByDescending(x => (x.s ?? string.Empty).Length)
                .ThenBy(x => x.i)
                .Select(x => x.s)
                .ToArray();

            return this._arrStringArray;
        }

        // "a|b|c|": every non-empty entry followed by a bar (callers cut the last one); withinLoop puts each entry
        // between word boundaries.
        public string fnBigPattern(bool withinLoop = false)
        {
            string strPattern = string.Empty;

            foreach (string strEntry in this._arrStringArray)
            {
                if (string.IsNullOrEmpty(strEntry)) continue;

                if (withinLoop) strPattern += @"\b" + strEntry + @"\b|";
                else strPattern += strEntry + "|";
            }

            return strPattern;
        }
    }
}
