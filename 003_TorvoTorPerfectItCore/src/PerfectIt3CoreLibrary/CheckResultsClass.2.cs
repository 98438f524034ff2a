using System;
using System.Collections.Generic;
using System.Net;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core
{
    public static partial class Results
    {
        /// <summary>
        /// The results of a test as HTML for the summary of errors: the test's name, then one line per group
        /// found (its summary, HTML as the test writes it, then how often the forms were found, in brackets; a summary
        /// ending in an open bracket gets only the count and the closing bracket). A run over several files names the document;
        /// MultipleFileWithDetails also lists the paragraphs of each group.
        /// </summary>
        public static string DisplayResults(ILoggerService logger, Test oTest, Configuration.TestRunTypes testRunType, bool Solriza, string docPath)
        {
            List<ITextResult> results;
            try
            {
                results = oTest.TransformToTextResultCollection();
            }
            catch (Exception ex)
            {
                logger?.LogError("Results of test " + oTest.TestNumber + " could not be read: " + ex.Message);
                return string.Empty;
            }

            string strHtml = "<p><b>" + WebUtility.HtmlEncode(oTest.TestType.DisplayName) + "</b>";
            if (testRunType != Configuration.TestRunTypes.SingleFile && !string.IsNullOrEmpty(docPath))
                strHtml += " (" + WebUtility.HtmlEncode(docPath) + ")";
            strHtml += "</p>";

            if (results.Count == 0)
                return strHtml + "<p>No locations found.</p>";

            strHtml += "<ul>";
            foreach (ITextResult result in results)
            {
                string strSummary = result is TextResult textResult && !string.IsNullOrEmpty(textResult.ResultSummary)
                    ? textResult.ResultSummary
                    : WebUtility.HtmlEncode(result.MainTextFound ?? string.Empty);
                strHtml += "<li>" + strSummary + (strSummary.EndsWith("(") ? string.Empty : " (") + result.MainLocationsCount;
                if (result.ReverseLocationsCount > 0) strHtml += " / " + result.ReverseLocationsCount;
                strHtml += ")";
                if (testRunType == Configuration.TestRunTypes.MultipleFileWithDetails && result.ParagraphNumbers.Count > 0)
                    strHtml += " paragraphs " + string.Join(", ", result.ParagraphNumbers);
                strHtml += "</li>";
            }

            return strHtml + "</ul>";
        }
    }
}
