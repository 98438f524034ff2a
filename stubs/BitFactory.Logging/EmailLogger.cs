// Stand-in for BitFactory.Logging's EmailLogger: sends each entry as one e-mail through System.Net.Mail.
using System.Net.Mail;

namespace BitFactory.Logging
{
  public class EmailLogger : Logger
  {
    private readonly SmtpClient client;
    private readonly string from;
    private readonly string to;
    private readonly string subject;

    public EmailLogger(SmtpClient client, string from, string to, string subject)
    {
      this.client = client;
      this.from = from;
      this.to = to;
      this.subject = subject;
    }

    protected override bool WriteEntry(LogEntry entry)
    {
      client.Send(from, to, subject, entry.ToString());
      return true;
    }
  }
}
