using System;
using System.IO;
using IxvoTro;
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
}
