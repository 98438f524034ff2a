using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Helpers;
using TorvoTor.PerfectIt.Core.Wrappers;
using IxvoTro.MultiDoc.Results;
using Test = TorvoTor.PerfectIt.Core.Test;

namespace IxvoTro.MultiDoc
{
    // collects the results of one document of a MultiDoc run and saves them
    public interface IMultiDocWriter
    {
        IMultiDocWriter Clear();
        IMultiDocWriter AddGatherResults(GatherInfo gatherData);
        IMultiDocWriter AddPreferences(DefinitionPreferences preferences);
        IMultiDocWriter AddServerTestResult(Test testResult);
        IMultiDocWriter AddClientTestResult(TestTypes testType, DefinitionTestResult testResult);
        IMultiDocWriter AddFixResult(TestTypes testType, int issue, LocationTypes locationType, DefinitionFixResultItem fixResult);
        IMultiDocWriter AddError(string error);
        IMultiDocWriter SaveError(string document, string style, string product, string path);
        IMultiDocWriter Save(string document, string style, string product, string path);
    }
}
