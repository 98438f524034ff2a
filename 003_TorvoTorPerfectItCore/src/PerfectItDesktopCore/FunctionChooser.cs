using System.Linq;
using System.Diagnostics;
using TorvoTor.PerfectIt.Core.PerfectItTests;
using TorvoTor.PerfectIt.Core.Configuration;
namespace TorvoTor.PerfectIt.Core
{
#pragma warning disable 1591
    ///<summary>
    ///Class that makes it easier for Perfect It to get a function back from the classes
    ///</summary>
    public class FunctionChooser
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PerfectItTest _currentTest;
        public PerfectItTest CurrentTest { get { return _currentTest; } }

        public static implicit operator FunctionChooser(int value)
        {
            FunctionChooser fc = new FunctionChooser();
            fc._currentTest = ((TestTypes)value).GetPerfectItTest();
            return fc;
        }

        public static implicit operator int(FunctionChooser value)
        {
            return value.CurrentTest?.TestType.Id ?? TestTypes.None.Id;
        }
    }



#pragma warning restore 1591
}
