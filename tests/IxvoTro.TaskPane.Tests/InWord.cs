using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using TorvoTor.Licensing.Core.Repositories;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace IxvoTro.TaskPane.Tests
{
    // The task pane as Word shows it: Word's stand-in with a document in its window, the add-in module connected
    // to it (its task-pane manager) and PerfectIt started from the ribbon. WinForms wants one thread for the
    // windows; the trial's nag screen goes to the test's answer, other message boxes are noted and closed.
    // At the end the thread's windows go, as Windows destroys them with their thread.
    internal static class InWord
    {
        // the licence and trial of this user: HKCU\Software\TorvoTor\Licensing and License.dat beside the add-in
        public static readonly string LicenseFile = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(PerfectItTaskPane).Assembly.CodeBase).LocalPath), FileLicenseStorageRepository.FileName);

        public static void ForgetLicensing()
        {
            Registry.CurrentUser.DeleteSubKeyTree(RegistryLicenseStorageRepository.DefaultKeyPath, false);
            File.Delete(LicenseFile);
        }

        // the trial's nag screen answered as a user who goes on with the trial
        public static void ContinueTrial(Form nag) => nag.Controls.Find("btnContinue", true).OfType<Button>().First().PerformClick();

        // check n alone, from the pane's start button
        public static void StartCheck(PerfectItTaskPane pane, int check)
        {
            for (int i = 0; i < pane.arrTestsSelected.Length; i++) pane.arrTestsSelected[i] = i == check;
            pane.Controls.Find("btnStart", true).OfType<Button>().First().PerformClick();
            Application.DoEvents();
        }

        // the places the pane lists
        public static string[] Places(PerfectItTaskPane pane) =>
            pane.Controls.Find("FourthListBox", true).OfType<ListBox>().First(c => c.Visible).Items.Cast<object>().Select(o => o.ToString().Trim()).ToArray();

        public static void Run(string text, Action<Form> answerNag, Action<Word.Document, PerfectItTaskPane> test)
        {
            Exception failure = null;
            var dialogs = new List<string>();
            var thread = new Thread(() =>
            {
                string path = Path.Combine(Path.GetTempPath(), "InWord" + Guid.NewGuid().ToString("N") + ".txt");
                File.WriteAllText(path, text);
                var answer = new System.Windows.Forms.Timer { Interval = 200 };
                answer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        if (form.GetType().Name == "NagScreen")
                            answerNag(form);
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
                    Type window = Assembly.Load("WordHost").GetType("WordHost.DocumentForm", true);
                    word.DocumentOpen += d => ((Form)Activator.CreateInstance(window, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                        null, new object[] { word, d, module }, null)).Show();
                    module = new AddinModule();
                    module.HostConnect(word);
                    Word.Document document = word.Documents.Open(path);
                    Application.DoEvents();
                    module.StartPerfectIt();
                    Application.DoEvents();

                    // the pane the module's task-pane item made for the document
                    var item = (ObroVik.WD.OBDELIXWordTaskPanesCollectionItem)typeof(AddinModule)
                        .GetField("PerfectItTaskPaneItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module);
                    var pane = (PerfectItTaskPane)item.CurrentTaskPaneInstance;
                    Assert.NotNull(pane);
                    test(document, pane);
                }
                catch (Exception e) { failure = e; }
                finally
                {
                    answer.Stop();
                    try { module?.HostDisconnect(); } catch { }
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                    File.Delete(path);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null) throw new Exception(failure.ToString() + Environment.NewLine + string.Join(Environment.NewLine, dialogs), failure);
            Assert.Empty(dialogs);
        }
    }
}
