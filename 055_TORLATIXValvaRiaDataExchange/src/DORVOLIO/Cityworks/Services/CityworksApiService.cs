/*
 * Talks to the Cityworks web services in two modes. Import reads go through ReadAsync, which gets
 * a token from the token provider for the stored credentials, posts the request and turns every
 * failure into a CityworksOperationResult instead of throwing. The template and entity-type lists
 * are also kept in the distributed cache for 30 minutes per credential set. Export calls go
 * through SendAsync with the fixed server URL and token given to the second constructor, and throw
 * CityworksServiceException on any failure. Both paths build their HTTP message with BuildRequest,
 * so the route, data and token parameters are laid out the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Distributed;
using Newtonsoft.Json;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Models;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services
{
    /// <summary>
    /// HTTP client of the Cityworks services. Every request goes to {server}/{route} with the JSON
    /// request in the data parameter and the session token in the token parameter; the answer is
    /// the service envelope whose Status 0 means success and whose Value holds the payload.
    /// Built with credentials it reads for the import (operation results, token provider, cache);
    /// built with a server URL and token it sends the export's commands and queries.
    /// </summary>
    public class CityworksApiService
    {
        /// <summary>
        /// Leading segment of every cache key; it is joined with the credentials key so each
        /// credential set has its own entries and InvalidateCacheAsync can clear them together.
        /// </summary>
        private const string CachePrefix = "CityworksImport";
        /// <summary>
        /// One static client, reused by every instance built without an HttpClient and by every
        /// export instance.
        /// </summary>
        private static readonly HttpClient SharedClient = new HttpClient();

        /// <summary>
        /// Set only by the import constructor, like _tokenProvider and _cache.
        /// </summary>
        private readonly ICityworksCredentials _credentials;
        private readonly HttpClient _httpClient;
        private readonly ICityworksTokenProvider _tokenProvider;
        private readonly CityworksCache _cache;
        /// <summary>
        /// Set only by the export constructor; SendAsync sends every export call to this URL with
        /// this token, without asking a token provider.
        /// </summary>
        private readonly string _serviceUrl;
        private readonly string _token;

        public CityworksApiService(ICityworksCredentials credentials, HttpClient httpClient, ICityworksTokenProvider tokenProvider, IDistributedCache distributedCache, Action<string> logWarning)
        {
            _credentials = credentials;
            _httpClient = httpClient ?? SharedClient;
            // A default token provider is built on the same HttpClient and distributed cache the
            // reads use.
            _tokenProvider = tokenProvider ?? new CityworksTokenProvider(_httpClient, distributedCache, logWarning);
            _cache = new CityworksCache(distributedCache, logWarning);
        }

        public CityworksApiService(string serviceUrl, string token)
        {
            _serviceUrl = serviceUrl;
            _token = token;
            _httpClient = SharedClient;
        }

        #region Import reads

        public Task<CityworksTokenInfo> GetAuthenticationTokenAsync(CancellationToken cancellationToken = default)
        {
            return _tokenProvider.GetTokenAsync(_credentials, cancellationToken);
        }

        public Task<CityworksOperationResult<List<WorkOrderEntity>>> GetAssets(string workOrderId, CancellationToken cancellationToken = default)
        {
            return GetAssetsByWorkOrderId(workOrderId, cancellationToken);
        }

        public Task<CityworksOperationResult<List<WorkOrderEntity>>> GetAssetsByWorkOrderId(string workOrderId, CancellationToken cancellationToken = default)
        {
            // The service takes a list of ids, so the single id is wrapped in a one-element array.
            return ReadAsync<List<WorkOrderEntity>>(Route.WorkOrderEntities, new { WorkOrderIds = new[] { workOrderId } }, cancellationToken);
        }

        public Task<CityworksOperationResult<List<TvInspection>>> GetInspections(string workOrderId, CancellationToken cancellationToken = default)
        {
            return ReadAsync<List<TvInspection>>(Route.TvInspectionByWorkOrder, new { WorkOrderId = workOrderId }, cancellationToken);
        }

        public Task<CityworksOperationResult<List<string>>> GetWorkOrdersIdsByTemplatesIdsAsync(string entityType, IEnumerable<string> templateIds, string workOrderId = null, CancellationToken cancellationToken = default)
        {
            // Blank template ids are dropped, and if none remain WOTemplateId is sent as null
            // rather than as an empty array; a blank entity type or work order number likewise
            // becomes null.
            var ids = templateIds?.Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
            return ReadAsync<List<string>>(Route.WorkOrderSearch, new
            {
                EntityType = string.IsNullOrWhiteSpace(entityType) ? null : entityType,
                WOTemplateId = ids?.Length > 0 ? ids : null,
                WorkOrderId = string.IsNullOrWhiteSpace(workOrderId) ? null : workOrderId,
            }, cancellationToken);
        }

        public async Task<CityworksOperationResult<List<WorkOrderBase>>> GetWorkOrders(IEnumerable<string> workOrderIds, int maxIdsPerRequest = 300, CancellationToken cancellationToken = default)
        {
            var all = new List<WorkOrderBase>();
            // Duplicate ids are removed before paging; a null list becomes empty, which sends no
            // request and gives a success with an empty list.
            var ids = (workOrderIds ?? Enumerable.Empty<string>()).Distinct().ToList();
            // Math.Max keeps the page size at least 1, so a zero or negative max cannot loop
            // forever; e.g. 650 ids with 300 per request send pages of 300, 300 and 50.
            for (var i = 0; i < ids.Count; i += Math.Max(1, maxIdsPerRequest))
            {
                var result = await ReadAsync<List<WorkOrderBase>>(Route.WorkOrderByIds, new { WorkOrderIds = ids.Skip(i).Take(Math.Max(1, maxIdsPerRequest)) }, cancellationToken).ConfigureAwait(false);
                // The first failed page ends the read, and the pages already read are dropped.
                if (!result.IsSuccess)
                    return result;
                if (result.Data != null)
                    all.AddRange(result.Data);
            }
            return CityworksOperationResult<List<WorkOrderBase>>.Success(all);
        }

        public Task<CityworksOperationResult<List<WorkOrderBase>>> GetWorkOrderByIdAsync(string workOrderId, CancellationToken cancellationToken = default)
        {
            return ReadAsync<List<WorkOrderBase>>(Route.WorkOrderByIds, new { WorkOrderIds = new[] { workOrderId } }, cancellationToken);
        }

        public Task<CityworksOperationResult<List<WOTemplateName>>> GetWorkOrderTemplates(List<string> entityTypes, CancellationToken cancellationToken = default)
        {
            // The key lists the entity types in the given order, e.g. ["Sewer","Storm"] gives
            // Templates:Sewer|Storm and null gives Templates:*; the same types in another order
            // are cached apart.
            var key = "Templates:" + (entityTypes == null ? "*" : string.Join("|", entityTypes));
            return CachedReadAsync(key, () => ReadAsync<List<WOTemplateName>>(Route.WorkOrderTemplateNames, new { EntityTypes = entityTypes }, cancellationToken), cancellationToken);
        }

        public Task<CityworksOperationResult<List<CityworksEntityType>>> GetEntityTypes(CancellationToken cancellationToken = default)
        {
            return CachedReadAsync("EntityTypes", () => ReadAsync<List<CityworksEntityType>>(Route.EntityTypes, new { }, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Finds the work orders of the given entity type and templates (and number, when given),
        /// reads them in groups of MaxIdsPerRequest and names each one's template.
        /// </summary>
        public async Task<CityworksOperationResult<List<WorkOrderWithTemplateName>>> SearchWorkOrdersForImportAsync(CityworksWorkOrderSearchOptions options, CancellationToken cancellationToken = default)
        {
            // With null options the defaults of CityworksWorkOrderSearchOptions apply, including
            // its MaxIdsPerRequest.
            options = options ?? new CityworksWorkOrderSearchOptions();
            var ids = await GetWorkOrdersIdsByTemplatesIdsAsync(options.EntityType, options.TemplateIds, options.WorkOrderNumber, cancellationToken).ConfigureAwait(false);
            if (!ids.IsSuccess)
                return ids.PropagateError<List<WorkOrderWithTemplateName>>();
            // No matching ids is a success with an empty list, not an error, and no further
            // requests go out.
            if (ids.Data == null || ids.Data.Count == 0)
                return CityworksOperationResult.EmptySuccess<WorkOrderWithTemplateName>();

            var workOrders = await GetWorkOrders(ids.Data, options.MaxIdsPerRequest, cancellationToken).ConfigureAwait(false);
            if (!workOrders.IsSuccess)
                return workOrders.PropagateError<List<WorkOrderWithTemplateName>>();

            // A failed template read is not an error here: the work orders are still returned,
            // only without template names.
            var templates = await GetWorkOrderTemplates(string.IsNullOrWhiteSpace(options.EntityType) ? null : new List<string> { options.EntityType }, cancellationToken).ConfigureAwait(false);
            // Templates without an id are skipped, and when two share an id the first one is kept.
            var templateNames = (templates.IsSuccess ? templates.Data : null)?.Where(t => t.WOTemplateId != null)
                .GroupBy(t => t.WOTemplateId).ToDictionary(g => g.Key, g => g.First()) ?? new Dictionary<string, WOTemplateName>();

            return CityworksOperationResult<List<WorkOrderWithTemplateName>>.Success(workOrders.Data.Select(wo =>
            {
                // The ?? keeps a null template id out of TryGetValue, which throws on a null key;
                // a template not found leaves TemplateName null.
                templateNames.TryGetValue(wo.WOTemplateId ?? string.Empty, out var template);
                // The work order's own ApplyToEntity wins; the template's is used only when the
                // work order has none.
                return new WorkOrderWithTemplateName
                {
                    WorkOrder = wo,
                    TemplateName = template?.Description,
                    Description = wo.Description,
                    ApplyToEntity = wo.ApplyToEntity ?? template?.ApplyToEntity,
                };
            }).ToList());
        }

        public async Task InvalidateCacheAsync(CancellationToken cancellationToken = default)
        {
            // Uses the same prefix and credentials key as CachedReadAsync, so it reaches only the
            // cached lists of this credential set.
            await _cache.InvalidatePrefixAsync(CachePrefix + ":" + CityworksCache.CredentialsKey(_credentials), cancellationToken).ConfigureAwait(false);
        }

        private async Task<CityworksOperationResult<T>> CachedReadAsync<T>(string name, Func<Task<CityworksOperationResult<T>>> read, CancellationToken cancellationToken)
        {
            // Keys are built under the prefix plus this credential set's key, so cached lists are
            // looked up per credential set.
            var key = await _cache.GetVersionedKeyAsync(CachePrefix + ":" + CityworksCache.CredentialsKey(_credentials), name, cancellationToken).ConfigureAwait(false);
            var cached = await _cache.GetAsync<T>(key, cancellationToken).ConfigureAwait(false);
            // Any non-null cached value counts as a hit, an empty list included.
            if (cached != null)
                return CityworksOperationResult<T>.Success(cached);
            var result = await read().ConfigureAwait(false);
            // Only successful reads with data are cached, for 30 minutes; failures are returned
            // uncached, so the next call asks the server again.
            if (result.IsSuccess && result.Data != null)
                await _cache.SetAsync(key, result.Data, TimeSpan.FromMinutes(30), cancellationToken).ConfigureAwait(false);
            return result;
        }

        /// <summary>
        /// Sends one import read. A refused token is dropped and the read is tried once more with a
        /// new one; failures come back as results, cancellation is rethrown.
        /// </summary>
        private async Task<CityworksOperationResult<T>> ReadAsync<T>(string route, object request, CancellationToken cancellationToken)
        {
            // At most two passes: the second only follows a refused session on the first.
            for (var attempt = 0; ; attempt++)
            {
                CityworksTokenInfo token;
                try
                {
                    // A failure while getting the token is mapped like a failure of the read
                    // itself: HttpRequestException to ConnectionFailed, JsonException to
                    // InvalidResponse.
                    token = await _tokenProvider.GetTokenAsync(_credentials, cancellationToken).ConfigureAwait(false);
                }
                catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested) { throw; }
                catch (HttpRequestException) { return CityworksOperationResult<T>.Fail(CityworksError.ConnectionFailed); }
                catch (JsonException) { return CityworksOperationResult<T>.Fail(CityworksError.InvalidResponse); }
                // A null token info or a blank token means the sign-in was refused.
                if (string.IsNullOrWhiteSpace(token?.Token))
                    return CityworksOperationResult<T>.Fail(CityworksError.AuthenticationFailed);

                CityworksImportResponse<T> response;
                try
                {
                    // The request goes to the server URL that came with the token, not to a
                    // configured one.
                    using (var message = await _httpClient.SendAsync(BuildRequest(HttpMethod.Post, token.ServerUrl, route, JsonConvert.SerializeObject(request), token.Token), cancellationToken).ConfigureAwait(false))
                    {
                        // HTTP 401 and 403 give AuthenticationFailed and any other failed status
                        // gives ServerError; neither drops the token or retries, unlike a refused
                        // session in the envelope.
                        if (!message.IsSuccessStatusCode)
                            return CityworksOperationResult<T>.Fail((int)message.StatusCode == 401 || (int)message.StatusCode == 403 ? CityworksError.AuthenticationFailed : CityworksError.ServerError);
                        var body = await message.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // ReadAsStringAsync takes no token, so cancellation is checked once the
                        // body is in.
                        cancellationToken.ThrowIfCancellationRequested();
                        response = JsonConvert.DeserializeObject<CityworksImportResponse<T>>(body);
                    }
                }
                catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested) { throw; }
                catch (HttpRequestException) { return CityworksOperationResult<T>.Fail(CityworksError.ConnectionFailed); }
                catch (JsonException) { return CityworksOperationResult<T>.Fail(CityworksError.InvalidResponse); }

                // A body of JSON null deserializes to null and is treated as an invalid answer.
                if (response == null)
                    return CityworksOperationResult<T>.Fail(CityworksError.InvalidResponse);
                // Status 2 and 3 are the service's refused session, as in the sign-in.
                if (response.Status == 2 || response.Status == 3)
                {
                    // The token is dropped on both passes, so after a second refusal the next call
                    // also starts with a fresh sign-in.
                    await _tokenProvider.InvalidateTokenAsync(_credentials, cancellationToken).ConfigureAwait(false);
                    if (attempt == 0)
                        continue;
                    return CityworksOperationResult<T>.Fail(CityworksError.AuthenticationFailed);
                }
                // Any other non-zero status is a server error without a retry, e.g. Status 1 gives
                // ServerError.
                if (response.Status != 0)
                    return CityworksOperationResult<T>.Fail(CityworksError.ServerError);
                return CityworksOperationResult<T>.Success(response.Value);
            }
        }

        #endregion

        #region Export commands and queries

        /// <summary>Sends the command as a form POST and gives the envelope's value.</summary>
        public T ExecutePOSTCommand<T>(object command, string route)
        {
            // The command is serialized to JSON and sent as the form's data field together with
            // the token.
            return Send<T>(HttpMethod.Post, route, JsonConvert.SerializeObject(command));
        }

        /// <summary>Sends the command in the query string of a GET and gives the envelope's value.</summary>
        public T ExecuteCommand<T>(object command, string route)
        {
            // Same data as ExecutePOSTCommand, but escaped into the URL query string, so large
            // commands make long URLs.
            return Send<T>(HttpMethod.Get, route, JsonConvert.SerializeObject(command));
        }

        /// <summary>
        /// Sends a query whose arguments are JSON members without the braces, e.g. "TvId":"12".
        /// </summary>
        public T ExecuteQuery<T>(string requestArgs, string route)
        {
            // requestArgs is wrapped in braces as it stands; e.g. "TvId":"12" becomes
            // {"TvId":"12"}, and an empty string gives {}.
            return Send<T>(HttpMethod.Get, route, "{" + requestArgs + "}");
        }

        public Task<T> ExecuteQueryAsync<T>(string requestArgs, string route)
        {
            return SendAsync<T>(HttpMethod.Get, route, "{" + requestArgs + "}");
        }

        private T Send<T>(HttpMethod method, string route, string data)
        {
            // Runs the async send on a thread-pool thread and blocks until it ends;
            // GetAwaiter().GetResult() rethrows the original exception rather than an
            // AggregateException.
            return Task.Run(() => SendAsync<T>(method, route, data)).GetAwaiter().GetResult();
        }

        private async Task<T> SendAsync<T>(HttpMethod method, string route, string data)
        {
            string body;
            try
            {
                // No CancellationToken is passed, so an export call cannot be cancelled from here.
                using (var message = await _httpClient.SendAsync(BuildRequest(method, _serviceUrl, route, data, _token)).ConfigureAwait(false))
                {
                    // The body is read before the status check; on a failed status it goes unused.
                    body = await message.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!message.IsSuccessStatusCode)
                        throw new CityworksServiceException(
                            (int)message.StatusCode == 401 || (int)message.StatusCode == 403 ? CommonEnums.StatusCodes.Unauthorized : CommonEnums.StatusCodes.Error,
                            $"Cityworks {route} returned HTTP {(int)message.StatusCode}");
                }
            }
            catch (HttpRequestException ex)
            {
                // Connection failures surface as ConnectionError, with the original exception kept
                // as the inner one.
                throw new CityworksServiceException(CommonEnums.StatusCodes.ConnectionError, ex.Message, ex);
            }

            var response = JsonConvert.DeserializeObject<CityworksBaseResponse<T>>(body);
            if (response == null)
                throw new CityworksServiceException(CommonEnums.StatusCodes.Error, $"Cityworks {route} returned no answer");
            // The first error message's DisplayText becomes the exception message, and all
            // messages go into Details.
            if (response.Status != CommonEnums.StatusCodes.Ok)
            {
                throw new CityworksServiceException(response.Status, response.ErrorMessages?.FirstOrDefault()?.DisplayText ?? $"Cityworks {route} failed")
                {
                    Details = response.ErrorMessages?.ToArray()
                };
            }
            return response.Value;
        }

        #endregion

        private static HttpRequestMessage BuildRequest(HttpMethod method, string serverUrl, string route, string data, string token)
        {
            var parameters = new Dictionary<string, string> { ["data"] = data };
            // An empty token is left out, so the request then carries only the data parameter.
            if (!string.IsNullOrEmpty(token))
                parameters["token"] = token;
            var url = (serverUrl ?? string.Empty).Trim().TrimEnd('/') + "/" + route;
            // GET puts data and token in the query string, each value escaped with
            // Uri.EscapeDataString; any other method sends them as a form-urlencoded body.
            if (method == HttpMethod.Get)
                return new HttpRequestMessage(method, url + "?" + string.Join("&", parameters.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value))));
            return new HttpRequestMessage(method, url) { Content = new FormUrlEncodedContent(parameters) };
        }
    }
}
