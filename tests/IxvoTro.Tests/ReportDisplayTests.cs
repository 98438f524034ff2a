using IxvoTro;
using Xunit;

// the report window's page, built from what the jobs hand it (summary of errors, log, comments, abbreviations)
public class ReportDisplayTests
{
    [Fact]
    public void PlainTextReportIsEncodedWithItsLineBreaksAndTitled()
    {
        string html = ReportDisplay.BuildHtml("1: Check <this> & that\nAuthor: Ann;\r\n2: Next", ReportHeaders.rhCommentsExtractor);

        Assert.Contains("<title>Comments in this document</title>", html);
        Assert.Contains("<h1>Comments in this document</h1>", html);
        Assert.Contains("1: Check &lt;this&gt; &amp; that<br />\nAuthor: Ann;<br />\n2: Next", html);
    }

    [Theory]
    [InlineData("<h3>PERFECTIT SUMMARY</h3><p>Possible <b>hyphenation</b> locations: 3</p>")]
    [InlineData("<div class=\"toc\" style=\"display: none\">x</div>")]
    public void HtmlReportGoesIntoTheBodyUnchanged(string report)
    {
        string html = ReportDisplay.BuildHtml(report, ReportHeaders.rhLog);

        Assert.Contains("<body>\n<h1>Log summary</h1>\n" + report + "\n</body>", html);
    }

    [Fact]
    public void WholePageIsKeptAsItIs()
    {
        const string page = "<html><body><p>done</p></body></html>";

        Assert.Equal(page, ReportDisplay.BuildHtml(page, "Summary of Errors"));
    }
}
