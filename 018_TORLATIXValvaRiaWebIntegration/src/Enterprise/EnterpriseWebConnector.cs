/*
 * Exposes the shared WebConnector singleton under an enterprise scope and links its login state to
 * the enterprise services. Most members forward directly to WebConnector.Instance, so login,
 * tokens, retries and the REST client are shared with it. PrepareRequest adds the enterprise path
 * prefix, a culture cookie and, when logged in, bearer and company headers. Subscribing to the
 * LoggedIn or LoggedOut events attaches the handler to WebConnector itself. The private
 * constructor hooks those same events so that logging in starts repository synchronization and
 * logging out shuts the enterprise managers down.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using RestSharp;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Synchronization;
using TORLATIX.ValvaRia.WebIntegration.Model;
using System.Diagnostics;
using System.Net;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise
{
    public class EnterpriseWebConnector : IWebConnector
    {
        /// <summary>
        /// Captured from the culture of the thread that first initializes this type; later culture
        /// changes reach the cookie only if this public field is reassigned.
        /// </summary>
        public static String VxCurrentCultureName = Thread.CurrentThread.CurrentCulture.Name;
        private const string CULTURE_COOKIE_NAME = "_culture";

        private static EnterpriseWebConnector _instance;

        private WebConnector WebConnector => WebConnector.Instance;

        /// <summary>
        /// Created on first access and reused afterwards, so the constructor's event hooks are
        /// normally made once.
        /// </summary>
        public static EnterpriseWebConnector Instance => _instance = _instance ?? new EnterpriseWebConnector();

        public event EventHandler LoggedIn
        {
            add 
            {
                // The handler is stored on WebConnector, not here, so it fires for every login of
                // the shared connector.
                WebConnector.LoggedIn += value;
            }
            remove 
            {
                WebConnector.LoggedIn -= value;
            }
        }

        public event EventHandler LoggedOut
        {
            add
            { 
                WebConnector.LoggedOut += value;
            }
            remove
            {
                WebConnector.LoggedOut -= value;
            }
        }

        public bool IsLogged => WebConnector.IsLogged;

        /// <summary>
        /// Needs both portal enterprise access and a valid Enterprise (repository sync) subscription.
        /// </summary>
        public bool HasEnterpriseAccess => WebConnector.HasEnterpriseAccess && ValvaRiaCommon.Application.Environment.CheckSubscriptionValid(Modules.Enterprise);

        public string LastUsedLogin => WebConnector.LastUsedLogin;

        public Guid UserCompanyId => WebConnector.UserCompanyId;

        public bool MultiPartUploadEnabled => WebConnector.MultiPartUploadEnabled;

        public RestClient Client => WebConnector.Client;

        public string UserId => WebConnector.UserId;

        EnterpriseWebConnector()
        {
            WebConnector.LoggedOut += WebConnector_LoggedOut;
            WebConnector.LoggedIn += WebConnector_LoggedIn;
        }


        /// <summary>
        /// Login starts the repository synchronization job only if it is currently disabled.
        /// </summary>
        private static void WebConnector_LoggedIn(object sender, EventArgs e)
        {
            EnterpriseRepositorySynchronizer.Instance.StartJobIfDisabled();
        }

        private static void WebConnector_LoggedOut(object sender, EventArgs e)
        {
            // Logout stops synchronization first, then logs out the creation manager and the
            // upload manager.
            EnterpriseRepositorySynchronizer.Instance.Stop();
            EnterpriseCreationManager.Instance.LogOut();
            EnterpriseUploadManager.Instance.LogOut();
        }

        /// <summary>
        /// Prepare [RestRequest] for Valvaria.Web Enterprsie API.
        /// </summary>
        /// <param name="action">Name of endpoint.</param>
        /// <param name="method">HTTP method of request.</param>
        /// <returns>Prepared request.</returns>
        public RestRequest PrepareRequest(string action, Method method = Method.POST, bool useCommonLoginTokenIfExists = false)
        {
            // Example: action "projects" becomes the relative resource "enterprise/projects" on
            // the client's base URL.
            action = "enterprise/" + action;
            RestRequest request = new RestRequest(action, method)
            {
                DateFormat = "yyyy-MM-dd'T'HH:mm:ssZ"
            };
            request.AddCookie(CULTURE_COOKIE_NAME, VxCurrentCultureName);
            // Anonymous requests get only the culture cookie and no authorization headers.
            if (IsLogged)
            {
                request.AddHeader("Authorization", "Bearer " + WebConnector.CommonLoginToken);
                request.AddHeader("CurrentCompanyId", WebConnector.UserCompanyId.ToString());
                if (!string.IsNullOrEmpty(WebConnector.DynamicBaseUrl))
                {
                    // This changes BaseUrl on the shared client, so every later request made
                    // through Client targets this host, not just this one.
                    Client.BaseUrl = new Uri("https://" + WebConnector.DynamicBaseUrl);
                }
            }
            return request;
        }

        public IRestResponse TryManyTimes(Func<IRestResponse> action)
        {
            return WebConnector.TryManyTimes(action);
        }

        public IRestResponse<T> TryManyTimes<T>(Func<IRestResponse<T>> action) where T : new()
        {
            // The shared retry helper returns the non-generic response type, so it is cast back to
            // the typed response.
            return (IRestResponse<T>)WebConnector.TryManyTimes(action);
        }

        public Task<IRestResponse> TryManyTimesAsync(Func<Task<IRestResponse>> action)
        {
            return WebConnector.TryManyTimesAsync(action);
        }

        /// <summary>
        /// Extracts error code and message from [IRestResponse], if presented.
        /// </summary>
        /// <param name="response">Response.</param>
        /// <returns>Event arguments with error code and message, if exist, otherwise null.</returns>
        public ResponseFailedEventArgs ExtractErrorMessage(IRestResponse response)
        {
            return WebConnector.ExtractErrorMessage(response);
        }

        /// <summary>
        /// Logs user in.
        /// </summary>
        /// <param name="userName">User name.</param>
        /// <param name="password">Password</param>
        /// <param name="rememberMe">If true then user session is longer.</param>
        /// <param name="rememberPassword">Remembers password in the local app settings.</param>
        public IRestResponse<WebConnectorTokenData> Login(
            string userName, 
            string password, 
            bool rememberMe, 
            bool rememberPassword, 
            string twoStepCode)
        {
            return WebConnector.Login(userName, password, rememberMe, rememberPassword, twoStepCode);
        }

        /// <summary>
        /// Checks user need two step authentication code.
        /// </summary>
        public bool CheckUserNeedTwoStepAuthentication(string userName)
        {
            return WebConnector.CheckUserNeedTwoStepAuthentication(userName);
        }

        /// <summary>
        /// Logs user out.
        /// </summary>
        public IRestResponse LogOutReposnse()
        {
            return WebConnector.LogOutReposnse();
        }

        /// <summary>
        /// Checks connection with enterprise.
        /// </summary>
        public bool CheckEnterpriseConnection()
        {
            // Uses its own RestClient and sends no auth headers; the configured web path is used
            // when present, otherwise the fixed fallback URL.
            var client = new RestClient((WebConnector.Instance._connectorConfig?.ValvaRiaWebPath ?? "https://web.example/") + "enterprise/api/status");
            var request = new RestRequest();
            var response = client.Execute(request);
            // A response counts as connected only if it is successful and its status is exactly
            // 200 OK.
            return response.IsSuccessful && response.StatusCode == HttpStatusCode.OK;
        }

        /// <summary>
        /// Logs user in automatically by using CommonLoginToken.
        /// </summary>
        public IRestResponse<WebConnectorTokenData> Login(string token)
        {
            return WebConnector.Login(token);
        }

        /// <summary>
        /// Opens overview of users enterprise projects inside web browser.
        /// </summary>
        public void OpenEnterpriseOverview()
        {
            // Uses the same web-path fallback as the status check and hands the URL to
            // Process.Start.
            Process.Start((WebConnector.Instance._connectorConfig?.ValvaRiaWebPath ?? "https://web.example/") + "enterprise/#/app/map/job-management/false");
        }
    }
}
