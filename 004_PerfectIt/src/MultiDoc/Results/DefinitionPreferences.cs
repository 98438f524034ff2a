/*
 * Carries the settings a multi-document run uses, copied by FromProSettings from UserPreferences
 * together with a separate TextSectionPreferences object. Most members are plain get/set pairs
 * with no checks. TextSectionPreferences is the exception: it is created on first read when none
 * was set.
 */
using TorvoTor.PerfectIt.Core;
using TorvoTor.PerfectIt.Core.Preferences;
using System.Diagnostics;

namespace IxvoTro.MultiDoc.Results
{
    public class DefinitionPreferences
    {
        private TextSectionPreferences m_TextSectionPreferences;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_CurrentStyle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_JumpError;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_JumpLocation;

        /// <summary>
        /// KeepOriginal holds only for instances built with new; FromProSettings overwrites it with
        /// the source's RevMode.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private UserPreferences.RevisionsMode m_RevisionsMode = UserPreferences.RevisionsMode.KeepOriginal;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_RevisionsModeWarning;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_ShowBalloonHelp;

        /// <summary>
        /// Starts null and is stored by reference, so a caller that changes the array after setting
        /// it changes what this object reports.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool[] m_TestsSelected;

        public string CurrentStyle
        {
            get { return m_CurrentStyle; }
            set { m_CurrentStyle = value; }
        }

        public TextSectionPreferences TextSectionPreferences
        {
            // The getter never returns null. If nothing was set, or null was set, it creates and
            // keeps a default TextSectionPreferences, so later reads return that same object.
            get { return m_TextSectionPreferences ?? (m_TextSectionPreferences = new TextSectionPreferences()); }
            set { m_TextSectionPreferences = value; }
        }
        public bool JumpError
        {
            get { return m_JumpError; }
            set { m_JumpError = value; }
        }

        public bool JumpLocation
        {
            get { return m_JumpLocation; }
            set { m_JumpLocation = value; }
        }

        public UserPreferences.RevisionsMode RevisionsMode
        {
            get { return m_RevisionsMode; }
            set { m_RevisionsMode = value; }
        }

        public bool RevisionsModeWarning
        {
            get { return m_RevisionsModeWarning; }
            set { m_RevisionsModeWarning = value; }
        }

        public bool ShowBalloonHelp
        {
            get { return m_ShowBalloonHelp; }
            set { m_ShowBalloonHelp = value; }
        }

        public bool[] TestsSelected
        {
            get { return m_TestsSelected; }
            set { m_TestsSelected = value; }
        }

        /// <summary>
        /// value must not be null, since each of its members is read. A null textSectionPreferences
        /// is accepted and replaced by a default on the first read of the property.
        /// </summary>
        public static DefinitionPreferences FromProSettings(UserPreferences value, TextSectionPreferences textSectionPreferences)
        {
            return new DefinitionPreferences
            {
                CurrentStyle = value.CurrentStyle,
                ShowBalloonHelp = value.BalloonHelp,
                RevisionsMode = value.RevMode,
                RevisionsModeWarning = value.RevisionsModeWarning,
                JumpError = value.JumpError,
                JumpLocation = value.JumpLocation,
                TextSectionPreferences = textSectionPreferences,
                TestsSelected = value.TestsSelected
            };
        }
    }
}
