/*
 * Handles a shell call of the form /shell file /select=name. It pulls the file out of the joined
 * arguments and either forwards the whole command line to the VX program or, for a file ending in
 * dataroot.vx, opens the data folder named inside it. When the program is already running,
 * XmlWCMessage wraps the command in an XML message, which is written to a local named pipe.
 * Otherwise the executable is started from a sibling folder with the same command line. A file is
 * only forwarded when it exists and parses as XML, and the failures the code checks for are
 * reported in a warning box.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace VXFileLoader
{
    internal static class Program
    {
        /// <summary>The program file of ValvaRia VX (113's assembly).</summary>
        private const string VXExe = "TORLATIX.App.ValvaRia.VX.exe";

        [STAThread]
        private static void Main(string[] args)
        {
            // Arguments are rejoined with single spaces, so the search below and the parsing in
            // ExecuteShell work on one string, and the full text can be forwarded as it is.
            string commandLine = string.Join(" ", args);

            if (commandLine.IndexOf("/shell", StringComparison.InvariantCultureIgnoreCase) >= 0)
                ExecuteShell(commandLine);
            else
                MessageBox.Show("The instruction isn't supported\r\nValid instruction is: /shell \"{file}\" /select=\"{asset name}\"",
                        "VX File Loader",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
        }

        private static void ExecuteDatarootVX(string file)
        {
            // Only the first line of the file is used as the folder path; an empty file gives an
            // empty path here.
            var dataroot = File.ReadAllLines(file)?.FirstOrDefault() ?? "";

            if (!Directory.Exists(dataroot))
                if (dataroot.Length < 2 || dataroot.Substring(1, 1).Equals(":") || dataroot.StartsWith("\\\\"))
                {
                    MessageBox.Show(
                        "The ValvaRia VX data root folder \"" + dataroot + "\" is not accessable or does not exists",
                        "VX File Loader",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    dataroot = "";
                }
                else
                {
                    // Example: D:\proj\dataroot.vx whose first line is data gives D:\proj\data.
                    // That path is checked again and dropped without a message if absent.
                    dataroot = Path.Combine(file.Substring(0, file.LastIndexOf("\\")), dataroot);
                    if (!Directory.Exists(dataroot))
                        dataroot = "";
                }

            // Process.Start on a folder path hands it to the shell, which opens that folder.
            if (!string.IsNullOrEmpty(dataroot))
                Process.Start(dataroot);
        }

        private static void ExecuteShell(string commandLine)
        {
            if (commandLine.ToLower().IndexOf("/archive") > 0)
                return;

            // When the program is running, the file is not checked at all and the command goes
            // straight to it.
            var vxRunning = IsValvaRiaVXRunning();

            // Example: "/shell C:\a\b.xml /select=x" becomes "C:\a\b.xml /select=x" after the
            // removal and trim.
            var file = Regex.Replace(commandLine, "/shell", "", RegexOptions.IgnoreCase).Trim();

            // The file part ends one character before /select, which drops the separating space.
            // In the example /select is at index 11, so Substring(0, 10) gives C:\a\b.xml. If
            // /select comes first, no file is left.
            if (file.Contains("/select"))
                file = file.ToLower().IndexOf("/select") == 0
                    ? ""
                    : file.Substring(0, file.ToLower().IndexOf("/select") - 1).Trim();

            // An empty file part also forwards the command, so a lone /select still reaches the
            // program.
            if (string.IsNullOrWhiteSpace(file) | vxRunning)
                CallVX(commandLine);
            else if (File.Exists(file))
            {
                // The suffix test ignores case. Such a file is never forwarded; it is only used to
                // open a folder.
                if (file.ToLower().EndsWith("dataroot.vx"))
                    ExecuteDatarootVX(file);
                else if (IsXmlFileValid(file))
                    CallVX(commandLine);
                else
                    MessageBox.Show("The content of the file \"" + file + "\" is invalid",
                        "VX File Loader",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
            }
            else
                MessageBox.Show("The file \"" + file + "\" doesn't exist and ValvaRia VX isn't running",
                    "VX File Loader",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
        }

        private static void CallVX(string commandLine)
        {
            // Running is checked again because ExecuteShell also calls this for an empty file part
            // while the program is not running.
            if (IsValvaRiaVXRunning())
                SendNamedPipeMessageToVX(commandLine);
            else
            {
                // The executable is looked for in a ValvaRiaVX folder beside the loader's own
                // folder, and it receives the original command line as its arguments.
                var vxPath = Path.Combine(Application.StartupPath, "..\\ValvaRiaVX\\" + VXExe);

                if (File.Exists(vxPath))
                {
                    var startInfo = new ProcessStartInfo(vxPath, commandLine);

                    var proc = new Process { StartInfo = startInfo };

                    if (!proc.Start())
                        MessageBox.Show("Can't startup ValvaRia VX\r\nPlease check your installation",
                            "VX File Loader",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                }
                else
                    MessageBox.Show("Can't open ValvaRia VX\r\nPlease check your installation",
                        "VX File Loader",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
            }
        }


        private static bool IsValvaRiaVXRunning()
        {
            var IsRunning = false;

            var allProcesses = Process.GetProcesses();

            // VXExe gives the lower-case name without .exe. Process names are matched by prefix
            // first; then the main module must be exactly that name plus .exe or .vshost.exe, so
            // other programs sharing the prefix do not count.
            var name = Path.GetFileNameWithoutExtension(VXExe).ToLower();
            foreach (var proc in allProcesses)
                if (proc.ProcessName.ToLower().StartsWith(name))
                {
                    var module = proc.MainModule;

                    if (module.ModuleName.ToLower().Equals(name + ".exe") ||
                        module.ModuleName.ToLower().Equals(name + ".vshost.exe"))
                    {
                        IsRunning = true;
                        break;
                    }
                }

            return IsRunning;
        }

        private static void SendNamedPipeMessageToVX(string command)
        {
            var xmlCommand = XmlWCMessage.CreateShellOpenMessage(command);

            // Connects to the pipe on the local machine ('.') for writing only.
            using (var pipeStream = new NamedPipeClientStream(
                       ".",
                       "ValvaRia",
                       PipeDirection.Out,
                       PipeOptions.Asynchronous))
            {
                try
                {
                    // Waits up to 2000 ms for the server. On a timeout a warning is shown and
                    // nothing is sent.
                    pipeStream.Connect(2000);
                }
                catch (TimeoutException)
                {
                    MessageBox.Show("ValvaRia VX isn't responding",
                        "VX File Loader",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
                if (pipeStream.IsConnected)
                {
                    // Disposing the StreamWriter also closes the pipe stream, so the Flush before
                    // it is what gets the message out.
                    using (var sw = new StreamWriter(pipeStream))
                    {
                        sw.Write(xmlCommand);
                        sw.Flush();
                        sw.Close();
                    }

                    pipeStream.Close();
                }
            }
        }


        /// <summary>
        /// Only well-formedness is tested, with no schema. Any exception from loading, including a
        /// read failure, counts as invalid.
        /// </summary>
        private static bool IsXmlFileValid(string file)
        {
            try
            {
                var doc = new System.Xml.XmlDocument();
                doc.Load(file);

                return true;
            }
            catch
            {
                return false;
            }
        }
    }


    [XmlRoot("wcmessage")]
    public class XmlWCMessage
    {
        [XmlElement("version")] public string Version { get; set; } = "1.0";

        [XmlElement("minversionrequired")] public string MinVersionRequired { get; set; } = "1.0";

        [XmlElement("command")] public string Command { get; set; }

        /// <summary>
        /// The default instance is needed because CreateShellOpenMessage sets Description and Id
        /// through a nested initializer, which assigns to the existing object rather than creating
        /// one.
        /// </summary>
        [XmlElement("messageid")] public WCMessageId MessageId { get; set; } = new WCMessageId();

        public static string CreateShellOpenMessage(string command)
        {
            var msg = new XmlWCMessage
            {
                MessageId =
                {
                    Description = "shell open",
                    Id = "901"
                },
                Command = command
            };

            var sb = new System.Text.StringBuilder();
            var ser = new XmlSerializer(typeof(XmlWCMessage));
            using (var w = System.Xml.XmlWriter.Create(sb))
            {
                // Mapping the empty prefix to the empty namespace stops the serializer from
                // writing xsi and xsd declarations on the root element.
                var ns = new XmlSerializerNamespaces();
                ns.Add("", "");

                ser.Serialize(w, msg, ns);
            }

            // XmlWriter writes an XML declaration first. Cutting after the first '>' removes it,
            // and the remaining wcmessage element is wrapped to give
            // <xml><wcmessage>...</wcmessage></xml>.
            var retVal = sb.ToString().Substring(sb.ToString().IndexOf(">") + 1);
            return "<xml>" + retVal + "</xml>";
        }
    }
}
