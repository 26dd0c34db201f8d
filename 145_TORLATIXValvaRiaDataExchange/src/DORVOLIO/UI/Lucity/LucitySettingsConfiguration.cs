/*
 * Turns the Lucity settings form input into credential settings and checks whether credentials are
 * present. Create returns a new object instead of editing the current one. It keeps the scope, and
 * it keeps the cached token and API endpoints only if the server URL is unchanged. HasCredentials
 * is the check the import view model runs before starting.
 */
using TORLATIX.ValvaRia.DataExchange.Lucity.Model;
using TORLATIX.ValvaRia.DataExchange.Lucity.Services;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Lucity
{
    public static class LucitySettingsConfiguration
    {
        public static LucityCredentialConfig Create(LucityCredentialConfig current, string serverUrl, string clientId, string clientSecret, string primaryWebVideoLink, string workOrderFilter)
        {
            string normalizedServerUrl = serverUrl?.Trim();
            // BaseUrl wins; ServerUrl is used only when BaseUrl is blank. current must not be
            // null.
            string currentServerUrl = string.IsNullOrWhiteSpace(current.BaseUrl) ? current.ServerUrl : current.BaseUrl;
            bool serverChanged = !string.Equals(normalizedServerUrl, currentServerUrl?.Trim(), System.StringComparison.Ordinal);
            return new LucityCredentialConfig
            {
                BaseUrl = normalizedServerUrl,
                ServerUrl = normalizedServerUrl,
                ClientId = clientId?.Trim(),
                ClientSecret = clientSecret,
                RememberMe = !string.IsNullOrWhiteSpace(clientSecret),
                PrimaryWebVideoLink = primaryWebVideoLink,
                Scope = current.Scope,
                TokenEndpoint = serverChanged ? null : current.TokenEndpoint,
                ApiEndpoint = serverChanged ? null : current.ApiEndpoint,
                WorkOrderFilter = LucityApiService.NormalizeFilter(workOrderFilter),
            };
        }

        public static bool HasCredentials(LucityCredentialConfig credentials)
        {
            return credentials != null && !string.IsNullOrWhiteSpace(credentials.ClientId) && !string.IsNullOrWhiteSpace(credentials.ClientSecret);
        }
    }
}
