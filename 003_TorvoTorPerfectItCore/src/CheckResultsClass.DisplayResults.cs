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
                if (oTest.TestNumber < 44 || oTest.TestNumber > 49)
                    results = oTest.TransformToTextResultCollection();
                else
                {
                    // the pane hands the lists and tables one row a list or column (Ranges.GetRangeArrays), not the engine's rows, one a
                    // paragraph, that the reader above takes: a row's text is its first item flagged, [i, 0] the items flagged, [i, 1] the others
                    results = new List<ITextResult>();
                    for (int i = 0; i < (oTest.arrResultsCount?.GetLength(0) ?? 0); i++)
                        if (oTest.arrResultsCount[i, 0] > 0)
                            results.Add(new TextResult { MainTextFound = oTest.arrResultsString[i, 0]?.TrimEnd('\r', '\a'), MainLocationsCount = oTest.arrResultsCount[i, 0], ReverseLocationsCount = oTest.arrResultsCount[i, 1] });
                }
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
