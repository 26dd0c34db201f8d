/*
 * Connects the application to a remote asset-management REST API through credentials kept in an
 * XML config file, direct HTTP calls and a cached CartegraphApiService used for import queries.
 * Credentials come from the config file, an explicit path or an injected object, and _serviceUrl
 * is copied from them; SaveCredentialConfig replaces both. Login stores the session cookies in the
 * shared _cookieContainer, and every client from GetHttpClient reuses that container. So the
 * direct class requests depend on an earlier successful Login or on cookies copied in by the
 * import service. The import service is rebuilt whenever the Credentials reference changes, and
 * disposing this object disposes it.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using ILogger = TORLATIX.Core.Logs.ILogger;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Services
{
    /// <summary>
    /// Wraps configuration, authentication and class requests against the server; each direct
    /// request builds its URL from _serviceUrl plus an "/api/v1/..." path.
    /// </summary>
    public class CartegraphService : IDisposable
    {
        /// <summary>
        /// Key passed to Translation.Txt when looking up user-facing messages.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Services.CartegraphService";
        private static readonly ILogger _logger = Logger.Get(nameof(CartegraphService), VXComponent.ValvaRia);

        /// <summary>
        /// Replaced only by the constructors and SaveCredentialConfig; GetImportApiService compares
        /// this reference to decide whether its cached service is stale.
        /// </summary>
        public ICartegraphCredentials Credentials { get; private set; }
        /// <summary>
        /// Default asset id field passed to GetAssetsByWorkOrderId when the caller gives none.
        /// </summary>
        public string AssetIdFieldName { get; set; }

        /// <summary>
        /// Optional client injected through the four-argument constructor and handed to each
        /// CartegraphApiService built here; null for the other constructors.
        /// </summary>
        private readonly HttpClient _importHttpClient;
        private readonly ICartegraphTokenProvider _importTokenProvider;
        /// <summary>
        /// Guards _importApiService and _importCredentials so concurrent callers and Dispose see
        /// one consistent cached service.
        /// </summary>
        private readonly object _importLock = new object();
        private CartegraphApiService _importApiService;
        /// <summary>
        /// The Credentials instance the cached import service was built from, compared by reference
        /// rather than by value.
        /// </summary>
        private ICartegraphCredentials _importCredentials;
        private string _serviceUrl;
        /// <summary>
        /// Shared by Login, GetHttpClient and the import session callback, so a cookie stored by
        /// one is sent by the others.
        /// </summary>
        private CookieContainer _cookieContainer;
        /// <summary>
        /// Fixed filter text for open inspection work orders on two asset types; the field names
        /// come from nameof, so renaming Status, Activity or cgAssetType in the model changes the
        /// filter sent to the server.
        /// </summary>
        public static readonly string IMPORT_TASK_FILTER =
            $"(([{nameof(CartegraphWorkOrder.Status)}] is not equal to \"Completed\") AND ([{nameof(CartegraphWorkOrder.Status)}] is not equal to \"Canceled\")) AND (([{nameof(CartegraphWorkOrder.Activity)}] is equal to \"Inspect\")) AND (([{nameof(CartegraphAssetEntity.cgAssetType)}] is equal to \"Sewer Main\") OR ([{nameof(CartegraphAssetEntity.cgAssetType)}] is equal to \"Storm Pipe\"))";
        /// <summary>
        /// Resolved once, when the type initializes, under the documents root.
        /// </summary>
        private static readonly string CONFIG_PATH = Path.Combine(VXRootPathsProvider.DocumentsRootPath, "Common", "Config", "Cartegraph.conf");

        /// <summary>
        /// Loads credentials from CONFIG_PATH; a missing or unreadable file gives an empty config
        /// rather than an exception.
        /// </summary>
        public CartegraphService()
        {
            _cookieContainer = new CookieContainer();
            Credentials = ReadCredentialConfig();
            _serviceUrl = Credentials.ServerUrl;
        }

        /// <summary>
        /// Reads credentials from the given XML file and throws if the file is absent;
        /// deserialization errors are not caught here.
        /// </summary>
        public CartegraphService(string path)
        {
            _cookieContainer = new CookieContainer();
            if (!File.Exists(path))
            {
                throw new Exception("Missing cartegraph config. See TORLATIX.ValvaRia.DataExchange.Tests\\CartegraphAPI\\Cartegraph_base.conf for details.");
            }
            
            XmlSerializer serializer = new XmlSerializer(typeof(CartegraphCredentialConfig));
            using (StreamReader sr = new StreamReader(path))
            {
                var config = (CartegraphCredentialConfig)serializer.Deserialize(sr);
                // Password and WebLink are stored encoded and are run through BaseConfig.Decode
                // before use.
                config.Password = BaseConfig.Decode(config.Password, true);
                config.WebLink = BaseConfig.Decode(config.WebLink, true);
                Credentials = config;
            }
            _serviceUrl = Credentials.ServerUrl;
        }

        /// <summary>
        /// Uses the supplied config with no injected HTTP client or token provider.
        /// </summary>
        public CartegraphService(CartegraphCredentialConfig config)
            : this(config, null, null)
        {
        }

        /// <summary>
        /// Lets callers supply the HTTP client and token provider that the import API service will
        /// use.
        /// </summary>
        public CartegraphService(
            CartegraphCredentialConfig config,
            HttpClient importHttpClient,
            ICartegraphTokenProvider importTokenProvider = null)
        {
            // A null config is rejected up front; otherwise reading ServerUrl below would fail
            // less clearly.
            if (config == null)
            {
                throw new Exception("Missing cartegraph config.");
            }

            _cookieContainer = new CookieContainer();
            _importHttpClient = importHttpClient;
            _importTokenProvider = importTokenProvider;
            Credentials = config;
            _serviceUrl = Credentials.ServerUrl;
        }

        /// <summary>
        /// Returns the credentials stored at CONFIG_PATH with Password, WebLink and GISToken
        /// decoded; this does not assign Credentials itself.
        /// </summary>
        public CartegraphCredentialConfig ReadCredentialConfig()
        {
            // On first run, creates the directory and an empty file so later saves and reads find
            // it, then returns a blank config.
            if (!File.Exists(CONFIG_PATH))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(CONFIG_PATH));
                File.Create(CONFIG_PATH).Dispose();
                return new CartegraphCredentialConfig();
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(CartegraphCredentialConfig));
                using (StreamReader sr = new StreamReader(CONFIG_PATH))
                {
                    var config = (CartegraphCredentialConfig)serializer.Deserialize(sr);
                    config.Password = BaseConfig.Decode(config.Password, true);
                    config.WebLink = BaseConfig.Decode(config.WebLink, true);
                    config.GISToken = BaseConfig.Decode(config.GISToken, true);
                    
                    return config;
                }
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Cannot read Cartegraph credentials from file");
                return new CartegraphCredentialConfig();
            }
        }

        /// <summary>
        /// Writes an encoded copy of the config to disk and then switches the live Credentials and
        /// _serviceUrl to the caller's unencoded object.
        /// </summary>
        public void SaveCredentialConfig(CartegraphCredentialConfig config)
        {
            try
            {
                var dir = Path.GetDirectoryName(CONFIG_PATH);
                if (dir != null && Directory.Exists(dir) == false)
                {
                    Directory.CreateDirectory(dir);
                }
                
                XmlSerializer serializer = new XmlSerializer(typeof(CartegraphCredentialConfig));
                // Opens with append set to false, so the previous file content is replaced.
                using (StreamWriter sw = new StreamWriter(CONFIG_PATH, false))
                {
                    // A new object is serialized so the caller's instance keeps its plain values;
                    // only Password, WebLink and GISToken are encoded.
                    serializer.Serialize(sw, new CartegraphCredentialConfig
                    {
                        Login = config.Login, 
                        Password = BaseConfig.Encode(config.Password, true), 
                        ServerUrl = config.ServerUrl, 
                        WebLink = BaseConfig.Encode(config.WebLink, true),
                        GISServerUrl = config.GISServerUrl,
                        GISPortalUrl = config.GISPortalUrl,
                        GISToken = BaseConfig.Encode(config.GISToken, true)
                    });
                    
                }
                // Assigning a new reference makes the next GetImportApiService call dispose and
                // rebuild the import service. If serialization throws, execution never reaches
                // here and the old credentials stay active.
                Credentials = config;
                _serviceUrl = config.ServerUrl;
            }
            catch (Exception e)
            {
                // Failures are only logged; the caller gets no signal that saving failed.
                _logger.Exception(e, "");
            }
        }

        /// <summary>
        /// Returns class meta 
        /// </summary>
        public async Task<JObject> GetClassMeta(string className)
        {
            // The status code is not checked; a non-JSON error body makes JObject.Parse throw.
            using (var client = GetHttpClient())
            {
                var result = await client.GetAsync(_serviceUrl + "/api/v1/meta/Classes/" + className);
                return JObject.Parse(await result.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Appends the section key to the stored web link as a SECTION_VIEW filter; the key is not
        /// URL-encoded.
        /// </summary>
        internal string GetSectionWebLink(string sectionKey)
        {
            return Credentials.WebLink + "?type=SECTION_VIEW&filter=" + sectionKey;
        }

        /// <summary>
        /// Logs on in Cartegraph
        /// </summary>
        public async Task<CartegraphAuthenticationResponse> Login()
        {
            // The handler uses the shared cookie container, so cookies set by the authenticate
            // response are sent by later GetHttpClient clients.
            var handler = new HttpClientHandler()
            {
                CookieContainer = _cookieContainer,
                UseCookies = true
            };
            using (var client = new HttpClient(handler))
            {
                try
                {
                    var content = new StringContent(JsonConvert.SerializeObject(new Authenticate
                    {
                        Username = Credentials.Login,
                        Password = Credentials.Password
                    }), Encoding.UTF8, "application/json");
                    var result = await client.PostAsync(_serviceUrl + "/api/v1/authenticate", content);
                    // The response body is deserialized whatever the status code, so a rejected
                    // login is reported by the body's fields rather than by an exception.
                    return JsonConvert.DeserializeObject<CartegraphAuthenticationResponse>(
                        await result.Content.ReadAsStringAsync());
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex, ex.Message);
                    // Network and parse failures are reported as LogOnStatus -1 instead of being
                    // thrown.
                    return new CartegraphAuthenticationResponse
                    {
                        LogOnStatus = -1
                    };
                }
            }
        }
        
        /// <summary>
        /// Validates if the Cookie header is valid
        /// </summary>
        /// <returns>True if valid, false if invalid</returns>
        public async Task<bool> CheckSessionInfo()
        {
            using (var client = GetHttpClient())
            {
                var result = await client.GetAsync(_serviceUrl + "/api/v1/authenticate");

                if (!result.IsSuccessStatusCode)
                {
                    return false;
                }

                var sessionInfo = JsonConvert.DeserializeObject<SessionInfo>(await result.Content.ReadAsStringAsync());

                // The session counts as valid only if the server returns a non-empty cookie and a
                // positive token expiration.
                return !string.IsNullOrEmpty(sessionInfo.Cookie) && sessionInfo.CurrentAuthTokenExpiration > 0;
            }
        }
        
        /// <summary>
        /// Checks that the given URL answers the authenticate endpoint with a body that parses to a
        /// non-null SessionInfo. It uses a plain client with no stored cookies. An empty body
        /// deserializes to null, which gives false.
        /// </summary>
        public async Task<bool> CheckConnection(string serviceUrl)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    var result = await client.GetAsync(serviceUrl + "/api/v1/authenticate");
                    return JsonConvert.DeserializeObject<SessionInfo>(await result.Content.ReadAsStringAsync()) != null;
                }
                catch 
                {
                    // ignored
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Tries a login against any URL without touching the shared cookies or Credentials,
        /// returning the HTTP success flag and reason phrase.
        /// </summary>
        public async Task<(bool isValid, string reason)> CheckCredentials(
            string serviceUrl, string login, string password)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    var content = new StringContent(JsonConvert.SerializeObject(new Authenticate
                    {
                        Username = login, 
                        Password = password
                    }), Encoding.UTF8, "application/json");
                    
                    var result = await client.PostAsync(serviceUrl + "/api/v1/authenticate", content);
                    
                    return (result.IsSuccessStatusCode, result.ReasonPhrase);
                }
                catch (HttpRequestException ex)
                {
                    _logger.Exception(ex, ex.Message);
                    return (false, string.Empty);
                }
            }
        }
        
        /// <summary>
        /// Performs a classes POST request to Cartegraph API.
        /// <para/>
        /// More info: https://developer.cartegraph.com/cartegraph/Content/api/JSON-API/classes-post.htm
        /// </summary>
        /// <typeparam name="T">The type of the class to post.</typeparam>
        /// <param name="classObject">The class object to process.</param>
        public async Task<T> ClassesPost<T>(T classObject)
            where T : class, ICartegraphModel
        {
            // The endpoint is named after the model type, so T's class name must match the server
            // class name.
            var target = _serviceUrl + $"/api/v1/Classes/{typeof(T).Name}";
            
            using (var client = GetHttpClient())
            {
                var content = new StringContent(
                    JsonConvert.SerializeObject(new ClassRequestBody<T>(classObject), new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }),
                    Encoding.UTF8,
                    "application/json"
                );
                var result = await client.PostAsync(target, content);
                if (result.IsSuccessStatusCode)
                {
                    // Only the first element of the response Data is returned; an empty Data list
                    // would throw here.
                    return JsonConvert.DeserializeObject<ClassResponse<T>>(
                        await result.Content.ReadAsStringAsync(),
                        this.GetSerializerSettings<T>()
                    ).Data[0];
                }
                // The error body is assumed to be a JSON object with Message; the message is
                // logged and rethrown as CartegraphServiceException.
                var errorMsg = JsonConvert.DeserializeObject<CartegraphErrorResponse>(
                    await result.Content.ReadAsStringAsync()).Message;
                _logger.Error(errorMsg);
                throw new CartegraphServiceException(errorMsg);
            }
        }

        /// <summary>
        /// Returns an empty string when the link is reachable, a translated message for 404, and
        /// otherwise the status code name.
        /// </summary>
        public async Task<string> CheckWebLink(string webLink)
        {
            // Automatic redirects are turned off so the redirect response itself is inspected,
            // instead of the page it points to.
            var handler = new HttpClientHandler
            {
                AllowAutoRedirect = false
            };
            using (var client = new HttpClient(handler))
            {
                var result = await client.GetAsync(webLink);
                // Codes 301 to 305 count as reachable; 300 and 307 or above do not, so the
                // response for those falls through to the error path below.
                if (result.IsSuccessStatusCode || ((int)result.StatusCode > 300 && (int)result.StatusCode < 306)) // success and redirect status codes
                {
                    return string.Empty;
                }

                if (result.StatusCode == HttpStatusCode.NotFound) // if web link does not exists 
                {
                    return Translation.Txt(CLASS_NAME, "WebLinkNotFound",
                        "Project not found. Make sure URL is correct or project is on the Web", Array.Empty<object>());
                }

                _logger.Error($"ReasonPhrase: {result.ReasonPhrase}\n RequestMessage: {result.RequestMessage}\n StatusCode: {result.StatusCode}");

                return result.StatusCode.ToString();
            }
        }
        
        /// <summary>
        /// Performs a classes POST request to Cartegraph API.
        /// <para/>
        /// More info: https://developer.cartegraph.com/cartegraph/Content/api/JSON-API/classes-post.htm
        /// </summary>
        /// <typeparam name="T">The type of the class to post.</typeparam>
        /// <param name="classObjects">The multiple class objects to process.</param>
        public async Task<List<T>> ClassesPost<T>(List<T> classObjects)
            where T : class, ICartegraphModel
        {
            var target = _serviceUrl + $"/api/v1/Classes/{typeof(T).Name}";
            
            using (var client = GetHttpClient())
            {
                var content = new StringContent(
                    JsonConvert.SerializeObject(new ClassRequestBody<T>(classObjects), new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }),
                    Encoding.UTF8,
                    "application/json"
                );
                var result = await client.PostAsync(target, content);
                if (result.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<ClassResponse<T>>(
                        await result.Content.ReadAsStringAsync(),
                        this.GetSerializerSettings<T>()
                    ).Data;
                }
                var errorMsg = JsonConvert.DeserializeObject<CartegraphErrorResponse>(
                    await result.Content.ReadAsStringAsync()).Message;
                _logger.Error(errorMsg);
                throw new CartegraphServiceException(errorMsg);
            }
        }

        /// <summary>
        /// Performs a classes PUT request to Cartegraph API for single item.
        /// <para/>
        /// More info: https://developer.cartegraph.com/cartegraph/Content/api/JSON-API/classes-put.htm
        /// </summary>
        /// <typeparam name="T">The type of the class to post.</typeparam>
        /// <param name="classObject">The class object to process.</param>
        public async Task<T> ClassesPut<T>(T classObject)
            where T : class, ICartegraphModel
        {
            var target = _serviceUrl + $"/api/v1/Classes/{typeof(T).Name}" + "/" + classObject.Oid;
            
            using (var client = GetHttpClient())
            {
                var content = new StringContent(
                    JsonConvert.SerializeObject(
                        new ClassRequestBody<T>(classObject),
                        new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, ContractResolver = new IgnoreOidContractResolver() }
                    ),
                    Encoding.UTF8,
                    "application/json"
                );
                var result = await client.PutAsync(target, content);
                if (result.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<ClassResponse<T>>(
                        await result.Content.ReadAsStringAsync(),
                        this.GetSerializerSettings<T>()
                    ).Data[0];
                }
                var errorMsg = JsonConvert.DeserializeObject<CartegraphErrorResponse>(
                    await result.Content.ReadAsStringAsync()).Message;
                
                _logger.Error(errorMsg);
                throw new CartegraphServiceException(errorMsg);
            }
        }
        
        /// <summary>
        /// Performs a classes PUT request to Cartegraph API.
        /// <para/>
        /// More info: https://developer.cartegraph.com/cartegraph/Content/api/JSON-API/classes-put.htm
        /// </summary>
        /// <typeparam name="T">The type of the class to post.</typeparam>
        /// <param name="classObjects">The multiple class objects to process. This will be updated.</param>
        public async Task<List<T>> ClassesPut<T>(List<T> classObjects)
            where T : class, ICartegraphModel
        {
            // Unlike the single-item overload, no Oid is appended to the URL; the records travel
            // in the body with IgnoreNestedOidContractResolver bound to T.
            var target = _serviceUrl + $"/api/v1/Classes/{typeof(T).Name}";
            
            using (var client = GetHttpClient())
            {
                var content = new StringContent(
                    JsonConvert.SerializeObject(
                        new ClassRequestBody<T>(classObjects),
                        new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, ContractResolver = new IgnoreNestedOidContractResolver(typeof(T))}
                    ),
                    Encoding.UTF8,
                    "application/json"
                );
                var result = await client.PutAsync(target, content);
                if (result.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<ClassResponse<T>>(
                        await result.Content.ReadAsStringAsync(),
                        this.GetSerializerSettings<T>()
                    ).Data;
                }
                var errorMsg = JsonConvert.DeserializeObject<CartegraphErrorResponse>(
                    await result.Content.ReadAsStringAsync()).Message;
                
                _logger.Error(errorMsg);
                throw new CartegraphServiceException(errorMsg);
            }
        }

        /// <summary>
        /// Performs a classes GET request to Cartegraph API.
        /// <para/>
        /// More info: https://developer.cartegraph.com/cartegraph/Content/api/JSON-API/classes-get.htm
        /// </summary>
        /// <typeparam name="T">The type of the class to retrieve.</typeparam>
        /// <param name="filter">Option to filter retrieved items.</param>
        /// <param name="limit">Option to limit maximum amount of retrieved items.</param>
        /// <param name="offset">Option to limit offset of retrieved items.</param>
        /// <returns>The list of items matching the filter</returns>
        public async Task<List<T>> ClassesGet<T>(string filter = null, int limit = 1000, int offset = 0)
            where T : class, ICartegraphModel
        {
            var result = await GetImportApiService()
                .GetClasses<T>(filter, limit, offset)
                .ConfigureAwait(false);

            if (result.IsSuccess == false)
            {
                // Falls back to the error value's text when the service gives no message.
                string errorMsg = result.ErrorMessage ?? result.Error.ToString();
                _logger.Error(errorMsg);
                throw new CartegraphServiceException(errorMsg);
            }

            return result.Data;
        }

        /// <summary>
        /// Gets work orders for the current import UI.
        /// </summary>
        public Task<CartegraphOperationResult<List<CartegraphWorkOrder>>> GetWorkOrders(
            string searchText = null,
            Guid? masterProjectId = null,
            System.Threading.CancellationToken cancellationToken = default)
        {
            return GetImportApiService().GetWorkOrders(searchText, masterProjectId, cancellationToken);
        }

        /// <summary>
        /// Gets assets for one work order for the current import UI.
        /// </summary>
        public Task<CartegraphOperationResult<List<CartegraphAssetEntity>>> GetAssetsByWorkOrderId(
            string workOrderId,
            Guid? masterProjectId = null,
            System.Threading.CancellationToken cancellationToken = default,
            string assetIdFieldName = null)
        {
            return GetImportApiService().GetAssetsByWorkOrderId(
                workOrderId,
                masterProjectId,
                cancellationToken,
                assetIdFieldName ?? AssetIdFieldName);
        }

        /// <summary>
        /// Forces refresh of the import UI cache.
        /// </summary>
        public Task InvalidateImportCacheAsync(
            Guid? masterProjectId = null,
            System.Threading.CancellationToken cancellationToken = default)
        {
            return GetImportApiService().InvalidateCacheAsync(masterProjectId, cancellationToken);
        }

        /// <summary>
        /// Builds the import service on first use and rebuilds it when Credentials has been
        /// replaced; the old instance is disposed first. Because the test is by reference, editing
        /// fields of the current Credentials object does not trigger a rebuild.
        /// </summary>
        private CartegraphApiService GetImportApiService()
        {
            lock (_importLock)
            {
                if (_importApiService == null || ReferenceEquals(_importCredentials, Credentials) == false)
                {
                    _importApiService?.Dispose();
                    _importCredentials = Credentials;
                    // The three null arguments are passed as given; warnings from the service go
                    // to this class's logger.
                    _importApiService = new CartegraphApiService(
                        Credentials,
                        _importHttpClient,
                        _importTokenProvider,
                        null,
                        null,
                        null,
                        message => _logger.Warning(message),
                        session =>
                        {
                            // The cookie string is split on ';' and each part trimmed; for example
                            // "a=1; b=2" sets "a=1" and "b=2" separately.
                            var cookies = session.Cookie.Split(new[] { ';' });
                            foreach (var item in cookies)
                            {
                                // The server URL is normalised to exactly one trailing slash, so
                                // "x" and "x/" both become "x/" and the cookies are scoped to the
                                // same URI.
                                _cookieContainer.SetCookies(new Uri(session.ServerUrl.TrimEnd('/') + "/"), item.Trim());
                            }
                        });
                }

                return _importApiService;
            }
        }

        /// <summary>
        /// Disposes only the cached import service, under the same lock that creates it so disposal
        /// cannot race a rebuild.
        /// </summary>
        public void Dispose()
        {
            lock (_importLock)
            {
                _importApiService?.Dispose();
            }
        }

        
        /// <summary>
        /// Performs a classes/new GET request to Cartegraph API.
        /// <para/>
        /// More info: https://developer.cartegraph.com/cartegraph/Content/api/JSON-API/classes-new-post.htm
        /// </summary>
        public async Task<T> ClassesNewGet<T>()
            where T : class, ICartegraphModel
        {
            var target = _serviceUrl + $"/api/v1/Classes/{typeof(T).Name}/new";
            using (var client = GetHttpClient())
            {
                var result = await client.GetAsync(target);
                if (result.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<T>(await result.Content.ReadAsStringAsync());
                }
                var errorMsg = JsonConvert.DeserializeObject<CartegraphErrorResponse>(
                    await result.Content.ReadAsStringAsync()).Message;
                
                _logger.Error(errorMsg);
                throw new CartegraphServiceException(errorMsg);
            }
        }

        /// <summary>
        /// Response settings: GenericPropertyContractResolver is given ClassResponse&lt;T&gt; so
        /// the generic response wrapper maps onto T, and null values are skipped.
        /// </summary>
        private JsonSerializerSettings GetSerializerSettings<T>() where T : class, ICartegraphModel
        {
            return new JsonSerializerSettings
            {
                ContractResolver = new GenericPropertyContractResolver(typeof(ClassResponse<T>)),
                NullValueHandling = NullValueHandling.Ignore,
            };
        }

        /// <summary>
        /// Each call returns a fresh client whose handler shares _cookieContainer; the caller must
        /// dispose it, as the using blocks above do.
        /// </summary>
        private HttpClient GetHttpClient()
        {
            return new HttpClient(new HttpClientHandler
            {
                CookieContainer = _cookieContainer,
                UseCookies = true
            });
        }

        /// <summary>
        /// Builds a query string with an optional URL-encoded filter followed by limit and offset.
        /// For filter "a b", limit 1000 and offset 0 it gives
        /// "?filter=a+b&amp;limit=1000&amp;offset=0"; with an empty filter it gives
        /// "?limit=1000&amp;offset=0".
        /// </summary>
        private static string BuildUrlParameters(string filter, int limit, int offset)
        {
            var parameters = new List<string>();

            if (string.IsNullOrEmpty(filter) == false)
            {
                parameters.Add("filter=" + WebUtility.UrlEncode(filter));
            }

            parameters.Add("limit=" + limit);
            parameters.Add("offset=" + offset);

            return "?" + string.Join("&", parameters);
        }
    }

    /// <summary>
    /// Carries the server's error message out of the direct class requests and ClassesGet, which
    /// log the message before throwing.
    /// </summary>
    public class CartegraphServiceException : Exception
    {
        public CartegraphServiceException(string message) : base(message)
        {
        }
    }
}
