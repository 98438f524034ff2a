/*
 * Implements IDraftData as a plain carrier for a draft: an identifier, its text, two further
 * strings named CappedPhrases and Acros, and a list of ParagraphInfo records. Every member is a
 * direct get/set pair except ParagraphInfo, whose getter creates and stores an empty list when the
 * field is null, so reading it never returns null.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace TorvoTor.PerfectIt.Core.Wrappers
{
    public class BareDraftData : IDraftData
    {
        /// <summary>
        /// Unlike the other fields, this one is not hidden from the debugger, and it stays null
        /// until the getter first runs or a value is set.
        /// </summary>
        private List<ParagraphInfo> _ParagraphInfo;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Text;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _CappedPhrases;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Acros;

        public BareDraftData()
        {
        }

        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public List<ParagraphInfo> ParagraphInfo
        {
            get
            {
                // The created list is stored, so items added to the returned list persist. Setting
                // null makes the next read create a fresh empty list.
                return _ParagraphInfo ?? (_ParagraphInfo = new List<ParagraphInfo>());
            }

            set
            {
                _ParagraphInfo = value;
            }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public string CappedPhrases
        {
            get { return _CappedPhrases; }
            set { _CappedPhrases = value; }
        }

        public string Acros
        {
            get { return _Acros; }
            set { _Acros = value; }
        }
    }
}
