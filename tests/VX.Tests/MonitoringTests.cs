/*
 * Runs the static monitoring connector against a local port with no server. No usage .dat file is
 * expected under the folder's Usage directory until the policy is accepted. The teardown, unable
 * to send, is expected to raise a ServiceUnavailable error event and leave the files on disk. The
 * calls go in order: Startup, use before and after the decision, then TearDown.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.Monitoring.Events;
using TORLATIX.ValvaRia.Monitoring.Model;
using Xunit;

namespace VX.Tests
{
    public class MonitoringTests
    {
        [Fact]
        public void Usage_is_kept_only_after_the_policy_is_accepted_and_an_unreachable_server_is_reported()
        {
            var folder = Path.Combine(Path.GetTempPath(), "vxmon-" + Guid.NewGuid().ToString("N"));
            // A port nothing listens on, on this machine.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port; stopping the listener before the connector
            // starts leaves that port closed.
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Assert.True(MonitoringConnector.Startup(folder, Path.Combine(folder, "ca.cert"), $"http://127.0.0.1:{port}/monitoring", "KEY", "1.0", "VX"));
            MonitoringConnector.UseModule(VXStatistics.Module.DataExport);
            // This use comes before any policy decision, so it leaves no file.
            Assert.Empty(Directory.GetFiles(Path.Combine(folder, "Usage"), "*.dat"));

            MonitoringConnector.SavePolicyDecision(true);
            Assert.True(MonitoringConnector.IsAuthorized);
            MonitoringConnector.UseModule(VXStatistics.Module.DataExport);
            MonitoringConnector.UseStandard("EN13508");
            // One file each for the module use and the standard use.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(folder, "Usage"), "*.dat").Length);

            ErrorType? reported = null;
            EventHandler<MonitoringErrorEventArgs> onError = (s, e) => reported = e.Error;
            MonitoringConnector.Events.MonitoringErrorOccured += onError;
            try
            {
                MonitoringConnector.TearDown();
            }
            finally
            {
                // Removing the handler in finally keeps the lambda off the shared static Events
                // even if TearDown throws.
                MonitoringConnector.Events.MonitoringErrorOccured -= onError;
            }
            Assert.Equal(ErrorType.ServiceUnavailable, reported);
            // What could not be sent stays for the next run.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(folder, "Usage"), "*.dat").Length);
            Assert.False(MonitoringConnector.Active);
        }
    }
}
