/*
 * Connects the desktop application to a web service over REST. A lazily created single instance
 * reads an XML config file, can swap the host name for its resolved IP address, builds one shared
 * RestClient and probes the status endpoint, then tries an automatic login from values kept in the
 * application configuration. Login responses feed a token manager; its connection data backs the
 * read-only account properties, and its expiry event triggers the local logout path. Requests are
 * built by PrepareRequest, which adds the culture cookie and, once logged in, the bearer token,
 * and are sent through the TryManyTimes helpers. Failed responses become translated messages shown
 * as progress notifications.
 */
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.Net.Proxy;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebApi;
using TORLATIX.ValvaRia.WebIntegration.WebPublish;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using static Web.CommonModels.Const;
using TORLATIX.Net;

namespace TORLATIX.ValvaRia.WebIntegration
{
    /// <summary>
    /// Callers reach the connector through Instance, because the constructor is private and every
    /// piece of state lives on that one object.
    /// </summary>
    public class WebConnector : IWebConnector
    {
        private const string CULTURE_COOKIE_NAME = "_culture";
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.WebConnector";
        /// <summary>
        /// Read once, when the type is initialized, from the culture of the thread that first
        /// touches the class. Every request sends it as the culture cookie, so a later culture
        /// change has no effect unless this field is assigned again.
        /// </summary>
        public static string VxCurrentCultureName = System.Threading.Thread.CurrentThread.CurrentCulture.Name;
        private readonly ILogger _logger = Logger.Get<WebConnector>(VXComponent.WebIntegration);
        private static WebConnector _instance;
        /// <summary>
        /// Stays null when the constructor returns early, at design time or without a config file.
        /// IsLogged allows for that through ?., but the other account properties read this field
        /// directly.
        /// </summary>
        private WebTokenManager _connectionManager;
        /// <summary>
        /// Filled after a login with an active license and emptied by GetWebNotifications, so each
        /// fetched batch is handed out once.
        /// </summary>
        private List<WebNotificationModel> _webNotifications = new List<WebNotificationModel>();
        private readonly WebNotificationsService _webNotificationsService = new WebNotificationsService();

        public event EventHandler LoggedIn;
        public event EventHandler LoggedOut;
        
        /// <summary>
        /// The steps must run in this order. Credentials and proxy settings load before the client
        /// is built, because TryConnectToServer uses ProxyCredentialSettings. LastUsedLogin is set
        /// only after a successful status probe, and AutoLogin does nothing without it.
        /// </summary>
        private WebConnector()
        {
            // Skips all file, network and configuration work when the class is created inside the
            // forms designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || Process.GetCurrentProcess().ProcessName == "devenv")
                return;

            var configFilePath = Path.Combine(V9DataStructure.RootFolder, @"Common\Config\WebIntegrationConfig.conf");
            if (!File.Exists(configFilePath))
            {
                _logger.Warning("Missing configuration file");
                ShowNotification(WebConnectorNotificationEnum.NoConfig);
                return;
            }

            // get list of login and passwords for all attempted web connections
            if (UserCredentials == null)
            {
                // The setting holds comma-separated "login:password" pairs, where the password
                // part is an encoded string or empty. For example, "userA:xyz,userB" becomes userA
                // with xyz and userB with an empty password.
                string storedCredentials = ((BaseConfig)TORLATIXCommon.Application.Configuration).GetFirstSettingString("ValvaRiaWebUsers", string.Empty);
                UserCredentials = GetCredentialsList(storedCredentials);
            }

            // get proxy credentials to allow connecting to the webapp atapplication startup
            string storedProxyCredentials = ((BaseConfig)TORLATIXCommon.Application.Configuration).GetFirstSettingString("ProxySettings", string.Empty);
            // Parsed before the first request, because TryConnectToServer passes these settings to
            // WebProxyProvider when it builds the client.
            ProxyCredentialSettings = ProxyCredentialsParser.Parse(storedProxyCredentials);

            // The readonly config field can be assigned only in the constructor. Any later path
            // that reads it, including ShowNotification with CouldNotConnect, needs this step to
            // have run.
            var reader = new XmlSerializer(typeof(WebIntegrationConfig));
            using (StreamReader file = new StreamReader(configFilePath))
                _connectorConfig = (WebIntegrationConfig)reader.Deserialize(file);

            _connectionManager = new WebTokenManager();
            // When the token expires, the connector logs out locally without calling the server's
            // logout endpoint.
            _connectionManager.Expired += (s, e) => PerformLogOut();

            IRestResponse response;
            // With UseIpAddress set, the host text in the path is replaced by the first address
            // that DNS returns. The connection is then tried once more if the first probe does not
            // return 200.
            if (_connectorConfig.UseIpAddress)
            {
                try
                {
                    Uri uri = new Uri(_connectorConfig.ValvaRiaWebPath);
                    // First() throws when DNS returns no address. The catch below logs that, and
                    // the path keeps its host name.
                    IPAddress ipAddress = System.Net.Dns.GetHostAddresses(uri.DnsSafeHost).First();
                    _connectorConfig.ValvaRiaWebPath = _connectorConfig.ValvaRiaWebPath.Replace(uri.DnsSafeHost, ipAddress.ToString());
                }
                catch (Exception e)
                {
                    _logger.Exception(e, "Error during getting IP from dns server");
                }
                response = TryConnectToServer(_connectorConfig);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    response = TryConnectToServer(_connectorConfig);
                }
            }
            else
            {
                response = TryConnectToServer(_connectorConfig);
            }

            // HandleNotOkServerResponse returns true when it has already shown the server's
            // message. Only when no message could be built is the generic "could not connect"
            // notification shown.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                if (HandleNotOkServerResponse(response))
                {
                    return;
                }

                _logger.Error($"Could not connect to the server {_connectorConfig.ValvaRiaWebPath}");
                ShowNotification(WebConnectorNotificationEnum.CouldNotConnect);
                return;
            }

            LastUsedLogin = ((BaseConfig)TORLATIXCommon.Application.Configuration).GetFirstSettingString("ValvaRiaWebUser", string.Empty);
        }

        /// <summary>
        /// Runs once, from Instance, after the constructor. Login is attempted only when both a
        /// stored password and a last login exist. The password is saved for the credential list
        /// only if that login already had a stored password there. A failed attempt is only logged,
        /// and no exception reaches the caller.
        /// </summary>
        private void AutoLogin()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || Process.GetCurrentProcess().ProcessName == "devenv")
                return;

            string encryptedPassword = ((BaseConfig)TORLATIXCommon.Application.Configuration).GetFirstSettingString("ValvaRiaWebPassword", string.Empty);
            if (string.IsNullOrWhiteSpace(encryptedPassword) || string.IsNullOrWhiteSpace(LastUsedLogin))
                return;

            // Reverses the BaseConfig.Encode call that SaveLoginData applied when it stored this
            // password.
            string password = BaseConfig.Decode(encryptedPassword, true);
            var savePassword = UserCredentials.Any(x => x.Login == LastUsedLogin && !string.IsNullOrEmpty(x.Password));
            Login(LastUsedLogin, password, true, savePassword, string.Empty);
            if (!IsLogged)
            {
                _logger.Error("Failed to autologin to ValvaRia Web Service");
            }
        }

        /// <summary>
        /// Joins entries into the format that GetCredentialsList reads. For example, [userA with
        /// p1, userB with empty] gives "userA:p1,userB:", with the trailing comma trimmed. An empty
        /// list gives an empty string.
        /// </summary>
        private string GetCredentialsLine(List<WebUserCredentialModel> userCredentials)
        {
            StringBuilder credentialLine = new StringBuilder();
            foreach (WebUserCredentialModel credential in userCredentials)
            {
                credentialLine.Append(credential.Login).Append(":").Append(credential.Password).Append(',');
            }
            return credentialLine.ToString().TrimEnd(',');
        }

        /// <summary>
        /// Null or empty input gives an empty list. Each comma-separated entry is split on ':'. The
        /// first part becomes Login and the second part, if there is one, becomes Password; any
        /// further parts are ignored.
        /// </summary>
        private List<WebUserCredentialModel> GetCredentialsList(string logins)
        {
            var webUserCredentialModels = new List<WebUserCredentialModel>();
            if (string.IsNullOrEmpty(logins))
                return webUserCredentialModels;

            string[] logInLines = logins.Split(',');
            if (logInLines.Length < 1)
                return webUserCredentialModels;

            var credentials = logInLines.Select(credential => credential.Split(':'))
                                        .Select(data => new WebUserCredentialModel()
                                        {
                                            Login = data[0],
                                            Password = data.Length > 1 ? data[1] : string.Empty
                                        });
            webUserCredentialModels.AddRange(credentials);

            return webUserCredentialModels;
        }

        /// <summary>
        /// Each call replaces Client with a new RestClient that has a fresh cookie container, a
        /// 60-second timeout and the configured proxy. Cookies from earlier calls are therefore
        /// dropped. The response is returned whatever its status, so the caller can decide on a
        /// retry.
        /// </summary>
        private IRestResponse TryConnectToServer(WebIntegrationConfig webIntegrationConfig)
        {
            // Falls back to a built-in default URL when the config or its path is null.
            var webServerPath = webIntegrationConfig?.ValvaRiaWebPath ?? "https://web.example/";
            Client = new RestClient(webServerPath)
            {
                CookieContainer = new CookieContainer(),
                UserAgent = "ValvaRiaVX/" + Core.Core.Application.Version,
                Timeout = 60000,
                Proxy = WebProxyProvider.GetWebProxy(ProxyCredentialSettings)
            };

            Client.AddJsonDeserializer();
            var statusRequest = new RestRequest("/api/status").AddCookie(CULTURE_COOKIE_NAME, VxCurrentCultureName);
            // TryManyTimes repeats the probe only while no HTTP status comes back. An error status
            // such as 503 is returned right away.
            var response = TryManyTimes(() => Client.Execute(statusRequest));
            if (response.StatusCode != HttpStatusCode.OK)
            {
                _logger.Error("Could not connect to the server");
                return response;
            }

            if (response.IsSuccessful)
            {
                // Platform is read only from a 200 response, and MultiPartUploadEnabled depends on
                // it.
                var status = JsonConvert.DeserializeObject<WebServerStatus>(response.Content);
                Platform = status.Platform;
            }

            return response;
        }

        #region Api response with data
        /// <summary>
        /// True only when a common login token is present and the token manager does not report it
        /// as expired.
        /// </summary>
        public bool IsLogged
        {
            get => !string.IsNullOrWhiteSpace(_connectionManager?.ConnectionData?.CommonLoginToken) && !_connectionManager.IsExpired;
        }

        /// <summary>
        /// This property and the account properties below read the token manager's connection data.
        /// Before login they return null, false or Guid.Empty.
        /// </summary>
        public bool HasEnterpriseAccess => _connectionManager.ConnectionData?.HasAccessToEnterprise ?? false;

        public CompanyLicenseStatus? LicenseStatus => _connectionManager.ConnectionData?.UserLicenseStatus;

        public string AccessToken => _connectionManager.ConnectionData?.AccessToken;

        public Guid UserCompanyId => _connectionManager.ConnectionData?.UserCompanyId ?? Guid.Empty;

        public bool IsMasterCompany => _connectionManager.ConnectionData?.IsMasterCompany ?? false;

        public bool IsSubAccountFeature => _connectionManager.ConnectionData?.IsSubAccountFeature ?? false;

        public string CompanyBucketName => _connectionManager.ConnectionData?.CompanyBucketName;

        public string UserId => _connectionManager.ConnectionData?.UserId;

        public IReadOnlyList<string> Roles => _connectionManager.ConnectionData?.Roles;

        internal string CommonLoginToken => _connectionManager.ConnectionData?.CommonLoginToken;

        public string LastUsedLogin { get; private set; }

        public List<WebUserCredentialModel> UserCredentials { get; private set; }

        public ProxyCredentialsSettings ProxyCredentialSettings { get; private set; }

        public RestClient Client { get; private set; }

        /// <summary>
        /// Public but readonly, and set only by the constructor. It stays null when the constructor
        /// returned before reading the config file.
        /// </summary>
        public readonly WebIntegrationConfig _connectorConfig;

        #endregion

        #region Connection helper
        public string ValvaRiaWebUrl => _connectorConfig.ValvaRiaWebPath;

        public RestRequest PrepareRequest(string action, Method method = Method.POST, bool useCommonLoginTokenIfExists = false)
        {
            var request = new RestRequest(action, method);
            request.DateFormat = "yyyy-MM-dd'T'HH:mm:ssZ";
            request.AddCookie(CULTURE_COOKIE_NAME, VxCurrentCultureName);
            if (this.IsLogged)
            {
                request.AddHeader("Authorization", $"Bearer {_connectionManager.ConnectionData.CommonLoginToken}");
                if (!string.IsNullOrEmpty(this.DynamicBaseUrl))
                {
                    Client.BaseUrl = new Uri($"https://{this.DynamicBaseUrl}");
                }
            }
            return request;
        }
        #endregion

        #region Account managment
        /// <summary>
        /// Checks whether the user needs two step authentication.
        /// </summary>
        public bool CheckUserNeedTwoStepAuthentication(string userName)
        {
            // The answer is read from the raw response body. Any body other than "true" or "false"
            // (case ignored), such as an error text, gives false.
            var request = PrepareRequest($"api/Users/CheckTwoStepAuthentication", Method.GET);
            request.AddParameter("username", userName);
            var response = this.TryManyTimes(() => Client.Execute<bool>(request));
            bool.TryParse(response.Content, out bool needAuthoData);
            return needAuthoData;
        }

        /// <summary>
        /// Sends the password grant to the token endpoint. Only when HandleLoginReposne accepts the
        /// response and it carries a common login token are the login settings, the credential list
        /// and LastUsedLogin updated. By that time the token manager has already been updated and
        /// LoggedIn has already been raised.
        /// </summary>
        public IRestResponse<WebConnectorTokenData> Login(string userName, string password, bool rememberMe, bool rememberPassword, string twoStepCode)
        {
            var request = PrepareRequest($"Token", Method.POST);
            request.AddJsonBody(new { grant_type = "password", username = userName, password, twoStepCode, rememberMe });

            var response = this.TryManyTimes(() => Client.Execute<WebConnectorTokenData>(request));

            // The && stops evaluation when HandleLoginReposne returns false, so Data is read only
            // from a 200 response.
            if (HandleLoginReposne(response) && !string.IsNullOrWhiteSpace(response.Data.CommonLoginToken))
            {
                SaveLoginData(userName, password, rememberMe);
                SaveUserCredentials(userName, password, rememberPassword);
                this.LastUsedLogin = userName;
            }

            return response;
        }

        /// <summary>
        /// Logs in with an existing token by asking for the current user's details with that token.
        /// On 200 the token is copied into both token fields, so HandleLoginReposne finds a
        /// non-empty CommonLoginToken and stores the session. No credentials or login settings are
        /// saved on this path.
        /// </summary>
        public IRestResponse<WebConnectorTokenData> Login(string token)
        {
            var request = PrepareRequest($"api/Users/current/details", Method.GET);
            request.AddHeader("Authorization", $"Bearer {token}");
            var response = this.TryManyTimes(() => Client.Execute<WebConnectorTokenData>(request));

            if (response.StatusCode == HttpStatusCode.OK)
            {
                response.Data.CommonLoginToken = response.Data.AccessToken = token;
                LastUsedLogin = response.Data.UserName;
            }

            HandleLoginReposne(response);

            return response;
        }

        /// <summary>
        /// Returns false for any non-200 response, after a notification has been shown. A 200
        /// without a token returns true but changes nothing. With a token, the connection data is
        /// stored, the license is fetched, and a trial message may be broadcast. With an active
        /// license, notifications are fetched and a web backup is started. LoggedIn is then raised.
        /// </summary>
        private bool HandleLoginReposne(IRestResponse<WebConnectorTokenData> response)
        {
            if (response.StatusCode != HttpStatusCode.OK)
            {
                if (HandleNotOkServerResponse(response))
                {
                    return false;
                }

                _logger.Error($"Could not connect to the server {_connectorConfig.ValvaRiaWebPath}");
                ShowNotification(WebConnectorNotificationEnum.CouldNotConnect);
                return false;
            }

            if (!string.IsNullOrWhiteSpace(response.Data.CommonLoginToken))
            {
                _connectionManager.UpdateConnectionData(response.Data, response.Data.Roles);
                var webLicenseApiService = new WebLicenseApiService();
                var webCompanyLicenseData = webLicenseApiService.GetCompanyLicense();
                SetTrialForVx(webCompanyLicenseData);

                if (_connectionManager.ConnectionData?.UserLicenseStatus == CompanyLicenseStatus.Active)
                {
                    _webNotifications = _webNotificationsService.GetNotifications();

                    // The backup task is not awaited, so login returns before the backup finishes.
                    // A faulted task is only logged.
                    new WebBackupApiService().BackupToWeb(false).ContinueWith(task => {
                        if (task.Status == TaskStatus.Faulted)
                        {
                            _logger.Exception(task.Exception, "");
                        }
                    });


                }                

                LoggedIn?.Invoke(this, EventArgs.Empty);
            }

            return true;
        }

        /// <summary>
        /// A null license is accepted and sends no message.
        /// </summary>
        private void SetTrialForVx(WebCompanyLicenseModel licenseData)
        {
            if (licenseData != null && licenseData.IsTrailInVxActive)
            {
                Messaging.SpreadMessage(this, Core.Messages.ValvaRiaWebIntegrationTrailVxStarted);
            }
        }

        /// <summary>
        /// The local session is cleared only when the server answers 200. On any other result a
        /// notification is shown, and the connection data stays in place, so IsLogged is unchanged.
        /// </summary>
        public IRestResponse LogOutReposnse()
        {
            var request = PrepareRequest("api/Account/Logout", Method.POST);
            var response = TryManyTimes(() => Client.Execute(request));

            if (response.StatusCode != HttpStatusCode.OK)
            {
                if (HandleNotOkServerResponse(response))
                {
                    return response;
                }

                _logger.Error($"Could not connect to the server {_connectorConfig.ValvaRiaWebPath}");
                ShowNotification(WebConnectorNotificationEnum.LogoutFailed);
                return response;
            }

            PerformLogOut();

            return response;
        }

        /// <summary>
        /// Returns early when ClearConnectionDataIfNotNull reports false. The upload and download
        /// managers, the stored login and the events are handled only when it reports true. This
        /// path is shared by the explicit logout and by token expiry.
        /// </summary>
        private void PerformLogOut()
        {
            if (!_connectionManager.ClearConnectionDataIfNotNull())
                return;

            UploadManager.Instance.LogOut();
            DownloadManager.Instance.LogOut();

            // When no password is saved for the last login, the stored password setting is blanked
            // but the login is kept. AutoLogin then skips the next start, while the login name can
            // still be offered.
            var savePassword = UserCredentials.Any(x => x.Login == LastUsedLogin && !string.IsNullOrEmpty(x.Password));
            if (!savePassword)
            {
                SaveLoginData(LastUsedLogin, "", false);
            }

            LoggedOut?.Invoke(this, EventArgs.Empty);
            // Sent on every effective logout, whether or not a trial was started.
            Messaging.SpreadMessage(this, Core.Messages.ValvaRiaWebIntegrationTrailVxEnded);
        }

        /// <summary>
        /// Performs a log off
        /// </summary>
        /// <returns>True if logged off successfully</returns>
        public bool LogOut()
        {
            // IsSuccessful is false both for an HTTP error status and for a request that got no
            // response at all.
            return LogOutReposnse().IsSuccessful;
        }

        #endregion

        #region Save data
        /// <summary>
        /// Writes the whole in-memory list to configuration, so entries changed by the private
        /// overload are stored too.
        /// </summary>
        public void SaveUserCredentials()
        {
            string credentialsLine = GetCredentialsLine(UserCredentials);
            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetSetting("ValvaRiaWebUsers", ConfigControl.Encrypt, credentialsLine);
            ((BaseConfig)TORLATIXCommon.Application.Configuration).Save();
        }

        /// <summary>
        /// Updates the first entry whose login matches exactly, or adds a new one. With
        /// rememberPassword false, that login's stored password is cleared. The full list is then
        /// written back, replacing the earlier setting.
        /// </summary>
        private void SaveUserCredentials(string login, string password, bool rememberPassword)
        {
            string storedPassword = string.Empty;
            if (rememberPassword)
            {
                storedPassword = BaseConfig.Encode(password, true);
            }

            WebUserCredentialModel userCredential = UserCredentials.FirstOrDefault(x => x.Login == login);
            if (userCredential != null)
            {
                userCredential.Password = storedPassword;
            }
            else
            {
                UserCredentials.Add(new WebUserCredentialModel()
                {
                    Login = login,
                    Password = storedPassword
                });
            }

            string logins = GetCredentialsLine(UserCredentials);
            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetSetting("ValvaRiaWebUsers", ConfigControl.Encrypt, logins);
            ((BaseConfig)TORLATIXCommon.Application.Configuration).Save();
        }

        /// <summary>
        /// Saves authentication data depending on login credentialSAve rules
        /// </summary>
        /// <param name="login">user login</param>
        /// <param name="password">password</param>
        /// <param name="rememberMe">If true login data will be kept in config file</param>
        private bool SaveLoginData(string login, string password, bool rememberMe)
        {
            // With rememberMe false an empty password is written, so AutoLogin will not run at the
            // next start. The method returns true in every case.
            string storedPassword = string.Empty;
            if (rememberMe)
            {
                storedPassword = BaseConfig.Encode(password, true);
            }

            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetSetting("ValvaRiaWebPassword", ConfigControl.Encrypt, storedPassword);
            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetSetting("ValvaRiaWebUser", ConfigControl.Encrypt, login);
            ((BaseConfig)TORLATIXCommon.Application.Configuration).Save();
            return true;
        }
        #endregion

        public bool IsInRole(params string[] roles)
        {
            // True when at least one of the given roles is held. An empty argument list or null
            // Roles gives false.
            return _connectionManager.Roles != null && roles.Any(role => _connectionManager.Roles.Contains(role));
        }

        public bool IsAllowedToUpload()
        {
            // True when the user holds any one of these five roles. Null Roles gives false.
            return _connectionManager.Roles?.Any(x => x == "SYSTEM_ADMINISTRATOR" || x == "COMPANY_ADMINISTRATOR" || x == "COMPANY_OPERATOR" || x == "COMPANY_OPERATOR_ALL_PROJECTS" || x == "VX_OPERATOR") ?? false;
        }

        public bool IsLicenseValid()
        {
            // A null LicenseStatus, as before login, counts as not valid.
            return LicenseStatus == CompanyLicenseStatus.Active;
        }

        /// <summary>
        /// Model-state errors under the empty key take priority over Error_description. For
        /// example, Message "Invalid" with ModelState {"": ["Name required", "Date required"]}
        /// gives "Invalid Name required" followed by a new line and "Date required". Objects built
        /// for fixed status codes carry neither field, so their text is used unchanged.
        /// </summary>
        public ResponseFailedEventArgs ExtractErrorMessage(IRestResponse response)
        {
            ResponseFailedEventArgs msg = MapResponseFailedEventArgs(response);
            msg.MessageContent = response.Content;

            if (msg.ModelState != null && msg.ModelState.ContainsKey(string.Empty))
            {
                msg.Message += " " + string.Join(Environment.NewLine, msg.ModelState[string.Empty]);
            }
            else if (!string.IsNullOrWhiteSpace(msg.Error_description))
            {
                msg.Message += " " + msg.Error_description;
            }

            return msg;
        }
        /// <summary>
        /// Six status codes get a fixed translated message. Bad request, forbidden and every other
        /// code take their text from the response body, with the given fallback message.
        /// </summary>
        private ResponseFailedEventArgs MapResponseFailedEventArgs(IRestResponse response)
        {
            ResponseFailedEventArgs mappedResponse;
            switch (response.StatusCode)
            {
                case HttpStatusCode.ProxyAuthenticationRequired:
                    mappedResponse = new ResponseFailedEventArgs
                    {
                        Message = Core.Translation.Msg(CLASS_NAME, "RequestProxyAuthenticationRequired", "Proxy Authentication Required.")
                    };
                    break;
                case HttpStatusCode.Unauthorized:
                    mappedResponse = new ResponseFailedEventArgs
                    {
                        Message = Core.Translation.Msg(CLASS_NAME, "RequestUnauthorized", "Failed to authorize request, please try to login again.")
                    };
                    break;
                case HttpStatusCode.InternalServerError:
                    mappedResponse = new ResponseFailedEventArgs
                    {
                        Message = Core.Translation.Msg(CLASS_NAME, "RequestInternalServerError", "Sorry, we are experiencing technical difficulties. Please try again later or contact support if the issue persists.")
                    };
                    break;
                case HttpStatusCode.ServiceUnavailable:
                    mappedResponse = new ResponseFailedEventArgs
                    {
                        Message = Core.Translation.Msg(CLASS_NAME, "RequestServiceUnavailable", "The server is currently unavailable because it is overloaded or down for maintenance.")
                    };
                    break;
                case HttpStatusCode.BadGateway:
                    mappedResponse = new ResponseFailedEventArgs
                    {
                        Message = Core.Translation.Msg(CLASS_NAME, "RequestBadGateway", "The server got an invalid response from proxy server.")
                    };
                    break;
                case HttpStatusCode.GatewayTimeout:
                    mappedResponse = new ResponseFailedEventArgs
                    {
                        Message = Core.Translation.Msg(CLASS_NAME, "RequestGatewayTimeout", "The server is taking to long to respond, this can be caused by either poor connectivity or an error with our servers. Please try again in a while.")
                    };
                    break;
                case HttpStatusCode.BadRequest:
                    mappedResponse = ConvertContentToResponseFailedEventArgs(response, Core.Translation.Msg(CLASS_NAME, "BadRequest", "The request was rejected by server because it's invalid."));
                    break;
                case HttpStatusCode.Forbidden:
                    mappedResponse = ConvertContentToResponseFailedEventArgs(response, Core.Translation.Msg(CLASS_NAME, "RequestForbidden", "You don't have permissions to perform this operation."));
                    break;
                default:
                    mappedResponse = ConvertContentToResponseFailedEventArgs(response, "Unknown error occured");
                    break;
            }
            return mappedResponse;
        }

        /// <summary>
        /// JSON bodies are tried as an error object, then as a string array, then as a single
        /// string, and the first that parses wins. An error object parsed from the body may have a
        /// null Message. Non-JSON bodies, or JSON that fits none of these shapes, give the fallback
        /// message with the content type in the detail.
        /// </summary>
        private ResponseFailedEventArgs ConvertContentToResponseFailedEventArgs(IRestResponse response, string msg)
        {
            if (response.ContentType?.Contains("application/json") ?? false)
            {
                var messageResponse = TryParseJson<ResponseFailedEventArgs>(response.Content);
                if (messageResponse != null)
                {
                    return messageResponse;
                }

                var messageResponseStringArray = TryParseJson<string[]>(response.Content);
                if (messageResponseStringArray != null)
                {
                    return new ResponseFailedEventArgs
                    {
                        Message = msg,
                        MessageDetail = string.Join(Environment.NewLine, messageResponseStringArray),
                    };
                }

                var messageResponseString = TryParseJson<string>(response.Content);
                if (!string.IsNullOrEmpty(messageResponseString))
                {
                    return new ResponseFailedEventArgs
                    {
                        Message = msg,
                        MessageDetail = messageResponseString,
                    };
                }
            }

            return new ResponseFailedEventArgs
            {
                Message = msg,
                MessageDetail = $"Unable to parse, unknown message type: {response.ContentType}",
            };
        }

        /// <summary>
        /// Parse errors are logged and the type's default value is returned: null for the object,
        /// array and string types used above.
        /// </summary>
        private T TryParseJson<T>(string jsonContent)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(jsonContent);
            }
            catch (Exception e)
            {
                _logger.Exception(e, "");
            }
            return default(T);
        }

        /// <summary>
        /// Returns true when a message was built and shown. Fixed status codes always produce one.
        /// For parsed bodies, it returns false only when the body gave no Message, no empty-key
        /// model state and no Error_description.
        /// </summary>
        private bool HandleNotOkServerResponse(IRestResponse response)
        {
            var failedResponse = ExtractErrorMessage(response);
            if (failedResponse.Message != null)
            {
                var msg = Core.Translation.Msg(CLASS_NAME, "ServerOperationFailedMessagePrefix", "ValvaRia Web response: ");
                _logger.Error("ServerOperationFailedMessagePrefix, WebConnector", failedResponse.Message);
                ShowNotification(WebConnectorNotificationEnum.ErrorMessageFomServer, msg + failedResponse.Message);
                return true;
            }

            return false;
        }

        /// <summary>
        /// NoConfig is the only case used before _connectorConfig is loaded, and its text does not
        /// read the config. For ErrorMessageFomServer the given text is shown unchanged. Codes not
        /// listed throw ArgumentOutOfRangeException.
        /// </summary>
        private void ShowNotification(WebConnectorNotificationEnum notificationCode, string messageText = null)
        {
            string msg;
            switch (notificationCode)
            {
                case WebConnectorNotificationEnum.NoConfig:
                    msg = Core.Translation.Msg(CLASS_NAME, "WebConnector_NoConfig", "Missing config file WebIntegrationConfig.conf");
                    break;
                case WebConnectorNotificationEnum.CouldNotConnect:
                    msg = Core.Translation.Msg(CLASS_NAME, "WebConnector_CouldNotConnect", "Could not connect to the server {0}", this._connectorConfig.ValvaRiaWebPath);
                    break;
                case WebConnectorNotificationEnum.LogoutFailed:
                    msg = Core.Translation.Msg(CLASS_NAME, "WebConnector_LogOutFailed", "Logout operation failed");
                    break;
                case WebConnectorNotificationEnum.NoFtpSettings:
                    msg = Core.Translation.Msg(CLASS_NAME, "WebConnector_NoFtpSettingsFind", "No FTP settings find");
                    break;
                case WebConnectorNotificationEnum.NoAmazonSettings:
                    msg = Core.Translation.Msg(CLASS_NAME, "WebConnector_NoAmazonSettingsFind", "No Amazon settings find");
                    break;
                case WebConnectorNotificationEnum.NoValvaRiaServiceAuthorized:
                    msg = Core.Translation.Msg(CLASS_NAME, "WebConnector_NoValvaRiaServiceAuthorized", "Not authorized to manage web projects");
                    break;
                case WebConnectorNotificationEnum.NoValvaRiaServiceSettings:
                    msg = Core.Translation.Msg(CLASS_NAME, "WebConnector_NoTranscodingServiceSettings", "No Transcoding service settings find");
                    break;
                case WebConnectorNotificationEnum.ErrorMessageFomServer:
                    msg = messageText;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(notificationCode));
            }

            // The enum value is passed as the numeric code along with the message.
            ProgressNotification.ProgressSimple(this, (int)notificationCode, msg);
        }

        /// <summary>
        /// Returns a copy and empties the stored list, so a later call gets an empty list until the
        /// next login with an active license fetches notifications again.
        /// </summary>
        public List<WebNotificationModel> GetWebNotifications()
        {
            List<WebNotificationModel> notificationModels = new List<WebNotificationModel>();
            if (_webNotifications?.Count > 0)
            {
                notificationModels = _webNotifications.ToList();
                _webNotifications.Clear();
            }

            return notificationModels;
        }

        /// <summary>
        /// Status code 0 means no HTTP response was received. Only that case is retried, with no
        /// delay, up to MaxRetries attempts. For example, with MaxRetries 3 and no network: three
        /// attempts, three warnings, one exception log, and the last response returned. With
        /// MaxRetries 0 or less, the action never runs and null is returned.
        /// </summary>
        public IRestResponse TryManyTimes(Func<IRestResponse> action)
        {
            int uploadTriesCount = 0;
            IRestResponse response = null;
            while (uploadTriesCount++ < _connectorConfig.MaxRetries)
            {
                response = action();
                if (response.StatusCode != 0)
                {
                    break;
                }
                _logger.Warning($"TryManyTimes {uploadTriesCount}, Could not connect to the server", response.ErrorException);
            }

            if (response?.StatusCode == 0)
            {
                // Logs the inner exception, one level down, when there is one.
                var exception = response.ErrorException;
                if (response.ErrorException != null && response.ErrorException.InnerException != null)
                {
                    exception = response.ErrorException.InnerException;
                }
                _logger.Exception(exception, string.Format("Could not connect to the server"));
            }

            return response;
        }

        /// <summary>
        /// Same retry rule and final logging as the synchronous version. Each attempt is awaited
        /// before the next one starts.
        /// </summary>
        public async Task<IRestResponse> TryManyTimesAsync(Func<Task<IRestResponse>> action)
        {
            int uploadTriesCount = 0;
            IRestResponse response = null;
            while (uploadTriesCount++ < _connectorConfig.MaxRetries)
            {
                response = await action();
                if (response.StatusCode != 0)
                {
                    break;
                }
                _logger.Warning($"TryManyTimes {uploadTriesCount}, Could not connect to the server", response.ErrorException);
            }

            if (response?.StatusCode == 0)
            {
                var exception = response.ErrorException;
                if (response.ErrorException != null && response.ErrorException.InnerException != null)
                {
                    exception = response.ErrorException.InnerException;
                }
                _logger.Exception(exception, string.Format("Could not connect to the server"));
            }

            return response;
        }

        /// <summary>
        /// Same loop for typed responses, but with no final exception log once all attempts are
        /// used up.
        /// </summary>
        public IRestResponse<T> TryManyTimes<T>(Func<IRestResponse<T>> action) where T : new()
        {
            int uploadTriesCount = 0;
            IRestResponse<T> response = null;
            while (uploadTriesCount++ < _connectorConfig.MaxRetries)
            {
                response = action();
                if (response.StatusCode != 0)
                {
                    break;
                }
                _logger.Warning($"TryManyTimes {uploadTriesCount}, Could not connect to the server", response.ErrorException);
            }

            return response;
        }

        /// <summary>
        /// Creates the connector on first access and runs AutoLogin. _instance is assigned before
        /// AutoLogin runs, so code that reaches Instance during login gets the same object and does
        /// not build a second one.
        /// </summary>
        public static WebConnector Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new WebConnector();
                    _instance.AutoLogin();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Null when the config file was not loaded.
        /// </summary>
        public int? ConfigMaxRetries => _connectorConfig?.MaxRetries;
        public string WebBaseUrl => _connectorConfig?.ValvaRiaWebPath;
        /// <summary>
        /// PrepareRequest switches the client to this host once a session is active.
        /// </summary>
        public string DynamicBaseUrl => _connectionManager.ConnectionData?.BaseUrl;
        internal string Platform { get; private set; }
        /// <summary>
        /// True only when the status probe reported the platform string "AWS" exactly. It is false
        /// when the probe failed.
        /// </summary>
        public bool MultiPartUploadEnabled => Platform == "AWS";
    }
}
