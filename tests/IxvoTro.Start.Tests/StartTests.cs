using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ObroVik.WD;
using WordHost;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace IxvoTro.Start.Tests
{
    public class StartTests
    {
        // a short report with places for the checks to find: "e-mail" beside "email", "organise" beside "organize",
        // "decision-making" beside "decision making", WHO used before and after it is defined
        private static readonly string[] Paragraphs =
        {
            "Report on the e-mail survey",
            "The World Health Organization (WHO) sent an email to every member state in 2019. The WHO asked each state to organise a review.",
            "Some states chose to organize the review themselves, while others asked the WHO for help. The e-mail explained the decision-making process.",
            "A second e-mail followed in March. The decision making process was described again, and the states were asked to reply by email.",
            "In the end, most states replied. The Organisation thanked them, and the organisation published the results."
        };

        private static string WriteDocument()
        {
            string path = Path.Combine(Path.GetTempPath(), "IxvoTro.Start.Tests-" + Guid.NewGuid().ToString("N") + ".docx");
            var word = new Word.Application();
            Word._Document doc = word.Documents.Add();
            doc.Content.InsertBefore(string.Join("\r", Paragraphs));
            doc.SaveAs(path);
            doc.Close();
            return path;
        }

        // Word's stand-in as WordHost.exe starts it: the add-in loaded by its ProgId from its assembly, then the
        // document opened in its window; the test is the user, on the window's thread
        private static void InWordHost(Action<Word.Application, Form> test)
        {
            Exception failure = null;
            string path = WriteDocument();
            var thread = new Thread(() =>
            {
                try
                {
                    var word = new Word.Application { Visible = true };
                    var host = new Host(word);
                    host.LoadAddin(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IxvoTro.dll"));
                    Assert.NotNull(host.Module);
                    word.Documents.Open(path);
                    Form window = Application.OpenForms.Cast<Form>().Single(f => f.Name == "OpusApp");
                    Pump(() => window.Visible);
                    try { test(word, window); }
                    finally
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                            form.Close();
                        Application.DoEvents();
                        // and the hidden ones go with the thread, as Windows destroys a thread's windows
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                            form.Dispose();
                    }
                }
                catch (Exception e) { failure = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            File.Delete(path);
            if (failure != null) throw new Exception(failure.ToString(), failure);
        }

        // lets the window run until the condition holds (a check runs in steps on the window's thread)
        private static void Pump(Func<bool> condition, int seconds = 60)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out waiting");
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        private static IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control c in All(child)) yield return c;
            }
        }

        // the user clicks the ribbon control with this caption
        private static void ClickRibbon(Form window, string caption)
        {
            var ribbon = (ToolStrip)window.Controls["Ribbon"];
            ToolStripItem item = ribbon.Items.Cast<ToolStripItem>().Single(i => i is ToolStripButton && i.Text == caption);
            Assert.True(item.Enabled && item.Visible, caption + " is not there to click");
            item.PerformClick();
            Application.DoEvents();
        }

        // the user clicks a command of the Add-Ins tab: a toolbar button, or "menu/item" for an item of a menu
        private static void ClickAddIns(Form window, string caption)
        {
            var addIns = (ToolStrip)window.Controls["AddIns"];
            string[] path = caption.Split('/');
            ToolStripItem item = path.Length == 1
                ? addIns.Items.Cast<ToolStripItem>().Single(i => i is ToolStripButton && i.Text == caption)
                : addIns.Items.OfType<ToolStripDropDownButton>().Single(i => i.Text == path[0]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == path[1]);
            Assert.True(item.Enabled, caption + " is not there to click");
            item.PerformClick();
            Application.DoEvents();
        }

        // the user clicks the button with this name in the pane
        private static void Click(Control pane, string name)
        {
            Button button = All(pane).OfType<Button>().Single(b => b.Name == name);
            Assert.True(button.Visible && button.Enabled, name + " is not there to click");
            button.PerformClick();
            Application.DoEvents();
        }

        // while a check runs in the trial, the user answers the trial's reminder with "Continue trial"
        private static IDisposable AnswerTheTrialReminder()
        {
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                Form nag = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "NagScreen" && f.Visible);
                if (nag != null) ((Button)nag.Controls.Find("btnContinue", true).Single()).PerformClick();
            };
            answer.Start();
            return answer;
        }

        // the name of the dialog that the click opens; the dialog is closed again as the user would
        private static string shown;

        private static string DialogOpenedBy(Action click)
        {
            string opened = null;
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            var watch = new System.Windows.Forms.Timer { Interval = 100 };
            watch.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible);
                if (dialog == null) return;
                watch.Stop();
                opened = dialog.GetType().Name;
                // what the dialog says, for a failure's message (an error dialog shows the log)
                shown = string.Join(Environment.NewLine, All(dialog).OfType<TextBoxBase>().Select(t => t.Text));
                dialog.Close();
            };
            watch.Start();
            try
            {
                click();
                Pump(() => opened != null, 20);
            }
            finally { watch.Dispose(); }
            return opened;
        }

        [Fact]
        public void StartPerfectIt_OpensThePaneBesideTheDocument_AndTheCheckGoesToTheFirstPlaceFound()
        {
            InWordHost((word, window) =>
            {
                Control document = All(window).Single(c => c.Name == "_WwF");
                int documentWidth = document.Width;

                ClickRibbon(window, "Start PerfectIt");

                OBDELIXWordTaskPane pane = All(window).OfType<OBDELIXWordTaskPane>().Single();
                Pump(() => pane.Visible);
                Assert.True(document.Width < documentWidth);
                Assert.Equal(document.Right, pane.Parent.Left);

                using (AnswerTheTrialReminder())
                {
                    Click(pane, "btnStart");
                    // the first place found: listed in the pane and selected in the document
                    Pump(() => All(pane).OfType<ListBox>().Any(l => l.Visible && l.Items.Count > 0)
                        && word.Selection.End > word.Selection.Start, 120);
                }

                string found = word.Selection.Text;
                Assert.Contains(found, string.Join("\r", Paragraphs));
            });
        }
    

        // Manage Style Sheets while the pane is closed and PerfectIt cannot start (its folder in the user's local data
        // cannot be made): the start's message shows once, and the command is not tried again and again
        [Fact]
        public void ManageStyleSheets_WhenPerfectItCannotStart_SaysSoOnce()
        {
            string blocker = Path.GetTempFileName();
            string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            InWordHost((word, window) =>
            {
                object module = window.GetType().GetField("module", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);
                int messages = 0;
                var answer = new System.Windows.Forms.Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    box.Close();
                    // a start tried again and again is stopped here, so that the test can end
                    if (++messages == 3)
                        typeof(AddinModule).GetField("IsBlockedFromStartingUp", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(module, true);
                };
                answer.Start();
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(blocker, "share"));
                try { ClickRibbon(window, "Manage Style Sheets"); }
                finally
                {
                    Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
                    answer.Dispose();
                }
                Assert.Equal(1, messages);
            });
            File.Delete(blocker);
        }

        [Theory]
        [InlineData("Ribbon", "Choose Tests", "OptionsForm")]
        [InlineData("Ribbon", "Manage Style Sheets", "AdvancedForm")]
        [InlineData("Ribbon", "Choose Section", "TextToExclude")]
        [InlineData("Ribbon", "About PerfectIt", "AboutForm")]
        [InlineData("AddIns", "Choose Section", "TextToExclude")]
        [InlineData("AddIns", "PerfectIt/Manage Style Sheets", "AdvancedForm")]
        [InlineData("AddIns", "About", "AboutForm")]
        [InlineData("AddIns", "PerfectIt/About PerfectIt", "AboutForm")]
        public void EachCommand_OpensItsDialog(string tab, string caption, string dialog)
        {
            InWordHost((word, window) =>
            {
                ClickRibbon(window, "Start PerfectIt");

                string opened = DialogOpenedBy(() =>
                {
                    if (tab == "Ribbon") ClickRibbon(window, caption);
                    else ClickAddIns(window, caption);
                });

                Assert.True(dialog == opened, opened + " opened: " + shown);
            });
        }
    }
}
