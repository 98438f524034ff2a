using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxvoTro;
using IxvoTro.Helpers;
using TorvoTor.Logging;
using Xunit;

// the log file the task pane's error reports rest on
[Collection("LocalAppData")]
public class SupportTests
{
    [Fact]
    public void RedirectLoggerMovesTheMemoryLogToTheLogFileAndReturnsIt()
    {
        string home = Path.Combine(Path.GetTempPath(), "ixvotro-tests-" + Guid.NewGuid().ToString("N"));
        string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        string oldLocal = Environment.GetEnvironmentVariable("LOCALAPPDATA");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        Environment.SetEnvironmentVariable("LOCALAPPDATA", home);
        try
        {
            MemoryLoggerService logger = new MemoryLoggerService();
            logger.LogCritical("first problem");

            string path = LoggerRedirect.RedirectLogger(logger);
            logger.LogCritical("second problem");
            string again = LoggerRedirect.RedirectLogger(logger);

            Assert.Equal(path, again);
            Assert.EndsWith(Path.Combine(AppConstants.PerfectItLocalFolderName, LoggerRedirect.LogFileName), path);
            string text = File.ReadAllText(path);
            Assert.Contains("first problem", text);
            Assert.Contains("second problem", text);
            Assert.Equal(text.IndexOf("first problem"), text.LastIndexOf("first problem"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
            Environment.SetEnvironmentVariable("LOCALAPPDATA", oldLocal);
            if (Directory.Exists(home)) Directory.Delete(home, true);
        }
    }

    // each session (the add-in module connected to Word) marks its start in the log, so that the error dialog of a
    // session (PerfectItTaskPane.ShowErrorFormAndContinue over the log file) shows that session's error and none before
    [Fact]
    public void ErrorDialogShowsOnlyThisSessionsErrors()
    {
        string home = Path.Combine(Path.GetTempPath(), "ixvotro-tests-" + Guid.NewGuid().ToString("N"));
        string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        try
        {
            string shown = null;
            foreach (string error in new[] { "first session's error", "second session's error" })
            {
                var module = new AddinModule();
                module.HostConnect(new Microsoft.Office.Interop.Word.Application());
                ServiceHelper.Logger.LogCritical(error);
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "ExceptionForm");
                    if (form == null) return;
                    timer.Stop();
                    shown = ((TextBox)form.GetType().GetField("txtLogText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text;
                    form.Close();
                };
                using (timer)
                using (var pane = new PerfectItTaskPane())
                {
                    timer.Start();
                    pane.ShowErrorFormAndContinue(string.Empty, true);
                }
                module.HostDisconnect();
            }

            Assert.Contains("second session's error", shown);
            Assert.DoesNotContain("first session's error", shown);
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
            if (Directory.Exists(home)) Directory.Delete(home, true);
        }
    }
}
