/*
 * Collects one document's results in memory and writes them to disk as JSON. The Add methods fill
 * a single Definition with gather data, preferences, server and client test results and fix
 * results, while error lines go into a separate list. Save serializes the Definition and SaveError
 * writes the error lines, each to its own file. Neither save resets anything, so Clear must run
 * between documents or the next document's results are added to the previous ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Helpers;
using TorvoTor.PerfectIt.Core.Wrappers;
using IxvoTro.MultiDoc.Results;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Test = TorvoTor.PerfectIt.Core.Test;

namespace IxvoTro.MultiDoc
{
    public class MultiDocJsonWriter : IMultiDocWriter
    {
        private Definition _definition = new Definition();
        private readonly List<string> _errorResult = new List<string>();

        public MultiDocJsonWriter()
        {
        }

        public IMultiDocWriter Clear()
        {
            _definition = new Definition();
            _errorResult.Clear();
            return this;
        }

        public IMultiDocWriter AddGatherResults(GatherInfo gatherData)
        {
            // Each call replaces the earlier gather data, so only the last one added reaches the
            // JSON.
            _definition.GatherData = gatherData.TransformToDraftData();
            return this;
        }

        public IMultiDocWriter AddPreferences(DefinitionPreferences preferences)
        {
            _definition.Preferences = preferences;
            return this;
        }

        public IMultiDocWriter AddServerTestResult(Test testResult)
        {
            // If no container comes back for this test type, the result is dropped silently and
            // the writer is still returned for chaining.
            var testContainer = _definition.ServerTestResults.GetTestTestResults(testResult.TestType);
            if (testContainer == null)
            {
                return this;
            }

            var results = testResult.TransformToTextResultCollection();
            // Each text result becomes one DefinitionTestResult and is appended after the ones
            // already stored for that type.
            testContainer.AddRange(results.Select(r => DefinitionTestResult.FromTextResult(r)));
            return this;
        }

        public IMultiDocWriter AddClientTestResult(TestTypes testType, DefinitionTestResult testResult)
        {
            var testContainer = _definition.ClientTestResults.GetTestTestResults(testType);
            if (testContainer == null)
            {
                return this;
            }

            testContainer.Add(testResult);
            return this;
        }

        public IMultiDocWriter AddFixResult(TestTypes testType, int issue, LocationTypes locationType, DefinitionFixResultItem fixResult)
        {
            var testContainer = _definition.FixResults.GetTestFixResults(testType);
            if (testContainer == null)
            {
                return this;
            }

            while (testContainer.Count <= issue) // ensure there is always a container in position [issue]
            {
                // For example, an empty container and issue 2 gets new entries at 0, 1 and 2, so
                // the indexing below finds a slot. Issue must be zero or more.
                testContainer.Add(new DefinitionFixResult());
            }

            // A location type other than these four adds nothing, but the padding above has
            // already happened.
            if (locationType == LocationTypes.Main)
            {
                testContainer[issue].MainLocations.Add(fixResult);
            }
            else if (locationType == LocationTypes.Reverse)
            {
                testContainer[issue].ReverseLocations.Add(fixResult);
            }
            else if (locationType == LocationTypes.ExtraMain)
            {
                testContainer[issue].ExtraMainLocations.Add(fixResult);
            }
            else if (locationType == LocationTypes.ExtraReverse)
            {
                testContainer[issue].ExtraReverseLocations.Add(fixResult);
            }

            return this;
        }

        public IMultiDocWriter AddError(string error)
        {
            _errorResult.Add(error);
            return this;
        }

        public IMultiDocWriter SaveError(string document, string style, string product, string path)
        {
            // The path is put in front with no separator added, so it must end in one. For
            // example, path "out/", document "doc", style "st" and product "pr" give
            // "out/doc_st_pr.error.txt". A file with that name is overwritten.
            using (var file = new StreamWriter($"{path}{document}_{style}_{product}.error.txt"))
            {
                foreach (var error in _errorResult)
                {
                    file.WriteLine(error);
                }

                file.Close();
            }

            return this;
        }

        public IMultiDocWriter Save(string document, string style, string product, string path)
        {
            // Document is set only here, so it holds the name passed to the latest Save.
            _definition.Document = document;

            // IgnoreProperty is called for BareDraftData's UserGUID before SerializeObject uses
            // the resolver, so the setting is in place when it runs.
            var contractResolver = new CamelCasePropertyNamesAndCustomIgnoreContractResolver();
            contractResolver.IgnoreProperty(typeof(BareDraftData), "UserGUID");
            var json = JsonConvert.SerializeObject(_definition, Formatting.Indented, new JsonSerializerSettings
            {
                ContractResolver = contractResolver
            });

            using (var file = new StreamWriter($"{path}{document}_{style}_{product}.json"))
            {
                file.WriteLine(json);
                file.Close();
            }

            return this;
        }
    }
}
