using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Styles;

namespace TorvoTor.PerfectIt.Core.Preferences
{
    /// <summary>
    /// The user's preferences (tests chosen, style sheets, how tracked changes are handled, balloon help),
    /// kept as name = value lines in the add-in's folder under the local application data folder, beside the
    /// style-sheet database.
    /// </summary>
    public class UserPreferences
    {
        // how a check treats a document with tracked changes; the forms of different versions name the same
        // three choices differently
        public enum RevisionsMode
        {
            Always = 0,
            ForceOn = 0,
            MakeChanges = 0,
            Never = 0,
            WhenRevisionsPresent = 1,
            Current = 1,
            Tracking = 1,
            Appropriate = 1,
            Prompt = 2,
            Off = 2,
            Altogether = 2,
            KeepOriginal = 2
        }

        public const string strPREFERENCES_FILE = "PerfectIt3Preferences.txt";
        public const string strCUSTOM_PREFERENCES_FILE = "PerfectIt3CustomPreferences.txt";
        public const string strTRACKED_FILE = "PerfectIt3Tracked.txt";
        public const int intTESTS = 58;

        // the sample style sheet added in version 3.3 marks the list of style sheets with this
        private const string strLEGAL_33_MARK = "((3.3))";
        private const string strLEGAL_32 = "American Legal 3.2";

        private IPreferencesRepository repository;
        private TrackedItems trackedItems;

        // a new object holds what is stored (Read names the file): one that changes a preference and is written keeps the rest
        public UserPreferences()
        {
            Read(false);
        }

        public bool BalloonHelp { get; set; }
        public RevisionsMode RevMode { get; set; }
        public bool RevisionsModeWarning { get; set; }
        public bool FastMode { get; set; }
        public bool JumpError { get; set; }
        public bool JumpLocation { get; set; }
        public string DefaultStyle { get; set; }
        public string CurrentStyle { get; set; }
        public string ListOfStyles { get; set; }
        public bool[] TestsSelected { get; set; }

        // Word's settings as a check started, put back when it ends (not saved)
        public bool StartedWithRevisions { get; set; }
        public bool StartedWithRulers { get; set; }
        public bool StartedSearchMatchWild { get; set; }
        public bool StartedSearchMatchCase { get; set; }

        public bool NeedToAddAmericanLegalStyle31
        {
            get { return (ListOfStyles ?? string.Empty).IndexOf(strLEGAL_33_MARK, StringComparison.Ordinal) == -1; }
        }

        public bool NeedToAddAmericanLegalStyle3
        {
            get { return (ListOfStyles ?? string.Empty).IndexOf(strLEGAL_32, StringComparison.Ordinal) == -1; }
        }

        public TrackedItems TrackedItems
        {
            get
            {
                if (trackedItems == null)
                    trackedItems = new TrackedItems(new FilePreferencesRepository(Path.Combine(Definitions.DatabaseFolder, strTRACKED_FILE)));
                return trackedItems;
            }
        }

        // a new user's tests are the ones the edition offers (Choose Tests lists the same)
        private void SetDefaults(bool blnCustomBuild)
        {
            BalloonHelp = true;
            RevMode = RevisionsMode.Prompt;
            RevisionsModeWarning = true;
            FastMode = false;
            JumpError = false;
            JumpLocation = false;
            DefaultStyle = string.Empty;
            CurrentStyle = string.Empty;
            ListOfStyles = string.Empty;
            TestsSelected = new TestsAvailable().arrTestsAvailable(blnCustomBuild);
        }

        /// <summary>
        /// Reads the preferences; a customised build keeps its own file. Missing values keep their defaults.
        /// </summary>
        public void Read(bool blnCustomBuild)
        {
            repository = new FilePreferencesRepository(Path.Combine(Definitions.DatabaseFolder, blnCustomBuild ? strCUSTOM_PREFERENCES_FILE : strPREFERENCES_FILE));
            SetDefaults(blnCustomBuild);
            if (!repository.Exists) return;
            Dictionary<string, string> values = new Dictionary<string, string>();
            using (TextReader reader = repository.GetNewReader())
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0) values[line.Substring(0, equals)] = line.Substring(equals + 1);
                }
            }
            string value;
            if (values.TryGetValue("BalloonHelp", out value)) BalloonHelp = Convert.ToBoolean(value);
            if (values.TryGetValue("RevMode", out value)) RevMode = (RevisionsMode)Convert.ToInt32(value, CultureInfo.InvariantCulture);
            if (values.TryGetValue("RevisionsModeWarning", out value)) RevisionsModeWarning = Convert.ToBoolean(value);
            if (values.TryGetValue("FastMode", out value)) FastMode = Convert.ToBoolean(value);
            if (values.TryGetValue("JumpError", out value)) JumpError = Convert.ToBoolean(value);
            if (values.TryGetValue("JumpLocation", out value)) JumpLocation = Convert.ToBoolean(value);
            if (values.TryGetValue("DefaultStyle", out value)) DefaultStyle = value;
            if (values.TryGetValue("CurrentStyle", out value)) CurrentStyle = value;
            if (values.TryGetValue("ListOfStyles", out value)) ListOfStyles = value;
            if (values.TryGetValue("TestsSelected", out value))
            {
                for (int i = 0; i < value.Length && i < intTESTS; i++) TestsSelected[i] = value[i] == '1';
            }
        }

        public void Write()
        {
            StringBuilder tests = new StringBuilder();
            bool[] selected = TestsSelected ?? new bool[intTESTS];
            for (int i = 0; i < selected.Length; i++) tests.Append(selected[i] ? '1' : '0');
            using (TextWriter writer = repository.GetNewWriter())
            {
                writer.WriteLine("BalloonHelp=" + BalloonHelp);
                writer.WriteLine("RevMode=" + ((int)RevMode).ToString(CultureInfo.InvariantCulture));
                writer.WriteLine("RevisionsModeWarning=" + RevisionsModeWarning);
                writer.WriteLine("FastMode=" + FastMode);
                writer.WriteLine("JumpError=" + JumpError);
                writer.WriteLine("JumpLocation=" + JumpLocation);
                writer.WriteLine("DefaultStyle=" + (DefaultStyle ?? string.Empty));
                writer.WriteLine("CurrentStyle=" + (CurrentStyle ?? string.Empty));
                writer.WriteLine("ListOfStyles=" + (ListOfStyles ?? string.Empty));
                writer.WriteLine("TestsSelected=" + tests);
            }
        }

        /// <summary>
        /// Makes the style-sheet database if this user has none yet (first start): blnCopied says whether it did.
        /// </summary>
        public void DoWeCopyDB(ILoggerService logger, ref bool blnCopied)
        {
            blnCopied = false;
            if (File.Exists(Definitions.DatabaseFile)) return;
            logger.LogInfo("No style sheet database at " + Definitions.DatabaseFile + ": making it");
            blnCopied = new Definitions(logger).CreateDatabase();
        }
    }
}
