using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IxvoTro;
using Xunit;

namespace IxvoTro.TaskPane.Tests
{
    // Summary of Errors from the pane's File menu, and the end screen's further tasks, in the trial (continued at its nag screen).
    public class PaneSummaryTests : IDisposable
    {
        private const string Text = "Health report\r\nThe World Health Organization (WHO) met in Geneva.\r\n" +
            "The organization agreed on the plan of the WHO staff. The e-mail and the email had colour and color. The commitee met.\r\n";

        public PaneSummaryTests() => Dispose();

        public void Dispose() => InWord.ForgetLicensing();

        private static T Find<T>(Control pane, string name) where T : Control =>
            pane.Controls.Find(name, true).OfType<T>().First(c => c.Visible);

        private static void Choose(PerfectItTaskPane pane, params int[] tests)
        {
            for (int i = 0; i < pane.arrTestsSelected.Length; i++) pane.arrTestsSelected[i] = tests.Contains(i);
        }

        private static void Click(ToolStripItem item)
        {
            item.PerformClick();
            Application.DoEvents();
        }

        private static void Click(PerfectItTaskPane pane, string button) => Click(pane, Find<Button>(pane, button));

        private static void Click(PerfectItTaskPane pane, Button button)
        {
            button.PerformClick();
            Application.DoEvents();
        }

        private static ReportDisplay Summary(PerfectItTaskPane pane)
        {
            Click(((ToolStripMenuItem)pane.MainMenuStrip.Items[0]).DropDownItems["exportMenuItem"]);
            return Application.OpenForms.OfType<ReportDisplay>().Last(f => f.Visible);
        }

        [Fact]
        public void SummaryFirstInANewPane_ShowsItsReport()
        {
            InWord.Run(Text, InWord.ContinueTrial, (document, pane) =>
            {
                Choose(pane, 6);
                Assert.Contains("Confused words", Summary(pane).Html);
                Assert.True(pane.Enabled);
            });
        }

        // after a summary during a run the pane shows the check and place it showed, and the run goes on as without it:
        // the summary's checks leave the run's state (its 9 pairs colour / color, which 6 would then skip) and its log
        [Fact]
        public void SummaryDuringARun_ThenNext_GoesOn()
        {
            InWord.Run(Text, InWord.ContinueTrial, (document, pane) =>
            {
                Choose(pane, 2, 6, 9);
                Click(pane, "btnStart");
                string[] places = InWord.Places(pane);
                int start = document.Application.Selection.Start;
                Summary(pane).Close();
                Assert.Equal(2, pane.FunctionChooser);
                Assert.Equal("Hyphenated and closed words", Find<Label>(pane, "TitleLabel").Text);
                Assert.Equal(places, InWord.Places(pane));
                Assert.Equal(start, document.Application.Selection.Start);
                Click(pane, "NextButton");
                Assert.Equal(6, pane.FunctionChooser);
                Click(pane, "NextButton");
                Click(pane, "NextButton");
                // at the end the log lists each check once, with its results
                ReportDisplay log = Summary(pane);
                Assert.Equal(ReportHeaders.rhLog, log.Text);
                Assert.Equal(new[] { "Hyphenated and closed words", "Confused words", "Spelling variations" },
                    Regex.Matches(log.Html, "<p><b>([^<]+)</b></p><ul><li>(?!No locations)").Cast<Match>().Select(m => m.Groups[1].Value));
            });
        }

        // a check's summary line is its summary as the check wrote it: HTML, the words in bold (Mono's text view shows
        // them without tags), and the common typo's bracket left open for the count
        [Fact]
        public void Summary_ShowsEachChecksSummaryAsWritten() => InWord.Run(Text, InWord.ContinueTrial, (document, pane) =>
        {
            Choose(pane, 9, 16);
            Click(pane, "btnStart");
            ReportDisplay report = Summary(pane);
            Assert.Contains("'color' and 'colour' have both been found.", report.Controls.OfType<TextBox>().Single().Text);
            Assert.Contains("'<b>color</b>' and '<b>colour</b>' have both been found.", report.Html);
            Assert.Contains("commitee → committee (1)</li>", report.Html);
        });

        // the end screen of a second run in the same pane (File > Start again, Start checking) lists the further tasks once, under their caption
        [Fact]
        public void EndScreenTasks_RunWhatTheirCaptionsSay()
        {
            InWord.Run(Text, InWord.ContinueTrial, (document, pane) =>
            {
                Choose(pane, 2);
                Click(pane, "btnStart");
                Click(pane, "NextButton");
                Click(((ToolStripMenuItem)pane.MainMenuStrip.Items[0]).DropDownItems["startMenuItem"]);
                Click(pane, "btnStart");
                Click(pane, "NextButton");
                ListBox tasks = Find<ListBox>(pane, "FirstListBox");
                Assert.Equal("Further tasks", Find<Label>(pane, "HeaderLabel").Text);
                Assert.Equal(11, tasks.Items.Count);
                tasks.SelectedIndex = 5;
                Assert.Equal("Summary of errors", tasks.Items[5].ToString().Trim());
                Click(pane, "FirstHiddenButton");
                ReportDisplay report = Application.OpenForms.OfType<ReportDisplay>().Last(f => f.Visible);
                Assert.Equal(ReportHeaders.rhLog, report.Text);
                Assert.Contains("e-mail", report.Html);
                // the log is the second run's: its check is listed once
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(report.Html, "<b>Hyphenated and closed words</b></p>"));
                // the menu's Summary of Errors after the end runs the same task
                Assert.Equal(ReportHeaders.rhLog, Summary(pane).Text);
            });
        }

        [Fact]
        public void EndScreen_NextByKeyboard_StaysOnTheEndScreen()
        {
            InWord.Run(Text, InWord.ContinueTrial, (document, pane) =>
            {
                InWord.StartCheck(pane, 2);
                Click(pane, "NextButton");
                // keyboard mode (F6), then N (Next) twice at the end screen
                foreach (Keys key in new[] { Keys.F6, Keys.N, Keys.N }) AddinModule.CurrentInstance.HostKeyDown((int)key, false, false);
                Application.DoEvents();
                Assert.Equal(57, pane.FunctionChooser);
                Assert.True(Find<Button>(pane, "FirstHiddenButton").Visible);
            });
        }
    }
}
