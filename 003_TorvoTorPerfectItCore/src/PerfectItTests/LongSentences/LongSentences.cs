/*
 * A LongSentencesBase set to TestTypes.LongSentences, with nothing else added.
 */
using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.LongSentences
{
    public class LongSentences : LongSentencesBase
    {
        public LongSentences()
            : base(TestTypes.LongSentences)
        {

        }
    }
}
