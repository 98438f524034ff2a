/*
 * Defines a test that reuses the Caps logic unchanged, passing TestTypes.CapWithinANoList to its
 * base constructor and adding no members of its own.
 */
using TorvoTor.PerfectIt.Core.PerfectItTests;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Gather;
using TorvoTor.PerfectIt.Core.PerfectItTests.BulletsAndLists;
using TorvoTor.PerfectIt.Core.PerfectItTests.StartsSentences;
using TorvoTor.PerfectIt.Core.Wrappers;
using TorvoTor.PerfectIt.Core.ExecutionHelpers;
using TorvoTor.PerfectIt.Core.StringSupplier;
using NetSpell.SpellChecker;
using NetSpell.SpellChecker.Dictionary;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.BulletsAndLists
{
    public class CapWithinANoList : Caps
    {
        public CapWithinANoList()
            : base(TorvoTor.PerfectIt.Core.Configuration.TestTypes.CapWithinANoList)
        {

        }
    }
}
