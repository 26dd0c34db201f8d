/*
 * Talks to the scan service over HTTP. A signed upload URL is requested, the video package is
 * streamed to it with PUT, a job is submitted against the uploaded file, and its status and
 * results are then fetched by job name. The submit methods return false and the status and results
 * methods return null on any exception, while GetSignedUploadUrl and UploadVideo let exceptions
 * reach the caller. A successful submit writes the service's job name into the job's JobKey, which
 * the later status and results calls need.
 */
using TORLATIX.ValvaRia.AI.SDK.WebScanner.Interface;
using TORLATIX.ValvaRia.AI.SDK.WebScanner.Model;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.AI.SDK.WebScanner.ValvaRia
{
    /// <summary>
    /// HTTP client for the ValvaRia scan service. Every call sends the same Authorization header.
    /// </summary>
    public class ValvaRiaWebScannerClient : IWebScannerClient
    {
        /// <summary>
        /// Shape of the submit reply; only its jobName field is read.
        /// </summary>
        private class JobName
        {
            [JsonProperty("jobName")]
            public string Name { get; set; }
        }

        /// <summary>
        /// Sent unchanged as the Authorization header on every call to the service, but not on the
        /// PUT to the signed upload URL.
        /// </summary>
        private const string TOKEN = "<TOKEN>";

        private string _serviceUrl;

        public ValvaRiaWebScannerClient(string serviceUrl)
        {
            _serviceUrl = serviceUrl;
        }

        /// <summary>
        /// An error status makes GetResponse throw to the caller; an empty body returns null
        /// instead of an UploadUrl.
        /// </summary>
        public UploadUrl GetSignedUploadUrl()
        {
            var req = System.Net.WebRequest.CreateHttp($"{_serviceUrl}/upload_url");

            req.Method = "POST";
            req.Accept = "application/json";
            req.Headers.Add(HttpRequestHeader.Authorization, TOKEN);

            var resp = req.GetResponse();
            var str = resp.GetResponseStream();
            var reader = new StreamReader(str);
            var content = reader.ReadToEnd();

            if (!string.IsNullOrEmpty(content))
            {
                return JsonConvert.DeserializeObject<UploadUrl>(content);
            }

            return null;
        }

        /// <summary>
        /// Posts the job as JSON and on success stores the returned job name in job.JobKey. A
        /// network error, an unparsable reply or a null deserialization result all end in the catch
        /// and return false.
        /// </summary>
        public bool SubmitJob(ScanJob job)
        {
            using (var client = new WebClient())
            {
                client.Headers.Add(HttpRequestHeader.Authorization, TOKEN);
                client.Headers.Add("Content-Type", "application/json");

                var content = JsonConvert.SerializeObject(job);

                try
                {
                    var downloaded = client.UploadString(_serviceUrl + "/submit", "POST", content);
                    var d = JsonConvert.DeserializeObject<JobName>(downloaded);

                    job.JobKey = d.Name;
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Async form for ScanJobExtended, posting to submit_extended under the same JobKey and
        /// false-on-failure rules.
        /// </summary>
        public async Task<bool> SubmitJobExtendedAsync(ScanJobExtended job)
        {
            using (var client = new WebClient())
            {
                client.Headers.Add(HttpRequestHeader.Authorization, TOKEN);
                client.Headers.Add("Content-Type", "application/json");

                var content = JsonConvert.SerializeObject(job);

                try
                {
                    var downloaded = await client.UploadStringTaskAsync(_serviceUrl + "/submit_extended", "POST", content);
                    var d = JsonConvert.DeserializeObject<JobName>(downloaded);

                    job.JobKey = d.Name;
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sends jobKey as the jobName query parameter; null covers any request or parsing failure.
        /// </summary>
        public JobStatus GetJobStatus(string jobKey)
        {
            using (var client = new WebClient())
            {
                client.Headers.Add(HttpRequestHeader.Authorization, TOKEN);
                client.Headers.Add("Content-Type", "application/json");

                try
                {
                    client.QueryString.Add("jobName", jobKey);

                    var downloaded = client.DownloadString(_serviceUrl + "/status");

                    var d = JsonConvert.DeserializeObject<JobStatus>(downloaded);

                    return d;
                }
                catch
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the raw results body for the caller to parse, or null on any failure.
        /// </summary>
        public string GetJobResults(string jobKey)
        {
            using (var client = new WebClient())
            {
                client.Headers.Add(HttpRequestHeader.Authorization, TOKEN);
                client.Headers.Add("Content-Type", "application/json");

                try
                {
                    client.QueryString.Add("jobName", jobKey);
                    var downloaded = client.DownloadString(_serviceUrl + "/results");

                    return downloaded;
                }
                catch
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Streams the file in 2 MiB chunks with write buffering off and ContentLength set to the
        /// file size, so the package is never held whole in memory; the timeout of 1800000 ms is 30
        /// minutes.
        /// </summary>
        public bool UploadVideo(UploadUrl url, string packageFile, CancellationTokenSource cancelToken)
        {
            var package = new FileInfo(packageFile);
            var request = WebRequest.Create(url.Url) as HttpWebRequest;

            request.Timeout = 1800000;
            request.Method = "PUT";

            request.AllowWriteStreamBuffering = false;
            request.ContentLength = package.Length;

            using(var requestStream = request.GetRequestStream())
            {
                byte[] buffer = new byte[2 * 1024 * 1024];
                
                using (var srcStream = new FileStream(packageFile, FileMode.Open, FileAccess.Read))
                {
                    int bytesRead = 0;

                    // Cancellation ends the copy early, leaving fewer bytes written than
                    // ContentLength declares.
                    while (!cancelToken.IsCancellationRequested && (bytesRead = srcStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        requestStream.Write(buffer, 0, bytesRead);
                    }
                }
            }

            // Only 200 counts as success. Error statuses throw from GetResponse instead of
            // returning false. The response is closed, so that its connection is free again.
            using (var response = request.GetResponse() as HttpWebResponse)
                return response.StatusCode == HttpStatusCode.OK;
        }
    }
}
