/*
 * Implements ILocation as a mutable record for one found location. It holds the IRange covered, a
 * paragraph number and a FixStatusTypes value. It also holds strings for the original, fix and
 * undo text, for the description texts and for two option-button captions. The AlwaysFindTop,
 * AlwaysFindBottom and NeverFind values and a regex result are strings too. Every property is a
 * direct get/set over its own backing field, with no validation and no link between fields.
 * Setting FixText, for example, changes neither OriginalText nor FixStatus.
 */
using System.Diagnostics;

namespace TorvoTor.PerfectIt.Core.Wrappers
{
    public class Location : ILocation
    {
        /// <summary>
        /// The setter keeps the same object it is given; this class neither copies it nor checks it
        /// for null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IRange _Range;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _TextDescription;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _OriginalText;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _FixText;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _UndoText;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _TopOptionButtonText;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _BottomOptionButtonText;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _FixDescriptionText;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _AlwaysFindTop;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _AlwaysFindBottom;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _NeverFind;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _RegexResult;
        /// <summary>
        /// Starts at 0 and is never range-checked, so a value of 0 cannot be told apart from one
        /// that was never set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ParagraphNumber;
        /// <summary>
        /// Starts at default(FixStatusTypes), and nothing in this class updates it when the text
        /// fields change.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FixStatusTypes _FixStatus;

        /// <summary>
        /// Sets nothing, so every string and the range start null, ParagraphNumber 0 and FixStatus
        /// at its default.
        /// </summary>
        public Location()
        {
        }

        public IRange Range
        {
            get
            {
                return _Range;
            }
            set
            {
                _Range = value;
            }
        }

        public string TextDescription
        {
            get
            {
                return _TextDescription;
            }
            set
            {
                _TextDescription = value;
            }
        }

        /// <summary>
        /// OriginalText, FixText and UndoText are independent strings, and this class does not keep
        /// any of them in step with Range.
        /// </summary>
        public string OriginalText
        {
            get
            {
                return _OriginalText;
            }
            set
            {
                _OriginalText = value;
            }
        }

        public string FixText
        {
            get
            {
                return _FixText;
            }
            set
            {
                _FixText = value;
            }
        }

        public string UndoText
        {
            get
            {
                return _UndoText;
            }
            set
            {
                _UndoText = value;
            }
        }

        /// <summary>
        /// The two button captions are free text with no link here to AlwaysFindTop or
        /// AlwaysFindBottom.
        /// </summary>
        public string TopOptionButtonText
        {
            get
            {
                return _TopOptionButtonText;
            }
            set
            {
                _TopOptionButtonText = value;
            }
        }

        public string BottomOptionButtonText
        {
            get
            {
                return _BottomOptionButtonText;
            }
            set
            {
                _BottomOptionButtonText = value;
            }
        }

        public string FixDescriptionText
        {
            get
            {
                return _FixDescriptionText;
            }
            set
            {
                _FixDescriptionText = value;
            }
        }

        public string AlwaysFindTop
        {
            get
            {
                return _AlwaysFindTop;
            }
            set
            {
                _AlwaysFindTop = value;
            }
        }

        public string AlwaysFindBottom
        {
            get
            {
                return _AlwaysFindBottom;
            }
            set
            {
                _AlwaysFindBottom = value;
            }
        }

        public string NeverFind
        {
            get
            {
                return _NeverFind;
            }
            set
            {
                _NeverFind = value;
            }
        }

        /// <summary>
        /// The compact accessors from here on behave exactly like the expanded ones above.
        /// </summary>
        public string RegexResult
        {
            get { return _RegexResult; }
            set { _RegexResult = value; }
        }

        public int ParagraphNumber
        {
            get { return _ParagraphNumber; }
            set { _ParagraphNumber = value; }
        }

        public FixStatusTypes FixStatus
        {
            get { return _FixStatus; }
            set { _FixStatus = value; }
        }
    }
}
