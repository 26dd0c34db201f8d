/*
 * Obtains and caches the Vivax access token. The first call to GetToken, and any call once the
 * token is missing or close to expiry, signs in with the configured username and password. The
 * token, refresh token and expiry are stored under lockObject. When RefreshTokenAutomatically is
 * set, the first GetToken call also starts a background loop. Every 30 seconds it checks whether
 * expiry is under a minute away and, if so, posts the refresh token to get a new pair. When a
 * refresh fails, the loop clears the cached token. The next GetToken call then signs in again, so
 * callers never need to trigger a refresh themselves.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using TORLATIX.Core.Logs;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.VivaxApiClient
{
    public class VivaxApiTokenProvider : ITokenProvider
    {
        /// <summary>
        /// token, refreshToken and tokenExpirationDate are written under lockObject, but GetToken
        /// reads tokenExpirationDate without it.
        /// </summary>
        private string token;
        /// <summary>
        /// Sent to refreshUrl by the background loop. When it is null or empty, the loop only
        /// clears the token.
        /// </summary>
        private string refreshToken;
        /// <summary>
        /// Local time from DateTime.Now. It starts at DateTime.MinValue, so the first GetToken call
        /// always signs in.
        /// </summary>
        private DateTime tokenExpirationDate;
        /// <summary>
        /// Set and started once, under the lock. The loop it runs never exits.
        /// </summary>
        private Task tokenRefreshTask;

        private const string refreshUrl = "auth/refresh";
        private const string signinUrl = "auth/signin";
        private readonly ILogger logger;
        private readonly VivaxApiClientOptions options;
        /// <summary>
        /// A separate HttpClient from VivaxApiClient's, with its own timeout, used for both sign-in
        /// and refresh.
        /// </summary>
        private readonly HttpClient client;
        private readonly object lockObject = new object();


        /// <summary>
        /// HttpClient.Timeout rejects values of zero or below, so an AuthenticationTimeoutInSeconds
        /// of 0 makes this constructor throw.
        /// </summary>
        public VivaxApiTokenProvider(VivaxApiClientOptions options, ILogger logger)
        {
            if (options == null)
            {
                throw new VivaxApiException("Vivax Api VivaxApiTokenProvider options were not provided. Cannot initialize Vivax client");
            }

            if (string.IsNullOrEmpty(options.Password) || string.IsNullOrEmpty(options.Username))
            {
                throw new VivaxApiException("Vivax Api Username or password not provided");
            }

            this.logger = logger;

            client = new HttpClient();
            this.options = options;
            client.BaseAddress = new Uri(this.options.BaseApiAddress);
            client.Timeout = TimeSpan.FromSeconds(this.options.AuthenticationTimeoutInSeconds);
        }

        /// <summary>
        /// Posts {email, password} as JSON to signinUrl and returns the Token from the response. It
        /// succeeds only on a success status with a non-empty access value. Every failure is
        /// reported as VivaxApiAuthorizationException.
        /// </summary>
        private static async Task<Token> GetToken(HttpClient client, ILogger logger, string username, string password)
        {
            Guid requestId = Guid.NewGuid();
            try
            {
                logger.Debug($"Requesting token. RequestId: {requestId}");
                var content = new
                {
                    email = username,
                    password = password
                };

                string tokenRequestJson = JsonConvert.SerializeObject(content);

                HttpResponseMessage response = await client
                    .PostAsync(signinUrl, new StringContent(tokenRequestJson))
                    .ConfigureAwait(false);

                UserWithToken tokenResponse = null;
                string responseContent = null;

                if (response == null)
                {
                    throw new VivaxApiAuthorizationException(
                        $"Vivax signin endpoint returned null response. RequestId: {requestId}");
                }

                responseContent = response?.Content != null
                    ? await response.Content.ReadAsStringAsync().ConfigureAwait(false)
                    : null;

                // A success with an empty body leaves tokenResponse null, which the check below
                // turns into an error.
                if (response.IsSuccessStatusCode)
                {
                    if (!string.IsNullOrEmpty(responseContent))
                    {
                        tokenResponse = JsonConvert.DeserializeObject<UserWithToken>(responseContent);
                    }
                }
                else
                {
                    throw new VivaxApiAuthorizationException(
                        $"Vivax signin endpoint returned an error code: {response.StatusCode} - {responseContent ?? string.Empty}. RequestId: {requestId}");
                }

                if (tokenResponse?.token == null || string.IsNullOrEmpty(tokenResponse.token.access))
                {
                    throw new VivaxApiAuthorizationException(
                        $"Vivax signin endpoint returned success message, but token cannot be retrieved from response. RequestId: {requestId}");
                }

                return tokenResponse.token;
            }
            catch (HttpRequestException httpRequestException)
            {
                throw new VivaxApiAuthorizationException(
                    $"Vivax signin request has failed due to network failure or timeout. RequestId: {requestId}",
                    httpRequestException);
            }
            catch (ArgumentNullException nullUrlException)
            {
                throw new VivaxApiAuthorizationException(
                    $"VIVAX API url is invalid: {client.BaseAddress}{signinUrl}. RequestId: {requestId}",
                    nullUrlException);
            }
            catch (JsonException jsonParsingException)
            {
                throw new VivaxApiAuthorizationException(
                    $"Cannot parse json response from signin url. RequestId: {requestId}", jsonParsingException);
            }
            catch (VivaxApiException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new VivaxApiAuthorizationException(
                    $"Cannot sign in to VIVAX API. RequestId: {requestId}", e);
            }
        }

        /// <summary>
        /// Returns the cached token or signs in for a new one. It also starts the refresh loop on
        /// first use when that option is on.
        /// </summary>
        public async Task<string> GetToken()
        {
            string currentToken;
            lock (lockObject)
            {
                currentToken = token;
            }

            // Signs in again once expiry is less than the timeout away, e.g. with a 30 s
            // timeout a token expiring at 10:00:00 is replaced from 09:59:30.
            if (string.IsNullOrEmpty(currentToken) || tokenExpirationDate < (DateTime.Now+TimeSpan.FromSeconds(options.AuthenticationTimeoutInSeconds)))
            {
                // Sign-in runs outside the lock, so several concurrent callers may each sign in.
                // The last one to take the lock sets the stored values.
                var newTokenResponse = await GetToken(client, logger, options.Username, options.Password).ConfigureAwait(false);

                lock (lockObject)
                {
                    token = newTokenResponse.access;
                    // expiresIn "3600" gives an expiry one hour from now. A null or non-numeric
                    // value falls back to 10 minutes.
                    if (int.TryParse(newTokenResponse.expiresIn, out var expirySecondsFromNow))
                    {
                        tokenExpirationDate = DateTime.Now + new TimeSpan(0,0,expirySecondsFromNow);
                    }
                    else
                    {
                        tokenExpirationDate = DateTime.Now + TimeSpan.FromMinutes(10);
                    }
                    refreshToken = newTokenResponse.refresh;
                    currentToken = token;
                }
            }

            lock (lockObject)
            {
                // The null check is made under the lock, so at most one loop is ever started.
                if (tokenRefreshTask == null && options.RefreshTokenAutomatically)
                {
                    tokenRefreshTask = new Task(() => RefreshToken(client));
                    tokenRefreshTask.Start();
                }
            }

            return currentToken;

        }

        /// <summary>
        /// Runs on a thread-pool thread for the life of the process. When expiry is under a minute
        /// away, it replaces token, refresh token and expiry from the refresh response. If the
        /// refresh fails, it clears token and refresh token so that GetToken signs in again.
        /// </summary>
        private void RefreshToken(HttpClient client)
        {
            while (true)
            {
                // A token that expires in 50 seconds triggers a refresh. With 5 minutes left, the
                // loop just sleeps.
                if (tokenExpirationDate - DateTime.Now < TimeSpan.FromMinutes(1))
                {
                    Guid requestId = Guid.NewGuid();

                    lock (lockObject)
                    {
                        // Without a refresh token the cached token is cleared so the next GetToken
                        // signs in again; the loop then waits before checking again.
                        if (string.IsNullOrEmpty(refreshToken))
                        {
                            token = null;
                        }
                        else try
                        {

                            logger.Debug($"Refreshing Vivax token id with request {requestId}. Url: {refreshUrl}");

                            // The request and body read block while the lock is held. GetToken
                            // callers waiting on the lock stay blocked until the refresh finishes.
                            HttpResponseMessage response = client.PostAsync(refreshUrl, new StringContent(JsonConvert.SerializeObject(new
                            {
                                refresh = refreshToken
                            }))).Result;

                            var responseContent = response.Content.ReadAsStringAsync().Result;
                            
                            if (response.IsSuccessStatusCode)
                            {
                                var tokenJson = JsonConvert.DeserializeObject<Token>(responseContent);
                                token = tokenJson.access;

                                if (int.TryParse(tokenJson.expiresIn, out var expirySecondsFromNow))
                                {
                                    tokenExpirationDate = DateTime.Now + TimeSpan.FromSeconds(expirySecondsFromNow);
                                }
                                else
                                {
                                    tokenExpirationDate = DateTime.Now + TimeSpan.FromMinutes(10);
                                }
                                refreshToken = tokenJson.refresh;
                            }
                            else
                            {
                                logger.Error(
                                    $"Cannot refresh Vivax API token. RequestId: {requestId}. Api returned an error: {response.StatusCode} {responseContent}");
                                token = null;
                                refreshToken = null;
                            }
                            // Skips the sleep and checks again at once. After a success the new
                            // expiry is far away, so the next pass sleeps. After a failure the
                            // expiry is unchanged, so the next pass finds no refresh token, clears
                            // the token and then sleeps.
                            continue;
                        }
                        catch (Exception e)
                        {
                            logger.Exception(e, $"Cannot refresh Vivax API token. RequestId: {requestId}");
                            token = null;
                            refreshToken = null;
                            continue;
                        }
                        

                    }
                }
             
                // Waits 30 seconds between expiry checks.
                Thread.Sleep((int)TimeSpan.FromSeconds(30).TotalMilliseconds);
            }
        }
    }
}
