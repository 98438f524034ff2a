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

        // a comment that holds a tag is still the document's text
        html = ReportDisplay.BuildHtml("\n\n1: Make it <b>bold</b>\nAuthor: Ann;\n", ReportHeaders.rhCommentsExtractor);
        Assert.Contains("1: Make it &lt;b&gt;bold&lt;/b&gt;<br />\nAuthor: Ann;", html);
    }
}
