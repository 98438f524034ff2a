using System;

namespace TorvoTor.Licensing.Core.Entities
{
  // what a TimedLicenseKey adds to a licence: the day its subscription ends
  public class TimedLicenseProperties
  {
    public DateTime Expiry { get; set; }
  }
}
