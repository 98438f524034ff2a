/*
 * Passes every writer call on to a set of IMultiDocWriter instances, so one stream of results can
 * be written by several writers. Each method calls the same method on each registered writer, in
 * the order they were added, with the same arguments, and returns the collection for chaining. If
 * a writer throws, the writers after it are skipped for that step.
 */
using System.Collections.Generic;
using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;
using IxvoTro.MultiDoc.Results;
using Test = TorvoTor.PerfectIt.Core.Test;

namespace IxvoTro.MultiDoc
{
    public class MultiDocWriterCollection
    {
        private readonly List<IMultiDocWriter> _writers = new List<IMultiDocWriter>();

        public MultiDocWriterCollection()
        {
        }

        public MultiDocWriterCollection Add(IMultiDocWriter writer)
        {
            // Contains uses the writer's equality, so adding the same writer twice keeps one entry
            // and that writer gets each call only once.
            if (!_writers.Contains(writer))
            {
                _writers.Add(writer);
            }

            return this;
        }

        public MultiDocWriterCollection Remove(IMultiDocWriter writer)
        {
            // Removing a writer that is not registered does nothing.
            _writers.Remove(writer);
            return this;
        }

        /// <summary>
        /// This clears what each writer has gathered, not the list of writers, which stay
        /// registered for the next document.
        /// </summary>
        public MultiDocWriterCollection Clear()
        {
            foreach (var writer in _writers)
            {
                writer.Clear();
            }

            return this;
        }

        public MultiDocWriterCollection AddGatherResults(GatherInfo gatherData)
        {
            foreach (var writer in _writers)
            {
                writer.AddGatherResults(gatherData);
            }

            return this;
        }

        public MultiDocWriterCollection AddPreferences(DefinitionPreferences preferences)
        {
            foreach (var writer in _writers)
            {
                writer.AddPreferences(preferences);
            }

            return this;
        }

        public MultiDocWriterCollection AddServerTestResult(Test testResults)
        {
            foreach (var writer in _writers)
            {
                writer.AddServerTestResult(testResults);
            }

            return this;
        }

        public MultiDocWriterCollection AddClientTestResult(TestTypes testType, DefinitionTestResult testResult)
        {
            foreach (var writer in _writers)
            {
                writer.AddClientTestResult(testType, testResult);
            }

            return this;
        }

        /// <summary>
        /// Every writer receives the same fixResult object.
        /// </summary>
        public MultiDocWriterCollection AddFixResult(TestTypes testType, int issue, LocationTypes locationType, DefinitionFixResultItem fixResult)
        {
            foreach (var writer in _writers)
            {
                writer.AddFixResult(testType, issue, locationType, fixResult);
            }

            return this;
        }

        public MultiDocWriterCollection AddError(string error)
        {
            foreach (var writer in _writers)
            {
                writer.AddError(error);
            }

            return this;
        }

        /// <summary>
        /// Every writer gets the same four values. MultiDocJsonWriter, for example, turns them into
        /// document_style_product.json inside path.
        /// </summary>
        public MultiDocWriterCollection Save(string document, string style, string product, string path)
        {
            foreach (var writer in _writers)
            {
                writer.Save(document, style, product, path);
            }

            return this;
        }

        public MultiDocWriterCollection SaveError(string document, string style, string product, string path)
        {
            foreach (var writer in _writers)
            {
                writer.SaveError(document, style, product, path);
            }

            return this;
        }
    }
}
