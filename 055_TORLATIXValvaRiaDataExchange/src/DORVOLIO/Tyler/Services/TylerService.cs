/*
 * Client for a remote asset-management REST and OData API. Connect or CheckCredentials must run
 * first: they post a client-credentials grant to the token URL and keep the access token in the
 * instance, and SendWithToken puts that token on each later request. Reads go through
 * ExecuteODataQuery, which unwraps the TylerBaseResponse envelope and turns non-Ok statuses into
 * TylerServiceException; writes go through ExecutePOSTCommand and ExecutePUTCommand, which
 * serialize bodies with null members omitted. HandleHttpErrorCode wraps the calls so
 * HttpRequestException surfaces as TylerServiceException with ConnectionError. All instances share
 * one static HttpClient, and every call blocks on its async result.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Services
{
    public class TylerService
    {
        const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Services.TylerService";
        static readonly ILogger _logger = Logger.Get("TylerService");
        /// <summary>
        /// One client for every instance; CheckCredentials clears its default headers, which is why
        /// SendWithToken sets auth on each request message instead.
        /// </summary>
        static readonly HttpClient _client = new HttpClient();

        /// <summary>
        /// Only CheckCredentials assigns this, so a new token needs another Connect call; it is
        /// null until the first success.
        /// </summary>
        private string _token;

        private string _serviceUrl;
        private string _tokenUrl;
        /// <summary>
        /// Raw OData option string spliced into GetWorkOrders between $expand=asset&amp; and
        /// &amp;$top=1000, so it must be a complete option such as $filter=... without its own
        /// leading or trailing &amp;.
        /// </summary>
        private string _filter;
        private string _username;
        private string _tylerUsername;
        private string _userDefinedStatus;

        public TylerCredentialConfig Credentials { get; private set; }

        Newtonsoft.Json.JsonSerializerSettings _jsonSerializerSettings;
        /// <summary>
        /// Built on first read and reused: null members are omitted and dates are written in ISO
        /// 8601.
        /// </summary>
        Newtonsoft.Json.JsonSerializerSettings SerializerSettings
        {
            get
            {
                if (_jsonSerializerSettings == null)
                {
                    _jsonSerializerSettings = new Newtonsoft.Json.JsonSerializerSettings()
                    {
                        NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                        DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                        DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.Unspecified
                    };
                }

                return _jsonSerializerSettings;
            }
        }

        /// <summary>
        /// Only copies configuration into fields and contacts no server, so Connect must follow
        /// before any request; a null credentials argument throws NullReferenceException here.
        /// </summary>
        public TylerService(TylerCredentialConfig credentials)
        {
            Credentials = credentials;

            _serviceUrl = credentials.ServerUrl;
            _tokenUrl = credentials.TokenUrl;
            _filter = credentials.Filter;
            _username = credentials.TylerUsername;
            _tylerUsername = credentials.TylerUsername;
            _userDefinedStatus = credentials.UserDefinedStatus;
        }

        /// <summary>
        /// Requests the API Version from the supplied service URL
        /// </summary>
        /// <param name="serviceUrl"></param>
        /// <returns></returns>
        public string GetApiVersion(string serviceUrl)
        {
            try
            {
                return HandleHttpErrorCode(() =>
                {
                    // No token is sent here; GetStringAsync throws HttpRequestException on a
                    // non-success status, which HandleHttpErrorCode rewraps and the catch below
                    // handles.
                    var response = _client.GetStringAsync($"{serviceUrl}/api/v1/backendVersion").GetAwaiter().GetResult();
                    var jsonObject = JsonConvert.DeserializeObject<ApiVersionResponse>(response);
                    return jsonObject.BackendVersion.Version.ToString() ?? "0";
                });
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "");
                // Any failure is logged and reported as "-1" instead of being thrown.
                return "-1";
            }
        }

        public bool Connect()
        {
            // Uses the token URL kept from the last successful check, which starts as the
            // configured one.
            return CheckCredentials(_tokenUrl, Credentials.ClientID, Credentials.ClientSecret);
        }

        public bool CheckCredentials(string tokenUrl, string clientId, string clientSecret)
        {
            // Removes default headers on the client shared by all instances; requests in this
            // class carry auth per message, so they are unaffected.
            _client.DefaultRequestHeaders.Clear();

            try
            {
                return HandleHttpErrorCode(() =>
                {
                    // Client-credentials grant sent as form-urlencoded fields; the scope value
                    // names two scopes separated by a space.
                    var values = new Dictionary<string, string>
                    {
                        { "client_id", clientId },
                        { "scope", "tylerEamOpenApiAMToolkit tylerOpenApiServiceAccess" },
                        { "client_secret", clientSecret },
                        { "grant_type", "client_credentials"}
                    };
                    // Sent directly instead of through SendWithToken, since no token exists yet.
                    var tokenResponse = _client.PostAsync(tokenUrl, new FormUrlEncodedContent(values)).GetAwaiter().GetResult();

                    // On failure the error body is parsed and false returned, and _token keeps its
                    // earlier value.
                    if (!tokenResponse.IsSuccessStatusCode)
                    {
                        var errorResponse = JsonConvert.DeserializeObject<TokenErrorResponse>(tokenResponse.Content.ReadAsStringAsync().GetAwaiter().GetResult());
                        return false;
                    }
                    else
                    {
                        var tokenResult = JsonConvert.DeserializeObject<TokenResponse>(tokenResponse.Content.ReadAsStringAsync().GetAwaiter().GetResult());
                        // A success status whose body lacks access_token also counts as failure.
                        if (tokenResult?.Access_Token != null)
                        {
                            _token = tokenResult.Access_Token;
                            // Kept only after success, so Connect later reuses the URL that last
                            // worked.
                            _tokenUrl = tokenUrl;

                            return true;
                        }
                        return false;
                    }
                });

            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "");
                // Network and JSON errors end here as false after logging.
                return false;
            }
        }


        public List<WorkOrderBase> GetWorkOrders()
        {
            // With _filter "$filter=x" the options read $expand=asset&$filter=x&$top=1000, so at
            // most 1000 orders come back in one call.
            return ExecuteODataQuery<List<WorkOrderBase>>("$expand=asset&" + _filter + "&$top=1000", "odata/AM/v1/workorders");
        }


        public WorkOrderBase GetWorkOrderById(int workOrderId)
        {
            // The id is an int and goes in unquoted; FirstOrDefault gives null when nothing
            // matches, and ?. gives null when Value is null.
            return ExecuteODataQuery<List<WorkOrderBase>>($"$filter=workOrderId eq {workOrderId}&$expand=asset", $"odata/AM/v1/workorders")?.FirstOrDefault();
        }


        public WorkOrderBase GetWorkOrderByNumber(string number)
        {
            // Single quotes are doubled per OData string literal rules, so A'1 becomes 'A''1'; a
            // null number yields an empty literal ''.
            var escapedNumber = number?.Replace("'", "''");
            return ExecuteODataQuery<List<WorkOrderBase>>($"$filter=number eq '{escapedNumber}'&$expand=asset", "odata/AM/v1/workorders")?.FirstOrDefault();
        }


        /// <summary>
        /// Orders without an Asset are skipped because CreateWorkOrderListItem reads Asset fields;
        /// a null list throws.
        /// </summary>
        public List<WorkOrderListItem> GetWorkOrderListItems(List<WorkOrderBase> workOrders)
        {
            var items = new List<WorkOrderListItem>();
            foreach (var workOrder in workOrders)
            {
                if (workOrder.Asset != null)
                {
                    items.Add(CreateWorkOrderListItem(workOrder));
                }
            }
            return items;
        }


        public WorkOrderListItem GetWorkOrderListItem(string number)
        {
            // Returns null when no order has that number.
            var wo = GetWorkOrderByNumber(number);
            if (wo == null)
            {
                return null;
            }
            return CreateWorkOrderListItem(wo);
        }


        private WorkOrderListItem CreateWorkOrderListItem(WorkOrderBase workOrder)
        {
            // Copies fields one to one and reads Asset without a null check.
            return new WorkOrderListItem {
                WorkOrderId = workOrder.WorkOrderId,
                Number = workOrder.Number,
                Description = workOrder.Description,
                Status = workOrder.Status,
                Asset = workOrder.Asset.AssetCode,
                AssetType = workOrder.Asset.AssetType,
                UserStatus = workOrder.CustomStatus
            };
        }


        public List<TvInspection> GetInspections(int workOrderId)
        {
            // Inspections of one work order, filtered by its id with no expansion.
            string filter = $"$filter=workOrderId eq {workOrderId}";
            return ExecuteODataQuery<List<TvInspection>>(filter, "odata/AM/v1/inspections");
        }

        public List<WorkOrderComment> GetWorkOrderComments(int workOrderId)
        {
            return ExecuteODataQuery<List<WorkOrderComment>>($"$filter=workOrderId eq {workOrderId}", "odata/AM/v1/workOrders/comments");
        }

        /// <summary>
        /// The reply is read directly as UserDefinedStatusResponse, not through the envelope, and a
        /// non-success status throws via EnsureSuccessStatusCode, rewrapped by HandleHttpErrorCode.
        /// Code matching is exact and case-sensitive.
        /// </summary>
        public int GetUserDefineStatusID(string userDefinedStatuscode, int servicingDepartmentId)
        {
            return HandleHttpErrorCode(() =>
            {
                // For department 12 this is
                // {_serviceUrl}/api/AM/v1/statusCodes/workOrders/userDefined/12.
                var url = $"{_serviceUrl}/{"api/AM/v1/statusCodes/workOrders/userDefined/"}{servicingDepartmentId}";
                var httpResponse = SendWithToken(HttpMethod.Get, url);
                httpResponse.EnsureSuccessStatusCode();
                string response = httpResponse.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                var defines = JsonConvert.DeserializeObject<UserDefinedStatusResponse>(response);

                // Returns 0 when no status has the code; a reply without UserDefinedStatuses makes
                // FirstOrDefault throw ArgumentNullException.
                return defines.UserDefinedStatuses.FirstOrDefault(x => x.UserDefinedStatusCode == userDefinedStatuscode)?.UserDefinedStatusId ?? 0;
            });
        }

        public CommentResponse PostWorkOrderComment(CommentRequest comment)
        {
            // The reply body is parsed as CommentResponse whatever the HTTP status.
            return ExecutePOSTCommand<CommentResponse>(comment, "api/AM/v1/workOrders/comment");
        }

        public string UpdateWorkOrderInspection(InspectionUpdateRequest inspectionUpdate)
        {
            // Returns the reply text, or the "Error: ..." string built in ExecutePUTCommand, so
            // callers detect failure by that prefix.
            return ExecutePUTCommand<WorkOrderBase>(inspectionUpdate, "api/AM/v1/inspections");
        }

        public string UpdateWorkOrderComment(CommentUpdateRequest comment)
        {
            return ExecutePUTCommand<WorkOrderBase>(comment, "api/AM/v1/workOrders/comment");
        }

        public string UpdateWorkOrderCustomData(CustomData customData)
        {
            return ExecutePUTCommand<WorkOrderBase>(customData, "api/AM/v1/workOrders/customData");
        }


        public string UpdateWorkOrderStatus(WorkOrderStatusUpdate statusUpdate)
        {
            return ExecutePUTCommand<WorkOrderBase>(statusUpdate, "api/AM/v1/workOrders/status");
        }

        public string UpdateWorkOrderUserDefinedStatus(string woNumber, UserDefinedStatus userDefinedStatus)
        {
            // The work order number is appended to the path as given, with the status as the PUT
            // body.
            return ExecutePUTCommand<WorkOrderBase>(userDefinedStatus, $"api/AM/v1/workOrders/userDefinedStatus/{woNumber}");
        }

        T ExecuteODataQuery<T>(string oDataQueryOptions, string commandUrl)
        {
            // Checked before any request, so a missing URL fails with ConnectionError instead of a
            // malformed address.
            if (string.IsNullOrEmpty(_serviceUrl))
            {
                throw new TylerServiceException(TylerEnums.StatusCodes.ConnectionError, "Service url is missing. Check configuration and try again");
            }

            return HandleHttpErrorCode(() =>
            {
                // Forms _serviceUrl/commandUrl?options, e.g.
                // .../odata/AM/v1/inspections?$filter=workOrderId eq 5.
                var response = SendWithToken(HttpMethod.Get, _serviceUrl + "/" + commandUrl + "?" + oDataQueryOptions);

                response.EnsureSuccessStatusCode(); //throws HttpRequestException when not successful => which is handled by HandleHttpErrorCode()...

                // An empty body parses to null, and the next call then throws
                // NullReferenceException.
                var jsonObject = JsonConvert.DeserializeObject<TylerBaseResponse<T>>(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
                // default handling if the response is 200 Ok, but the handling result is an error (e.g. unauthorized)
                HandleResponse(jsonObject);
                // Reached only when HandleResponse did not throw, that is Status Ok or a value
                // outside the enum.
                return jsonObject.Value;
            });
        }


        T ExecutePOSTCommand<T>(object obj, string commandUrl)
        {
            // Unlike ExecuteODataQuery, neither the service URL nor the HTTP status is checked;
            // the body goes straight into T.
            return HandleHttpErrorCode(() =>
            {
                string json = JsonConvert.SerializeObject(obj, Formatting.None, SerializerSettings);
                var url = _serviceUrl + "/" + commandUrl;
                var content = new StringContent(json, Encoding.UTF8, "application/json");

                return JsonConvert.DeserializeObject<T>(SendWithToken(HttpMethod.Post, url, content).Content.ReadAsStringAsync().GetAwaiter().GetResult());
            });
        }


        string ExecutePUTCommand<T>(object obj, string commandUrl)
        {
            return HandleHttpErrorCode(() =>
            {
                string json = JsonConvert.SerializeObject(obj, Formatting.None, SerializerSettings);
                var url = _serviceUrl + "/" + commandUrl;
                var content = new StringContent(json, Encoding.UTF8, "application/json");

                var putResult = SendWithToken(HttpMethod.Put, url, content);
                var returnString = putResult.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                // Statuses above 204 become an error string, e.g. 404 gives "Error: NotFound - "
                // plus the body, while 200 to 204 return the body as is, which is empty for a 204.
                if ((int)putResult.StatusCode > 204)
                {
                    returnString = $"Error: {putResult.StatusCode} - {returnString}";
                }
                return returnString;
            });
        }


        /// <summary>
        /// Sends with the token set on the request itself, so it does not depend on the shared
        /// client's default headers.
        /// </summary>
        HttpResponseMessage SendWithToken(HttpMethod method, string url, HttpContent content = null)
        {
            var requestMessage = new HttpRequestMessage(method, url) { Content = content };
            // _token is read at send time, so a later CheckCredentials changes the header of
            // following calls.
            requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);
            return _client.SendAsync(requestMessage).GetAwaiter().GetResult();
        }


        /// <summary>
        /// Only HttpRequestException is rewrapped, as ConnectionError with the original as inner
        /// exception; TylerServiceException from HandleResponse, JSON errors and a timeout's
        /// TaskCanceledException pass through unchanged.
        /// </summary>
        T HandleHttpErrorCode<T>(Func<T> commandToBeExecuted)
        {
            try
            {
                return commandToBeExecuted.Invoke();
            }
            catch (HttpRequestException ex)
            {
                throw new TylerServiceException(TylerEnums.StatusCodes.ConnectionError, ex.Message, ex);
            }
        }

        /// <summary>
        /// Maps the envelope's status to exceptions, e.g. Status 2 is Unauthorized and throws with
        /// no message; only Ok and numbers outside the enum return normally.
        /// </summary>
        void HandleResponse<T>(TylerBaseResponse<T> response)
        {
            switch (response.Status)
            {
                case TylerEnums.StatusCodes.Unauthorized:
                case TylerEnums.StatusCodes.InvalidCredentials:
                    throw new TylerServiceException(response.Status) { Details = response.ErrorMessages?.ToArray() };

                case TylerEnums.StatusCodes.ConnectionError:
                    // Only this case puts the service URL into the message.
                    throw new TylerServiceException(response.Status, _serviceUrl) { Details = response.ErrorMessages?.ToArray() };

                case TylerEnums.StatusCodes.Error:
                    throw new TylerServiceException(response.Status) { Details = response.ErrorMessages?.ToArray() };

                case TylerEnums.StatusCodes.Ok:
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Carries the status so callers can tell connection failures from API errors; Details is set
    /// only when HandleResponse throws, and stays null for URL and HTTP failures.
    /// </summary>
    public class TylerServiceException : Exception
    {
        public TylerEnums.StatusCodes Status { get; private set; }

        public TylerBaseResponseMessage[] Details { get; set; }

        public TylerServiceException(TylerEnums.StatusCodes status) : base()
        {
            Status = status;
        }

        public TylerServiceException(TylerEnums.StatusCodes status, string message) : base(message)
        {
            Status = status;
        }

        public TylerServiceException(TylerEnums.StatusCodes status, string message, Exception inner) : base(message, inner)
        {
            Status = status;
        }
    }
}
