/*
 * Carries a license key that serializes to JSON as a single "key" member, and converts implicitly
 * from LicenseData by copying its Key.
 */
using TorvoTor.Licensing.Core.Entities;
using Newtonsoft.Json;

namespace IxvoTro.Licensing
{
    public class ActivationKey
    {
        [JsonProperty("key")]
        public string Key { get; set; }

        public static implicit operator ActivationKey(LicenseData license)
        {
            return new ActivationKey
            {
                Key = license.Key
            };
        }
    }
}
