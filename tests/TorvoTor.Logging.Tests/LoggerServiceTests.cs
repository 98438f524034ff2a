using System.IO;
using System.Linq;
using System.Net.Mail;
using SmtpServer;
using TorvoTor.Logging;
using Xunit;

namespace TorvoTor.Logging.Tests
{
  public class LoggerServiceTests
  {
    [Fact]
    public void FileLoggerWritesEachEntryToItsFile()
    {
      var file = Path.GetTempFileName();
      try
      {
        var service = new FileLoggerService(file);
        service.LogError("Gather", "paragraph 3 unreadable");
        service.LogInfo("test run finished");

        var lines = File.ReadAllLines(file);
        Assert.Equal(2, lines.Length);
        Assert.Contains("Error", lines[0]);
        Assert.Contains("Gather", lines[0]);
        Assert.Contains("paragraph 3 unreadable", lines[0]);
        Assert.Contains("test run finished", lines[1]);
      }
      finally
      {
        File.Delete(file);
      }
    }

    [Fact]
    public void MemoryLoggerPassesItsEntriesToAnotherLogger()
    {
      var file = Path.GetTempFileName();
      try
      {
        var memory = new MemoryLoggerService();
        memory.LogWarning("kept in memory");

        Assert.True(memory.TransferTo(new FileLoggerService(file)));
        Assert.Contains("kept in memory", File.ReadAllText(file));
      }
      finally
      {
        File.Delete(file);
      }
    }

    [Fact]
    public void EmailLoggerSendsEachEntryAsAMessage()
    {
      using (var server = new LoopbackSmtpServer())
      {
        var client = new SmtpClient("127.0.0.1", server.Port);
        var service = new EmailLoggerService(client, "addin@example.com", "support@example.com", "PerfectIt error");

        service.LogFatal("Word closed the document");

        var message = server.Messages.Single();
        Assert.Contains("Subject: PerfectIt error", message);
        Assert.Contains("Word closed the document", message);
      }
    }
  }
}
