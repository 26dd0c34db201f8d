/*
 * Obtains and caches an OAuth client-credentials bearer token from the configured token endpoint.
 * A single SemaphoreSlim serializes GetAccessTokenAsync and InvalidateAccessTokenAsync, so
 * concurrent callers share one cached token and at most one token request is in flight at a time.
 * The cache is reused only while all of these hold: the endpoint, client ID, secret and scope read
 * from the config still match, the token is not the caller's rejected one, and the early expiry
 * has not passed. Otherwise a new token is requested.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using TORLATIX.ValvaRia.DataExchange.Lucity.Model;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.Services
{
    internal sealed class LucityTokenProvider
    {
        private readonly LucityCredentialConfig _credentials;
        private readonly HttpClient _client;
        /// <summary>
        /// Capacity one, and the gate is held across the HTTP request, so other callers wait rather
        /// than each fetching its own token.
        /// </summary>
        private readonly SemaphoreSlim _gate = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Snapshot of the settings the cached token was issued for. It is compared on every call
        /// because the config properties are settable.
        /// </summary>
        private string _accessToken, _endpoint, _clientId, _clientSecret, _scope;
        private DateTimeOffset _expiresAt;

        public LucityTokenProvider(LucityCredentialConfig credentials, HttpClient client)
        {
            _credentials = credentials;
            _client = client;
        }

        /// <summary>
        /// Clears the cache only if it still holds the refused token, so a newer token fetched by
        /// another caller survives.
        /// </summary>
        public async Task InvalidateAccessTokenAsync(string rejectedToken)
        {
            await _gate.WaitAsync().ConfigureAwait(false);
            try { if (_accessToken == rejectedToken) _accessToken = null; }
            finally { _gate.Release(); }
        }

        /// <summary>
        /// Passing rejectedToken forces a new request when the cache still holds that same token.
        /// </summary>
        public async Task<string> GetAccessTokenAsync(CancellationToken cancellationToken, string rejectedToken = null)
        {
            await _gate.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                if (_credentials == null || string.IsNullOrWhiteSpace(_credentials.ClientId) || string.IsNullOrWhiteSpace(_credentials.ClientSecret))
                    throw new LucityAuthenticationException("Lucity OAuth client ID and client secret are required. Configure a Client Credentials application; Basic authentication is no longer supported.");

                // GetTokenEndpoint throws InvalidOperationException for a non-HTTPS or otherwise
                // invalid endpoint, and the finally block still releases the gate.
                var endpoint = _credentials.GetTokenEndpoint().AbsoluteUri;
                var clientId = _credentials.ClientId;
                var clientSecret = _credentials.ClientSecret;
                var scope = _credentials.Scope;
                if (_endpoint == endpoint && _clientId == clientId && _clientSecret == clientSecret && _scope == scope &&
                    _accessToken != null && _accessToken != rejectedToken && DateTimeOffset.UtcNow < _expiresAt)
                    return _accessToken;

                // Cleared before the request, so a failed or cancelled fetch leaves no stale token
                // and the next call retries.
                _accessToken = null;
                var form = new Dictionary<string, string>
                {
                    { "grant_type", "client_credentials" },
                    { "client_id", clientId },
                    { "client_secret", clientSecret }
                };
                if (!string.IsNullOrWhiteSpace(scope)) form.Add("scope", scope);

                var requestedAt = DateTimeOffset.UtcNow;
                using (var request = new HttpRequestMessage(HttpMethod.Post, endpoint))
                {
                    request.Content = new FormUrlEncodedContent(form);
                    using (var response = await _client.SendAsync(request, cancellationToken).ConfigureAwait(false))
            {
                        if (!response.IsSuccessStatusCode)
                        {
                            // A 5xx code is reported as the server being unavailable, and any
                            // other non-success code as an authentication failure, with the status
                            // code passed along.
                            var reason = (int)response.StatusCode >= 500
                                ? "Lucity identity server is unavailable. Retry later or contact the Lucity administrator."
                                : "Lucity OAuth authentication failed. Verify the client ID, client secret, enabled Client Credentials grant, and assigned scopes.";
                            throw new LucityAuthenticationException(reason + " HTTP " + (int)response.StatusCode + ".", (int)response.StatusCode);
                        }

                        if (response.Content == null)
                            throw new LucityAuthenticationException("Lucity identity server returned an empty token response.");

                        TokenResponse token;
                        try { token = JsonConvert.DeserializeObject<TokenResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false)); }
                        catch (JsonException) { throw new LucityAuthenticationException("Lucity identity server returned an invalid token response."); }
                        // Cancellation that arrives while the body is read stops the call here,
                        // before the new token is cached.
                        cancellationToken.ThrowIfCancellationRequested();

                        // NaN is tested explicitly because it fails every comparison. A missing
                        // expires_in reads as 0 and fails the positive check, and +Infinity fails
                        // the 31,536,000-second limit. A token containing CR, LF or a space is
                        // rejected.
                        if (token == null || string.IsNullOrWhiteSpace(token.AccessToken) || double.IsNaN(token.ExpiresIn) || token.ExpiresIn <= 0 || token.ExpiresIn > 3600 * 24 * 365 ||
                            !string.Equals(token.TokenType, "Bearer", StringComparison.OrdinalIgnoreCase) || token.AccessToken.IndexOfAny(new[] { '\r', '\n', ' ' }) >= 0)
                            throw new LucityAuthenticationException("Lucity identity server returned an invalid token response (Bearer access_token and positive expires_in are required).");

                        _endpoint = endpoint; _clientId = clientId; _clientSecret = clientSecret; _scope = scope;
                        // The token expires early by the smaller of 60 seconds and 10% of its
                        // lifetime: 3600 gives 3540 seconds, and 300 gives 270.
                        _expiresAt = requestedAt.AddSeconds(token.ExpiresIn - Math.Min(60, token.ExpiresIn * .1));
                        _accessToken = token.AccessToken;
                        return _accessToken;
                    }
                }
            }
            finally { _gate.Release(); }
        }

        private sealed class TokenResponse
        {
            [JsonProperty("access_token")] public string AccessToken { get; set; }
            [JsonProperty("token_type")] public string TokenType { get; set; }
            [JsonProperty("expires_in")] public double ExpiresIn { get; set; }
        }
    }
}
