/*
 * Records an error group's id, match count and bespoke flag, plus a first paragraph id whose
 * setter keeps lower values over higher ones.
 */
namespace TorvoTor.PerfectIt.Core.Entities
{
    /// <summary>
    /// Groups errors together
    /// </summary>
    public class ErrorGrouping
    { 
        public int GroupId { get; set; }
        public int MatchCount { get; set; }
        public bool Bespoke { get; set; }

        public int FirstParagraphId
        {
            get { return _firstParagraphId; }
            set
            {
                // A negative stored value accepts anything; otherwise only smaller values replace
                // it, so setting 7, 3, then 5 leaves 3.
                if (_firstParagraphId < 0 || value < _firstParagraphId)
                {
                    _firstParagraphId = value;
                }
            }
        }

        private int _firstParagraphId = -1;
    }
}
