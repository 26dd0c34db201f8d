/*
 * Reads surveys and survey records from the Vivax API with authenticated GET requests. Each public
 * method builds a path relative to the configured base address and passes it to one shared helper.
 * That helper asks the token provider for a token and sends the request with a Bearer header. It
 * reads the body and deserializes it into the requested type. Transport failures, non-success
 * codes, empty bodies and JSON that cannot be parsed all surface as VivaxApiException, each
 * carrying a per-request id that also appears in the debug log.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using TORLATIX.Core.Logs;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.VivaxApiClient
{
    public class VivaxApiClient
    {
        private readonly ITokenProvider tokenProvider;
        private readonly VivaxApiClientOptions options;
        private readonly ILogger logger;
        /// <summary>
        /// Owned by this instance and shared by all its calls. BaseAddress is set once in the
        /// constructor. Under Uri resolution rules, a base address without a trailing slash loses
        /// its last path segment when these relative paths are joined to it.
        /// </summary>
        private readonly HttpClient client = new HttpClient();
        private readonly string surveyUrl = "e1/surveys";
        /// <summary>
        /// Ends with a slash so the survey id is appended directly; id 42 gives "e1/surveydata/42".
        /// </summary>
        private readonly string surveyRecordUrl = @"e1/surveydata/";


        /// <summary>
        /// The logger is stored without a null check, and GetDataAndLog writes to it on every
        /// request. new Uri throws if BaseApiAddress is null or not an absolute address.
        /// </summary>
        public VivaxApiClient(VivaxApiClientOptions options, ITokenProvider tokenProvider, ILogger logger)
        {
            if (options == null)
            {
                throw new VivaxApiException("Vivax Api options were not provided. Cannot initialize Vivax client");
            }

            if (tokenProvider == null)
            {
                throw new VivaxApiException("Vivax Api tokenProvider was not provided. Cannot initialize Vivax client");
            }

            this.options = options;
            this.logger = logger;
            this.tokenProvider = tokenProvider;
           
            client.BaseAddress = new Uri(this.options.BaseApiAddress);
        }

        /// <summary>
        /// The "s" format gives yyyy-MM-ddTHH:mm:ss with no fraction, and ".000Z" is appended. A
        /// local 02:00 in a UTC+2 zone therefore becomes 00:00:00.000Z of the same day. A DateTime
        /// of Unspecified kind is treated as local by ToUniversalTime. The values are put into the
        /// query string as they are, without URL encoding.
        /// </summary>
        public async Task<List<Survey>> GetSurveys(DateTime dateFrom, DateTime dateTo)
        {
            string dateFromString = dateFrom.ToUniversalTime().ToString("s")+".000Z";//"2019-06-07T00:00:00.000Z"
            string dateToString = dateTo.ToUniversalTime().ToString("s") + ".000Z";
            var url = $"{surveyUrl}?dateFrom={dateFromString}&dateTo={dateToString}";

            return await GetSurveys(url).ConfigureAwait(false);
        }

        public async Task<List<SurveyRecord>> GetSurveyRecords(int surveyId)
        {
            // Token is requested inside GetDataAndLog before each call so an expired or refreshed
            // token is picked up; it is set on the request itself.
            return await this.GetDataAndLog<List<SurveyRecord>>($"{surveyRecordUrl}{surveyId}").ConfigureAwait(false);
        }

        /// <summary>
        /// Same endpoint with no date filter.
        /// </summary>
        public async Task<List<Survey>> GetSurveys()
        {
            return await GetSurveys(surveyUrl).ConfigureAwait(false);
        }

        private async Task<List<Survey>> GetSurveys(string url)
        {
            return await this.GetDataAndLog<List<Survey>>(url).ConfigureAwait(false);
        }

        /// <summary>
        /// Shared by every endpoint call; T is the JSON shape expected from that endpoint.
        /// </summary>
        private async Task<T> GetDataAndLog<T>(string url)
        {
            // Fetched before the try block, so errors from the provider, such as
            // VivaxApiAuthorizationException, reach the caller without being wrapped again.
            string token = await tokenProvider.GetToken().ConfigureAwait(false);
            Guid requestId = Guid.NewGuid();
            logger.Debug($"Sending GET request to {url}. RequestId: {requestId}");

            string responseAsString = null;
            HttpResponseMessage response;
            try
            {
                // Only the request is disposed here. The response stays open so its content can
                // still be read below.
                using (var request = new HttpRequestMessage(HttpMethod.Get, url))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    response = await client.SendAsync(request).ConfigureAwait(false);
                }

                if (response?.Content != null)
                {
                    responseAsString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                throw new VivaxApiException($"Request with Id: {requestId} failed.", e);
            }

            // The body has already been read, so error and parse messages can include it.
            if (response.IsSuccessStatusCode)
            {
                if (!string.IsNullOrEmpty(responseAsString))
                {
                    try
                    {
                        logger.Debug($"Response for requestId: {requestId}. Response: {responseAsString}");
                        // A body that is the JSON literal null deserializes to null instead of
                        // throwing.
                        return JsonConvert.DeserializeObject<T>(responseAsString);
                    }
                    catch (Exception jsonParsingException)
                    {
                        throw new VivaxApiException($"Cannot parse surveys List. RequestId: {requestId}",
                            jsonParsingException);
                    }
                }
                else
                {
                    // A success code with an empty body is treated as an error, so this path never
                    // returns null for an empty response.
                    throw new VivaxApiException(
                        $"Vivax endpoint returned success code with empty response. RequestId: {requestId}");
                }
            }
            else
            {
                throw new VivaxApiException(
                    $"Vivax API returned error code on Survey Records endpoint: {response.StatusCode} {responseAsString}. RequestId: {requestId}.");
            }
        }
    }
}
