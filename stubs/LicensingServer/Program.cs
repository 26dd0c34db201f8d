// Stand-in for the licence server (a licensing service is not rebuilt): it listens on this machine
// only and answers every request with 403 Forbidden, so every licence check is refused.
// Start: mono LicensingServer.exe [port]   (default port 5701; ServiceConfig.xml's
// LicensingServerUrl points at http://127.0.0.1:<port>/)
using System;
using System.Net;
using System.Text;

namespace LicensingServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = args.Length > 0 && int.TryParse(args[0], out int p) ? p : 5701;
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"Licence server stand-in on http://127.0.0.1:{port}/ refuses every request.");
            while (true)
            {
                var context = listener.GetContext();
                Console.WriteLine($"{DateTime.Now:HH:mm:ss} refused {context.Request.HttpMethod} {context.Request.Url.PathAndQuery}");
                var body = Encoding.UTF8.GetBytes("Licence refused");
                context.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                context.Response.ContentType = "text/plain";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
