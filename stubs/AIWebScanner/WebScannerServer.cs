// Local stand-in for the AI web scanner service that 027's ValvaRiaWebScannerClient calls (the service itself, an AI
// engine scanning uploaded inspection videos, is not rebuilt). It serves the calls the client makes, on 127.0.0.1:
//   POST /upload_url          -> {"uploadUrl": a PUT address on this server, "fileKey"}
//   PUT  /videos/<fileKey>    -> stores the package in the data folder
//   POST /submit              -> a job for an uploaded videoKey: {"jobName"}; 400 for a key never uploaded
//   GET  /status?jobName=     -> {"jobName", "status"}: SUCCEEDED once the video is stored (no scan runs here), 404 unknown
//   GET  /results?jobName=    -> {"results": []}: no engine, so no detections
// Every call needs an Authorization header (401 without). Start: AIWebScanner.exe [http://127.0.0.1:port/] [data folder]
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AIWebScanner
{
    /// <summary>A plain HTTP/1.1 server on a TcpListener (one request per connection), so that a POST with no body and no
    /// length, as the client's GetSignedUploadUrl sends under Mono, is served as the service serves it.</summary>
    public class WebScannerServer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly string _prefix;
        private readonly string _dataFolder;
        private readonly ConcurrentDictionary<string, string> _jobs = new ConcurrentDictionary<string, string>();
        private Thread _thread;

        public WebScannerServer(string prefix, string dataFolder)
        {
            _prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            _dataFolder = dataFolder;
            Directory.CreateDirectory(dataFolder);
            var uri = new Uri(_prefix);
            _listener = new TcpListener(IPAddress.Parse(uri.Host), uri.Port);
        }

        /// <summary>The file an uploaded package is kept in.</summary>
        public string VideoFile(string fileKey) => Path.Combine(_dataFolder, fileKey + ".pkg");

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = _listener.AcceptTcpClient(); }
                    catch (SocketException) { return; }
                    catch (ObjectDisposedException) { return; }
                    using (client)
                    {
                        var stream = client.GetStream();
                        try { Handle(stream); }
                        catch (Exception ex) { Reply(stream, 500, JsonConvert.SerializeObject(new { error = ex.Message })); }
                    }
                }
            }) { IsBackground = true };
            _thread.Start();
        }

        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
                if (b != '\r') line.Append((char)b);
            return line.ToString();
        }

        private void Handle(NetworkStream stream)
        {
            string[] requestLine = ReadLine(stream).Split(' ');
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (string line = ReadLine(stream); line.Length > 0; line = ReadLine(stream))
            {
                int colon = line.IndexOf(':');
                if (colon > 0) headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            string value;
            if (headers.TryGetValue("Expect", out value) && value.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"), 0, 25);
            long length = headers.TryGetValue("Content-Length", out value) ? long.Parse(value) : 0;

            string method = requestLine[0];
            var url = new Uri(new Uri(_prefix), requestLine[1]);
            string path = url.AbsolutePath.TrimEnd('/');
            string jobName = HttpUtility.ParseQueryString(url.Query)["jobName"];
            string video;
            if (method != "PUT" && !headers.ContainsKey("Authorization"))
                Reply(stream, 401, "");
            else if (method == "POST" && path == "/upload_url")
            {
                string key = Guid.NewGuid().ToString("N");
                Reply(stream, 200, JsonConvert.SerializeObject(new { uploadUrl = _prefix + "videos/" + key, fileKey = key }));
            }
            else if (method == "PUT" && path.StartsWith("/videos/"))
            {
                using (var file = File.Create(VideoFile(Path.GetFileName(path))))
                    Copy(stream, file, length);
                Reply(stream, 200, "");
            }
            else if (method == "POST" && (path == "/submit" || path == "/submit_extended"))
            {
                var body = new MemoryStream();
                Copy(stream, body, length);
                string key = (string)JObject.Parse(Encoding.UTF8.GetString(body.ToArray()))["videoKey"];
                if (string.IsNullOrEmpty(key) || !File.Exists(VideoFile(key)))
                {
                    Reply(stream, 400, JsonConvert.SerializeObject(new { error = "unknown videoKey" }));
                    return;
                }
                string name = "job-" + Guid.NewGuid().ToString("N");
                _jobs[name] = key;
                Reply(stream, 200, JsonConvert.SerializeObject(new { jobName = name }));
            }
            else if (method == "GET" && path == "/status" && jobName != null && _jobs.TryGetValue(jobName, out video))
                Reply(stream, 200, JsonConvert.SerializeObject(new { jobName, status = File.Exists(VideoFile(video)) ? "SUCCEEDED" : "FAILED" }));
            else if (method == "GET" && path == "/results" && jobName != null && _jobs.ContainsKey(jobName))
                Reply(stream, 200, JsonConvert.SerializeObject(new { results = new object[0] }));
            else
                Reply(stream, 404, "");
        }

        private static void Copy(Stream from, Stream to, long length)
        {
            var buffer = new byte[81920];
            int read;
            while (length > 0 && (read = from.Read(buffer, 0, (int)Math.Min(buffer.Length, length))) > 0)
            {
                to.Write(buffer, 0, read);
                length -= read;
            }
        }

        private static void Reply(Stream stream, int status, string json)
        {
            var body = Encoding.UTF8.GetBytes(json);
            var head = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: application/json\r\nContent-Length: {2}\r\nConnection: close\r\n\r\n",
                status, ((HttpStatusCode)status).ToString(), body.Length));
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8091/";
            string data = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "AIWebScanner");
            using (var server = new WebScannerServer(prefix, data))
            {
                server.Start();
                Console.WriteLine("AI web scanner stand-in on " + prefix + ", data in " + data + "; Enter ends it.");
                Console.ReadLine();
            }
        }
    }
}
