/*
 * Plays VX's end of the NetMQ bus against the Panoramo viewer form: a PublisherSocket sends the
 * heartbeat and ScanEx commands, and a RouterSocket receives the viewer's requests and answers the
 * project id request. The viewer form lives on the test thread, so every wait pumps its messages
 * with Application.DoEvents while polling the router. The publisher takes a port from FreePort and
 * the router binds the next one up. Only the publisher's port is passed to the viewer, as
 * "port=N". The static constructor points the configuration's app path and the working directory
 * at a new temp folder before the test runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NetMQ;
using NetMQ.Sockets;
using TORLATIX.Core;
using TORLATIX.PanoramoViewerApp;
using Xunit;

namespace SmallPrograms.Tests
{
    /// <summary>
    /// The Panoramo viewer as VX starts it (arguments "activeMQ port=N"), with VX's end of the message bus played by
    /// the test: the project id answered on the request socket, the heartbeat and the ScanEx messages published.
    /// </summary>
    public class PanoramoViewerTests
    {
        static PanoramoViewerTests()
        {
            // A GUID-named folder per run, so files written under AppPath or the current directory
            // never meet those of another run.
            string dir = Path.Combine(Path.GetTempPath(), "SmallPrograms.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
            Directory.SetCurrentDirectory(dir);
        }

        /// <summary>
        /// Binding port 0 makes the OS choose an unused loopback port; the listener is stopped so
        /// the publisher can bind that port.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Pumps the viewer's window until VX's request socket has a request on the path, and returns its payload.</summary>
        static string Request(RouterSocket router, string path, Action publish = null)
        {
            // Ten seconds in all, with each receive waiting at most 20 ms, so the window keeps
            // getting pumped between polls.
            var sw = Stopwatch.StartNew();
            NetMQMessage message = null;
            string seen = "";
            while (sw.ElapsedMilliseconds < 10000)
            {
                // The publish action runs on every pass, not once, because PUB/SUB drops messages
                // sent before a subscriber's subscription arrives; for example, the heartbeat
                // repeats until OPENED comes in.
                publish?.Invoke();
                Application.DoEvents();
                if (router.TryReceiveMultipartMessage(TimeSpan.FromMilliseconds(20), ref message))
                {
                    // Frame 0 is the sender's identity, frame 1 the request path and frame 2, when
                    // present, the payload; a request without a payload frame yields "".
                    if (message[1].ConvertToString().EndsWith(path))
                        return message.FrameCount > 2 ? message[2].ConvertToString() : "";
                    // Requests that do not match are kept only to name them in the timeout
                    // message.
                    seen += " " + message[1].ConvertToString() + (message.FrameCount > 2 ? " " + message[2].ConvertToString() : "");
                }
            }
            throw new TimeoutException("no request " + path + "; seen:" + seen);
        }

        [Fact]
        public void The_viewer_reports_to_VX_loads_the_scan_it_names_and_answers_the_distance_set_in_the_project_unit()
        {
            int port = FreePort();
            string scan = Path.Combine(Path.GetTempPath(), "scan-" + Guid.NewGuid().ToString("N") + ".ipf");
            File.WriteAllText(scan, "");
            string project = Guid.NewGuid().ToString();
            using (var publisher = new PublisherSocket())
            using (var router = new RouterSocket())
            {
                publisher.Bind("tcp://127.0.0.1:" + port);
                router.Bind("tcp://127.0.0.1:" + (port + 1));
                // The array mirrors the viewer's command line, with the exe name as its first
                // element.
                var viewer = new TORLATIXIbakPanoramoViewer(new[] { "TORLATIX.PanoramoViewerApp.exe", "activeMQ", "vxkey=K", "port=" + port });
                try
                {
                    viewer.Show();
                    var sw = Stopwatch.StartNew();
                    NetMQMessage message = null;
                    // Pumps until a request whose path ends in "/projectid/" arrives, or for 10 s
                    // at most.
                    while (sw.ElapsedMilliseconds < 10000 && !(router.TryReceiveMultipartMessage(TimeSpan.FromMilliseconds(20), ref message) && message[1].ConvertToString().EndsWith("/projectid/")))
                        Application.DoEvents();
                    Assert.NotNull(message);
                    // The reply goes to the requester's identity frame, echoes the path with the
                    // project id in front, and carries an XML projectid element whose projectid
                    // attribute is the project.
                    router.SendMoreFrame(message[0].ToByteArray()).SendMoreFrame("/" + project + "/projectid/").SendFrame(TORLATIX.ValvaRia.MQ.XMLMessage.ForTagAttributes("projectid", "project", new System.Collections.Generic.Dictionary<string, object> { { "projectid", project } }).ToString());

                    // the viewer's OPENED waits for VX's heartbeat
                    Assert.Equal("OPENED;", Request(router, "/ScanEx/OPENED/", () => publisher.SendFrame("/HeartBeat/")));

                    // Each command is two frames: the project-scoped ScanEx path, then the
                    // semicolon-separated command text.
                    Action<string> toViewer = text => publisher.SendMoreFrame("/" + project + "/ScanEx/").SendFrame(text);
                    // Fields as they stand: the empty scan file, an empty field, MH1, the unit ft
                    // and SEC.
                    toViewer("LOADPROJECT;" + scan + ";;MH1;ft;SEC");
                    Assert.Equal("LOADED;", Request(router, "/ScanEx/LOADED/"));

                    // a position in feet is kept in metres
                    toViewer("SETPOSITION;10");
                    toViewer("GET_PARAM;DISTANCEM");
                    string distance = Request(router, "/ScanEx/DISTANCEM/");
                    // The reply is "DISTANCEM;value". The value is parsed with the invariant
                    // culture and compared to 6 decimals: 10 ft × 0.3048 = 3.048 m.
                    Assert.Equal(3.048, double.Parse(distance.Split(';')[1], System.Globalization.CultureInfo.InvariantCulture), 6);
                }
                finally
                {
                    viewer.Close();
                    // Only the scan file is deleted here; the temp folder from the static
                    // constructor stays.
                    File.Delete(scan);
                }
            }
        }
    }
}
