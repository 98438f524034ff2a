namespace TorvoTor.Licensing.Core.Entities
{
  public enum LicenseType
  {
    Standard,
    BuisnessStyleSupport,
    Demo
  }
}
