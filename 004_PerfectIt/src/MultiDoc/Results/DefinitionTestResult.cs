/*
 * Holds a reduced copy of an ITextResult: the two found texts and four counts. The extra-location
 * counts keep only how many extra locations there were, not the locations themselves.
 * FromTextResult builds it; otherwise the properties are plain get/set pairs.
 */
using TorvoTor.PerfectIt.Core.Wrappers;
using System.Diagnostics;

namespace IxvoTro.MultiDoc.Results
{
    public class DefinitionTestResult
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_MainTextFound;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_ReverseTextFound;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int m_MainLocationsCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int m_ReverseLocationsCount;

        /// <summary>
        /// Set from the Count of the source's extra location collections, unlike the two counts
        /// above, which are copied from count properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int m_ExtraMainLocationsCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int m_ExtraReverseLocationsCount;

        public string MainTextFound
        {
            get { return m_MainTextFound; }
            set { m_MainTextFound = value; }
        }

        public string ReverseTextFound
        {
            get { return m_ReverseTextFound; }
            set { m_ReverseTextFound = value; }
        }

        public int MainLocationsCount
        {
            get { return m_MainLocationsCount; }
            set { m_MainLocationsCount = value; }
        }

        public int ReverseLocationsCount
        {
            get { return m_ReverseLocationsCount; }
            set { m_ReverseLocationsCount = value; }
        }

        public int ExtraMainLocationsCount
        {
            get { return m_ExtraMainLocationsCount; }
            set { m_ExtraMainLocationsCount = value; }
        }

        public int ExtraReverseLocationsCount
        {
            get { return m_ExtraReverseLocationsCount; }
            set { m_ExtraReverseLocationsCount = value; }
        }

        public static DefinitionTestResult FromTextResult(ITextResult value)
        {
            // A null source gives an empty result, with null texts and all four counts at zero,
            // instead of throwing.
            if (value == null) return new DefinitionTestResult();
            // Both extra location collections are dereferenced, so a source with either one null
            // throws here. For example, a source with 3 extra main locations gives
            // ExtraMainLocationsCount 3.
            return new DefinitionTestResult
            {
                MainTextFound = value.MainTextFound,
                ReverseTextFound = value.ReverseTextFound,
                MainLocationsCount = value.MainLocationsCount,
                ReverseLocationsCount = value.ReverseLocationsCount,
                ExtraMainLocationsCount = value.ExtraMainLocations.Count,
                ExtraReverseLocationsCount = value.ExtraReverseLocations.Count
            };
        }
    }
}
