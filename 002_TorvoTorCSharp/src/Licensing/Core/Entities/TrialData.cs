using System;

namespace TorvoTor.Licensing.Core.Entities
{
  public class TrialData
  {
    // DateTime.MinValue while no trial has been installed
    public DateTime Expiry { get; set; }
  }
}
