/*
 * Drives the SDK's background services against a fresh temporary folder per test. It covers broker
 * start without its program, log flush on stop, web scan dispatch after refused uploads, and VAPAR
 * frame parsing under a German culture. Tests with a worker thread start it, wait or poll, then
 * stop it before asserting.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;
using TORLATIX.ValvaRia.AI.SDK.Broker;
using TORLATIX.ValvaRia.AI.SDK.Context;
using TORLATIX.ValvaRia.AI.SDK.Controller;
using TORLATIX.ValvaRia.AI.SDK.Helpers;
using TORLATIX.ValvaRia.AI.SDK.Models;
using TORLATIX.ValvaRia.AI.SDK.Processors;
using TORLATIX.ValvaRia.AI.SDK.WebScanner;
using TORLATIX.ValvaRia.AI.SDK.WebScanner.Model;
using Xunit;

namespace AISDK.Tests
{
    /// <summary>The SDK's background services: broker start, log writer, web scan dispatch and scan results.</summary>
    public class AIServicesTests : IDisposable
    {
        /// <summary>
        /// xUnit makes one instance per test, so each test gets its own uniquely named folder.
        /// </summary>
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "AISDK.Tests." + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void A_start_without_the_broker_program_leaves_the_broker_not_installed()
        {
            // ConfigPath is static, so this points configuration at this test's folder and stays
            // set afterwards.
            ConfigSaver.ConfigPath = _dir;
            var broker = new AIBrokerInterface(new BrokerContext(_dir), new AIContext(_dir), null);

            // The folder holds no broker program, so Startup is expected to return false and
            // IsInstalled to stay false.
            Assert.False(broker.Startup(false));
            Assert.False(broker.IsInstalled);
        }

        [Fact]
        public void A_log_added_just_before_stop_is_written()
        {
            var logs = new LogController(_dir);
            logs.Start();
            Thread.Sleep(100);   // the first pass has run; the writer now waits for the next
            logs.AddLog(new Log { Info = "last" });
            logs.Stop();

            // Single also requires exactly one entry: the log added after the first pass must be
            // flushed by Stop.
            Assert.Equal("last", Assert.Single(logs.GetLogs()).Info);
        }

        [Fact]
        public void Web_scan_jobs_are_still_dispatched_after_an_upload_hits_a_network_error()
        {
            // Port 0 makes the OS pick a free port; stopping at once leaves it refusing
            // connections.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();   // nothing listens there: every request is refused
            var service = new WebScannerService(_dir, null, "http://127.0.0.1:" + port);
            var first = new WebScanJobContext(Guid.NewGuid(), AI_ENGINE.VALVARIA);
            var second = new WebScanJobContext(Guid.NewGuid(), AI_ENGINE.VALVARIA);

            service.Start();
            service.AddToQueue(first);
            service.AddToQueue(second);
            // At most 100 polls of 100 ms, about 10 s; the second job only fails if the worker
            // went on after the first failure.
            for (int i = 0; i < 100 && !second.Status.HasUploadFailed; i++)
                Thread.Sleep(100);
            service.Stop();

            Assert.True(first.Status.HasUploadFailed);
            Assert.True(second.Status.HasUploadFailed);
        }

        [Fact]
        public void Vapar_chainages_keep_their_decimal_point_in_a_german_culture()
        {
            var frames = new JArray(
                new JObject { ["chainage"] = "12.5m", ["time_reference"] = "00:00:20", ["standard_code"] = "BAB", ["standard_description"] = "crack" },
                new JObject { ["chainage"] = "3.25m", ["time_reference"] = "00:00:05", ["standard_code"] = "BAJ", ["standard_description"] = "joint" });
            var ctx = new WebScanJobContext(Guid.NewGuid(), AI_ENGINE.VAPAR) { Job = new ScanJob("upload_file") { JobKey = "7" } };
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE reads the point as a group separator, so a culture-sensitive parse would turn
            // "12.5" into 125.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                new IncomingMessageProcessor(null).ProcessWebScan(ctx, new JObject { ["7"] = new JObject { ["Frame Data"] = frames.ToString() } }.ToString());
            }
            finally
            {
                // Culture is per thread and the runner may reuse the thread, so it is restored
                // even if processing throws.
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // Frames arrive as 12.5 then 3.25 but results are expected ascending; PipeLength is
            // expected to be the largest chainage.
            Assert.Equal(new[] { 3.25f, 12.5f }, ctx.Results.Results.Select(r => r.Attributes.Distance).ToArray());
            Assert.Equal(12.5, ctx.Results.PipeLength);
        }
    }
}
