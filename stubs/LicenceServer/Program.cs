// Stand-in for the maker's licensing server, run on its own: `mono LicenceServer.exe [port]`.
// Prints its address (for the AuthUrl / LicensingApiUrl settings) and refuses every request until Enter
// (or for good when its input is closed).
using System;
using System.Threading;

namespace LicenceServer
{
  public static class Program
  {
    public static void Main(string[] args)
    {
      using (var server = new RefusingLicenceServer(args.Length > 0 ? int.Parse(args[0]) : 0))
      {
        Console.WriteLine(server.BaseUrl);
        if (Console.ReadLine() == null)
          Thread.Sleep(Timeout.Infinite);
      }
    }
  }
}
