/*
 * Activates a license by posting its key as JSON to the licensing API, authorised by a bearer
 * token fetched from an auth endpoint. The token is requested with a form-encoded client id on the
 * first activation and cached in the instance for later calls. ActivateLicense turns any failure
 * into a logged error and a false result, including a failed token request.
 */
using TorvoTor.Logging;
using Newtonsoft.Json;
using System;
using System.Text;

namespace IxvoTro.Licensing
{
    public class LicenseActivationService : ILicenseActivationService
    {
        private const string ClientId = "YOUR_CLIENT_ID";

        private ILoggerService _logger;
        private string _token;

        private readonly string _authUrl = Properties.Settings.Default.AuthUrl;
        private readonly string _apiUrl = Properties.Settings.Default.LicensingApiUrl;

        public LicenseActivationService(ILoggerService logger)
        {
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }
            _logger = logger;
        }

        /// <summary>
        /// Read only inside ActivateLicense's try block. If GetToken throws, the assignment never
        /// happens and _token stays null, so the next activation requests a token again.
        /// </summary>
        private string Token => _token ?? (_token = GetToken());

        private string GetToken()
        {
            using (var wc = new System.Net.WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                wc.Headers.Clear();
                wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");

                var postData = $"client_id={ClientId}";

                var json = wc.UploadString($"{_authUrl}/auth", "POST", postData);
                AuthData token = JsonConvert.DeserializeObject<AuthData>(json);
                return token.AccessToken;
            }
        }

        public bool ActivateLicense(string memberEmail, ActivationKey activationKey)
        {
            try
            {
                using (var wc = new System.Net.WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    wc.Headers.Clear();
                    wc.Headers.Add("Content-Type", "application/json");
                    wc.Headers.Add("Authorization", $"Bearer {Token}");

                    var data = JsonConvert.SerializeObject(activationKey);

                    // The member email is inserted as given as the last path segment of the API
                    // URL, and the body is the serialized key, shaped as {"key":"..."}.
                    var json = wc.UploadString($"{_apiUrl}/{memberEmail}", "POST", data);
                    ActivationResponse response = JsonConvert.DeserializeObject<ActivationResponse>(json);
                    // The comparison is ordinal and case-sensitive, so any other status gives
                    // false. An empty or unparseable reply throws here and is caught below, which
                    // also yields false.
                    return response.Status == "Activated";
                }
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return false;
            }
        }
    }
}
