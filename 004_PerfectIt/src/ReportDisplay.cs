using System;
using System.Drawing;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace IxvoTro
{
    // the report window: shows a report (HTML, or plain text such as the compiled comments) under a title
    public class ReportDisplay : Form
    {
        // the tags the reports are written with: a report holding one of them is HTML, other text is plain (the comments
        // report is plain text always: it holds the document's own comments)
        private static readonly Regex ReportTag = new Regex(@"<\s*/?\s*(p|br|h[1-6]|b|i|u|em|strong|div|span|table|tr|td|th|ul|ol|li|a|hr|font)(\s[^>]*)?/?>", RegexOptions.IgnoreCase);

        private readonly Control view;

        public ReportDisplay(string report, string header)
        {
            Html = BuildHtml(report, header);

            Text = header ?? string.Empty;
            Size = new Size(Utils.ScaleInt(640), Utils.ScaleInt(520));
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(4) };
            Button closeButton = new Button { Text = "Close", AutoSize = true };
            closeButton.Click += (s, e) => Close();
            buttons.Controls.Add(closeButton);
            CancelButton = closeButton;

            view = CreateView(Html);
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
            Controls.Add(buttons);
        }

        // the whole page that is shown
        public string Html { get; }

        /// <summary>
        /// Builds the report page: an HTML report is placed in the body as it is (a whole page is kept whole),
        /// plain text (and the comments report) is encoded and its line breaks kept; the header is the page's title and first heading.
        /// </summary>
        public static string BuildHtml(string report, string header)
        {
            report = report ?? string.Empty;
            if (Regex.IsMatch(report, @"^\s*(<!DOCTYPE|<html)", RegexOptions.IgnoreCase))
                return report;

            string body = header != ReportHeaders.rhCommentsExtractor && ReportTag.IsMatch(report)
                ? report
                : WebUtility.HtmlEncode(report).Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "<br />\n");
            string title = WebUtility.HtmlEncode(header ?? string.Empty);

            StringBuilder page = new StringBuilder();
            page.Append("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\" />\n<title>").Append(title).Append("</title>\n");
            page.Append("<style>body { font-family: Segoe UI, Arial, sans-serif; font-size: 10pt; } h1 { font-size: 14pt; }</style>\n");
            page.Append("</head>\n<body>\n<h1>").Append(title).Append("</h1>\n");
            page.Append(body);
            page.Append("\n</body>\n</html>\n");
            return page.ToString();
        }

        // a web browser where one works; Mono's needs a browser engine that is not there, so it gets the page's text
        private static Control CreateView(string html)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                WebBrowser browser = new WebBrowser { AllowWebBrowserDrop = false, IsWebBrowserContextMenuEnabled = true };
                browser.DocumentText = html;
                return browser;
            }
            return new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                BackColor = SystemColors.Window,
                Text = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(Regex.Replace(html.Replace("\n", string.Empty), @"<(head|style)[^>]*>.*?</\1>", string.Empty),
                    @"<br\s*/?>|</(p|h\d|li|tr|div)>", Environment.NewLine, RegexOptions.IgnoreCase), "<[^>]*>", string.Empty)).Trim()
            };
        }
    }
}
