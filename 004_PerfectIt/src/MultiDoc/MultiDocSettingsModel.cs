/*
 * Holds the MultiDoc settings, which are the test type to run and the folders to process, and
 * loads them from JSON. TestType is the one stored choice. The three IsTestType flags read and
 * write it so radio buttons can bind to it, and each assignment refreshes TestTypeString. Only
 * TestType and FolderList go to or come from JSON, because the other public properties are marked
 * JsonIgnore.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;

namespace IxvoTro.MultiDoc
{
    public class MultiDocSettingsModel
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _testTypeString;

        /// <summary>
        /// The initializer does not go through the setter, so TestTypeString stays null until
        /// TestType is first assigned.
        /// </summary>
        private MultiDocTestType _testType = MultiDocTestType.Error;
        private List<string> _folderList = new List<string>();

        public MultiDocSettingsModel()
        {
        }

        public MultiDocTestType TestType
        {
            get => _testType;
            set
            {
                _testType = value;
                UpdateTestTypeString();
            }
        }

        public List<string> FolderList
        {
            get
            {
                // A null list, for example from JSON or from the setter, is replaced by an empty
                // one on read, so callers can add to it without a null check.
                return _folderList ?? (_folderList = new List<string>());
            }

            set => _folderList = value;
        }

        [JsonIgnore]
        public string TestTypeString
        {
            get => _testTypeString;
            set => _testTypeString = value;
        }

        [JsonIgnore]
        public bool IsTestTypeError
        {
            get => TestType == MultiDocTestType.Error;
            set
            {
                // Writing false is ignored. When bound radio buttons switch, the cleared button
                // writes false, and that must not undo the true written by the newly checked
                // button.
                if (value.Equals(true))
                {
                    TestType = MultiDocTestType.Error;
                }
            }
        }

        [JsonIgnore]
        public bool IsTestTypeFix
        {
            get => TestType == MultiDocTestType.Fix;
            set
            {
                if (value.Equals(true)) TestType = MultiDocTestType.Fix;
            }
        }

        [JsonIgnore]
        public bool IsTestTypeGather
        {
            get => TestType == MultiDocTestType.Gather;
            set
            {
                if (value.Equals(true)) TestType = MultiDocTestType.Gather;
            }
        }

        public void FromJson(string json)
        {
            // The JSON is read into a new instance and only its two stored values are copied over,
            // so this object and the bindings that point at it stay in place. Going through the
            // TestType setter also refreshes TestTypeString.
            MultiDocSettingsModel model = JsonConvert.DeserializeObject<MultiDocSettingsModel>(json);
            TestType = model.TestType;
            FolderList = model.FolderList;
        }

        private void UpdateTestTypeString()
        {
            // Any value other than Fix or Gather maps to "Error".
            switch (TestType)
            {
                case MultiDocTestType.Fix:
                    TestTypeString = "Fix";
                    break;
                case MultiDocTestType.Gather:
                    TestTypeString = "Gather";
                    break;
                default:
                    TestTypeString = "Error";
                    break;
            }
        }
    }
}
