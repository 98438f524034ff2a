/*
 * The root object that MultiDocJsonWriter fills and serializes for one document. Preferences and
 * the three result containers are created the first time they are read. Callers can therefore add
 * to them without null checks, and a fresh Definition serializes with empty containers instead of
 * nulls. Document and GatherData stay null until set.
 */
using System.Diagnostics;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace IxvoTro.MultiDoc.Results
{
    public class Definition
    {
        private DefinitionPreferences _preferences;
        private DefinitionTestResults _serverTestResults;
        private DefinitionTestResults _clientTestResults;
        private DefinitionFixResults _fixResults;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _document;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IDraftData _gatherData;

        public Definition()
        {
        }

        public string Document
        {
            get => _document;
            set => _document = value;
        }

        public DefinitionPreferences Preferences
        {
            get
            {
                // Setting null and then reading again gives a new empty instance, not null.
                return _preferences ?? (_preferences = new DefinitionPreferences());
            }

            set => _preferences = value;
        }

        public IDraftData GatherData
        {
            get => _gatherData;
            set => _gatherData = value;
        }

        public DefinitionTestResults ServerTestResults
        {
            get
            {
                return _serverTestResults ?? (_serverTestResults = new DefinitionTestResults());
            }

            set => _serverTestResults = value;
        }

        public DefinitionTestResults ClientTestResults
        {
            get
            {
                return _clientTestResults ?? (_clientTestResults = new DefinitionTestResults());
            }

            set => _clientTestResults = value;
        }

        public DefinitionFixResults FixResults
        {
            get
            {
                return _fixResults ?? (_fixResults = new DefinitionFixResults());
            }

            set => _fixResults = value;
        }
    }
}
