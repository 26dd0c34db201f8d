/*
 * Talks to a scan web service over HTTP: it requests an upload location, PUTs the video file
 * there, submits a ScanJob, then polls for status and fetches results. The getters send username
 * and password as query parameters, and SubmitJob posts JSON. Every method except UploadVideo
 * turns any exception into null or false. GetJobStatus translates the service's progress text into
 * JobStatus values. UploadVideo streams the file in 2 MB chunks and reports success only on 201
 * Created.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TORLATIX.ValvaRia.AI.SDK.WebScanner.Model;

namespace TORLATIX.ValvaRia.AI.SDK.WebScanner.Vapar
{
    public class VaparWebScannerClient
    {
        private string _serviceUrl;
        private const string user = "YOUR_USERNAME";
        private const string password = "YOUR_PASSWORD";
        /// <summary>
        /// Maps one entry of the response's file listing; the keys contain spaces, hence the
        /// explicit names.
        /// </summary>
        private class Url
        {
            [JsonProperty("Storage Path")]
            public string StoragePath { get; set; }

            [JsonProperty("Tracking ID")]
            public int TrackingID { get; set; }
        }
        public VaparWebScannerClient(string serviceUrl)
        {
            _serviceUrl = serviceUrl;
        }

        public UploadUrl GetSignedUploadUrl()
        {
            using (WebClient client = new WebClient())
            {
                client.Headers.Add("Content-Type", "application/json");
                try
                {
                    client.QueryString.Add("username", user);
                    client.QueryString.Add("password", password);
                    client.QueryString.Add("file_names", "upload_file");
                    var jsonObj = JObject.Parse(client.DownloadString($"{_serviceUrl}/getUploadPaths"));

                    // Expects a body shaped like {"File Listing": {"upload_file": {"Storage Path":
                    // ..., "Tracking ID": n}}}; a missing key throws, and the catch returns null.
                    Url fileUrl = JsonConvert.DeserializeObject<Url>(jsonObj["File Listing"].ToObject<JObject>()["upload_file"].ToString());
                    // FileKey repeats the requested name, and the storage path becomes the URL
                    // that UploadVideo PUTs to.
                    return new UploadUrl { FileKey = "upload_file", ID = fileUrl.TrackingID, Url = fileUrl.StoragePath };
                }
                catch { }
            }
            return null;
        }

        public bool SubmitJob(ScanJob job)
        {
            using (WebClient client = new WebClient())
            {
                client.Headers.Add("Content-Type", "application/json");
                // Any HTTP error or network failure yields false; the response body is ignored.
                string json = JsonConvert.SerializeObject(job);
                try
                {
                    client.UploadString($"{_serviceUrl}/submit", "POST", json);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        public JobStatus GetJobStatus(string jobKey)
        {
            using (WebClient client = new WebClient())
            {
                client.Headers.Add("Content-Type", "application/json");
                try
                {
                    // The job key is sent as video_ids, and the response is read as an object
                    // keyed by that same key.
                    client.QueryString.Add("video_ids", jobKey);
                    client.QueryString.Add("username", user);
                    client.QueryString.Add("password", password);

                    var jsonObj = JObject.Parse(client.DownloadString($"{_serviceUrl}/getUploadProgress"));

                    JobStatus status = new JobStatus();
                    // For example, "Storing results" becomes RUNNING; a missing key makes ToString
                    // throw, which is caught below, and unlisted text leaves INITIALIZED.
                    switch (jsonObj[jobKey].ToString())
                    {
                        case "Waiting to Process":
                            status.JobCreated();
                            break;
                        case "Processing":
                        case "Storing results":
                            status.Running();
                            break;
                        case "Complete":
                            status.Succeeded();
                            break;
                    }

                    // INITIALIZED therefore means an unrecognised state, reported as null like a
                    // failed request.
                    if (status.Status != "INITIALIZED")
                        return status;
                }
                catch { }
            }
            return null;
        }

        public string GetJobResults(string jobKey)
        {
            using (WebClient client = new WebClient())
            {
                client.Headers.Add("Content-Type", "application/json");
                try
                {
                    client.QueryString.Add("video_ids", jobKey);
                    client.QueryString.Add("username", user);
                    client.QueryString.Add("password", password);

                    // Returns the raw response body unparsed, or null on any error.
                    return client.DownloadString($"{_serviceUrl}/getResults");
                }
                catch { }
            }
            return null;
        }

        public bool UploadVideo(UploadUrl url, string packageFile, CancellationTokenSource cancelToken)
        {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(packageFile);

            System.Net.HttpWebRequest request = System.Net.WebRequest.Create(url.Url) as System.Net.HttpWebRequest;
            // 30 minutes is 1,800,000 ms for the whole request.
            request.Timeout = (int)TimeSpan.FromMinutes(30).TotalMilliseconds;
            request.Method = "PUT";
            // Without write buffering, the body streams straight from the file, which requires
            // ContentLength to be set before the request stream is opened.
            request.AllowWriteStreamBuffering = false;
            request.ContentLength = fileInfo.Length;
            request.Headers.Add("x-ms-blob-type", "BlockBlob");
            request.Headers.Add("x-ms-original-content-length", fileInfo.Length.ToString());
            using (System.IO.Stream requestStream = request.GetRequestStream())
            {
                // 2 * 1024 * 1024 = 2,097,152 bytes per read; a 5 MB file goes out in three writes
                // of 2, 2 and 1 MB.
                byte[] buffer = new byte[2 * 1024 * 1024];
                using (FileStream tempFile = new FileStream(packageFile, FileMode.Open, FileAccess.Read))
                {
                    int count = 0;
                    // Cancellation is checked before each read, so it stops the copy between
                    // chunks.
                    while (!cancelToken.IsCancellationRequested && (count = tempFile.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        requestStream.Write(buffer, 0, count);
                    }
                }
            }

            using (var response = request.GetResponse() as System.Net.HttpWebResponse)
            {
                // Only 201 Created counts as success; errors thrown by GetResponse are not caught
                // here and reach the caller.
                return response.StatusCode == HttpStatusCode.Created;
            }
        }
    }
}
