using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IxvoTro;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace IxvoTro.TaskPane.Tests
{
    // The task pane as Word shows it: Word's stand-in with a document, the add-in module connected to it
    // (its task-pane manager), PerfectIt started from the ribbon, the check run from the pane's start button.
    public class PaneCheckTests
    {
        // WinForms wants one thread for the windows; the trial's nag screen is answered as a user
        // continuing the trial, and message boxes are closed.
        private static void InWord(string text, Action<Word.Document, PerfectItTaskPane> test)
        {
            Exception failure = null;
            var dialogs = new System.Collections.Generic.List<string>();
            var thread = new Thread(() =>
            {
                string path = Path.Combine(Path.GetTempPath(), "PaneCheck" + Guid.NewGuid().ToString("N") + ".txt");
                File.WriteAllText(path, text);
                var answer = new System.Windows.Forms.Timer { Interval = 200 };
                answer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!form.Visible || !form.Modal) continue;
                        if (form.GetType().Name == "NagScreen")
                            form.Controls.Find("btnContinue", true).OfType<Button>().FirstOrDefault()?.PerformClick();
                        else
                        {
                            // an error or message box the run should not have raised: noted, and closed so the run goes on
                            dialogs.Add(form.GetType().Name + ": " + form.Text + " " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                            form.Close();
                        }
                    }
                };
                AddinModule module = null;
                try
                {
                    answer.Start();
                    var word = new Word.Application { Visible = true };
                    // Word's program shows each document it opens in its window (WordHost's DocumentForm)
                    Type window = System.Reflection.Assembly.Load("WordHost").GetType("WordHost.DocumentForm", true);
                    word.DocumentOpen += d => ((Form)Activator.CreateInstance(window, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                        null, new object[] { word, d, module }, null)).Show();
                    module = new AddinModule();
                    module.HostConnect(word);
                    Word.Document document = word.Documents.Open(path);
                    Application.DoEvents();

                    module.StartPerfectIt();
                    Application.DoEvents();

                    // the pane the module's task-pane item made for the document
                    var item = (ObroVik.WD.OBDELIXWordTaskPanesCollectionItem)typeof(AddinModule)
                        .GetField("PerfectItTaskPaneItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .GetValue(module);
                    var pane = (PerfectItTaskPane)item.CurrentTaskPaneInstance;
                    Assert.NotNull(pane);
                    test(document, pane);
                }
                catch (Exception e) { failure = e; }
                finally
                {
                    answer.Stop();
                    try { module?.HostDisconnect(); } catch { }
                    File.Delete(path);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null) throw new Exception(failure.ToString() + Environment.NewLine + string.Join(Environment.NewLine, dialogs), failure);
            Assert.Empty(dialogs);
        }

        private static T Find<T>(Control pane, string name) where T : Control =>
            pane.Controls.Find(name, true).OfType<T>().First(c => c.Visible);

        [Fact]
        public void StartButton_RunsTheCheckOverTheDocument_ListsThePlaces_AndFixChangesTheText()
        {
            InWord("Health report\r\nThe World Health Organization met in Geneva.\r\nThe organization agreed on the plan of the Organisation staff.\r\n",
                (document, pane) =>
                {
                    // only the check of words spelt two ways (confused spellings, test 6)
                    for (int i = 0; i < pane.arrTestsSelected.Length; i++) pane.arrTestsSelected[i] = i == 6;

                    pane.Controls.Find("btnStart", true).OfType<Button>().First().PerformClick();
                    Application.DoEvents();

                    ListBox places = Find<ListBox>(pane, "FourthListBox");
                    Assert.Equal(new[] { "Organization", "organization" }, places.Items.Cast<object>().Select(o => o.ToString().Trim()));

                    places.SelectedIndex = 0;
                    Find<Button>(pane, "FirstButton").PerformClick();
                    Application.DoEvents();

                    Assert.Contains("The World Health Organisation met in Geneva.", document.Content.Text);
                });
        }
    }
}
