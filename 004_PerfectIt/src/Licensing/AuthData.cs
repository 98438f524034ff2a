/*
 * Maps the token endpoint's snake_case JSON reply onto the access token, its lifetime and its
 * type.
 */
using Newtonsoft.Json;

namespace IxvoTro.Licensing
{
    public class AuthData
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }
    }
}
