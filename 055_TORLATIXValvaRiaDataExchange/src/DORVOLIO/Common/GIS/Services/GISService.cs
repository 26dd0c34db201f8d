/*
 * Talks to a GIS server's REST API over HTTP. It obtains and validates tokens, checks
 * connectivity, tests whether a service answers without a token, reads layer field metadata and
 * queries features for many asset IDs in batches. Each request creates a new HttpClient with the
 * caller's timeout in milliseconds, and the synchronous methods block on the async HttpClient
 * calls. Typed reads go through CallGisApi, CallGisApiAsync or CallGisApiPost. These reject empty
 * or non-JSON bodies, turn a JSON error object into a GisApiException through
 * GetGisApiErrorMessage, and only then deserialize to the requested type. Credentials, set once in
 * the constructor, supply the server URL, portal URL and token that these reads need.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using static TORLATIX.Core.Translation;
using static TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models.GISEnums;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Services
{
    public class GISService : IGISService
    {
        /// <summary>
        /// Serves as the translation key scope for every Txt lookup and as the logger name when
        /// CheckGisToken logs a parse failure.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Services.GISService";
        /// <summary>
        /// Assigned only by the constructor. GetGISFields, Connect and GetBulkAssetGISData read the
        /// server URL, portal URL and token from it, and the CallGisApi variants refuse to run
        /// while its server URL is empty.
        /// </summary>
        public IGISCredentials Credentials { get; private set; }

        /// <summary>
        /// Error message that's used when we get unknown response from GIS service
        /// </summary>
        private readonly string UnknownGisErrorMessage = Txt(CLASS_NAME, "GisErrorUkn", "An unknown error has occurred during request to GIS service. Please contact support");
        /// <summary>
        /// Stores the credentials as given and makes no request, so a bad URL or token only
        /// surfaces on the first call that uses it.
        /// </summary>
        public GISService(IGISCredentials gisCredentials)
        {
            this.Credentials = gisCredentials;
        }

        /// <summary>
        /// Requests a token by posting user name and password as a form to the generateToken admin
        /// endpoint on the same host as the given API URL. Every handled case returns a
        /// GenerateTokenResponse: Error for missing input, an unusable URL or an empty parse
        /// result, ConnectionError for network failure or timeout, and otherwise the server's reply
        /// with its status mapped.
        /// </summary>
        public GenerateTokenResponse GetGisToken(string gisApiUrl, string userName, string userPassword, int timeout = 30000)
        {
            try
            {
                // All three values are required; no request is attempted when any is null or
                // empty.
                if (string.IsNullOrEmpty(gisApiUrl) || string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(userPassword))
                {
                    return new GenerateTokenResponse
                    {
                        Messages = new[] { Txt(CLASS_NAME, "GisApiInvalidData", "Error while connecting to ESRI services, please check connection data") },
                        StatusCodes = CommonEnums.StatusCodes.Error
                    };
                }

                // The domain part is everything before the first "/server", so
                // "<base>/server/rest/services" gives "<base>". When "/server" is absent (-1) or
                // at position 0, the length is forced to 0, the domain becomes empty, and the
                // check below rejects the URL.
                int indexAfterBaseServerSrviceUrl = gisApiUrl.IndexOf("/server") > 0 ? gisApiUrl.IndexOf("/server") : 0;
                string tokenUrlSuffix = "/server/admin/generateToken?f=json&client=requestip";
                string gisDomainUrl = gisApiUrl.Substring(0, indexAfterBaseServerSrviceUrl);
                if (string.IsNullOrEmpty(gisDomainUrl))
                {
                    return new GenerateTokenResponse
                    {
                        Messages = new[] { Txt(CLASS_NAME, "GisApiInvalidData", "Error while connecting to ESRI services, please check connection data") },
                        StatusCodes = CommonEnums.StatusCodes.Error
                    };
                }
                // For example "<base>" becomes
                // "<base>/server/admin/generateToken?f=json&client=requestip".
                string tokenUrl = gisDomainUrl + tokenUrlSuffix;
                // Both values are percent-escaped, so an '&' or '=' inside a password cannot split
                // the form into extra fields.
                string data = $"username={Uri.EscapeDataString(userName)}&password={Uri.EscapeDataString(userPassword)}";
                byte[] formData = Encoding.UTF8.GetBytes(data);

                using (HttpClient client = new HttpClient())
                {
                    // The timeout is in milliseconds, so the default 30000 is 30 seconds. Expiry
                    // surfaces as TaskCanceledException, which the catch below maps to
                    // ConnectionError.
                    client.Timeout = TimeSpan.FromMilliseconds(timeout);
                    HttpContent formDataContent = new StringContent(data, Encoding.UTF8, "application/x-www-form-urlencoded");

                    // The HTTP status is not checked and the body is parsed whatever the status. A
                    // body that is not JSON raises a Newtonsoft exception that reaches the caller,
                    // since the catch below covers only network errors and timeouts.
                    var response = client.PostAsync(tokenUrl, formDataContent).GetAwaiter().GetResult();
                    var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    var responseJson = JsonConvert.DeserializeObject<GenerateTokenResponse>(content);
                    // A null result means the body produced no object, so it is reported with the
                    // generic unknown-error text.
                    if (responseJson == null)
                    {
                        return new GenerateTokenResponse
                        {
                            Messages = new[] { UnknownGisErrorMessage },
                            StatusCodes = CommonEnums.StatusCodes.Error
                        };
                    }
                    // Only a literal "error" status counts as failure; any other value, including
                    // a missing one, is reported as Success.
                    responseJson.StatusCodes = responseJson.status == "error" ? CommonEnums.StatusCodes.Error : CommonEnums.StatusCodes.Success;

                    return responseJson;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                var response = new GenerateTokenResponse();
                response.Messages = new string[] { Txt(CLASS_NAME, "GisApiConnectionError", "Error while connecting to ESRI services, please check site availability") };
                response.StatusCodes = CommonEnums.StatusCodes.ConnectionError;
                return response;
            }
        }
        /// <summary>
        /// Validate provided GIS server token
        /// </summary>
        /// <param name="gisApiUrl"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool CheckGisToken(string gisApiUrl, string token, out string error, int timeout = 30000)
        {
            // Set first so the out value is defined on every path, including the success path at
            // the end.
            error = string.Empty;

            if (string.IsNullOrEmpty(gisApiUrl))
            {
                error = Txt(CLASS_NAME, "GisApiUrlMissing", "GIS API URL is missing.");
                return false;
            }

            if (string.IsNullOrEmpty(token))
            {
                error = Txt(CLASS_NAME, "GisTokenMissing", "GIS token is missing.");
                return false;
            }

            try
            {
                GisError result = null;
                // The token goes in the query string with pjson output. DownloadString returns the
                // body for any HTTP status, so an error page also reaches the parse below.
                string retVal = DownloadString(gisApiUrl + $"?f=pjson&token={token}", timeout);
                try
                {
                    result = JsonConvert.DeserializeObject<GisError>(retVal);
                }
                catch
                {
                    // Fallback to sharing endpoint 
                    try
                    {
                        // Reached when the first body is not parseable JSON, for example an HTML
                        // page. The same token is then tried against the /sharing path under the
                        // given URL, with a trailing slash removed so the path is not doubled.
                        retVal = DownloadString(gisApiUrl.TrimEnd('/') + $"/sharing?f=pjson&token={token}", timeout);
                        result = JsonConvert.DeserializeObject<GisError>(retVal);
                    }
                    catch (JsonReaderException jre)
                    {
                        // Only a JSON parse failure on the fallback is logged and swallowed, which
                        // leaves result null. A network failure here goes to the outer catch
                        // instead.
                        Logger.Get(CLASS_NAME, VXComponent.DORVOLIO).Error(Txt(CLASS_NAME, "CannotDeserializeArcGisResponse", "Cannot deserialize string returned from: ") + $"\"{gisApiUrl}\"\r\n{jre}");
                    }
                }

                // A parsed error object takes precedence, and its code becomes a user message such
                // as the expired-token text.
                if (result?.Details != null)
                {
                    error = GetGisApiErrorMessage(result.Details);
                    return false;
                }

                // Neither endpoint produced a parsable object.
                if (result == null)
                {
                    error = UnknownGisErrorMessage;
                    return false;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                error = Txt(CLASS_NAME, "GisApiConnectionError", "Error while connecting to ESRI services, please check site availability");
                return false;
            }
            // Any JSON body without an error object counts as a valid token; no other content is
            // inspected.
            return true;
        }

        /// <summary>
        /// Probes "&lt;url&gt;/services/?f=pjson" and returns the server's CurrentVersion string.
        /// It returns "0" when the reply has no version and "-1" after any exception, which is
        /// logged.
        /// </summary>
        public string CheckGISConnection(string gisServiceUrl, int timeout = 30000)
        {
            try
            {
                var respond = DownloadString(gisServiceUrl + "/services/?f=pjson", timeout);
                var result = JsonConvert.DeserializeObject<GISVersion>(respond);
                // A null deserialization result throws here and is caught below, so it also ends
                // in "-1".
                return result.CurrentVersion ?? "0";
            }
            catch (Exception exp)
            {
                _logger.Exception(exp, "");
                return "-1";
            }
        }

        /// <summary>
        /// Reads field metadata for the configured layer. Server-reported errors and non-JSON
        /// replies arrive as GisApiException from CallGisApi.
        /// </summary>
        public GISFields GetGISFields(int timeout=30000)
        {
            string url = Credentials.GISServerUrl  + "?f=pjson&token=" + Credentials.GISToken;
            return CallGisApi<GISFields>(url, timeout);
        }
        /// <summary>
        /// Returns true only for an HTTP 200 reply whose JSON body has no error object. Redirects
        /// are not followed, so a redirect to a login page counts as secured. Any exception yields
        /// false, including an unknown charset name or an unparsable body.
        /// </summary>
        public bool CheckUnsecuredService(string gisApiUrl, int timeout = 30000)
        {
            var builder = new UriBuilder(gisApiUrl);

            // Ensure the query is not empty
            if (string.IsNullOrEmpty(builder.Query))
            {
                builder.Query = "f=pjson";
            }
            else if (builder.Query.Length > 1 && !builder.Query.Contains("f=pjson"))
            {
                // UriBuilder.Query includes its leading '?', hence the Substring(1) before
                // appending, so "?where=1=1" becomes "where=1=1&f=pjson". A query that is only "?"
                // matches neither branch and is sent unchanged.
                builder.Query = builder.Query.Substring(1) + "&f=pjson"; // Append with '&' if needed
            }

            using (HttpClientHandler handler = new HttpClientHandler { AllowAutoRedirect = false })
            using (HttpClient client = new HttpClient(handler))
            {
                // Covers the whole GET; a timeout throws and falls into the catch, giving false.
                client.Timeout = TimeSpan.FromMilliseconds(timeout);

                try
                {
                    var response = client.GetAsync(builder.Uri).GetAwaiter().GetResult();

                    // Redirects, 401 and 403 replies and server errors all return false here
                    // before the body is read.
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        return false; // Service is secured if it doesn't return HTTP 200
                    }

                    // Read response content
                    using (var responseStream = response.Content.ReadAsStreamAsync().GetAwaiter().GetResult())
                    using (var streamReader = new StreamReader(responseStream, Encoding.GetEncoding(response.Content.Headers.ContentType?.CharSet ?? "utf-8")))
                    {
                        // The body is decoded with the charset named in Content-Type, or UTF-8
                        // when none is given.
                        var result = JsonConvert.DeserializeObject<GisError>(streamReader.ReadToEnd());

                        // If GIS returns an error (token expired, invalid credentials), it is secured
                        if (result?.Details != null)
                        {
                            return false;
                        }
                    }

                    return response.StatusCode == HttpStatusCode.OK; // Service is unsecured if HTTP 200 with no error message
                }
                catch
                {
                    return false; // Network error or service unreachable; assume it's secured
                }
            }
        }

        /// <summary>
        /// Async counterpart of GetGISFields, with the same URL and the same exceptions.
        /// </summary>
        public async Task<GISFields> GetGISFieldsAsync(int timeout = 30000)
        {
            string url = Credentials.GISServerUrl + "?f=pjson&token=" + Credentials.GISToken;
            return await CallGisApiAsync<GISFields>(url, timeout);
        }

        /// <summary>
        /// Fetches GIS data for a list of ValvaRia VX asset IDs in batches.
        /// </summary>
        /// <param name="assetIds">Collection of ValvaRia Section IDs to query.</param>
        /// <param name="mapping">Field mappings from the GIS profile.</param>
        /// <param name="timeout">Timeout in milliseconds.</param>
        /// <param name="maxBatchSize">Maximum number of IDs to include in a single query (chunking size).</param>
        /// <returns>Dictionary where Key is the ValvaRia Asset ID and Value is the GIS data.</returns>
        public Dictionary<string, GISData> GetBulkAssetGISData(List<string> assetIds, List<MappingItem> mapping, int timeout = 30000, int maxBatchSize = 100)
        {
            if (assetIds == null || assetIds.Count == 0)
                return new Dictionary<string, GISData>();

            // 1. Identify key field (the DB/ValvaRia section ID)
            string keyField = mapping.FirstOrDefault(m => m.VxColumn == "OBJ_Key")?.MappedColumn;
            // The key column is the GIS field mapped to the VX column "OBJ_Key". It appears in the
            // WHERE clause and is also used to read each returned feature's ID.
            if (string.IsNullOrEmpty(keyField))
                throw new GisApiException(null, "Mapping for ValvaRia VX section key field is missing.");

            // 2. Chunk the asset IDs
            var chunks = assetIds
                .Select((id, index) => new { id, index })
                .GroupBy(x => x.index / maxBatchSize)
                .Select(group => group.Select(x => x.id).ToList())
                .ToList();

            // Features are requested from the layer's /query operation, with any trailing slash on
            // the server URL dropped first.
            string queryUrl = $"{Credentials.GISServerUrl.TrimEnd('/')}/query";

            // 3. Build output fields string (ALL fields from mapping)
            string outFields = string.Join(",", mapping.Select(item => item.MappedColumn).ToList());

            // Holds one GISData per successful batch. The batches come from integer-dividing each
            // ID's position by maxBatchSize, so 250 IDs with the default 100 give groups 0, 1 and
            // 2 of 100, 100 and 50 IDs, in input order.
            var gisResults = new List<GISData>();

            // 4. Fetch data for each chunk
            int chunkIndex = 0;
            foreach (var batch in chunks)
            {
                // A one-based counter, used only in the batch error log.
                chunkIndex++;
                // Each ID becomes a SQL string literal with embedded quotes doubled, so a'b
                // becomes 'a''b' and the clause reads KEY IN ('x','a''b').
                var quotedIds = batch.Select(id => "'" + id.Replace("'", "''") + "'");
                string whereClause = $"{keyField} IN ({string.Join(",", quotedIds)})";

                // Sent as a POST form rather than a query string, so long IN lists do not lengthen
                // the URL. FormUrlEncodedContent encodes the quotes, commas and spaces.
                var formData = new Dictionary<string, string>
                {
                    { "where", whereClause },
                    { "outFields", outFields },
                    { "token", Credentials.GISToken },
                    { "f", "pjson" }
                };

                try
                {
                    // Server-reported errors and non-JSON replies throw GisApiException, and only
                    // that batch is skipped. Network exceptions are not caught here, so they end
                    // the whole call.
                    var batchResult = CallGisApiPost<GISData>(queryUrl, formData, timeout);
                    if (batchResult != null)
                    {
                        gisResults.Add(batchResult);
                    }
                }
                catch (GisApiException ex)
                {
                    // Log but continue with other batches
                    _logger.Error($"Error fetching GIS data for batch {chunkIndex}/{chunks.Count} (Assets: {batch.Count}): {ex.Message}");
                }
            }

            // 5. Combine and map back to dictionary
            return gisResults
                .Where(g => g?.Features != null)
                .SelectMany(g => g.Features, (g, feature) => new { g.GeometryType, Feature = feature })
                .Where(x => x.Feature.Attributes != null && x.Feature.Attributes.ContainsKey(keyField) && x.Feature.Attributes[keyField] != null)
                .GroupBy(x => x.Feature.Attributes[keyField].ToString())
                .ToDictionary(
                    group => group.Key,
                    group => new GISData
                    {
                        GeometryType = group.First().GeometryType,
                        Features = new List<FeatureLayer> { group.First().Feature }
                    });
        }

        /// <summary>
        /// Returns user readable error of GIS API error
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public string GetGisApiErrorMessage(ErrorDetails details)
        {
            // Maps four known server codes to localized texts; any other code gets the generic
            // unknown-error message.
            switch (details.Code)
            {
                case GisStatusCodes.TokenRequired:
                    return Txt(CLASS_NAME, "GisErrorTokenReq", "GIS authentication token is missing. Please contact GIS service admin.");
                case GisStatusCodes.InvalidToken:
                    return Txt(CLASS_NAME, "GisErrorTokenInv", "GIS authentication token is invalid");
                case GisStatusCodes.TokenExpired:
                    return Txt(CLASS_NAME, "GisErrorTokenExp", "GIS authentication token has expired. Please contact GIS service admin for renewal");
                case GisStatusCodes.BadRequest:
                    return Txt(CLASS_NAME, "GisErrorBadReq", "GIS API call failed");

                default:
                    return UnknownGisErrorMessage;
            }
        }

        /// <summary>
        /// Validates the stored token against the portal URL when one is set, otherwise against the
        /// server URL when a token exists, and otherwise returns false. With a portal URL but no
        /// token, CheckGisToken returns false for the missing token. The error text is discarded,
        /// so callers learn only success or failure.
        /// </summary>
        public bool Connect(int timeout = 30000)
        {
            string error;
            // Connect with portal
            if (!string.IsNullOrEmpty(Credentials.GISPortalUrl))
            {
                return CheckGisToken(Credentials.GISPortalUrl, Credentials.GISToken, out error, timeout);
            }

            // Connect directly with GIS Server
            if (!string.IsNullOrEmpty(Credentials.GISToken))
            {
                return CheckGisToken(Credentials.GISServerUrl, Credentials.GISToken, out error, timeout);
            } return false;
        }

        /// <summary>
        /// Calls GIS API and returns desired object. Response is deserialized to the type provided by user.
        /// If GIS Api returns error, APIException will be raised.
        /// </summary>
        public T CallGisApi<T>(string url, int timeout = 30000)
        {
            // ThrowUrlMissingGisApiException always throws, so execution never continues past an
            // empty URL.
            if (string.IsNullOrEmpty(Credentials?.GISServerUrl))
            {
                ThrowUrlMissingGisApiException();
            }

            if (string.IsNullOrEmpty(url))
            {
                ThrowUrlMissingGisApiException();
            }

            string retVal = DownloadString(url, timeout);

            // Validate that response is JSON before attempting deserialization
            if (string.IsNullOrEmpty(retVal) || !retVal.TrimStart().StartsWith("{"))
            {
                string maskedUrl = MaskSensitiveDataInUrl(url);
                string responsePreview = ExtractTextFromHtml(retVal);
                string logMessage = $"GIS API returned non-JSON response. URL: {maskedUrl}. Response: {responsePreview}";
                _logger.Error(logMessage);
                throw new GisApiException(
                    new ErrorDetails { Code = GISEnums.GisStatusCodes.BadRequest },
                    Txt(CLASS_NAME, "GisErrorNonJsonResponse", "GIS API returned an unexpected (non-JSON) response. This may indicate an authentication issue or incorrect service URL.")
                );
            }

            // An error reply and a normal result share the same body, so the error shape is probed
            // first.
            var result = JsonConvert.DeserializeObject<GisError>(retVal);

            if (result?.Details != null)
            {
                string gisMessage = GetGisApiErrorMessage(result.Details);
                throw new GisApiException(result.Details, gisMessage);
            }

            // Reached only when no error object was found.
            return JsonConvert.DeserializeObject<T>(retVal);
        }

        /// <summary>
        /// Same checks, exceptions and results as CallGisApi, but the request is awaited instead of
        /// blocking.
        /// </summary>
        public async Task<T> CallGisApiAsync<T>(string url, int timeout = 30000)
        {
            if (string.IsNullOrEmpty(Credentials?.GISServerUrl))
            {
                ThrowUrlMissingGisApiException();
            }

            if (string.IsNullOrEmpty(url))
            {
                ThrowUrlMissingGisApiException();
            }

            string retVal = await DownloadStringAsync(url, timeout);

            // Validate that response is JSON before attempting deserialization
            if (string.IsNullOrEmpty(retVal) || !retVal.TrimStart().StartsWith("{"))
            {
                string maskedUrl = MaskSensitiveDataInUrl(url);
                string responsePreview = ExtractTextFromHtml(retVal);
                string logMessage = $"GIS API returned non-JSON response. URL: {maskedUrl}. Response: {responsePreview}";
                _logger.Error(logMessage);
                throw new GisApiException(
                    new ErrorDetails { Code = GISEnums.GisStatusCodes.BadRequest },
                    Txt(CLASS_NAME, "GisErrorNonJsonResponse", "GIS API returned an unexpected (non-JSON) response. This may indicate an authentication issue or incorrect service URL.")
                );
            }

            var result = JsonConvert.DeserializeObject<GisError>(retVal);

            if (result?.Details != null)
            {
                string gisMessage = GetGisApiErrorMessage(result.Details);
                throw new GisApiException(result.Details, gisMessage);
            }

            return JsonConvert.DeserializeObject<T>(retVal);
        }

        /// <summary>
        /// Static and shared by all instances. It records the non-JSON, batch, POST status and
        /// masking messages.
        /// </summary>
        private static readonly ILogger _logger = Logger.Get("GISService", VXComponent.Core);

        /// <summary>
        /// Masks sensitive data (tokens, credentials) in a URL before logging.
        /// Uses proper URI parsing instead of fragile string matching.
        /// </summary>
        private static string MaskSensitiveDataInUrl(string url)
        {
            // Null or empty input comes back unchanged. For example ".../layer?f=pjson&token=abc"
            // becomes ".../layer?f=pjson&token=***MASKED***".
            if (string.IsNullOrEmpty(url))
                return url;

            // Try to parse as URI for safer handling
            try
            {
                var uri = new Uri(url);
                // Replaces the "user:pass@" text with "***:***@" wherever it occurs in the string.
                if (!string.IsNullOrEmpty(uri.UserInfo))
                {
                    // Mask credentials in user info (user:pass@)
                    url = url.Replace(uri.UserInfo + "@", "***:***@");
                }
            }
            catch (UriFormatException ex)
            {
                // A URL that Uri cannot parse only skips the user-info step; query masking below
                // still runs.
                _logger.Error("Malformed URL in MaskSensitiveDataInUrl (falling back to string-based masking): " + ex.Message);
            }

            // Mask common query parameters that contain sensitive data
            var sensitiveParams = new[] { "token", "password", "passwd", "secret", "apikey", "api_key" };
            // Each listed name is masked in turn, so a URL carrying both token and password has
            // both values replaced.
            foreach (var param in sensitiveParams)
            {
                url = MaskQueryParam(url, param);
            }

            return url;
        }

        /// <summary>
        /// Masks a query parameter value in a URL.
        /// </summary>
        private static string MaskQueryParam(string url, string paramName)
        {
            // Handle both lowercase and uppercase
            var patterns = new[] { paramName + "=", paramName.ToUpperInvariant() + "=" };
            foreach (var pattern in patterns)
            {
                // The search ignores case. For a lower-case name both patterns therefore find the
                // same occurrence, and the second pass re-masks the already masked value, leaving
                // the string the same.
                int idx = url.IndexOf(pattern, StringComparison.OrdinalIgnoreCase);
                if (idx >= 0)
                {
                    int valueStart = idx + pattern.Length;
                    // The value runs from after '=' to the next '&' or to the end, so
                    // "a=1&token=xyz&b=2" yields "a=1&token=***MASKED***&b=2".
                    int valueEnd = url.IndexOf('&', valueStart);
                    if (valueEnd < 0) valueEnd = url.Length;
                    url = url.Substring(0, valueStart) + "***MASKED***" + url.Substring(valueEnd);
                }
            }
            return url;
        }

        /// <summary>
        /// Extracts readable text from an HTML error page (strips tags, takes first N characters).
        /// </summary>
        private static string ExtractTextFromHtml(string html, int maxLength = 500)
        {
            // Used only for log previews, so a placeholder stands in for an empty body.
            if (string.IsNullOrEmpty(html))
                return "(empty response)";

            // If it doesn't look like HTML, return as-is (truncated)
            if (!html.TrimStart().StartsWith("<"))
            {
                // Text that is not HTML, such as a plain error string, is cut at maxLength (500 by
                // default) and "..." is appended.
                return html.Length > maxLength ? html.Substring(0, maxLength) + "..." : html;
            }

            // Extract title first (if available)
            string title = string.Empty;
            // When a title exists it leads the preview in brackets; its text also remains in the
            // stripped body.
            int titleStart = html.IndexOf("<title", StringComparison.OrdinalIgnoreCase);
            if (titleStart >= 0)
            {
                // Content starts after the '>' that closes the opening title tag, so attributes on
                // that tag are skipped.
                int titleContentStart = html.IndexOf('>', titleStart) + 1;
                int titleEnd = html.IndexOf("</title>", titleContentStart, StringComparison.OrdinalIgnoreCase);
                if (titleEnd > titleContentStart)
                {
                    title = html.Substring(titleContentStart, titleEnd - titleContentStart).Trim();
                }
            }

            // Strip HTML tags
            string textOnly = System.Text.RegularExpressions.Regex.Replace(html, @"<[^>]+>", " ");
            // Collapse whitespace
            textOnly = System.Text.RegularExpressions.Regex.Replace(textOnly, @"\s+", " ").Trim();

            // For example "<html><title>Error</title><body><h1>Not found</h1></body></html>" gives
            // "[Error] Error Not found".
            string result = string.IsNullOrEmpty(title) ? textOnly : $"[{title}] {textOnly}";
            return result.Length > maxLength ? result.Substring(0, maxLength) + "..." : result;
        }

        /// <summary>
        /// A blocking GET that returns the body for any HTTP status. Connection failures and
        /// timeouts surface as HttpRequestException or TaskCanceledException for callers to handle.
        /// </summary>
        private string DownloadString(string url, int timeout = 30000)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                httpClient.Timeout = TimeSpan.FromMilliseconds(timeout);
                var response = httpClient.GetAsync(url).GetAwaiter().GetResult();
                var responseString = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                return responseString;
            }
        }

        /// <summary>
        /// A blocking form POST. A non-success status is only logged with a masked URL, and the
        /// body is still returned, so CallGisApiPost can find a JSON error in it or reject it as
        /// non-JSON.
        /// </summary>
        private string PostFormData(string url, Dictionary<string, string> formData, int timeout = 30000)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                httpClient.Timeout = TimeSpan.FromMilliseconds(timeout);
                using (var content = new FormUrlEncodedContent(formData))
                using (var response = httpClient.PostAsync(url, content).GetAwaiter().GetResult())
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        _logger.Error($"GIS API POST returned HTTP {(int)response.StatusCode} ({response.ReasonPhrase}). URL: {MaskSensitiveDataInUrl(url)}");
                    }
                    var responseString = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    return responseString;
                }
            }
        }

        /// <summary>
        /// Awaited counterpart of DownloadString, with the same status handling and exceptions.
        /// </summary>
        private async Task<string> DownloadStringAsync(string url, int timeout = 30000)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                httpClient.Timeout = TimeSpan.FromMilliseconds(timeout);
                var response = await httpClient.GetAsync(url);
                return await response.Content.ReadAsStringAsync();
            }
        }

        /// <summary>
        /// Form-posting variant of CallGisApi, used by GetBulkAssetGISData, with identical
        /// validation, logging and error detection.
        /// </summary>
        private T CallGisApiPost<T>(string url, Dictionary<string, string> formData, int timeout = 30000)
        {
            if (string.IsNullOrEmpty(Credentials?.GISServerUrl))
            {
                ThrowUrlMissingGisApiException();
            }

            if (string.IsNullOrEmpty(url))
            {
                ThrowUrlMissingGisApiException();
            }

            string retVal = PostFormData(url, formData, timeout);

            // Validate that response is JSON before attempting deserialization
            if (string.IsNullOrEmpty(retVal) || !retVal.TrimStart().StartsWith("{"))
            {
                string maskedUrl = MaskSensitiveDataInUrl(url);
                string responsePreview = ExtractTextFromHtml(retVal);
                string logMessage = $"GIS API returned non-JSON response. URL: {maskedUrl}. Response: {responsePreview}";
                _logger.Error(logMessage);
                throw new GisApiException(
                    new ErrorDetails { Code = GISEnums.GisStatusCodes.BadRequest },
                    Txt(CLASS_NAME, "GisErrorNonJsonResponse", "GIS API returned an unexpected (non-JSON) response. This may indicate an authentication issue or incorrect service URL.")
                );
            }

            var result = JsonConvert.DeserializeObject<GisError>(retVal);

            if (result?.Details != null)
            {
                string gisMessage = GetGisApiErrorMessage(result.Details);
                throw new GisApiException(result.Details, gisMessage);
            }

            return JsonConvert.DeserializeObject<T>(retVal);
        }

        /// <summary>
        /// Always throws GisApiException with empty ErrorDetails and a localized missing-URL
        /// message. It is static, so it needs no instance.
        /// </summary>
        public static void ThrowUrlMissingGisApiException()
        {
            string gisMessage = Txt(CLASS_NAME, "GisErrorUrlMissing", "GIS API url is missing.");
            throw new GisApiException(new ErrorDetails(), gisMessage);
        }
    }
}
