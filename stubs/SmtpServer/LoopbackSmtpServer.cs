// Stand-in for a mail server: listens on 127.0.0.1 at a free port, speaks enough SMTP for
// System.Net.Mail.SmtpClient to send, and stores each message it accepts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpServer
{
  public class LoopbackSmtpServer : IDisposable
  {
    private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    private readonly List<string> messages = new List<string>();
    private readonly Thread thread;

    public LoopbackSmtpServer()
    {
      listener.Start();
      Port = ((IPEndPoint)listener.LocalEndpoint).Port;
      thread = new Thread(Serve) { IsBackground = true };
      thread.Start();
    }

    public int Port { get; }

    public IList<string> Messages
    {
      get { lock (messages) return messages.ToArray(); }
    }

    private void Serve()
    {
      try
      {
        while (true)
        {
          using (var client = listener.AcceptTcpClient())
            Converse(client.GetStream());
        }
      }
      catch (SocketException) { }
      catch (ObjectDisposedException) { }
    }

    private void Converse(Stream stream)
    {
      var reader = new StreamReader(stream, Encoding.ASCII);
      var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
      writer.WriteLine("220 localhost SMTP stand-in");
      string line;
      while ((line = reader.ReadLine()) != null)
      {
        var command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
        switch (command)
        {
          case "EHLO":
          case "HELO":
            writer.WriteLine("250 localhost");
            break;
          case "DATA":
            writer.WriteLine("354 end with <CRLF>.<CRLF>");
            var body = new StringBuilder();
            while ((line = reader.ReadLine()) != null && line != ".")
              body.AppendLine(line.StartsWith("..") ? line.Substring(1) : line);
            lock (messages) messages.Add(body.ToString());
            writer.WriteLine("250 stored");
            break;
          case "QUIT":
            writer.WriteLine("221 bye");
            return;
          default:
            writer.WriteLine("250 OK");
            break;
        }
      }
    }

    public void Dispose() => listener.Stop();
  }
}
