/*
 * Four string values for one fix location, all null until set. The DebuggerBrowsable attributes
 * hide the backing fields so the debugger shows only the properties.
 */
using System.Diagnostics;

namespace IxvoTro.MultiDoc.Results
{
    public class DefinitionFixResultItem
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _context;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _original;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _fixed;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _undone;

        public DefinitionFixResultItem()
        {
        }

        /// <summary>
        /// Null values are still written to the JSON, because Save uses Json.NET's default null
        /// handling.
        /// </summary>
        public string Context
        {
            get => _context;
            set => _context = value;
        }

        public string Original
        {
            get => _original;
            set => _original = value;
        }

        public string Fixed
        {
            get => _fixed;
            set => _fixed = value;
        }

        public string Undone
        {
            get => _undone;
            set => _undone = value;
        }
    }
}
