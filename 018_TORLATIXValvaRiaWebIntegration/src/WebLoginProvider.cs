/*
 * Runs a loopback login: it binds an HttpListener on a localhost port, opens the system browser at
 * the portal login page with a redirect back to that port, and answers the browser's requests. The
 * root request gets a page whose script posts its full URL to /tokenMessage. That handler takes a
 * token straight from the URL or exchanges an authorization code over REST, logs in through
 * WebAccountApiService, and replies <p>True</p> or <p>False</p>, which the script turns into a
 * redirect to /success or /failed. The success page raises LoggedIn, and a background loop aborts
 * the listener and raises LoginTimeOut once the shared token source is cancelled.
 * ExecuteBrowserWebLogin must run before UpdateTimeOutAndStartClient, which relies on the token
 * source and port it sets.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebApi;
using RestSharp;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace TORLATIX.ValvaRia.WebIntegration
{
    internal class WebLoginProvider : IDisposable
    {
        /// <summary>
        /// Key under which every translated text in this class is looked up.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.WebLoginProvider";

        /// <summary>
        /// Fallback base URL, used both for browser endpoints and the code exchange when
        /// WebConnector has no base URL configured.
        /// </summary>
        private const string DefautlWebBaseUrl = "https://beta.portal.example/";

        /// <summary>
        /// Route for the enterprise client; {0} takes the listener port, and the URL-encoded
        /// redirect points at localhost on that port followed by a hash, so whatever the portal
        /// appends lands in the URL fragment, which the browser does not send to the server and
        /// ScriptSendMessage posts back instead.
        /// </summary>
        private const string EnterpriseLoginEndpointUrl = "login/#/login?client_id=enterprise&noLogout=true&authorizationCodeWorkflow=true&redirecturl=http%3A%2F%2Flocalhost%3A{0}%2F%23";

        private const string EnterpriseLogOutEndpointUrl = "login/#/logout?client_id=enterprise";

        /// <summary>
        /// Same route for the web client, chosen when manageWebProjects is true.
        /// </summary>
        private const string WebProjectsLoginEndpointUrl = "login/#/login?client_id=web&noLogout=true&authorizationCodeWorkflow=true&redirecturl=http%3A%2F%2Flocalhost%3A{0}%2F%23";

        private const string WebProjectsLogOutEndpointUrl = "login/#/logout?client_id=web";

        /// <summary>
        /// Base URL plus the selected login route; it still holds the {0} port placeholder until
        /// the login calls format it.
        /// </summary>
        private readonly string _currentLoginEndpointUrl;

        private readonly string _currentLogOutEndpointUrl;

        /// <summary>
        /// Page texts for success and failure, filled once by InitializeTranslations in the
        /// constructor.
        /// </summary>
        private string successLoginMessageLine1Text;
        private string successLoginMessageLine2Text;
        private string failedLoginMessageLine1Text;
        private string failedLoginMessageLine2Text;        

        /// <summary>
        /// Caller-owned source; its cancellation stops the abort loop's listener, and
        /// UpdateTimeOutAndStartClient reschedules it.
        /// </summary>
        private CancellationTokenSource _tokenSource;

        /// <summary>
        /// Set only when BuildLocalHostListener succeeds; Dispose stops and clears it.
        /// </summary>
        private HttpListener httpListener;

        private int port;

        /// <summary>
        /// {0} and {1} are the two message lines separated by blank lines and {2} is inline script;
        /// only the start page passes a script.
        /// </summary>
        const string HtmlTemplate = @"<!DOCTYPE html>
            <html>
              <head>
                <meta charset=""UTF-8"">
                <script>{2}</script> 
              </head>
              <body style=""background-color:#f0f0f0; font-family: Arial, Helvetica, sans-serif;"">
                    {0}</br></br>
                    {1}
              </body>
            </html>
        ";

        /// <summary>
        /// Runs in the root page: posts the complete current URL, fragment included, as the body to
        /// /tokenMessage and navigates to /success or /failed only on the exact reply strings
        /// written by RespondWithLoginResult; any other reply leaves the page unchanged.
        /// </summary>
        const string ScriptSendMessage = @" 
            const xhr = new XMLHttpRequest();   
            xhr.onreadystatechange = function(){
                if (xhr.readyState != XMLHttpRequest.DONE) {
                    return;         
                }
                if(xhr.responseText === '<p>True</p>'){
                    window.location.replace(window.location.origin + '/success');
                }
                if(xhr.responseText === '<p>False</p>'){
                    window.location.replace(window.location.origin + '/failed');
                }
            };
            xhr.open('POST', window.location.origin + '/tokenMessage', true);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send(window.location.href); 
        ";

        public event EventHandler LoggedIn;
        public event EventHandler LoginTimeOut;

        public WebLoginProvider(bool manageWebProjects = false)
        {
            InitializeTranslations();

            var webHost = WebConnector.Instance.WebBaseUrl ?? DefautlWebBaseUrl;

            // Ensures the slash between base URL and relative route, so a base without a trailing
            // slash does not run into the route text.
            if (!webHost.EndsWith("/"))
            {
                webHost += "/";
            }

            if (manageWebProjects)
            {
                _currentLoginEndpointUrl = webHost + WebProjectsLoginEndpointUrl;
                _currentLogOutEndpointUrl = webHost + WebProjectsLogOutEndpointUrl;
            }
            else
            {
                _currentLoginEndpointUrl = webHost + EnterpriseLoginEndpointUrl;
                _currentLogOutEndpointUrl = webHost + EnterpriseLogOutEndpointUrl;
            }             
        }

        public void ExecuteBrowserWebLogout()
        {
            // Logout needs no listener: the browser is sent to the portal logout page and the
            // local session is cleared through WebConnector.
            StartDefaultBrowserClient(_currentLogOutEndpointUrl);

            WebConnector.Instance.LogOut();
        }

        public async Task ExecuteBrowserWebLogin(CancellationTokenSource tokenSource)
        {
            _tokenSource = tokenSource;

            // The listener is bound first because the login URL embeds its port; a failed bind
            // throws and the browser is never opened.
            await BuildLocalHostListener(_tokenSource.Token);

            StartDefaultBrowserClient(string.Format(_currentLoginEndpointUrl, port));

            // Started last, after httpListener is set, because the loop ends at once when no
            // listener is listening.
            CreateListenerAbortTask(_tokenSource.Token);
        }

        public void UpdateTimeOutAndStartClient(int seconds)
        {
            // CancelAfter replaces the pending cancellation time, so 120 seconds counts from this
            // call; it has no effect if the source is already cancelled.
            _tokenSource.CancelAfter(seconds * 1000);
            StartDefaultBrowserClient(string.Format(_currentLoginEndpointUrl, port));
        }

        private void InitializeTranslations()
        {
            // Each text is looked up under CLASS_NAME and the field's own name, with the English
            // text as the third argument.
            successLoginMessageLine1Text = Translation.Txt($"{CLASS_NAME}",
                nameof(successLoginMessageLine1Text),
                "LOGIN SUCCESSFUL");
            successLoginMessageLine2Text = Translation.Txt($"{CLASS_NAME}",
                nameof(successLoginMessageLine2Text),
                "You have successfully signed into your account. You may close this page.");
            failedLoginMessageLine1Text = Translation.Txt($"{CLASS_NAME}",
                nameof(failedLoginMessageLine1Text),
                "LOGIN FAILED");
            failedLoginMessageLine2Text = Translation.Txt($"{CLASS_NAME}",
                nameof(failedLoginMessageLine2Text),
                "Something went wrong. Please contact your system administrator. You may close this page.");
        }
        
        private async Task BuildLocalHostListener(CancellationToken cancellationToken = default)
        {
            HttpListenerHelper.BuildResult result = null;

            // ProcessLoginReposnose is registered as the handler for every request the listener
            // receives.
            result = await HttpListenerHelper.BuildLocalhostHttpListener(ProcessLoginReposnose, 5, cancellationToken);

            if (result.IsSuccess)
            {
                logger.Info($"HttpListener has established on port: {result.Port}");

                httpListener = result.HttpListener;

                port = result.Port;
            }
            else
            {
                // Throwing ends ExecuteBrowserWebLogin before the browser opens or the abort loop
                // starts.
                throw new Exception("HttpListener has not established!");
            }
        }

        private void StartDefaultBrowserClient(string url)
        {
            if (string.IsNullOrEmpty(url) && !Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                return;
            }

            // Shell execution hands the URL to the system's default handler, which opens the
            // default browser for web addresses.
            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            });
        }

        private void CreateListenerAbortTask(CancellationToken cancellationToken)
        {
            Task.Run(() =>
            {
                // Polls without waiting; Abort makes IsListening false, and Dispose clearing
                // httpListener makes the null check yield false, either of which ends the loop.
                while (httpListener?.IsListening ?? false)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        httpListener?.Abort();
                        // The handler reacts by disposing this provider, which clears the listener
                        // and ends the loop.
                        LoginTimeOut?.Invoke(this, null);
                    }
                }
            }).ConfigureAwait(false);
        }

        private Task ProcessLoginReposnose(HttpListenerContext context)
        {
            // For the root path the only segment is "/", so it goes to ProcessLoginStart; for
            // /success the segments are "/" and "success", and the first non-slash segment picks
            // the case, while unknown routes fall through to the final return.
            if (context.Request.Url.Segments.Any(i => i != "/"))
            {
                switch (context.Request.Url.Segments.First(i => i != "/"))
                {
                    //Callback route when login successful
                    case "success":
                        ProcessSuccessLoginResponse(context);
                        return Task.CompletedTask;

                    //Callback route when login failed
                    case "failed":
                        ProcessFailedLoginResponse(context);
                        return Task.CompletedTask;
                    
                    //Process url hash fragment from client message with token
                    case "tokenMessage":
                        ProcessTokenMessageResponse(context);
                        return Task.CompletedTask;
                }
            }
            else
            {
                ProcessLoginStart(context);
                return Task.CompletedTask;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Example: a URL ending in "#/?token=abc&amp;applicationUserId=7" is cut to the text after
        /// the first '?', giving token "abc" and appUserId "7"; fewer than two keys or a blank
        /// value returns false with both outputs null.
        /// </summary>
        private bool TryParseTokenFromUrlFragment(string urlFragment, out string token, out string appUserId)
        {
            token = null;
            appUserId = null;

            if (string.IsNullOrWhiteSpace(urlFragment))
            {
                return false;
            }

            if (urlFragment.Contains("?"))
            {
                urlFragment = urlFragment.Split('?')[1];
            }

            var collection = HttpUtility.ParseQueryString(urlFragment);

            // Extra unrelated keys still pass as long as both named values are present and
            // non-blank.
            if (!collection.HasKeys() || collection.Count < 2)
            {
                return false;
            }

            token = collection["token"];
            appUserId = collection["applicationUserId"];

            if (string.IsNullOrWhiteSpace(token)
                || string.IsNullOrWhiteSpace(appUserId))
            {
                token = null;
                appUserId = null;
                return false;
            }

            return true;
        }

        private void ProcessSuccessLoginResponse(HttpListenerContext context)
        {
            // No script is passed, so this page stays put and makes no further requests.
            var html = string.Format(HtmlTemplate,
                successLoginMessageLine1Text,
                successLoginMessageLine2Text,
                string.Empty);

            AddHtmlContentToResposne(context.Response, html);

            // Raised only after the success page has been written, since the browser flow ends
            // here.
            LoggedIn.Invoke(this, null);
        }

        private void ProcessFailedLoginResponse(HttpListenerContext context)
        {
            var html = string.Format(HtmlTemplate,
                failedLoginMessageLine1Text,
                failedLoginMessageLine2Text,
                string.Empty);

            AddHtmlContentToResposne(context.Response, html);
        }

        /// <summary>
        /// Handles the script's POST, whose body is the browser's full URL; a direct token is tried
        /// first, then an authorization code.
        /// </summary>
        private async Task ProcessTokenMessageResponse(HttpListenerContext context)
        {
            try
            {
                var url = GetMessageContent(context.Request);
                var result = false;

                // Try to parse token from URL fragment
                if (TryParseTokenFromUrlFragment(url, out var token, out var __))
                {
                    // Web API Login with Token
                    result = new WebAccountApiService().Login(token);
                }
                else
                {
                    // Try to extract authorization code from URL
                    var queryParams = HttpUtility.ParseQueryString(url.Contains("?") ? url.Substring(url.IndexOf('?') + 1) : url);
                    // The query is taken after the first '?', or the whole URL when there is none,
                    // so a code placed inside the fragment is still found.
                    var authorizationCode = queryParams["code"];
                    
                    if (string.IsNullOrEmpty(authorizationCode))
                    {
                        logger.Warning("No authorization code found in URL");
                        RespondWithFailure(context);
                        return;
                    }

                    logger.Info("Received authorization code, exchanging for token...");
                    
                    // Exchange authorization code for token
                    var tokenData = await ExchangeCodeForToken(authorizationCode);
                    
                    // Every failure in ExchangeCodeForToken comes back as null, so this single
                    // check covers HTTP errors, exceptions and a missing access token.
                    if (tokenData == null || string.IsNullOrEmpty(tokenData.AccessToken))
                    {
                        logger.Error("Failed to exchange authorization code for token");
                        RespondWithFailure(context);
                        return;
                    }

                    // Login with exchanged token
                    result = new WebAccountApiService().Login(tokenData.AccessToken);
                    
                    logger.Info($"Login with exchanged token {(result ? "succeeded" : "failed")}");
                }

                RespondWithLoginResult(context, result);
            }
            catch (Exception ex)
            {
                // Any exception still produces <p>False</p>, so the page moves to /failed instead
                // of staying on the processing text.
                logger.Exception(ex, "Error processing token message response");
                RespondWithFailure(context);
            }
        }

        private void RespondWithLoginResult(HttpListenerContext context, bool success)
        {
            // A bool interpolates as "True" or "False", matching the exact strings the page script
            // compares.
            var responseHTML = $"<p>{success}</p>";
            AddHtmlContentToResposne(context.Response, responseHTML);
        }

        private void RespondWithFailure(HttpListenerContext context)
        {
            RespondWithLoginResult(context, false);
        }

        private void ProcessLoginStart(HttpListenerContext context)
        {
            // Root page: shows the translated processing text and embeds the script that posts the
            // URL back.
            var html = string.Format(HtmlTemplate,
                Translation.Txt($"{CLASS_NAME}",
                "processingLoginMessage",
                "Processing..."),
                string.Empty,
                ScriptSendMessage);

            AddHtmlContentToResposne(context.Response, html);
        }
        
        private void AddHtmlContentToResposne(HttpListenerResponse response, string htmlContent)
        {
            byte[] buffer = UTF8Encoding.UTF8.GetBytes(htmlContent);

            response.StatusCode = (int)HttpStatusCode.OK;
            response.StatusDescription = HttpStatusCode.OK.ToString();
            // Each reply closes its connection, so every browser request is answered on its own
            // connection.
            response.KeepAlive = false;

            // Close with a buffer writes the body and ends the response; true makes the call wait
            // for the write.
            response.Close(buffer, true);            
        }

        private string GetMessageContent(HttpListenerRequest request)
        {
            // The buffer size comes from the request's Content-Length value, and the bytes are
            // decoded as ASCII.
            var body = new byte[request.ContentLength64];
            request.InputStream.Read(body, 0, body.Length);
            return Encoding.ASCII.GetString(body);
        }

        /// <summary>
        /// Posts {"code": ...} as JSON to login/api/users/code under the base URL with a 60-second
        /// (60000 ms) timeout and the base URL as Referer; returns the deserialized token data, or
        /// null on a failed response or exception.
        /// </summary>
        private async Task<WebConnectorTokenData> ExchangeCodeForToken(string authorizationCode)
        {
            try
            {
                var webHost = WebConnector.Instance.WebBaseUrl ?? DefautlWebBaseUrl;

                if (!webHost.EndsWith("/"))
                {
                    webHost += "/";
                }

                var client = new RestClient(webHost + "login/api/");
                client.Timeout = 60000;

                var request = new RestRequest("users/code", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Referer", webHost);
                request.AddJsonBody(new 
                { 
                    code = authorizationCode 
                });

                var response = await client.ExecuteAsync<WebConnectorTokenData>(request);

                if (response.IsSuccessful && response.Data != null)
                {
                    logger.Info("Successfully exchanged authorization code for access token");
                    return response.Data;
                }
                
                logger.Error($"Failed to exchange authorization code. Status: {response.StatusCode}, Error: {response.ErrorMessage}");
                return null;
            }
            catch (Exception ex)
            {
                logger.Exception(ex, "Exception during authorization code exchange");
                return null;
            }
        }
        
        #region IDisposable Support

        private static readonly ILogger logger = Logger.Get<WebLoginProvider>(VXComponent.WebIntegration);

        /// <summary>
        /// Makes repeated Dispose calls no-ops after the first.
        /// </summary>
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    try
                    {
                        // Stop and then Abort release the port; if either throws, Abort is
                        // attempted again and the reference is cleared so the abort loop ends.
                        httpListener?.Stop();
                        httpListener?.Abort();
                        httpListener = null;
                    }
                    catch (Exception ex)
                    {
                        httpListener?.Abort();
                        httpListener = null;

                        logger.Debug(ex.Message);
                    }
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        #endregion
    }
}
