/*
 * Runs the shared hyphenation checks on compounds joined by en dashes, comparing them with the
 * same words separated by spaces.
 */
using TorvoTor.PerfectIt.Core.Document;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.Hyphenation
{
	public class EnDashSpaces : HyphenationBase
	{
		public EnDashSpaces()
			: base(TestTypes.EnDashSpaces)
		{

		}
	}
}
