using TorvoTor.Licensing.Core.Entities;

namespace TorvoTor.Licensing.Core.Models
{
  public class LicenseModel : ILicenseModel
  {
    public LicenseData CurrentLicense { get; set; }

    public TrialData Trial { get; set; } = new TrialData();
  }
}
