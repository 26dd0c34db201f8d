using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace VX.Tests
{
    /// <summary>
    /// ValvaRia VX started as installed: VXInstall's layout from the build output, the licence server stand-in
    /// and the RPC server running first, then the program, on the display the tests run on. The driver plug-in (VX.Driver) answers the dialogs as a user would (the login
    /// dialog with its preset operator, message boxes with their default button) and, once the start has
    /// settled behind the licence check, writes down what the main window shows and closes it.
    /// </summary>
    public class VxRun : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "vxrun-" + Guid.NewGuid().ToString("N"));
        private readonly Process licence;
        private readonly StringBuilder licenceLog = new StringBuilder();
        private readonly StringBuilder output = new StringBuilder();

        public VxRun() : this(null)
        {
        }

        /// <summary>
        /// A start that runs a group of jobs (the driver's &lt;group&gt;Group) on a project database made for it
        /// (VXInstall.Program.MakeProject), which the group opens; with again, a second start of VX on the same
        /// layout (what the first saved) runs the group &lt;again&gt;Group. With converter, the layout is the data
        /// converter's (067's build) and the group runs in the converter, started through tests/DX.Driver.
        /// </summary>
        protected VxRun(string group, string again = null, bool converter = false)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string root = Path.GetFullPath(Path.Combine(bin, "..", "..", "..", "..", ".."));
            string build = converter ? Path.Combine(root, "067_ValvaRiaDataExchangeApp", "bin", "Debug", "net48")
                : Environment.GetEnvironmentVariable("VX_BUILD") ?? Path.Combine(root, "113_TORLATIXAppValvaRiaVX", "bin", "Debug", "net48");
            int licencePort = FreePort();
            licence = Start(Path.Combine(bin, "LicensingServer.exe"), licencePort.ToString(), licenceLog, true);
            string seenFile = Path.Combine(dir, "seen.txt");
            // a start that Mono's native crash ended (libgdiplus' fonts, freed by the finalizer while the program draws, now
            // and then abort it; so, now and then, does SQLite's native code) is made again, up to twice, from a new layout
            // and project
            for (int attempt = 1; ; attempt++)
            {
                bool crashed = false;
                string exe = null;
                // the converter's layout made twice on the one folder, as a user's second start (dx.sh) makes it again: the run works on that
                for (int make = converter ? 2 : 1; make > 0; make--)
                    exe = VXInstall.Program.Make(dir, licencePort, FreePort(), build, Path.Combine(root, "CalveFen.Rpc.Server", "bin", "Debug", "net10.0"));
                if (converter)
                {
                    // the converter's launcher with the driver beside the converter (the program's folder is the launcher's), with the converter's settings
                    exe = Path.Combine(Path.GetDirectoryName(exe), "DxDriver.exe");
                    File.Copy(Path.Combine(bin, "DxDriver.exe"), exe);
                    File.Copy(Path.Combine(bin, "PluginVxDriver.dll"), Path.Combine(Path.GetDirectoryName(exe), "PluginVxDriver.dll"));
                    File.Copy(Path.Combine(Path.GetDirectoryName(exe), "ValvaRia.DataExchange.App.exe.config"), exe + ".config");
                }

                // the RPC server publishes its address in the user's data folder: one of this run's own, so that other
                // programs of the same user on this machine neither see nor change it
                string userData = Path.Combine(dir, "userdata");

                // the driver, a plug-in of the program's own plug-in folder (see VX.Driver)
                Directory.CreateDirectory(Path.Combine(dir, "TORLATIX", "Plugins"));
                File.Copy(Path.Combine(bin, "PluginVxDriver.dll"), Path.Combine(dir, "TORLATIX", "Plugins", "PluginVxDriver.dll"));
                if (group != null)
                    Project = VXInstall.Program.MakeProject(Path.Combine(dir, "projects"));
                // the lateral scoring's group: the lateral catalog installed
                if (group != null && group.Split('+').Contains("LateralScoring"))
                    VXInstall.Program.InstallLateralCatalog(dir);
                // the group of 096's Japan report plug-in: the plug-in installed, and a project J1 on the template it acts on
                if (group != null && (group + "+" + again).Split('+').Contains("JapanReport"))
                {
                    VXInstall.Program.InstallJapanReport(dir, Path.Combine(bin, "PluginReportJapan.dll"), "Cover", "Joints", "Roots");
                    VXInstall.Program.MakeProject(Path.Combine(dir, "projects"), "J1", VXInstall.Program.JswaTemplate);
                }
                foreach (string run in again == null ? new[] { group } : new[] { group, again })
                {
                    // (VX stops the RPC server it starts at its exit: each start gets one of its own as well)
                    var rpcLog = new StringBuilder();
                    Start(Path.Combine(dir, "TORLATIX", "RpcServer", "CalveFen.Rpc.Server.exe"), "", rpcLog, false, userData);
                    WaitFor(rpcLog, "ValvaRiaVX_Api_Url");
                    // (it writes its address into the user's store a moment after it prints it: VX reads the store, which may
                    // still name the server the last start's exit stopped)
                    string url;
                    lock (rpcLog) url = rpcLog.ToString().Split('\n').Select(l => l.Trim()).LastOrDefault(l => l.StartsWith("ValvaRiaVX_Api_Url: "))?.Substring(20);
                    string store = Path.Combine(userData, "UserEnvironment", "ValvaRiaVX_Api_Url");
                    for (int wait = 0; url != null && wait < 300 && !(File.Exists(store) && File.ReadAllText(store).Trim() == url); wait++)
                        Thread.Sleep(100);
                    int seenBefore = File.Exists(seenFile) ? File.ReadAllLines(seenFile).Length : 0;
                    // (a message queue port of its own: under Mono several programs bind the same port, and the map would join another VX)
                    var start = new ProcessStartInfo("mono", "\"" + exe + "\" /port:" + FreePort()) { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(exe), RedirectStandardOutput = true, RedirectStandardError = true };
                    start.EnvironmentVariables["VX_DRIVER_OUT"] = seenFile;
                    if (group != null)
                    {
                        start.EnvironmentVariables["VX_DRIVER_GROUP"] = run;
                        start.EnvironmentVariables["VX_PROJECT"] = Project;
                    }
                    start.EnvironmentVariables["MONO_IOMAP"] = "all";
                    // a native crash ends the start at once: Mono's crash handler forks for gdb's backtrace, and after glibc's
                    // "double free" abort (which holds the heap's lock) that fork waited for the lock for good
                    start.EnvironmentVariables["MONO_DEBUG"] = "no-gdb-backtrace";
                    start.EnvironmentVariables["XDG_DATA_HOME"] = userData;
                    // a temp folder of the run's own (Mono's Path.GetTempPath reads TMPDIR): the program's fixed places under the
                    // temp folder are this run's, so that the driver reads back only what this run wrote there
                    start.EnvironmentVariables["TMPDIR"] = Directory.CreateDirectory(Path.Combine(dir, "tmp")).FullName;
                    // the plug-in loader loads Plugin*.dll by name: Mono finds it through its search path
                    start.EnvironmentVariables["MONO_PATH"] = Path.Combine(dir, "TORLATIX", "Plugins");
                    int outputBefore = Output.Length;
                    var vx = Process.Start(start);
                    vx.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                    vx.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                    vx.BeginOutputReadLine();
                    vx.BeginErrorReadLine();
                    bool ended = vx.WaitForExit(10 * 60 * 1000);
                    if (!ended) vx.Kill();
                    Ended = ended && (run == group || Ended);
                    string[] lines = File.Exists(seenFile) ? File.ReadAllLines(seenFile).Skip(seenBefore).ToArray() : new string[0];
                    bool done = lines.Any(l => run == null ? l.StartsWith("settled") : l == "group " + run + " = done");
                    string printedText = Output.Substring(outputBefore);
                    crashed = !done && printedText.Contains("Got a SIG");
                    // one line a start for the test command's summary (VX_SUMMARY, tests/run.sh): how far its groups came
                    string summary = Environment.GetEnvironmentVariable("VX_SUMMARY");
                    if (summary != null)
                    {
                        string Last(string key) => lines.LastOrDefault(l => l.StartsWith(key)) is string line ? line.Substring(0, Math.Min(line.Length, 400)) : "-";
                        // a start that ended before its groups were done (or, with none, before it settled): the exception or native
                        // crash it ended with, as VX printed it, with the libraries of its native frames ("0x… - /usr/lib/libX11.so.6 :
                        // XFlush" as libX11.so.6:XFlush, once for frames in a row alike), its exception and managed frames (else the
                        // last it printed)
                        string[] printed = printedText.Split('\n').Select(l => l.Trim())
                            .Select(l => System.Text.RegularExpressions.Regex.Match(l, @"^0x[0-9a-f]+ - (/\S+)(?: : (\S+))?") is var native && native.Success
                                ? "native " + Path.GetFileName(native.Groups[1].Value) + ":" + native.Groups[2].Value.Replace("(null)", "") : l).ToArray();
                        int at = Array.FindLastIndex(printed, l => l.Contains("Got a SIG") || l.Contains("Unhandled Exception"));
                        string[] kept = printed.Skip(Math.Max(at, 0)).Where((l, i) => i == 0 || (l.StartsWith("native ") && !l.StartsWith("native mono:"))
                            || l.StartsWith("at ") || l.Contains("Exception")).ToArray();
                        IEnumerable<string> shown = at < 0 ? printed.Skip(Math.Max(0, printed.Length - 6)) : kept.Where((l, i) => i == 0 || l != kept[i - 1]).Take(16);
                        string crash = done ? "" : " | " + string.Join(" ", shown);
                        File.AppendAllText(summary, "VX start " + (run ?? "(no group)") + ": ended " + ended + " | " + Last("group ") + " | " + Last("timeout ") + " | " + Last("thrown ") + crash + Environment.NewLine);
                    }
                    if (crashed)
                        break;
                }
                if (!crashed || attempt == 3)
                    break;
                KillLayoutProcesses();
                lock (output) output.Clear();
                DeleteFolder();
            }
            Seen = File.Exists(seenFile) ? File.ReadAllLines(seenFile).Select(l => l.Split(new[] { " = " }, 2, StringSplitOptions.None))
                .GroupBy(p => p[0]).ToDictionary(g => g.Key, g => g.Last()[1]) : new Dictionary<string, string>();
        }

        /// <summary>The project database the group's run works on (null for the start run).</summary>
        public string Project { get; }

        /// <summary>The layout's folder (the documents root is Folder/docs).</summary>
        public string Folder => dir;

        /// <summary>What the driver wrote down: dialogs answered, the licence, the main window's parts.</summary>
        public Dictionary<string, string> Seen { get; }

        /// <summary>What the program printed (an unhandled exception ends it with its stack trace).</summary>
        public string Output
        {
            get { lock (output) return output.ToString(); }
        }

        /// <summary>Whether the program ended by itself after the main window was closed.</summary>
        public bool Ended { get; }

        /// <summary>What the licence server stand-in printed: one "refused" line per request.</summary>
        public string LicenceLog
        {
            get { lock (licenceLog) return licenceLog.ToString(); }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static Process Start(string file, string arguments, StringBuilder log, bool managed, string userData = null)
        {
            var start = new ProcessStartInfo(managed ? "mono" : file, managed ? file + " " + arguments : arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            if (userData != null)
                start.EnvironmentVariables["XDG_DATA_HOME"] = userData;
            var process = Process.Start(start);
            process.OutputDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            return process;
        }

        private static void WaitFor(StringBuilder log, string text)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < until)
            {
                lock (log)
                    if (log.ToString().Contains(text))
                        return;
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            licence.Kill();
            KillLayoutProcesses();
            // VX_KEEP keeps the run's folder (its logs, databases and the driver's notes) to be read after the run
            if (Environment.GetEnvironmentVariable("VX_KEEP") == null)
                DeleteFolder();
            else
                File.WriteAllText(Path.Combine(dir, "output.txt"), Output);
        }

        /// <summary>
        /// Deletes the run's folder with rm: under MONO_IOMAP, Directory.Delete takes the backslash in the folder name that the
        /// program's backup before a merge makes ("Misc\Backup") for a separator, misses that folder and refuses the delete.
        /// </summary>
        private void DeleteFolder()
        {
            Process.Start(new ProcessStartInfo("rm", "-rf \"" + dir + "\"") { UseShellExecute = false }).WaitForExit();
        }

        /// <summary>The RPC servers started from the layout: the one the run started and the one VX starts itself.</summary>
        private void KillLayoutProcesses()
        {
            foreach (string proc in Directory.GetDirectories("/proc"))
            {
                try
                {
                    if (int.TryParse(Path.GetFileName(proc), out int id) && File.ReadAllText(Path.Combine(proc, "cmdline")).Contains(dir))
                        Process.GetProcessById(id).Kill();
                }
                catch (Exception) { }
            }
        }
    }
}
