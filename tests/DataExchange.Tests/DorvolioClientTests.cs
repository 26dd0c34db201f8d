using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json.Linq;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>
    /// The asset-management clients of the Cityworks and Cartegraph exchanges against a small
    /// server on 127.0.0.1 that answers as those services do; the server URL is the client's setting.
    /// </summary>
    public class DorvolioClientTests
    {
        [Fact]
        public async Task CityworksImportSearchSignsInAndNamesTheWorkOrdersTemplates()
        {
            using (var server = new LocalServer(request =>
            {
                switch (request.Path)
                {
                    case "/Services/General/Authentication/Authenticate": return Envelope("{\"Token\":\"tok1\"}");
                    case "/Services/AMS/WorkOrder/Search": return Envelope("[\"101\"]");
                    case "/Services/AMS/Workorder/ByIds": return Envelope("[{\"WorkOrderId\":\"101\",\"WOTemplateId\":\"T1\",\"Description\":\"Clean main\"}]");
                    case "/Services/AMS/WorkOrderTemplate/TemplateNames": return Envelope("[{\"WOTemplateId\":\"T1\",\"Description\":\"TV inspection\"}]");
                    default: return Answer(404, "{}");
                }
            }))
            {
                var credentials = new CityworksCredentialConfig { ServerUrl = server.Url, Login = "user", Password = "secret", GISAssetType = "SEWER" };
                var service = new CityworksService(credentials, new System.Net.Http.HttpClient());

                var found = await service.SearchWorkOrdersForImportAsync(new CityworksWorkOrderSearchOptions { EntityType = "SEWER", TemplateIds = new[] { "T1" } });

                var item = Assert.Single(found);
                Assert.Equal("101", item.WorkOrder.WorkOrderId);
                Assert.Equal("TV inspection", item.TemplateName);
                Assert.Equal("Clean main", item.Description);
                var search = server.Requests.Single(r => r.Path == "/Services/AMS/WorkOrder/Search");
                Assert.Equal("tok1", search.Form["token"]);
                var data = JObject.Parse(search.Form["data"]);
                Assert.Equal("SEWER", (string)data["EntityType"]);
                Assert.Equal("T1", (string)data["WOTemplateId"][0]);
                // one sign-in serves every read of the search
                Assert.Single(server.Requests, r => r.Path == "/Services/General/Authentication/Authenticate");
            }
        }

        [Fact]
        public void CityworksExportCommandsCarryTheTokenAndAServiceErrorIsThrown()
        {
            using (var server = new LocalServer(request =>
            {
                switch (request.Path)
                {
                    case "/Services/General/Authentication/Authenticate": return Envelope("{\"Token\":\"tok2\"}");
                    case "/Services/AMS/Workorder/Create": return Envelope("[{\"WorkOrderId\":\"555\"}]");
                    case "/Services/AMS/Workorder/update": return Answer(200, "{\"Status\":1,\"ErrorMessages\":[{\"DisplayText\":\"Work order is closed\"}]}");
                    default: return Answer(404, "{}");
                }
            }))
            {
                var service = new CityworksService(new CityworksCredentialConfig { ServerUrl = server.Url, Login = "user", Password = "secret" });

                var created = service.CreateWorkOrder(new CreateWorkOrder { WOTemplateId = "T1", EntityType = "SEWER" });
                var error = Assert.Throws<CityworksServiceException>(() => service.UpdateWorkOrder(new UpdateWorkOrder { WOTemplateId = "T1" }));

                Assert.Equal("555", created.WorkOrderId);
                var create = server.Requests.Single(r => r.Path == "/Services/AMS/Workorder/Create");
                Assert.Equal("POST", create.Method);
                Assert.Equal("tok2", create.Form["token"]);
                Assert.Equal("SEWER", (string)JObject.Parse(create.Form["data"])["EntityType"]);
                Assert.Equal("Work order is closed", error.Message);
                Assert.Equal("Work order is closed", error.Details.Single().DisplayText);
            }
        }

        [Fact]
        public async Task CartegraphClassReadSignsInAndSendsTheSessionCookie()
        {
            using (var server = new LocalServer(request =>
            {
                if (request.Path == "/api/v1/authenticate")
                    return Answer(200, "{\"LogOnStatus\":0}", "Set-Cookie", "CGSESSION=abc123; path=/");
                if (request.Path == "/api/v1/Classes/cgSewerMainsClass")
                    return request.Cookie != null && request.Cookie.Contains("CGSESSION=abc123")
                        ? Answer(200, "{\"cgSewerMainsClass\":[{\"Oid\":\"9\",\"IDField\":\"S1\",\"StreetField\":\"Main St\"}],\"_metadata\":{\"totalCount\":1}}")
                        : Answer(401, "{\"Message\":\"no session\"}");
                return Answer(404, "{}");
            }))
            {
                var service = new CartegraphService(new CartegraphCredentialConfig { ServerUrl = server.Url, Login = "user", Password = "secret" });

                var mains = await service.ClassesGet<cgSewerMainsClass>("[ID] = \"S1\"", 10, 0);

                var main = Assert.Single(mains);
                Assert.Equal("9", main.Oid);
                Assert.Equal("Main St", main.StreetField);
                var read = server.Requests.Single(r => r.Path == "/api/v1/Classes/cgSewerMainsClass");
                Assert.Equal("[ID] = \"S1\"", read.Query["filter"]);
                Assert.Equal("10", read.Query["limit"]);
                var signIn = JObject.Parse(server.Requests.Single(r => r.Path == "/api/v1/authenticate").Body);
                Assert.Equal("user", (string)signIn["Username"]);
            }
        }

        [Fact]
        public async Task CartegraphBatchUpdateKeepsTheRecordOidAndLeavesOutTheChildRecordsOid()
        {
            using (var server = new LocalServer(request => request.Path == "/api/v1/Classes/cgSewerMains_cgInspectionsClass" && request.Method == "PUT"
                ? Answer(200, "{\"cgSewerMains_cgInspectionsClass\":[{\"Oid\":\"7\",\"IDField\":\"I1\",\"NotesField\":\"ok\"}]}")
                : Answer(404, "{}")))
            {
                var service = new CartegraphService(new CartegraphCredentialConfig { ServerUrl = server.Url, Login = "user", Password = "secret" });
                var inspection = new cgSewerMains_cgInspectionsClass { Oid = "7", IDField = "I1" };
                inspection.cgSewerMains_cgInspections_cgAttachmentsClass.Add(new cgSewerMains_cgInspections_cgAttachmentsClass { Oid = "88", AttachmentField = "http://127.0.0.1/section" });

                var updated = await service.ClassesPut(new List<cgSewerMains_cgInspectionsClass> { inspection });

                Assert.Equal("ok", Assert.Single(updated).NotesField);
                var sent = (JObject)JObject.Parse(server.Requests.Single().Body)["cgSewerMains_cgInspectionsClass"][0];
                Assert.Equal("7", (string)sent["Oid"]);
                var attachment = (JObject)sent["cgSewerMains_cgInspections_cgAttachmentsClass"][0];
                Assert.Null(attachment["Oid"]);
                Assert.Equal("http://127.0.0.1/section", (string)attachment["AttachmentField"]);
            }
        }

        private static (int, string, string[]) Envelope(string value) => Answer(200, "{\"Status\":0,\"Value\":" + value + "}");

        private static (int, string, string[]) Answer(int status, string body, params string[] headers) => (status, body, headers);

        /// <summary>A request as the server saw it.</summary>
        private sealed class Received
        {
            public string Method;
            public string Path;
            public System.Collections.Specialized.NameValueCollection Query;
            public System.Collections.Specialized.NameValueCollection Form;
            public string Body;
            public string Cookie;
        }

        /// <summary>
        /// An HTTP server on a free port of 127.0.0.1 that records each request and answers with what
        /// the handler gives (status, body and optional header name/value pairs).
        /// </summary>
        private sealed class LocalServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly Func<Received, (int, string, string[])> _handler;
            public readonly List<Received> Requests = new List<Received>();
            public readonly string Url;

            public LocalServer(Func<Received, (int, string, string[])> handler)
            {
                _handler = handler;
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port;
                _listener.Prefixes.Add(Url + "/");
                _listener.Start();
                Task.Run(Serve);
            }

            private async Task Serve()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await _listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    var received = new Received
                    {
                        Method = context.Request.HttpMethod,
                        Path = context.Request.Url.AbsolutePath,
                        Query = HttpUtility.ParseQueryString(context.Request.Url.Query),
                        Body = body,
                        Cookie = context.Request.Headers["Cookie"],
                    };
                    received.Form = context.Request.HttpMethod == "POST" && (context.Request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded")
                        ? HttpUtility.ParseQueryString(body)
                        : received.Query;
                    lock (Requests) Requests.Add(received);
                    var (status, answer, headers) = _handler(received);
                    context.Response.StatusCode = status;
                    for (var i = 0; headers != null && i + 1 < headers.Length; i += 2)
                        context.Response.AddHeader(headers[i], headers[i + 1]);
                    var bytes = Encoding.UTF8.GetBytes(answer);
                    context.Response.ContentType = "application/json";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                _listener.Stop();
                _listener.Close();
            }
        }
    }
}
