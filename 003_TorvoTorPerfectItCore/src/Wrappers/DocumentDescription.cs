/*
 * Implements IDocumentDescription as a plain carrier: an Id plus two arrays, one of
 * ParagraphTypes.ExpectedType values and one of first-word strings. The properties store and
 * return the array references themselves, so an element changed through either side is seen by the
 * other. Both arrays stay null until assigned.
 */
using System.Diagnostics;

namespace TorvoTor.PerfectIt.Core.Wrappers
{
    public class DocumentDescription : IDocumentDescription
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ParagraphTypes.ExpectedType[] _ParagraphType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string[] _FirstWords;

        public DocumentDescription()
        {
        }

        public string Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        /// <summary>
        /// Nothing here requires this array to be as long as FirstWords, so readers pairing the two
        /// by index must check both lengths.
        /// </summary>
        public ParagraphTypes.ExpectedType[] ParagraphType
        {
            get
            {
                return _ParagraphType;
            }
            set
            {
                _ParagraphType = value;
            }
        }

        public string[] FirstWords
        {
            get
            {
                return _FirstWords;
            }
            set
            {
                _FirstWords = value;
            }
        }
    }
}
