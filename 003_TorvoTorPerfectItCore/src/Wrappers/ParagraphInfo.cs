/*
 * Describes one paragraph of a draft: a numeric Id, its ParagraphTypes.ExpectedType, its first
 * word, its word count and its start and end indexes. All of these are stored as given. Heading is
 * the exception: each read passes the current ParagraphType to ParagraphTypes.IsHeader, so Heading
 * follows every change to ParagraphType and has no setter of its own.
 */
using System.Diagnostics;

namespace TorvoTor.PerfectIt.Core.Wrappers
{
    using TorvoTor.PerfectIt.Core.Configuration;

    public class ParagraphInfo
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _Id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ParagraphTypes.ExpectedType _ParagraphType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _FirstWord;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _WordCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _StartIndex;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _EndIndex;

        /// <summary>
        /// A fresh instance has Id, WordCount and both indexes at 0, FirstWord null, and
        /// ParagraphType at its default value.
        /// </summary>
        public ParagraphInfo()
        {
        }

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public ParagraphTypes.ExpectedType ParagraphType
        {
            get { return _ParagraphType; }
            set { _ParagraphType = value; }
        }

        public string FirstWord
        {
            get { return _FirstWord; }
            set { _FirstWord = value; }
        }

        /// <summary>
        /// Stored as given and never recounted from FirstWord or the indexes.
        /// </summary>
        public int WordCount
        {
            get { return _WordCount; }
            set { _WordCount = value; }
        }

        /// <summary>
        /// Nothing keeps StartIndex at or below EndIndex, or either index non-negative.
        /// </summary>
        public int StartIndex
        {
            get { return _StartIndex; }
            set { _StartIndex = value; }
        }

        public int EndIndex
        {
            get { return _EndIndex; }
            set { _EndIndex = value; }
        }

        public bool Heading
        {
            get { return ParagraphTypes.IsHeader(ParagraphType); }
        }
    }
}
