namespace TorvoTor.Licensing.Core.Entities
{
  public class LicenseData
  {
    public string Key { get; set; }

    public string Name { get; set; }

    public LicenseType LicenseType { get; set; }

    public LicenseVersion LicenseVersion { get; set; }

    // TimedLicenseProperties for a TimedLicenseKey, otherwise null
    public object LicenseProperties { get; set; }
  }
}
