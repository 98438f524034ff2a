/*
 * Holds per-section options as plain mutable properties: one style name and ten boolean switches,
 * each property reading and writing its own backing field with no validation or side effects.
 * Defaults come only from the field initializers, so a fresh instance has IgnoreFootnotes,
 * IgnoreReferences and IgnoreQuotesOff set to true, the other seven switches false, and
 * StyleToIgnore null. The backing fields are hidden from the debugger, so inspecting an instance
 * shows only the properties.
 */
using System.Diagnostics;

namespace TorvoTor.PerfectIt.Core
{
    public class TextSectionPreferences
    {
        /// <summary>
        /// Has no initializer, so it stays null until assigned, and readers of StyleToIgnore must
        /// allow for null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _StyleToIgnore;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IgnoreFootnotes = true;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IgnoreReferences = true;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IgnoreSectionsWithDoNotCheckSpelling = false;
        /// <summary>
        /// The five quote-related switches from here down to _IgnoreSmartSingle all start false, so
        /// none of them is on until a caller sets it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IgnoreStraightDouble = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IgnoreStraightSingle = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IgnoreGuillemet = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IgnoreSmartDouble = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IgnoreSmartSingle = false;
        /// <summary>
        /// Starts true, unlike the five quote switches above it, so it is already on in a new
        /// instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IgnoreQuotesOff = true;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IgnoreItalics = false;

        /// <summary>
        /// Sets nothing itself, so changing a default means editing that field's initializer.
        /// </summary>
        public TextSectionPreferences()
        {
        }
        /// <summary>
        /// Any string, including null or empty, is stored exactly as given.
        /// </summary>
        public string StyleToIgnore
        {
            get
            {
                return _StyleToIgnore;
            }
            set
            {
                _StyleToIgnore = value;
            }
        }
        public bool IgnoreFootnotes
        {
            get
            {
                return _IgnoreFootnotes;
            }
            set
            {
                _IgnoreFootnotes = value;
            }
        }
        public bool IgnoreReferences
        {
            get
            {
                return _IgnoreReferences;
            }
            set
            {
                _IgnoreReferences = value;
            }
        }
        public bool IgnoreSectionsWithDoNotCheckSpelling
        {
            get
            {
                return _IgnoreSectionsWithDoNotCheckSpelling;
            }
            set
            {
                _IgnoreSectionsWithDoNotCheckSpelling = value;
            }
        }
        public bool IgnoreStraightDouble
        {
            get
            {
                return _IgnoreStraightDouble;
            }
            set
            {
                _IgnoreStraightDouble = value;
            }
        }
        public bool IgnoreStraightSingle
        {
            get
            {
                return _IgnoreStraightSingle;
            }
            set
            {
                _IgnoreStraightSingle = value;
            }
        }
        public bool IgnoreGuillemet
        {
            get
            {
                return _IgnoreGuillemet;
            }
            set
            {
                _IgnoreGuillemet = value;
            }
        }
        public bool IgnoreSmartDouble
        {
            get
            {
                return _IgnoreSmartDouble;
            }
            set
            {
                _IgnoreSmartDouble = value;
            }
        }
        public bool IgnoreSmartSingle
        {
            get
            {
                return _IgnoreSmartSingle;
            }
            set
            {
                _IgnoreSmartSingle = value;
            }
        }
        public bool IgnoreQuotesOff
        {
            get
            {
                return _IgnoreQuotesOff;
            }
            set
            {
                _IgnoreQuotesOff = value;
            }
        }
        public bool IgnoreItalics
        {
            get
            {
                return _IgnoreItalics;
            }
            set
            {
                _IgnoreItalics = value;
            }
        }
    }
}
