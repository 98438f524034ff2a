/*
 * Cleanup check built on UnimplimentedTest, whose result summary is simply the main text found.
 */
namespace TorvoTor.PerfectIt.Core.PerfectItTests {
	public class Cleanup : UnimplimentedTest {
		public Cleanup() : base(Configuration.TestTypes.Cleanup) { }
		public override string GetResultSummaryString(TorvoTor.PerfectIt.Core.Wrappers.ITextResult textResult) => textResult.MainTextFound;
	}
}
