using TorvoTor.PerfectIt.Core.Configuration;

namespace IxvoTro.MultiDoc.Results
{
    // the name of a test type: the results classes keep one list per test under this name
    public static class TestTypesNames
    {
        extension(TestTypes testType)
        {
            public string Name => testType.ToString();
        }
    }
}
