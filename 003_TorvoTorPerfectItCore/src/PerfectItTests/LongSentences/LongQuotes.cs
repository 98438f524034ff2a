/*
 * A LongSentencesBase set to TestTypes.LongQuotes, with nothing else added.
 */
using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.LongSentences
{
    public class LongQuotes : LongSentencesBase
    {
        public LongQuotes()
            : base(TestTypes.LongQuotes)
        {

        }
    }
}
