/*
 * Reads from the Lucity REST API over HTTPS and reports outcomes as LucityOperationResult values
 * rather than exceptions, except for cancellation. Each public read method builds a route and a
 * parse function and hands them to Get. Get picks a token provider, calls SendAsync, and maps HTTP
 * statuses and exceptions to LucityApiError values. SendAsync attaches a bearer token, retries a
 * GET once after a 401, and follows redirects by hand within the same HTTPS origin.
 * SendAuthenticatedAsync gives assembly code the same path, limited to the configured API origin.
 */
using TORLATIX.ValvaRia.DataExchange.Lucity.Model;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Net;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.Services
{
    /// <summary>
    /// Carries the numeric HTTP status and the Lucity error; the message gets the description only
    /// when one is present, so a 404 without one reads "Lucity API returned HTTP 404".
    /// </summary>
    public sealed class LucityApiException : HttpRequestException
    {
        public int ResponseCode { get; }
        public LucityError Error { get; }

        public LucityApiException(HttpStatusCode statusCode, LucityError error)
            : base("Lucity API returned HTTP " + (int)statusCode + (string.IsNullOrEmpty(error?.Description) ? "" : ": " + error.Description))
        {
            ResponseCode = (int)statusCode;
            Error = error;
        }
    }
    /// <summary>Typed HTTP client for the Lucity REST API with scope-aware OAuth and secure HTTPS redirect handling.</summary>
    public class LucityApiService : ILucityApiService, IDisposable
    {
        private readonly LucityCredentialConfig _credentials;
        private readonly HttpClient _httpClient;
        /// <summary>
        /// True only when the constructor created _httpClient, so Dispose leaves a caller-supplied
        /// client open.
        /// </summary>
        private readonly bool _ownsHttpClient;
        private readonly HttpClient _tokenHttpClient;
        /// <summary>
        /// Bound to _credentials; Get reuses it only for that exact object reference, so its cached
        /// token is shared across calls.
        /// </summary>
        private readonly LucityTokenProvider _tokenProvider;

        /// <summary>Initializes the service with validated credentials and optional pooled transport.</summary>
        public LucityApiService(LucityCredentialConfig credentials, HttpClient httpClient = null)
            : this(credentials, httpClient, null) { }

        public LucityApiService(LucityCredentialConfig credentials, HttpClient httpClient, HttpClientHandler tokenHandler)
        {
            // SendAsync sets or clears Authorization on each request, but a default header would
            // still be merged into requests meant to go without a token.
            if (httpClient?.DefaultRequestHeaders.Authorization != null)
                throw new ArgumentException("Lucity HttpClient must not have a default Authorization header. OAuth headers are assigned per request.", nameof(httpClient));
            // Only LucityHttpClient is accepted because its handler refuses to send with automatic
            // redirects on, which keeps every redirect decision inside SendAsync.
            if (httpClient != null && !(httpClient is LucityHttpClient))
                throw new ArgumentException("Use LucityHttpClient to guarantee a redirect-disabled API transport.", nameof(httpClient));
            if (tokenHandler != null && tokenHandler.AllowAutoRedirect)
                throw new ArgumentException("Lucity token handlers must have AllowAutoRedirect disabled before first use.", nameof(tokenHandler));
            _credentials = credentials;
            // The token client disposes its handler only when this constructor created it; a
            // caller-supplied tokenHandler stays owned by the caller.
            _tokenHttpClient = new LucityHttpClient(tokenHandler ?? CreateHttpClientHandler(), tokenHandler == null);
            _ownsHttpClient = httpClient == null;
            _httpClient = httpClient ?? new LucityHttpClient();
            _tokenProvider = new LucityTokenProvider(credentials, _tokenHttpClient);
        }
        /// <summary>
        /// LucityHttpClient's parameterless constructor uses the same factory, so every transport
        /// built here starts with redirects off.
        /// </summary>
        public static HttpClientHandler CreateHttpClientHandler()
        {
            return new HttpClientHandler { AllowAutoRedirect = false };
        }
        /// <summary>
        /// Shared by the parse functions of GetWorkOrders and CheckConnection; null JSON values are
        /// skipped and dates use ISO format.
        /// </summary>
        readonly JsonSerializerSettings _jsonSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            DateFormatHandling = DateFormatHandling.IsoDateFormat
        };
        /// <summary>Reads a page of Lucity work orders matching the given filter.</summary>
        public Task<LucityOperationResult<List<LucityWorkOrder>>> GetWorkOrders(int skip, int take, CancellationToken cancellationToken = default, string filterOverride = "WKORDER WHERE WO_STAT_CD<950", string orderBy = "WorkOrderNumber", string sort = "DESC")
        {
            // orderBy and sort are joined with a space before encoding, so the defaults give
            // orderby=WorkOrderNumber+DESC; skip=20 and take=10 request the third page of ten.
            return Get(_credentials, "Work/WorkOrder/?filter=" + WebUtility.UrlEncode(NormalizeFilter(filterOverride)) + "&format=json&skip=" + skip + "&take=" + take + "&orderby=" + WebUtility.UrlEncode(orderBy + " " + sort), body => JsonConvert.DeserializeObject<List<LucityWorkOrder>>(body, _jsonSettings), cancellationToken);
        }

        public Task<LucityOperationResult<int>> GetWorkOrdersCount(CancellationToken cancellationToken = default, string filterOverride = "WKORDER WHERE WO_STAT_CD<950")
        {
            // The body is trimmed before parsing; an empty or non-numeric body throws
            // FormatException, which Get turns into a ServerError result with this message.
            return Get(_credentials, "Work/WorkOrder/$count?filter=" + WebUtility.UrlEncode(NormalizeFilter(filterOverride)), body => { var count = 0; if (!int.TryParse(body.Trim(), out count)) throw new FormatException("Unexpected response format for work order count."); return count; }, cancellationToken);
        }

        public async Task<LucityOperationResult<double>> CheckConnection(string serverUrl, CancellationToken cancellationToken = default)
        {
            // Throwaway credentials with only BaseUrl and authenticate set to false mean no token
            // is requested; a null deserialization result yields version 0 instead of a failure.
            var public_version_result = await Get(new LucityCredentialConfig { BaseUrl = serverUrl }, "Shared/VersionInfo/current?format=json", body => JsonConvert.DeserializeObject<VersionInfo>(body, _jsonSettings)?.LatestVersion ?? 0, cancellationToken, false).ConfigureAwait(false);
            // Any failure is relabelled ConnectionFailed while keeping the message and status
            // code.
            return public_version_result.IsSuccess ? public_version_result : LucityOperationResult<double>.Fail(LucityApiError.ConnectionFailed, public_version_result.ErrorMessage, public_version_result.ResponseCode);
        }

        /// <summary>
        /// Scope and the token and API endpoints come from the configured credentials, with scope
        /// "rw:wo rw:assets" when none are configured; take=1 keeps the probe small, and the body
        /// is ignored.
        /// </summary>
        public Task<LucityOperationResult<bool>> ValidateCredentials(string serverUrl, string clientId, string clientSecret, CancellationToken cancellationToken = default)
        {
            // Un'API inesistente e una risorsa non autorizzata possono rispondere entrambe 200:
            // la verifica deve usare una rotta del prodotto e richiedere il token reale.
            return Get(new LucityCredentialConfig { BaseUrl = serverUrl, ClientId = clientId, ClientSecret = clientSecret, Scope = _credentials?.Scope ?? "rw:wo rw:assets", TokenEndpoint = _credentials?.TokenEndpoint, ApiEndpoint = _credentials?.ApiEndpoint }, "Work/WorkOrder/?filter=" + WebUtility.UrlEncode("WKORDER WHERE WO_STAT_CD<950") + "&format=json&skip=0&take=1", body => true, cancellationToken, validatingCredentials: true);
        }
        public async Task<LucityOperationResult<int>> ValidateFilter(string filter = null, CancellationToken cancellationToken = default)
        {
            var count = await GetWorkOrdersCount(cancellationToken, NormalizeFilter(filter)).ConfigureAwait(false);
            // Only a 400 becomes InvalidFilter; a 401, for example, keeps the AuthenticationFailed
            // result from Get.
            return count.IsSuccess || count.ResponseCode != 400 ? count : LucityOperationResult<int>.Fail(LucityApiError.InvalidFilter, count.ErrorMessage, count.ResponseCode);
        }
        public static string NormalizeFilter(string filter)
        {
            // A "filter=" prefix is removed case-insensitively, so "Filter=abc" becomes "abc",
            // while "filter=" alone becomes empty and falls back to the default.
            if (filter != null && filter.StartsWith("filter=", StringComparison.OrdinalIgnoreCase)) filter = filter.Substring(7);
            return string.IsNullOrWhiteSpace(filter) ? "WKORDER WHERE WO_STAT_CD<950" : filter;
        }
        private async Task<LucityOperationResult<T>> Get<T>(LucityCredentialConfig credentials, string route, Func<string, T> parse, CancellationToken cancellationToken, bool authenticate = true, bool validatingCredentials = false)
        {
            // Checked before the try block so cancellation surfaces as an exception, not as a
            // failed result.
            cancellationToken.ThrowIfCancellationRequested();
            // Fails without a status code, so ResponseCode keeps its default.
            if (credentials == null) return LucityOperationResult<T>.Fail(LucityApiError.NotFound, "Lucity credentials not found.");
            // The catch clauses rethrow cancellation requested through this token, keep the status
            // code of LucityAuthenticationException, report InvalidOperationException as bad OAuth
            // endpoint configuration and FormatException as ServerError, and map anything else,
            // including a timeout not tied to this token, to ServerUnreachable.
            try
            {
                // Trimming the trailing slash gives exactly one separator whether or not the
                // configured endpoint ends with one.
                var endpoint = new Uri(credentials.GetApiEndpoint().AbsoluteUri.TrimEnd('/') + "/" + route);
                var provider = ReferenceEquals(credentials, _credentials) ? _tokenProvider : new LucityTokenProvider(credentials, _tokenHttpClient);
                using (var response = await SendAsync(endpoint, HttpMethod.Get, null, cancellationToken, authenticate ? provider : null).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        var mapped = MapHttpError(response.StatusCode);
                        // During validation every other mapped error becomes ServerError; only a
                        // 401 or 403 keeps AuthenticationFailed and gets the scope message.
                        if (validatingCredentials && mapped != LucityApiError.AuthenticationFailed) mapped = LucityApiError.ServerError;
                        // Outside validation the message is only the code, such as "HTTP 404".
                        return LucityOperationResult<T>.Fail(mapped, validatingCredentials && mapped == LucityApiError.AuthenticationFailed ? "Lucity rejected the OAuth token. Verify application scopes and API permissions." : "HTTP " + (int)response.StatusCode, (int)response.StatusCode);
                    }
                    // A response without content is parsed as an empty string, which makes the
                    // count parser throw FormatException.
                    var body = response.Content == null ? string.Empty : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    cancellationToken.ThrowIfCancellationRequested();
                    // Exceptions thrown by parse go through the same catch clauses, so a
                    // FormatException becomes ServerError.
                    return LucityOperationResult<T>.Success(parse(body));
                }
            }
            catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested) { throw; }
            catch (LucityAuthenticationException e) { return LucityOperationResult<T>.Fail(LucityApiError.AuthenticationFailed, e.Message, e.ResponseCode); }
            catch (InvalidOperationException) { return LucityOperationResult<T>.Fail(LucityApiError.AuthenticationFailed, "Invalid Lucity OAuth endpoint configuration. Use absolute HTTPS URLs."); }
            catch (FormatException e) { return LucityOperationResult<T>.Fail(LucityApiError.ServerError, e.Message); }
            catch (Exception e) { return LucityOperationResult<T>.Fail(LucityApiError.ServerUnreachable, e.Message); }
        }
        /// <summary>
        /// contentFactory is called once per attempt, because each request is disposed with its
        /// content before a redirect is followed.
        /// </summary>
        internal Task<HttpResponseMessage> SendAuthenticatedAsync(Uri endpoint, HttpMethod method, Func<HttpContent> contentFactory = null, CancellationToken cancellationToken = default)
        {
            // Write operations must never be configured independently of the validated endpoint.
            // Redirects remain same-origin and allow only 307/308 for non-GET methods.
            if (!SameOrigin(_credentials.GetApiEndpoint(), endpoint)) throw new HttpRequestException("Untrusted Lucity API endpoint.");
            return SendAsync(endpoint, method, contentFactory, cancellationToken, _tokenProvider);
        }

        /// <summary>
        /// The target must be HTTPS, match scheme, port and host (letter case ignored) and carry no
        /// user info, so an http target fails even when the origin is http.
        /// </summary>
        private static bool SameOrigin(Uri origin, Uri target)
        {
            return target.Scheme == Uri.UriSchemeHttps && origin.Scheme == target.Scheme && origin.Port == target.Port && string.Equals(origin.Host, target.Host, StringComparison.OrdinalIgnoreCase) && string.IsNullOrEmpty(target.UserInfo);
        }

        private async Task<HttpResponseMessage> SendAsync(Uri endpoint, HttpMethod method, Func<HttpContent> contentFactory, CancellationToken cancellationToken, LucityTokenProvider provider)
        {
            var current = endpoint;
            // The token is fetched once before the loop and reused across redirects, unless a 401
            // refreshes it.
            var accessToken = provider == null ? null : await provider.GetAccessTokenAsync(cancellationToken).ConfigureAwait(false);
            // Limits the automatic token refresh to one per call.
            var refreshed = false;
            for (var redirects = 0; ; redirects++)
            {
                cancellationToken.ThrowIfCancellationRequested();
                using (var request = new HttpRequestMessage(method, current))
                {
                    // A null token clears the header, so unauthenticated calls such as
                    // CheckConnection send none.
                    request.Headers.Authorization = accessToken == null ? null : new AuthenticationHeaderValue("Bearer", accessToken);
                    request.Content = contentFactory?.Invoke();
                    // A returned response is not disposed here; the caller owns it, as Get does
                    // with its using block.
                    var response = await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
                    // The rejected token is invalidated; for a GET the new token request receives
                    // it, and redirects-- cancels the loop increment so the retry does not count
                    // as a redirect. A repeated 401 or one on a write is returned as is, since 401
                    // is not a redirect status.
                    if (response.StatusCode == HttpStatusCode.Unauthorized && provider != null)
                    {
                        await provider.InvalidateAccessTokenAsync(accessToken).ConfigureAwait(false);
                        // Retry only idempotent reads automatically. Writes report a deterministic failure so
                        // callers can perform reconciliation rather than risking duplicate side effects.
                        if (method == HttpMethod.Get && !refreshed) { response.Dispose(); accessToken = await provider.GetAccessTokenAsync(cancellationToken, accessToken).ConfigureAwait(false); refreshed = true; redirects--; continue; }
                    }
                    // Redirects are followed manually: sensitive OAuth/API data never follows untrusted Location URLs.
                    var status = (int)response.StatusCode;
                    // Only these five statuses are redirects; anything else goes back to the
                    // caller unread.
                    if (status != 301 && status != 302 && status != 303 && status != 307 && status != 308) return response;
                    // Location is read before the response is disposed.
                    var location = response.Headers.Location;
                    response.Dispose();
                    // redirects is 0 on the first response, so redirects 0 to 4 are followed and a
                    // sixth throws.
                    if (redirects >= 5 || location == null) throw new HttpRequestException("Invalid Lucity redirect or redirect limit exceeded.");
                    // A relative Location is resolved against the URL just requested.
                    var target = new Uri(current, location);
                    // Each hop is checked against the first endpoint, not the previous hop, so a
                    // chain cannot drift to another origin.
                    if (!SameOrigin(endpoint, target)) throw new HttpRequestException("Untrusted Lucity redirect.");
                    // A GET follows 301, 302, 303, 307 and 308, while other methods follow only
                    // 307 and 308.
                    if (method != HttpMethod.Get && status != 307 && status != 308) throw new HttpRequestException("Lucity write redirect must preserve the HTTP method (307 or 308).");
                    current = target;
                }
            }
        }
        /// <summary>
        /// 401 and 403 give AuthenticationFailed, 404 gives NotFound, 500 and above give
        /// ServerError, and anything else, such as 400 or 409, gives Unknown.
        /// </summary>
        private static LucityApiError MapHttpError(HttpStatusCode statusCode)
        {
            if (statusCode == HttpStatusCode.Unauthorized || statusCode == HttpStatusCode.Forbidden) return LucityApiError.AuthenticationFailed;
            if (statusCode == HttpStatusCode.NotFound) return LucityApiError.NotFound;
            return statusCode >= HttpStatusCode.InternalServerError ? LucityApiError.ServerError : LucityApiError.Unknown;
        }
        /// <summary>Disposes transport and token clients owned by this service instance.</summary>
        public void Dispose()
        {
            // The token client is always created here and always disposed; the API client only
            // when this instance created it.
            _tokenHttpClient.Dispose();
            if (_ownsHttpClient) _httpClient.Dispose();
        }
    }
}
