using TorvoTor.Licensing.Core.Entities;

namespace TorvoTor.Licensing.Core.Models
{
  public interface ILicenseModel
  {
    LicenseData CurrentLicense { get; set; }
    TrialData Trial { get; set; }
  }
}
