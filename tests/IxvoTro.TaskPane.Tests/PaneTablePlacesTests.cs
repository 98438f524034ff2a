using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace IxvoTro.TaskPane.Tests
{
    // Checks of numbers, lists and tables run alone from the pane on a .docx: the places they flagged are listed, without the error dialog.
    public class PaneTablePlacesTests : IDisposable
    {
        public PaneTablePlacesTests() => Dispose();

        public void Dispose() => InWord.ForgetLicensing();

        // one paragraph a line: "* " a bullet, "| a | b |" a row of a table drawn without borders
        private static string Docx(string lines)
        {
            string docx = Path.Combine(Path.GetTempPath(), "PaneTablePlaces" + Guid.NewGuid().ToString("N") + ".docx");
            Func<string, W.Paragraph> para = s => new W.Paragraph(new W.Run(new W.Text(s.StartsWith("* ") ? s.Substring(2) : s)));
            var body = new W.Body();
            foreach (string line in lines.Split('\n'))
            {
                if (line.StartsWith("|"))
                {
                    var table = body.LastChild as W.Table ?? body.AppendChild(new W.Table(new W.TableProperties(new W.TableBorders(
                        new W.TopBorder { Val = W.BorderValues.None }, new W.BottomBorder { Val = W.BorderValues.None }))));
                    table.AppendChild(new W.TableRow(line.Trim('|').Split('|').Select(c => new W.TableCell(para(c.Trim())))));
                    continue;
                }
                W.Paragraph p = body.AppendChild(para(line));
                if (line.StartsWith("* ")) p.PrependChild(new W.ParagraphProperties(new W.NumberingProperties(new W.NumberingLevelReference { Val = 0 }, new W.NumberingId { Val = 1 })));
            }
            using (var package = WordprocessingDocument.Create(docx, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                package.AddMainDocumentPart().Document = new W.Document(body);
            return docx;
        }

        // 13: the row says which way its form goes (Fix's option texts); 49: a cell of a table without borders is looked at; 50: the
        // titles of tables past the first are seen, and each flagged title is placed on its paragraph; 52: tables without a title, where
        // another has one, are flagged (a title's word "Table" is not a word of body text), and only they are listed
        [Theory]
        [InlineData(13, "There were 5 cats and five dogs in the yard.\nLater 12 birds and twelve bees arrived.", "5")]
        [InlineData(49, "The results of the long study are shown in the table below for each of the fruits we grew.\nTable 1: Results\n| Fruit | Note |\n"
            + "| Apples | They were ripe and sweet |\n| Pears | They Were Hard And Green |\n| Plums | They were soft and juicy |\nThe end of the document is here.", "They Were Hard And Green")]
        [InlineData(50, "The results are shown in the tables below for each of the fruits we grew this year.\nTable 1: Results\n| Fruit | Weight |\n| Apples | 10 |\n"
            + "| Pears | 20 |\nThe costs follow in the next table, which lists each cost in turn for the year.\nExhibit 2: Costs\n| Item | Cost |\n| Seeds | 5 |\n"
            + "| Water | 7 |\nThe end of the document is here and it has enough words to count.", "Table 1: Results")]
        [InlineData(52, "The results are shown in the tables below for each of the fruits we grew this year.\nTable 1: Results\n| Fruit | Weight |\n| Apples | 10 |\n"
            + "| Pears | 20 |\nThe costs follow in the next table, which lists each cost in turn for the year.\n| Item | Cost |\n| Seeds | 5 |\n| Water | 7 |\n"
            + "The staff are listed in the next table with their roles for the whole year.\n| Name | Role |\n| Ann | Grower |\n| Bob | Picker |\n"
            + "The end of the document is here and it has enough words to count.", "Item")]
        public void CheckRunAlone_ListsThePlacesItFlagged(int check, string lines, string place)
        {
            string docx = Docx(lines);
            try
            {
                InWord.Run("A document.\r\n", InWord.ContinueTrial, (document, pane) =>
                {
                    pane.docTesting = document.Application.Documents.Open(docx);
                    InWord.StartCheck(pane, check);
                    Assert.Equal(check, pane.FunctionChooser);
                    Assert.Equal(place, InWord.Places(pane).First());
                });
            }
            finally { File.Delete(docx); }
        }

        private const string Fruits = "The fruits are listed here:\n* Apples are red.\n* Pears are green\n* Plums are purple.\n* Cherries are dark\n* Figs are sweet.\nClosing paragraph here.";

        // 44, 46, 48, 49 (lists and tables): a row is one list or column, its places only the items flagged, each what its fix replaces (the
        // closing punctuation or last word, the first letter, the cell), and Fix gives the first the others' form (44: a full stop, or a
        // semicolon in place of a full stop, or a full stop in place of a semicolon, which its option names; an item's closing "and" or "or",
        // in any case, goes with its space and any mark before it, and under the lower option an item takes " and"); with the items agreeing
        // nothing is listed; 49: cells that begin in lower case are flagged
        [Theory]
        [InlineData(44, Fruits, "green|dark", "Pears are green.\r")]
        [InlineData(44, "The fruits are listed here:\n* Apples are red;\n* Pears are green.\n* Plums are purple;\n* Cherries are dark.\n* Figs are sweet;\n"
            + "* Limes are sour;\nClosing paragraph here.", ".|.", "Pears are green;\r")]
        [InlineData(44, "The fruits are listed here:\n* Apples are red.\n* Pears are green;\n* Plums are purple.\n* Figs are sweet.\nClosing paragraph here.", ";",
            "Pears are green.\r", "Full Stop", "<p><b>Punctuation of bulleted lists</b></p><ul><li>Pears are green; (1 / 2)</li></ul>")]
        [InlineData(46, "The fruits are listed here:\n* Apples are red\n* pears are green\n* Plums are purple\n* cherries are dark\n* Figs are sweet\nClosing paragraph here.",
            "pears|cherries", "Pears are green\r")]
        [InlineData(48, "The results of the long study are shown in the table below for each of the fruits we grew.\nTable 1: Results\n| Fruit | Note |\n"
            + "| Apples | They were ripe and sweet. |\n| Pears | They were hard and green |\n| Plums | They were soft and juicy |\n| Figs | They were small and dark. |\n"
            + "| Limes | They were sour and green. |\nThe end of the document is here and it has enough words to count.", "green|juicy", "They were hard and green.\r")]
        [InlineData(49, "The results of the long study are shown in the table below for each of the fruits we grew.\nTable 1: Results\n| Fruit | Note |\n"
            + "| Apples | They were ripe and sweet |\n| pears | they were hard and green |\n| Plums | They were soft and juicy |\n| Figs | They were small and dark |\n"
            + "The end of the document is here.", "pears|they were hard and green", "Pears\r")]
        [InlineData(44, "The fruits are listed here:\n* Apples are red.\n* Pears are green.\n* Plums are purple.\nClosing paragraph here.", null, null)]
        [InlineData(44, "The fruits are listed here:\n* Apples are red.\n* Pears are green and\n* Plums are purple.\n* Figs are sweet.\nClosing paragraph here.", "green and",
            "Pears are green.\r")]
        [InlineData(44, "The fruits are listed here:\n* Apples are red;\n* Pears are green; and\n* Plums are purple;\n* Limes are sour; and\n* Figs are sweet.\n"
            + "Closing paragraph here.", "; and", "Pears are green;\r")]
        [InlineData(44, "The fruits are listed here:\n* Apples are red.\n* Pears are green and\n* Plums are purple.\n* Figs are sweet.\nClosing paragraph here.", "green and",
            "Apples are red and\r", null, null, true)]
        [InlineData(44, "The fruits are listed here:\n* Apples are red.\n* Pears are green; AND\n* Plums are purple.\n* Limes are sour,or\n* Figs are sweet.\n"
            + "Closing paragraph here.", "; AND|,or", "Pears are green.\r")]
        public void ListOrTableCheck_ListsTheItemsItFlagged_AndFixGivesThemTheOthersForm(int check, string lines, string places, string fixedText, string option = null,
            string logLine = null, bool lower = false)
        {
            string docx = Docx(lines);
            try
            {
                InWord.Run("A document.\r\n", InWord.ContinueTrial, (document, pane) =>
                {
                    pane.docTesting = document.Application.Documents.Open(docx);
                    InWord.StartCheck(pane, check);
                    if (places == null)
                    {
                        Assert.NotEqual(check, pane.FunctionChooser);
                        return;
                    }
                    Assert.Equal(places, string.Join("|", InWord.Places(pane)));
                    if (option != null) Assert.Equal(option, pane.Controls.Find("lblIssue", true).OfType<Label>().First(c => c.Visible).Text);
                    if (lower) pane.Controls.Find("rbChangeHyphens", true).OfType<RadioButton>().First().PerformClick();
                    pane.Controls.Find(lower ? "FifthListBox" : "FourthListBox", true).OfType<ListBox>().First(c => c.Visible).SelectedIndex = 0;
                    pane.Controls.Find("FirstButton", true).OfType<Button>().First().PerformClick();
                    Application.DoEvents();
                    Assert.Contains(fixedText, pane.docTesting.Content.Text);
                    if (logLine == null) return;
                    // the log (File > Summary of Errors at the end) has the check's line, as the other checks have one
                    pane.Controls.Find("NextButton", true).OfType<Button>().First().PerformClick();
                    ((ToolStripMenuItem)pane.MainMenuStrip.Items[0]).DropDownItems["exportMenuItem"].PerformClick();
                    Application.DoEvents();
                    Assert.Contains(logLine, Application.OpenForms.OfType<ReportDisplay>().Last(f => f.Visible).Html);
                });
            }
            finally { File.Delete(docx); }
        }
    }
}
