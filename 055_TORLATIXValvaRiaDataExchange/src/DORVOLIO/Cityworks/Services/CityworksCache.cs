/*
 * Wraps a distributed cache with JSON serialization and makes every failure other than caller
 * cancellation non-fatal: the error is passed to the optional warning callback and the caller gets
 * a default value, false, or nothing. Instances built without a cache all share one static
 * in-memory cache. Credential keys are SHA-256 hex hashes of the server URL with the login and
 * password, or with a token. Prefix invalidation is generation-based: GetVersionedKeyAsync embeds
 * the generation stored under a marker key, and InvalidatePrefixAsync writes a new GUID there, so
 * old keys are no longer built and their entries are left to expire.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services
{
    internal sealed class CityworksCache
    {
        private readonly IDistributedCache _cache;
        private readonly Action<string> _logWarning;
        /// <summary>
        /// Static, so entries written by one fallback instance are visible to every other fallback
        /// instance for the life of the process.
        /// </summary>
        private static readonly IDistributedCache MemoryCache = new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions()));
        
        public CityworksCache(IDistributedCache cache, Action<string> logWarning) {
            _cache = cache ?? CityworksCache.MemoryCache;
            _logWarning = logWarning;
        }

        internal static string CredentialsKey(ICityworksCredentials credentials, string serverUrl = null, string token = null) {
            string value = (credentials == null ? null : credentials.ServerUrl) ?? serverUrl;
            string source = JsonConvert.SerializeObject(new {
                ServerUrl = value == null ? null : value.Trim().TrimEnd('/'),
                Login = credentials == null ? null : credentials.Login,
                Password = credentials == null ? null : credentials.Password,
                Token = credentials == null ? token : null
            });
            using (SHA256 hash = SHA256.Create())
                return BitConverter.ToString(hash.ComputeHash(Encoding.UTF8.GetBytes(source))).Replace("-", "");
        }

        public async Task<T> GetAsync<T>(string key, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();
            try {
                string value = await _cache.GetStringAsync(key, cancellationToken).ConfigureAwait(false);
                // A missing entry comes back as null or empty and yields default(T).
                return string.IsNullOrEmpty(value) ? default(T) : JsonConvert.DeserializeObject<T>(value);
            }
            catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested) { throw; }
            catch (Exception ex) {
                _logWarning?.Invoke("Cityworks cache read failed: " + ex.Message);
                return default(T);
            }
        }

        public async Task<bool> SetAsync<T>(
            string key, T value, TimeSpan? ttl,
            CancellationToken cancellationToken,
            TimeSpan? slidingExpiration = null) {

            cancellationToken.ThrowIfCancellationRequested();
            try {
                await _cache.SetStringAsync(
                    key,
                    JsonConvert.SerializeObject(value),
                    new DistributedCacheEntryOptions {
                        AbsoluteExpirationRelativeToNow = ttl,
                        SlidingExpiration = slidingExpiration
                    },
                    cancellationToken).ConfigureAwait(false);
                return true;
            }
            catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested) { throw; }
            catch (Exception ex) {
                _logWarning?.Invoke("Cityworks cache write failed: " + ex.Message);
                return false;
            }
        }

        public async Task RemoveAsync(string key, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();
            try { await _cache.RemoveAsync(key, cancellationToken).ConfigureAwait(false); }
            catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested) { throw; }
            catch (Exception ex) { _logWarning?.Invoke("Cityworks cache removal failed: " + ex.Message); }
        }

        public async Task<string> GetVersionedKeyAsync(string prefix, string suffix, CancellationToken cancellationToken) {
            string generation = await GetAsync<string>("__prefix_generation:" + prefix, cancellationToken).ConfigureAwait(false);
            // For example, prefix "wo" and suffix "42" give "wo:0:42" before any invalidation,
            // then "wo:<32 hex>:42" afterwards.
            return prefix + ":" + (generation ?? "0") + ":" + suffix;
        }

        public Task<bool> InvalidatePrefixAsync(string prefix, CancellationToken cancellationToken) {
            // The marker is stored with no expiration; if the write fails, this returns false and
            // the old generation stays in use.
            return SetAsync("__prefix_generation:" + prefix, Guid.NewGuid().ToString("N"), null, cancellationToken);
        }
    }
}
