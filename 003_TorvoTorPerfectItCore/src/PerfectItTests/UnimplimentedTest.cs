using TorvoTor.PerfectIt.Core.Configuration;

namespace TorvoTor.PerfectIt.Core.PerfectItTests
{
    /// <summary>
    /// A test with no behaviour of its own beyond PerfectItTest's: it keeps the test type for the tests that
    /// have no class.
    /// </summary>
    public class UnimplimentedTest : PerfectItTest
    {
        public UnimplimentedTest(TestTypes testType)
            : base(testType)
        {
        }
    }
}
