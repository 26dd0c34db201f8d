/*
 * Runs the licensing server executable as a child process on a free loopback port and collects its
 * standard output. It writes a ServiceConfig.xml whose server URL names that port into a fresh
 * temporary documents root, then points Net.DocumentsRootPath there. The constructor waits until
 * the process reports that it is ready. WaitFor polls the collected output, and Dispose kills the
 * process and deletes the root.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using TORLATIX.Net;

namespace Licensing.Tests
{
    /// <summary>
    /// Starts the licence server stand-in (LicensingServer.exe) on a free port of 127.0.0.1 and
    /// points ServiceConfig.xml of a new documents root at it.
    /// </summary>
    internal sealed class RefusingServer : IDisposable
    {
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();

        public RefusingServer()
        {
            // Port 0 lets the system pick a free port. The listener is stopped at once so the
            // child process can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LicensingServer.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            process = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? exe + " " : "") + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Output arrives on another thread, so appends to the builder and reads of it share
            // one lock.
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            WaitFor("refuses every request");

            DocumentsRoot = Path.Combine(Path.GetTempPath(), "licensing-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DocumentsRoot);
            File.WriteAllText(Path.Combine(DocumentsRoot, "ServiceConfig.xml"),
                "<WebIntegrationConfig><LicensingServerUrl>http://127.0.0.1:" + port + "/</LicensingServerUrl></WebIntegrationConfig>");
            Net.DocumentsRootPath = DocumentsRoot;
        }

        public string DocumentsRoot { get; }

        /// <summary>What the stand-in printed: one "refused" line per request.</summary>
        public string Output
        {
            get { lock (output) return output.ToString(); }
        }

        public void WaitFor(string text)
        {
            // Polls every 50 ms for up to 20 seconds and returns silently on timeout, leaving the
            // caller's assertion to fail.
            var until = DateTime.Now.AddSeconds(20);
            while (!Output.Contains(text) && DateTime.Now < until)
                System.Threading.Thread.Sleep(50);
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            Directory.Delete(DocumentsRoot, true);
        }
    }
}
