/*
 * Obtains Cityworks authentication tokens and caches them per credential set. GetTokenAsync reads
 * the cache and, on a miss, logs in with an HTTP GET, parses the reply and stores the token.
 * InvalidateTokenAsync marks a credential key as invalid and deletes its cache entry, so the next
 * GetTokenAsync logs in again. Both methods run under one semaphore, which serializes logins for
 * all credentials and guards the set of invalidated keys. Rejected logins or a missing token yield
 * null, while transport failures and unexpected statuses throw.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services
{
    public sealed class CityworksTokenProvider : ICityworksTokenProvider
    {
        private readonly HttpClient _httpClient;
        private readonly CityworksCache _cache;
        /// <summary>
        /// A single permit shared by every credential set, so at most one lookup or login runs at a
        /// time. Concurrent callers facing an empty cache wait their turn and then find the token
        /// the first caller stored.
        /// </summary>
        private readonly SemaphoreSlim _loginLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// A plain HashSet, touched only while _loginLock is held. A key in this set bypasses the
        /// cache read and stays until a later SetAsync for it reports success.
        /// </summary>
        private readonly HashSet<string> _invalidatedKeys = new HashSet<string>();

        public CityworksTokenProvider(
            HttpClient httpClient,
            IDistributedCache distributedCache = null,
            Action<string> logWarning = null)
        {
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
            // With no distributed cache given, an in-process memory cache is used, so tokens then
            // live only in this process.
            _cache = new CityworksCache(
                distributedCache ?? new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions())),
                logWarning);
        }

        public async Task<CityworksTokenInfo> GetTokenAsync(
            ICityworksCredentials credentials,
            CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // Null credentials or a blank ServerUrl return null before the lock or cache is
            // touched.
            if (credentials == null || string.IsNullOrWhiteSpace(credentials.ServerUrl))
            {
                return null;
            }

            var key = "CityworksToken:" + CityworksCache.CredentialsKey(credentials);
            await _loginLock.WaitAsync(cancellationToken).ConfigureAwait(false);

            try
            {
                // A marked key skips the cache read and forces a fresh login, even if the earlier
                // cache removal did not take effect.
                var token = _invalidatedKeys.Contains(key)
                    ? null
                    : await _cache.GetAsync<string>(key, cancellationToken).ConfigureAwait(false);

                if (string.IsNullOrWhiteSpace(token))
                {
                    var username = credentials.Login;
                    var password = credentials.Password;

                    // Build request URL for authentication
                    var data = JsonConvert.SerializeObject(new { login = username, password = password });
                    // ServerUrl is trimmed and loses all trailing slashes before the path is
                    // appended, so ' abc// ' gives 'abc/Services/...'. The JSON with login and
                    // password is URL-escaped because it travels in the query string.
                    var requestMessageUri = credentials.ServerUrl.Trim().TrimEnd('/') + "/Services/General/Authentication/Authenticate?data=" + Uri.EscapeDataString(data);
                    using (var response = await _httpClient.GetAsync(requestMessageUri, cancellationToken)
                        .ConfigureAwait(false))
                    {
                        // Unauthorized or Forbidden returns null without caching anything. Any
                        // other non-success status makes EnsureSuccessStatusCode throw
                        // HttpRequestException.
                        if (response.StatusCode == HttpStatusCode.Unauthorized ||
                            response.StatusCode == HttpStatusCode.Forbidden)
                        {
                            return null;
                        }

                        response.EnsureSuccessStatusCode();

                        // Read the response content
                        var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // ReadAsStringAsync gets no token here, so cancellation is checked again
                        // once the body has been read.
                        cancellationToken.ThrowIfCancellationRequested();
                        var resultMessage = JsonConvert
                            .DeserializeObject<CityworksImportResponse<TokenValue>>(responseContent);
                        if (resultMessage == null)
                        {
                            throw new JsonSerializationException("Cityworks authentication service returned an empty response");
                        }
                        // Status 2 or 3 returns null, like a 401 does. Any other non-zero status
                        // throws, and only 0 goes on to read the token.
                        if (resultMessage.Status == 2 ||
                            resultMessage.Status == 3)
                        {
                            return null;
                        }
                        if (resultMessage.Status != 0)
                        {
                            throw new HttpRequestException(
                                $"Cityworks authentication service returned an error. Status={resultMessage.Status}");
                        }

                        token = resultMessage?.Value?.Token;
                        if (string.IsNullOrWhiteSpace(token))
                        {
                            return null;
                        }
                    }

                    // The token is stored with two durations, one hour and ten minutes, whose
                    // meaning is set by CityworksCache. The invalidation mark is cleared only when
                    // the write reports success; otherwise the next call logs in again.
                    if (await _cache.SetAsync(
                        key,
                        token,
                        TimeSpan.FromHours(1),
                        cancellationToken,
                        TimeSpan.FromMinutes(10)).ConfigureAwait(false))
                    {
                        _invalidatedKeys.Remove(key);
                    }
                }

                // The returned info carries ServerUrl as given, not the trimmed form used to build
                // the request.
                return new CityworksTokenInfo(credentials.ServerUrl, token);
            }
            finally
            {
                // The lock is released on every path, including the early null returns and
                // exceptions thrown inside the using block.
                _loginLock.Release();
            }
        }

        /// <summary>
        /// Marks the token for the given credentials as invalid and removes it from the cache.
        /// </summary>
        public async Task InvalidateTokenAsync(
            ICityworksCredentials credentials,
            CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // Only null credentials return early here; unlike GetTokenAsync, a blank ServerUrl is
            // not rejected.
            if (credentials == null)
            {
                return;
            }

            // The key is built exactly as in GetTokenAsync, so both methods address the same cache
            // entry and mark.
            var key = "CityworksToken:" + CityworksCache.CredentialsKey(credentials);
            await _loginLock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                // The key is marked before removal, so it stays marked even if RemoveAsync throws,
                // and the next GetTokenAsync still logs in.
                _invalidatedKeys.Add(key);
                await _cache.RemoveAsync(key, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                _loginLock.Release();
            }
        }

        /// <summary>
        /// Shape of the Value part of the authentication reply; only Token is read from it.
        /// </summary>
        private sealed class TokenValue
        {
            public string Token { get; set; }
        }
    }
}
