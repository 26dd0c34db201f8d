/*
 * Wraps the shared web connector in typed helpers that derived API services call to send GET, PUT,
 * POST and DELETE requests under "api/" and turn JSON replies into objects. Each helper builds the
 * request through the connector and lets the caller add parameters. It then runs the request
 * through the connector's retry wrapper and treats only HTTP 200 as success. Any other status goes
 * to OnOperationFailed, which logs, posts a translated progress notification and raises
 * OperationFailed. The helper then returns default(T) or false instead of throwing, and the login
 * and logout calls report failures the same way.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.WebIntegration.Model;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
    public class BaseApiService
    {
        /// <summary>
        /// Scope passed to Translation.Msg, so the notification texts built in OnOperationFailed
        /// are looked up under this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.BaseApiService";
        private readonly ILogger _log = Logger.Get<BaseApiService>(VXComponent.ProjectAnalysisEditor);
        /// <summary>
        /// Raised for every non-200 response, after logging and the progress notification, with the
        /// details the connector extracts from the response; helpers otherwise report a failure
        /// only as default(T) or false.
        /// </summary>
        public event EventHandler<ResponseFailedEventArgs> OperationFailed;

        /// <summary>
        /// Every request in this class goes through this property, so a subclass can override it to
        /// supply another connector; by default all services use the same singleton and so share
        /// its client and login state.
        /// </summary>
        protected virtual IWebConnector WebConnector
        {
            get { return TORLATIX.ValvaRia.WebIntegration.WebConnector.Instance; }
        }

        /// <summary>
        /// Runs the same steps as PerformGetRequest: a GET to "api/" + url, so "Projects/5" becomes
        /// "api/Projects/5", with the body deserialized from JSON on success.
        /// </summary>
        protected T PerformProjectRequest<T>(string url, Action<RestRequest> addParamsAction = null)
        {
            var request = WebConnector.PrepareRequest("api/" + url, Method.GET, false);
            // The optional action runs before execution, so any parameters or headers it adds are
            // part of the request that every attempt sends.
            if (addParamsAction != null)
            {
                addParamsAction.Invoke(request);
            }

            // A lambda is passed rather than a response so TryManyTimes can execute the same
            // request more than once; the response it hands back is the one checked below.
            var responce = WebConnector.TryManyTimes(() =>
            {
                return WebConnector.Client.Execute(request);
            });

            // Only 200 counts as success; 201, 204 or a redirect status also takes the failure
            // path.
            if (responce.StatusCode != HttpStatusCode.OK)
            {
                OnOperationFailed(responce);
                // For reference types the caller receives null, so callers must check the result
                // instead of expecting an exception.
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(responce.Content);
        }

        protected T PerformGetRequest<T>(string url, Action<RestRequest> addParamsAction = null)
        {
            var request = WebConnector.PrepareRequest("api/" + url, Method.GET, false);
            if (addParamsAction != null)
            {
                addParamsAction.Invoke(request);
            }

            var responce = WebConnector.TryManyTimes(() =>
            {
                return WebConnector.Client.Execute(request);
            });

            if (responce.StatusCode != HttpStatusCode.OK)
            {
                OnOperationFailed(responce);
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(responce.Content);
        }

        /// <summary>
        /// Async form of PerformGetRequest; passing default(CancellationToken) means the request
        /// cannot be cancelled.
        /// </summary>
        protected async Task<T> PerformGetRequestAsync<T>(string url, Action<RestRequest> addParamsAction = null)
        {
            var request = WebConnector.PrepareRequest("api/" + url, Method.GET, false);
            addParamsAction?.Invoke(request);
            var response = await WebConnector.TryManyTimesAsync(async () =>
            {
                return await WebConnector.Client.ExecuteAsync(request, default(CancellationToken));
            });

            if (response.StatusCode != HttpStatusCode.OK)
            {
                OnOperationFailed(response);
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(response.Content);
        }

        /// <summary>
        /// Returns true only for 200; the response body is not read.
        /// </summary>
        protected bool PerformDeleteRequest(string url, Action<RestRequest> addParamsAction = null)
        {
            var request = WebConnector.PrepareRequest("api/" + url, Method.DELETE, false);
            if (addParamsAction != null)
            {
                addParamsAction.Invoke(request);
            }

            var responce = WebConnector.TryManyTimes(() =>
            {
                return WebConnector.Client.Execute(request);
            });

            if (responce.StatusCode != HttpStatusCode.OK)
            {
                OnOperationFailed(responce);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Chosen when the reply has the payload's type, e.g. sending a CompanySettingModel and
        /// reading the saved one back; the object overload below is picked when the payload's type
        /// differs from T.
        /// </summary>
        protected T PerformPutRequest<T>(string url, T data, Action<RestRequest> addParamsAction = null)
        {
            var request = WebConnector.PrepareRequest("api/" + url, Method.PUT, false);
            if (addParamsAction != null)
            {
                addParamsAction.Invoke(request);
            }

            var json = JsonConvert.SerializeObject(data);
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(json);

            var responce = WebConnector.TryManyTimes(() =>
            {
                return WebConnector.Client.Execute(request);
            });

            if (responce.StatusCode != HttpStatusCode.OK)
            {
                OnOperationFailed(responce);
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(responce.Content);
        }

        protected T PerformPutRequest<T>(string url, object data, Action<RestRequest> addParamsAction = null)
        {
            var request = WebConnector.PrepareRequest("api/" + url, Method.PUT, false);
            if (addParamsAction != null)
            {
                addParamsAction.Invoke(request);
            }

            var json = JsonConvert.SerializeObject(data);
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(json);

            var responce = WebConnector.TryManyTimes(() =>
            {
                return WebConnector.Client.Execute(request);
            });

            if (responce.StatusCode != HttpStatusCode.OK)
            {
                OnOperationFailed(responce);
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(responce.Content);
        }

        /// <summary>
        /// Unlike the async GET helper, this passes the caller's cancellation token to each
        /// execution attempt.
        /// </summary>
        protected async Task<T> PerformPutRequestAsync<T>(string url, T data, Action<RestRequest> addParamsAction = null, CancellationToken cancellationToken = default)
        {
            var request = WebConnector.PrepareRequest("api/" + url, Method.PUT, false);
            addParamsAction?.Invoke(request);

            var json = JsonConvert.SerializeObject(data);
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(json);

            var response = await WebConnector.TryManyTimesAsync(() =>
            {
                return WebConnector.Client.ExecuteAsync(request, cancellationToken);
            });

            if (response.StatusCode != HttpStatusCode.OK)
            {
                OnOperationFailed(response);
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(response.Content);
        }

        /// <summary>
        /// addParamsAction is invoked without a null check, so it is required and must add the body
        /// or parameters itself; sending and result handling go through
        /// PerformPostRequestConnection.
        /// </summary>
        protected TOut PerformPostRequest<TOut>(string url, Action<RestRequest> addParamsAction)
        {
            var request = WebConnector.PrepareRequest("api/" + url, Method.POST, false);
            addParamsAction.Invoke(request);

            return PerformPostRequestConnection<TOut>(request);
        }

        /// <summary>
        /// U is the reply type and T the payload type, so a post can send one model and read back
        /// another; AddJsonBody hands the object to RestSharp's own serialization.
        /// </summary>
        protected U PerformPostRequest<U, T>(string url, T data)
        {
            var request = WebConnector.PrepareRequest("api/" + url, Method.POST, false);
            request.AddJsonBody(data);

            return PerformPostRequestConnection<U>(request);
        }

        protected async Task<TOut> PerformPostRequestAsync<TOut>(string url, Action<RestRequest> addParamsAction, CancellationToken token = default)
        {
            var request = WebConnector.PrepareRequest("api/" + url, Method.POST, false);
            addParamsAction.Invoke(request);

            return await PerformPostRequestConnectionAsync<TOut>(request, token);
        }

        /// <summary>
        /// Same as the two-type overload when the reply has the payload's type.
        /// </summary>
        protected T PerformPostRequest<T>(string url, T data)
        {
            var request = WebConnector.PrepareRequest("api/" + url, Method.POST, false);
            request.AddJsonBody(data);

            return PerformPostRequestConnection<T>(request);
        }

        /// <summary>
        /// Logs the full request and response text first, then a shorter line with resource and
        /// status, using the exception overload when RestSharp recorded an exception for the call.
        /// </summary>
        protected void OnOperationFailed(IRestResponse response)
        {
            string fullErrorMessage = string.Format("Request: \n {0} \n Response \n {1}", response.Request, response.Content);
            _log.Error(fullErrorMessage);
            string errorMessage = string.Format("BaseService ({0}) (error code: {1}) / {2} :", response?.Request?.Resource ?? "", response.StatusCode, fullErrorMessage);
            if (response.ErrorException != null)
            {
                _log.Exception(response.ErrorException, errorMessage);
            }
            else
            {
                _log.Error(errorMessage);
            }

            // The connector turns the response into event args; their Message is appended to the
            // user-facing text, and the same args go to OperationFailed subscribers.
            var eventArgs = WebConnector.ExtractErrorMessage(response);

            string customError = Translation.Msg(CLASS_NAME, "WebApiErrorNotification", "An error occurred while communicating with the server");
            // StatusCode formats as its enum name, so a 404 reply reads like "... <uri>. Error
            // code: NotFound. <server message>".
            customError += string.Format(" {0}. {1} {2}. {3}", response.ResponseUri?.OriginalString, Translation.Msg(CLASS_NAME, "WebApiErrorStatusCode", "Error code:"), response.StatusCode, eventArgs.Message);
            ProgressNotification.ProgressSimple(this, 1002, customError);

            OperationFailed?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Credential login through the connector; any non-200 reply is reported through
        /// OnOperationFailed and gives false.
        /// </summary>
        public bool Login(string userName, string password, bool rememberMe, bool rememberPassword, string twoStepCode)
        {
            var response = WebConnector.Login(userName, password, rememberMe, rememberPassword, twoStepCode);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                return true;
            }
            else
            {
                OnOperationFailed(response);
                return false;
            }
        }

        public bool Login(string token)
        {
            var response = WebConnector.Login(token);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                return true;
            }
            else
            {
                OnOperationFailed(response);
                return false;
            }
        }

        /// <summary>
        /// Passed straight to the connector with no failure reporting.
        /// </summary>
        public bool CheckUserNeedTwoStepAuthentication(string userName)
        {
            return WebConnector.CheckUserNeedTwoStepAuthentication(userName);
        }

        /// <summary>
        /// Being logged out already counts as success, so no request is sent when the connector
        /// reports no session.
        /// </summary>
        public bool LogOut()
        {
            if (!WebConnector.IsLogged)
            {
                return true;
            }

            var response = WebConnector.LogOutReposnse();
            if (response.StatusCode == HttpStatusCode.OK)
            {
                return true;
            }
            else
            {
                OnOperationFailed(response);
                return false;
            }
        }

        #region Private Methods

        /// <summary>
        /// Shared tail of the synchronous POST helpers: execute with retries, report any non-200
        /// reply and return default(T), otherwise deserialize the body.
        /// </summary>
        private T PerformPostRequestConnection<T>(RestRequest request)
        {
            var responce = WebConnector.TryManyTimes(() =>
            {
                return WebConnector.Client.Execute(request);
            });

            if (responce.StatusCode != HttpStatusCode.OK)
            {
                OnOperationFailed(responce);
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(responce.Content);
        }

        /// <summary>
        /// The token reaches every ExecuteAsync attempt; a failure returns default(T), as the
        /// synchronous version does.
        /// </summary>
        private async Task<T> PerformPostRequestConnectionAsync<T>(RestRequest request, CancellationToken token = default)
        {
            var responce = await WebConnector.TryManyTimesAsync(() =>
            {
                return WebConnector.Client.ExecuteAsync(request, token);
            });

            if (responce.StatusCode != HttpStatusCode.OK)
            {
                OnOperationFailed(responce);
                return await Task.FromResult(default(T));
            }

            return JsonConvert.DeserializeObject<T>(responce.Content);
        }
        #endregion Private Methods
    }
}
