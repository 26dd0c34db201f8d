/*
 * Each test starts a fresh web scanner server on a free loopback port, with its files under a
 * unique temp folder. It then drives ValvaRiaWebScannerClient over HTTP: signed upload URL,
 * upload, job submit, status and results. Dispose disposes the server before removing the folder.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AIWebScanner;
using Newtonsoft.Json.Linq;
using TORLATIX.ValvaRia.AI.SDK.WebScanner.Model;
using TORLATIX.ValvaRia.AI.SDK.WebScanner.ValvaRia;
using Xunit;

namespace AISDK.Tests
{
    /// <summary>The SDK's web scanner client against the local stand-in service (stubs/AIWebScanner) on 127.0.0.1.</summary>
    public class WebScannerClientTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "AISDK.Tests." + Guid.NewGuid().ToString("N"));
        private readonly WebScannerServer _server;
        private readonly string _url;

        public WebScannerClientTests()
        {
            // Port 0 gets a free port from the OS; the listener is stopped so the server can bind
            // the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _url = "http://127.0.0.1:" + port;
            // The prefix gets a trailing slash; the server keeps its data under the service
            // subfolder.
            _server = new WebScannerServer(_url + "/", Path.Combine(_dir, "service"));
            _server.Start();
        }

        public void Dispose()
        {
            _server.Dispose();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void A_video_package_is_uploaded_in_chunks_scanned_as_a_job_and_its_results_fetched()
        {
            var client = new ValvaRiaWebScannerClient(_url);
            var package = Path.Combine(_dir, "inspection.pkg");
            // 5 MiB plus 123 is 5,243,003 bytes, off any MiB boundary, so the last chunk is a
            // short one.
            var bytes = new byte[5 * 1024 * 1024 + 123];   // more than two of the client's 2 MiB chunks
            // A fixed seed keeps the content the same on every run.
            new Random(7).NextBytes(bytes);
            File.WriteAllBytes(package, bytes);

            UploadUrl url = client.GetSignedUploadUrl();
            Assert.False(string.IsNullOrEmpty(url.FileKey));
            Assert.True(client.UploadVideo(url, package, new CancellationTokenSource()));
            // The server's stored file must match byte for byte, so the chunks arrived complete
            // and in order.
            Assert.Equal(bytes, File.ReadAllBytes(_server.VideoFile(url.FileKey)));

            var job = new ScanJob(url.FileKey);
            Assert.True(client.SubmitJob(job));
            Assert.StartsWith("job-", job.JobKey);
            Assert.True(client.GetJobStatus(job.JobKey).HasSucceeded);
            Assert.Empty((JArray)JObject.Parse(client.GetJobResults(job.JobKey))["results"]);
        }

        [Fact]
        public void A_job_for_a_video_never_uploaded_is_refused_and_an_unknown_job_has_no_status()
        {
            var client = new ValvaRiaWebScannerClient(_url);
            var job = new ScanJob("never-uploaded");
            // A file key never returned by an upload is refused and leaves JobKey unset.
            Assert.False(client.SubmitJob(job));
            Assert.Null(job.JobKey);
            Assert.Null(client.GetJobStatus("job-unknown"));
        }
    }
}
