// Stand-in for the maker's licensing server (AuthUrl, LicensingApiUrl): listens on 127.0.0.1 at a free
// (or given) port and refuses every request. POST .../auth is refused as an OAuth client-credentials
// request (401, invalid_client); any other request, such as an activation POST .../<member email>, is
// refused with 403 and Status "Refused".
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LicenceServer
{
  public class RefusingLicenceServer : IDisposable
  {
    private readonly HttpListener listener = new HttpListener();
    private readonly Thread thread;

    public RefusingLicenceServer(int port = 0)
    {
      Port = port == 0 ? FreePort() : port;
      listener.Prefixes.Add(BaseUrl + "/");
      listener.Start();
      thread = new Thread(Serve) { IsBackground = true };
      thread.Start();
    }

    public int Port { get; }

    public string BaseUrl => "http://127.0.0.1:" + Port;

    private static int FreePort()
    {
      var probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      int port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      return port;
    }

    private void Serve()
    {
      while (listener.IsListening)
      {
        HttpListenerContext context;
        try
        {
          context = listener.GetContext();
        }
        catch (Exception)
        {
          return;
        }

        string path = context.Request.Url.AbsolutePath;

        string answer;
        if (path.TrimEnd('/').EndsWith("/auth", StringComparison.OrdinalIgnoreCase))
        {
          context.Response.StatusCode = 401;
          answer = "{\"error\":\"invalid_client\",\"error_description\":\"client authentication refused\"}";
        }
        else
        {
          context.Response.StatusCode = 403;
          answer = "{\"Status\":\"Refused\",\"Member\":\"" + Uri.UnescapeDataString(path.Substring(path.LastIndexOf('/') + 1)).Replace("\"", "") + "\"}";
        }

        byte[] bytes = Encoding.UTF8.GetBytes(answer);
        context.Response.ContentType = "application/json";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
      }
    }

    public void Dispose()
    {
      listener.Close();
    }
  }
}
