/*
 * Runs the shared hyphenation checks on hyphen-joined compounds against the same words with
 * spaces. A result is marked bespoke when the old count array's column 2 is non-zero, which is the
 * column GetInitialList sets for style sheet rows.
 */
using TorvoTor.PerfectIt.Core.Document;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Hyphenation
{
	public class HyphenationSpaces : HyphenationBase
	{
		public HyphenationSpaces()
			: base(TestTypes.HyphenationSpaces)
		{

		}

		public override bool ShouldGenerateStyleSettings { get { return true; } }

        public override TextResult WrapOldResult(TextResult newResult, Test oldResult, int oldArrayIndex)
        {
            base.WrapOldResult(newResult, oldResult, oldArrayIndex);

            newResult.Bespoke = oldResult.arrResultsCount[oldArrayIndex, 2] != 0;

            return newResult;
        }

	}
}
