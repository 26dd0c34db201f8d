/*
 * Gives the module one entry point to a Cityworks server through two CityworksApiService
 * instances. The import instance is built eagerly by the HttpClient constructor or lazily on first
 * use. Its CityworksOperationResult values are unwrapped into data or into a
 * CityworksServiceException. The token-bound instance is rebuilt by Connect on every GetApiService
 * call and serves write commands and TV inspection queries, so each such call authenticates again
 * first. Separate WebClient methods probe versions and check credentials against a given URL; a
 * successful credential check overwrites _token and _serviceUrl, which later calls read.
 * Synchronous members block on their async counterparts.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Standards;
using Microsoft.Extensions.Caching.Distributed;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Models;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services
{
    public class CityworksService
    {
        #region Class fields

        /// <summary>
        /// Scope key passed to Core.Translation.Txt so the localized error texts below are looked
        /// up under this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services.CityworksService";
        /// <summary>
        /// Shared by all instances; it also receives the warnings that each import service reports
        /// through its callback.
        /// </summary>
        private static readonly ILogger _logger = Logger.Get(nameof(CityworksService), VXComponent.Module);

        /// <summary>
        /// Null until the first Connect, and replaced by a new instance on every Connect;
        /// GetApiService uses the null state to log only the first authentication response.
        /// </summary>
        private CityworksApiService _cityworksApiService;
        /// <summary>
        /// Set by the HttpClient constructor; after the one-argument constructor it stays null
        /// until GetImportApiService creates it.
        /// </summary>
        private CityworksApiService _cityworksImportApiService;
        /// <summary>
        /// Holds the token from the latest Connect, or from a credential check whose response
        /// carried at least one value.
        /// </summary>
        private string _token;
        /// <summary>
        /// Starts as Credentials.ServerUrl; a successful credential check replaces it, and Connect
        /// and IsApiVersionSupported both read it.
        /// </summary>
        private string _serviceUrl;

        #endregion

        #region Properties

        /// <summary>
        /// Supplies ServerUrl, WOTemplateId and GISAssetType to the calls below; it is set only by
        /// the constructor.
        /// </summary>
        public ICityworksCredentials Credentials { get; private set; }

        #endregion

        /// <summary>
        /// Builds no API service, so the first import call here gets one without an HttpClient,
        /// token provider or distributed cache.
        /// </summary>
        public CityworksService(ICityworksCredentials credentials)
        {
            Credentials = credentials;
            _serviceUrl = credentials.ServerUrl;
        }

        /// <summary>
        /// Creates the service and eagerly builds the import <see cref="CityworksApiService"/> with the
        /// supplied <see cref="HttpClient"/>, the optional <see cref="ICityworksTokenProvider"/> and the
        /// optional <see cref="IDistributedCache"/>.
        /// </summary>
        public CityworksService(ICityworksCredentials credentials, HttpClient httpClient, ICityworksTokenProvider tokenProvider = null, IDistributedCache distributedCache = null) : this(credentials)
        {
            _cityworksImportApiService = new CityworksApiService(credentials, httpClient, tokenProvider, distributedCache, message => _logger.Warning(message));
        }

        /// <summary>
        /// Creates the instance once and keeps it in the field, so later import calls and Connect
        /// reuse the same service and whatever state it holds.
        /// </summary>
        private CityworksApiService GetImportApiService()
        {
            if (_cityworksImportApiService == null)
            {
                _cityworksImportApiService = new CityworksApiService(Credentials, null, null, null, message => _logger.Warning(message));
            }

            return _cityworksImportApiService;
        }

        /// <summary>
        /// Maps a failed result to a status code: AuthenticationFailed gives InvalidCredentials,
        /// ServerError gives ServerAddressError, and any other error gives Error. The message then
        /// ends with the error name, for example "Cityworks import failed: ServerError".
        /// </summary>
        private static T UnwrapImportResult<T>(CityworksOperationResult<T> result)
        {
            if (result.IsSuccess)
                return result.Data;

            var code = result.Error == CityworksError.AuthenticationFailed
                ? CommonEnums.StatusCodes.InvalidCredentials
                : result.Error == CityworksError.ServerError
                    ? CommonEnums.StatusCodes.ServerAddressError
                    : CommonEnums.StatusCodes.Error;
            throw new CityworksServiceException(code, "Cityworks import failed: " + result.Error);
        }

        /// <summary>
        /// The null check has to come before Connect, because Connect assigns the field. Connect
        /// throws instead of returning on failure, so the returned service is always the one it
        /// just built.
        /// </summary>
        private CityworksApiService GetApiService()
        {
            var isFirstConnection = _cityworksApiService == null;
            var response = Connect();
            if (isFirstConnection)
            {
                LogApiResponse(response);
            }

            return _cityworksApiService;
        }

        /// <summary>
        /// Logs the status, then each non-null message of the success, warning and error lists at
        /// Debug, Warning and Error level. Lists that are null or empty are skipped.
        /// </summary>
        private static void LogApiResponse(CityworksAuthenticationResponse response)
        {
            if (response == null)
            {
                _logger.Error("CityworksAuthenticationResponse is null");
                return;
            }

            _logger.Debug($"Connecting to {nameof(CityworksApiService)} returned \"{response.Status}\"");

            if (response.SuccessMessages?.Count > 0)
            {
                foreach (var message in response.SuccessMessages)
                {
                    if (message != null)
                        _logger.Debug($"Connecting to {nameof(CityworksApiService)}, SuccessMessage: \"{message.DisplayText}\"");
                }
            }

            if (response.WarningMessages?.Count > 0)
            {
                foreach (var message in response.WarningMessages)
                {
                    if (message != null)
                        _logger.Warning($"Connecting to {nameof(CityworksApiService)}, WarningMessage: \"{message.DisplayText}\"");
                }
            }

            if (response.ErrorMessages?.Count > 0)
            {
                foreach (var message in response.ErrorMessages)
                {
                    if (message != null)
                        _logger.Error($"Connecting to {nameof(CityworksApiService)}, ErrorMessage: \"{message.DisplayText}\"");
                }
            }
        }

        /// <summary>
        /// Checks whether the path is an absolute http(s) URL on the valvaria.com host or one of its
        /// subdomains (a single trailing dot of the host is ignored).
        /// </summary>
        public bool IsValvariaWebPath(string path)
        {
            if (!Uri.TryCreate(path, UriKind.Absolute, out var uri)
                || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                return false;
            var host = uri.Host;
            // An absolute host such as "valvaria.com." is reduced to "valvaria.com" before
            // comparison.
            if (host.EndsWith(".", StringComparison.Ordinal))
                host = host.Substring(0, host.Length - 1);
            return string.Equals(host, "valvaria.com", StringComparison.OrdinalIgnoreCase)
                || host.EndsWith(".valvaria.com", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the server's version string, or "0" when the JSON has no Value. Any failure,
        /// including a body of "null" that deserializes to no object, is logged and gives an empty
        /// string.
        /// </summary>
        public string GetApiVersion(string serviceUrl)
        {
            using (var wc = new WebClient())
            {
                try
                {
                    var response = wc.DownloadString($"{serviceUrl}/services/General/Authentication/ApiVersion");
                    var version = JsonConvert.DeserializeObject<Model.Version>(response);

                    return version.Value ?? "0";
                }
                catch (System.Exception ex)
                {
                    _logger.Exception(ex);
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Compares the required version against the version reported by the server at _serviceUrl,
        /// not at any URL given to other methods.
        /// </summary>
        public bool IsApiVersionSupported(string version)
        {
            var currApiVersion = GetApiVersion(_serviceUrl);
            if (!string.IsNullOrEmpty(currApiVersion) || !currApiVersion.Equals("0", StringComparison.CurrentCultureIgnoreCase))
            {

                // The parse step decides the result: "0" and "" both fail System.Version.TryParse
                // because it needs at least a major and a minor part, so they end in false. The
                // comparison is numeric per component, so a server at "1.10.0" meets a requirement
                // of "1.2".
                if (System.Version.TryParse(version, out var reqVersion) &&
                    System.Version.TryParse(currApiVersion, out var currVersion))
                {
                    return currVersion.CompareTo(reqVersion) >= 0;
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike GetApiVersion, a failure gives "-1", so callers can tell "cannot reach" apart
        /// from "reached but no value" ("0").
        /// </summary>
        public string CheckConnection(string serviceUrl)
        {
            using (var wc = new WebClient())
            {
                try
                {
                    var response = wc.DownloadString($"{serviceUrl}/services/General/Authentication/Version");
                    var version = JsonConvert.DeserializeObject<Model.Version>(response);

                    return version.Value ?? "0";
                }
                catch (System.Exception ex)
                {
                    _logger.Exception(ex);
                    return "-1";
                }
            }
        }

        /// <summary>
        /// Throws instead of returning an error status: ConnectionError for a missing URL or a
        /// transport, timeout or JSON failure, and InvalidCredentials for a blank token. Any other
        /// exception propagates unchanged.
        /// </summary>
        public CityworksAuthenticationResponse Connect()
        {
            // Checked before any network call, so a misconfigured URL fails fast without a
            // request.
            if (string.IsNullOrWhiteSpace(_serviceUrl))
                throw new CityworksServiceException(
                    CommonEnums.StatusCodes.ConnectionError,
                    Core.Translation.Txt(CLASS_NAME, "missingServiceUrl", "Service url is missing. Check configuration and try again"));

            CityworksTokenInfo token;
            try
            {
                // The token comes from the import service with its own credentials and optional
                // provider or cache, not from the _token that a credential check may have stored.
                token = GetImportApiService().GetAuthenticationTokenAsync().GetAwaiter().GetResult();
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException || ex is JsonException)
            {
                throw new CityworksServiceException(
                    CommonEnums.StatusCodes.ConnectionError,
                    Core.Translation.Txt(CLASS_NAME, "AuthenticationConnectionError", "Cannot connect to Cityworks authentication service"),
                    ex);
            }

            // Covers both a null token object and a token that is empty or whitespace.
            if (string.IsNullOrWhiteSpace(token?.Token))
                throw new CityworksServiceException(
                    CommonEnums.StatusCodes.InvalidCredentials,
                    Core.Translation.Txt(CLASS_NAME, "InvalidCredentialsException", "Operation failed - Invalid credentials"));

            _token = token.Token;
            // A fresh token-bound service replaces any earlier one, so GetApiService never reuses
            // an older token.
            _cityworksApiService = new CityworksApiService(_serviceUrl, _token);

            // Returns the token under the key "Token", the same shape the credential checks read
            // their token from.
            return new CityworksAuthenticationResponse
            {
                Status = CommonEnums.StatusCodes.Ok,
                Value = new Dictionary<string, string> { ["Token"] = _token },
            };
        }

        /// <summary>
        /// Serializes to JSON and then URL-encodes it for the query string, for example
        /// {"UserName":"u","Password":"p"} becomes %7b%22UserName%22%3a%22u%22.... The password
        /// therefore travels in the URL.
        /// </summary>
        private static string GetUrlEncodedCredentials(string userName, string password)
        {
            return HttpUtility.UrlEncode(JsonConvert.SerializeObject(new
            {
                UserName = userName,
                Password = password
            }));
        }

        /// <summary>
        /// Only a WebException becomes a ConnectionError response; JSON or other errors propagate.
        /// When the response Value has entries, its first value becomes _token and the given URL
        /// replaces _serviceUrl, so later Connect and version checks target that server.
        /// </summary>
        public async Task<CityworksAuthenticationResponse> CheckCredentialsAsync(string serviceUrl, string userName, string password)
        {
            using (var wc = new WebClient())
            {
                try
                {
                    var response = await wc.DownloadStringTaskAsync(
                        $"{serviceUrl}/Services/General/Authentication/Authenticate?data={GetUrlEncodedCredentials(userName, password)}");
                    var authenticationResponse = JsonConvert.DeserializeObject<CityworksAuthenticationResponse>(response);

                    if (authenticationResponse.Value?.Count > 0)
                    {
                        _token = authenticationResponse.Value?.Values.FirstOrDefault();
                        _serviceUrl = serviceUrl;
                    }

                    return authenticationResponse;
                }
                catch (WebException ex)
                {
                    _logger.Exception(ex);
                    return new CityworksAuthenticationResponse() { Status = CommonEnums.StatusCodes.ConnectionError };
                }
            }
        }

        /// <summary>
        /// Blocking twin of CheckCredentialsAsync with the same state updates and error handling.
        /// </summary>
        public CityworksAuthenticationResponse CheckCredentials(string serviceUrl, string userName, string password)
        {
            using (var wc = new WebClient())
            {
                try
                {
                    var response = wc.DownloadString($"{serviceUrl}/Services/General/Authentication/Authenticate?data={GetUrlEncodedCredentials(userName, password)}");
                    var authenticationResponse = JsonConvert.DeserializeObject<CityworksAuthenticationResponse>(response);

                    if (authenticationResponse.Value?.Count > 0)
                    {
                        _token = authenticationResponse.Value?.Values.FirstOrDefault();
                        _serviceUrl = serviceUrl;
                    }

                    return authenticationResponse;
                }
                catch (WebException ex)
                {
                    _logger.Exception(ex);
                    return new CityworksAuthenticationResponse() { Status = CommonEnums.StatusCodes.ConnectionError };
                }
            }
        }

        /// <summary>
        /// Queries with the single configured template id and the default entity type,
        /// Credentials.GISAssetType.
        /// </summary>
        public List<string> GetWorkOrdersIds()
        {
            return GetWorkOrdersIdsByTemplatesIds(new[] { Credentials.WOTemplateId }).ToList();
        }

        public IEnumerable<string> GetWorkOrdersIdsByTemplatesIds(IEnumerable<string> templateIds)
        {
            return GetWorkOrdersIdsByTemplatesIdsAsync(templateIds).GetAwaiter().GetResult();
        }

        public IEnumerable<WorkOrderEntity> GetAssetsByWorkOrderId(string workOrderId)
        {
            return GetAssetsByWorkOrderIdAsync(workOrderId).GetAwaiter().GetResult();
        }

        public List<WorkOrderBase> GetWorkOrders(IEnumerable<string> workOrderIds)
        {
            return GetWorkOrdersAsync(workOrderIds).GetAwaiter().GetResult();
        }

        /// <summary>
        /// A blank asset type is sent on as a null list instead of a one-item list.
        /// </summary>
        public List<WOTemplateName> GetWorkOrderTemplates(string assetType)
        {
            var entityTypes = string.IsNullOrWhiteSpace(assetType)
                ? null
                : new List<string> { assetType };
            return GetWorkOrderTemplatesAsync(entityTypes).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Has no cancellation token; a failed result throws via UnwrapImportResult, like the async
        /// methods do.
        /// </summary>
        public List<WorkOrderEntity> GetAssets(string workOrderId)
        {
            return UnwrapImportResult(GetImportApiService().GetAssets(workOrderId).GetAwaiter().GetResult());
        }

        public List<TvInspection> GetInspections(string workOrderId)
        {
            return UnwrapImportResult(GetImportApiService().GetInspections(workOrderId).GetAwaiter().GetResult());
        }

        /// <summary>
        /// A blank id returns null without contacting the server.
        /// </summary>
        public WorkOrderBase GetWorkOrder(string workOrderId)
        {
            if (string.IsNullOrWhiteSpace(workOrderId))
                return null;
            return GetWorkOrderAsync(workOrderId).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Delegates to <see cref="CityworksApiService.GetWorkOrdersIdsByTemplatesIdsAsync"/> and unwraps the
        /// operation result: a non-success result is rethrown as a <see cref="CityworksServiceException"/>.
        /// </summary>
        public async Task<List<string>> GetWorkOrdersIdsByTemplatesIdsAsync(IEnumerable<string> templateIds, string entityType = null, CancellationToken cancellationToken = default)
        {
            // A null entityType falls back to Credentials.GISAssetType. ConfigureAwait(false) lets
            // the blocking shims above wait on this task without needing the caller's
            // synchronization context.
            var result = await GetImportApiService().GetWorkOrdersIdsByTemplatesIdsAsync(entityType ?? Credentials.GISAssetType, templateIds, cancellationToken: cancellationToken).ConfigureAwait(false);
            return UnwrapImportResult(result);
        }

        public async Task<List<WorkOrderEntity>> GetAssetsByWorkOrderIdAsync(string workOrderId, CancellationToken cancellationToken = default)
        {
            var result = await GetImportApiService().GetAssetsByWorkOrderId(workOrderId, cancellationToken: cancellationToken).ConfigureAwait(false);
            return UnwrapImportResult(result);
        }

        public async Task<List<WorkOrderBase>> GetWorkOrdersAsync(IEnumerable<string> workOrderIds, CancellationToken cancellationToken = default)
        {
            var result = await GetImportApiService().GetWorkOrders(workOrderIds, cancellationToken: cancellationToken).ConfigureAwait(false);
            return UnwrapImportResult(result);
        }

        public async Task<List<WOTemplateName>> GetWorkOrderTemplatesAsync(List<string> entityTypes = null, CancellationToken cancellationToken = default)
        {
            var result = await GetImportApiService().GetWorkOrderTemplates(entityTypes, cancellationToken: cancellationToken).ConfigureAwait(false);
            return UnwrapImportResult(result);
        }

        public async Task<WorkOrderBase> GetWorkOrderAsync(string workOrderId, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(workOrderId))
                return null;
            var result = await GetImportApiService().GetWorkOrderByIdAsync(workOrderId, cancellationToken: cancellationToken).ConfigureAwait(false);
            // The by-id call yields a list; an empty list gives null instead of throwing.
            return UnwrapImportResult(result).FirstOrDefault();
        }

        /// <summary>
        /// Fetches the entity types defined in Cityworks. A sync shim over <see cref="GetEntityTypesAsync"/>.
        /// </summary>
        public List<CityworksEntityType> GetEntityTypes()
        {
            return GetEntityTypesAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Async-first counterpart of <see cref="GetEntityTypes"/>, delegating to
        /// <see cref="CityworksApiService.GetEntityTypes"/>.
        /// </summary>
        public async Task<List<CityworksEntityType>> GetEntityTypesAsync(CancellationToken cancellationToken = default)
        {
            var result = await GetImportApiService().GetEntityTypes(cancellationToken: cancellationToken).ConfigureAwait(false);
            return UnwrapImportResult(result);
        }

        /// <summary>
        /// Async-first work-order search for the Cityworks import dialog, delegating to
        /// <see cref="CityworksApiService.SearchWorkOrdersForImportAsync"/>.
        /// </summary>
        public async Task<List<WorkOrderWithTemplateName>> SearchWorkOrdersForImportAsync(CityworksWorkOrderSearchOptions options, CancellationToken cancellationToken = default)
        {
            var result = await GetImportApiService().SearchWorkOrdersForImportAsync(options, cancellationToken: cancellationToken).ConfigureAwait(false);
            return UnwrapImportResult(result);
        }

        /// <summary>
        /// Drops the cached Cityworks reads of the import API service.
        /// </summary>
        public Task InvalidateCacheAsync(CancellationToken cancellationToken = default)
        {
            // Returns the import service's task directly, so its exceptions surface when the
            // caller awaits it.
            return GetImportApiService().InvalidateCacheAsync(cancellationToken: cancellationToken);
        }

        /// <summary>
        /// The create endpoint answers with a list; a null body or an empty list gives null.
        /// </summary>
        public WorkOrderBase CreateWorkOrder(CreateWorkOrder workOrder)
        {
            var resultBody = GetApiService().ExecutePOSTCommand<List<WorkOrderBase>>(workOrder, "Services/AMS/Workorder/Create");
            var result = resultBody?.FirstOrDefault();
            return result;
        }

        public WorkOrderBase UpdateWorkOrder(UpdateWorkOrder workOrder)
        {
            var result = GetApiService().ExecutePOSTCommand<WorkOrderBase>(workOrder, "Services/AMS/Workorder/update");
            return result;
        }

        /// <summary>
        /// A blank id returns null without authenticating.
        /// </summary>
        public TvInspection GetTvInspection(string tvId)
        {
            if (string.IsNullOrWhiteSpace(tvId))
                return null;

            // The arguments are a JSON property without braces, for example "TvId":"42".
            var requestArgs = $"\"TvId\":\"{tvId}\"";
            var result = GetApiService().ExecuteQuery<TvInspection>(requestArgs, $"Services/AMS/TvInspection/ById");
            return result;
        }

        public TvInspection CreateTvInspection(TvInspectionBase inspection)
        {
            var result = GetApiService().ExecutePOSTCommand<TvInspection>(inspection, "Services/AMS/TvInspection/Create");
            return result;
        }

        /// <summary>
        /// Adds an activity file attachement.
        /// </summary>
        public AttachmentExtendedBase AddActivityFileLink(ActivityFileLink inspAttachment)
        {
            // Goes through GetApiService, so each attachment call first runs Connect and can throw
            // its connection or credential exceptions.
            var result = GetApiService().ExecuteCommand<ActivityFileLink>(inspAttachment, "Services/AMS/Attachments/AddActivityFileLink");
            return result;
        }

        /// <summary>
        /// Adds an inspection attachement.
        /// </summary>
        public AttachmentExtendedBase AddTvInspectionAttachment(TvInspectionAttachment inspAttachment)
        {
            var result = GetApiService().ExecuteCommand<TvInspectionAttachment>(inspAttachment, "Services/AMS/Attachments/AddTvInspectionAttachment");
            return result;
        }

        /// <summary>
        /// Returns inspection attachements.
        /// </summary>
        public List<TvInspectionAttachment> GetTvInspectionAttachments(string tvId)
        {
            // Wraps the single id in an array, for example "TvIds":["42"]; the id is not checked
            // for blank values here.
            var requestArgs = $"\"TvIds\":[\"{tvId}\"]";
            var result = GetApiService().ExecuteQuery<List<TvInspectionAttachment>>(requestArgs, "Services/AMS/Attachments/TvInspectionAttachments");
            return result;
        }

        /// <summary>
        /// Without a tvId there is no read-back, so any delete that the response does not confirm
        /// throws.
        /// </summary>
        public void DeleteTvInspectionAttachment(string attachmentId)
        {
            DeleteTvInspectionAttachment(attachmentId, null);
        }

        /// <summary>
        /// Counts as success when the response maps attachmentId to true. Otherwise, given a tvId,
        /// the attachments are read back, and an ordinal absence of the id also counts as deleted.
        /// For example, a response of {"a1": false} with "a1" missing from the re-read list returns
        /// quietly. A null list, or "a1" still present, throws Error.
        /// </summary>
        public void DeleteTvInspectionAttachment(string attachmentId, string tvId)
        {
            var response = GetApiService().ExecutePOSTCommand<Dictionary<string, bool>>(new
            {
                InspAttachIds = new[] { attachmentId }
            }, "Services/AMS/Attachments/DeleteTvInspectionAttachments");

            // The comparison with true also handles a null response, which then falls through to
            // the read-back.
            if (response?.TryGetValue(attachmentId, out var deleted) == true && deleted)
            {
                return;
            }

            // Read the attachments back before surfacing a delete error to the caller.
            if (!string.IsNullOrWhiteSpace(tvId))
            {
                var currentAttachments = GetTvInspectionAttachments(tvId);
                if (currentAttachments != null && !currentAttachments.Any(x => string.Equals(x.Id, attachmentId, StringComparison.Ordinal)))
                {
                    return;
                }
            }

            throw new CityworksServiceException(
                CommonEnums.StatusCodes.Error,
                Core.Translation.Txt(
                    CLASS_NAME,
                    "TvInspectionAttachmentDeleteFailed",
                    "Failed to delete TV inspection attachment {0}",
                    attachmentId));
        }

        /// <summary>
        /// Adds an observation attachement.
        /// </summary>
        public AttachmentExtendedBase AddTvObservationAttachment(TvObsvAttachment obsvAttachment)
        {
            var result = GetApiService().ExecuteCommand<TvObsvAttachment>(obsvAttachment, "Services/AMS/Attachments/AddTvObservationAttachment");
            return result;
        }

        /// <summary>
        /// Returns observation attachements for given list of observation ids.
        /// </summary>
        public List<TvObsvAttachment> GetTvObservationAttachments(IEnumerable<string> observationIds)
        {
            // Sends the ids as a JSON array in a POST body; a null sequence is serialized as is.
            var result = GetApiService().ExecutePOSTCommand<List<TvObsvAttachment>>(new
            {
                TvObsvIds = observationIds
            }, "Services/AMS/Attachments/TvObservationAttachments");
            return result;
        }

        public TvInspection UpdateTvInspection(TvInspectionBase inspection)
        {
            var result = GetApiService().ExecutePOSTCommand<TvInspection>(inspection, "Services/AMS/TvInspection/Update");
            return result;
        }

        public TvObservation AddTvObservation(TvObservation observation)
        {
            var result = GetApiService().ExecutePOSTCommand<TvObservation>(observation, "Services/AMS/TvInspection/AddObservation");
            return result;
        }

        public TvObservation UpdateTvObservation(TvObservation observation)
        {
            var result = GetApiService().ExecutePOSTCommand<TvObservation>(observation, "Services/AMS/TvInspection/UpdateObservation");
            return result;
        }

        /// <summary>
        /// GetApiService runs Connect synchronously before the query is awaited, so authentication
        /// blocks the calling thread.
        /// </summary>
        public async Task<string> GetCityworksToGISForeignKeyAsync()
        {
            // Asks for the field for the configured GIS asset type, for example
            // "EntityType":"SewerMain".
            var requestArgs = $"\"EntityType\":\"{Credentials.GISAssetType}\"";
            var result = await GetApiService().ExecuteQueryAsync<string>(requestArgs, "Services/AMS/Entity/EntityUidField");
            return result;
        }
    }
}
