/*
 * Holds the fix results for one issue, split into four lists that match the Main, Reverse,
 * ExtraMain and ExtraReverse location types used by MultiDocJsonWriter.AddFixResult. The lists are
 * created with the object and can only be filled, not swapped.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace IxvoTro.MultiDoc.Results
{
    public class DefinitionFixResult
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResultItem> _mainLocations = new List<DefinitionFixResultItem>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResultItem> _reverseLocations = new List<DefinitionFixResultItem>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResultItem> _extraMainLocations = new List<DefinitionFixResultItem>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<DefinitionFixResultItem> _extraReverseLocations = new List<DefinitionFixResultItem>();

        public DefinitionFixResult()
        {
        }

        /// <summary>
        /// These properties are get-only. When reading JSON, Json.NET fills the existing list, so
        /// the readonly fields do not block deserialization.
        /// </summary>
        public List<DefinitionFixResultItem> MainLocations => _mainLocations;
        public List<DefinitionFixResultItem> ReverseLocations => _reverseLocations;
        public List<DefinitionFixResultItem> ExtraMainLocations => _extraMainLocations;
        public List<DefinitionFixResultItem> ExtraReverseLocations => _extraReverseLocations;
    }
}
