/*
 * Runs the service clients and two export handlers against LocalServer, an in-process HTTP or
 * HTTPS server on a loopback port. Each test's lambda routes a request by path, or by method and
 * path, to a canned status, body and header pairs, and any route it does not know gets 404. Each
 * test passes the server's Url to its client as the server address and makes one call or runs one
 * export. It then asserts both the objects returned and the Received records the server kept, such
 * as form fields, query, cookie, bearer header and JSON body. Envelope wraps a value in the
 * Status/Value shape the CityworksService calls are answered with. LocalServer serves one request
 * per connection on a background loop until it is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph;
using TORLATIX.ValvaRia.DataExchange.Lucity;
using TORLATIX.ValvaRia.DataExchange.Lucity.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Lucity.Model;
using TORLATIX.ValvaRia.DataExchange.Lucity.Services;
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
        /// <summary>
        /// Search answers with ids only, ByIds gives the records and TemplateNames gives the
        /// descriptions, so TemplateName "TV inspection" can only appear if the client joins
        /// WOTemplateId T1 across two answers.
        /// </summary>
        [Fact]
        public async Task CityworksImportSearchSignsInAndNamesTheWorkOrdersTemplates()
        {
            using (var server = new LocalServer(request =>
            {
                // A string switch compares ordinally and is case-sensitive, so the mixed
                // "WorkOrder" and "Workorder" casings in these cases pin the exact paths the
                // client must send.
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
                // This overload takes the HttpClient; the export test below uses the constructor
                // that takes only the credentials.
                var service = new CityworksService(credentials, new HttpClient());

                var found = await service.SearchWorkOrdersForImportAsync(new CityworksWorkOrderSearchOptions { EntityType = "SEWER", TemplateIds = new[] { "T1" } });

                var item = Assert.Single(found);
                Assert.Equal("101", item.WorkOrder.WorkOrderId);
                Assert.Equal("TV inspection", item.TemplateName);
                Assert.Equal("Clean main", item.Description);
                // Form holds the parsed body when the request is form-urlencoded and falls back to
                // the query otherwise, so these checks pass whichever way the client sends token
                // and data.
                var search = server.Requests.Single(r => r.Path == "/Services/AMS/WorkOrder/Search");
                Assert.Equal("tok1", search.Form["token"]);
                // The data field is itself a JSON string, so it is parsed a second time to read
                // EntityType and the first WOTemplateId.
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
                    // HTTP status is 200 and the failure is only in the envelope (Status 1 with
                    // ErrorMessages), so the exception proves the client reads the body's Status
                    // and not just the HTTP code.
                    case "/Services/AMS/Workorder/update": return Answer(200, "{\"Status\":1,\"ErrorMessages\":[{\"DisplayText\":\"Work order is closed\"}]}");
                    default: return Answer(404, "{}");
                }
            }))
            {
                var service = new CityworksService(new CityworksCredentialConfig { ServerUrl = server.Url, Login = "user", Password = "secret" });

                var created = service.CreateWorkOrder(new CreateWorkOrder { WOTemplateId = "T1", EntityType = "SEWER" });
                // Update goes to "Workorder/update" with a lower-case u; any other casing would
                // get the 404 default instead of the error envelope.
                var error = Assert.Throws<CityworksServiceException>(() => service.UpdateWorkOrder(new UpdateWorkOrder { WOTemplateId = "T1" }));

                Assert.Equal("555", created.WorkOrderId);
                var create = server.Requests.Single(r => r.Path == "/Services/AMS/Workorder/Create");
                Assert.Equal("POST", create.Method);
                Assert.Equal("tok2", create.Form["token"]);
                Assert.Equal("SEWER", (string)JObject.Parse(create.Form["data"])["EntityType"]);
                // Both the exception message and its single Details entry come from the
                // DisplayText of the one error message.
                Assert.Equal("Work order is closed", error.Message);
                Assert.Equal("Work order is closed", error.Details.Single().DisplayText);
            }
        }

        /// <summary>
        /// The class read answers 401 unless the Cookie header carries the value authenticate set,
        /// so a successful read proves the client kept the Set-Cookie from sign-in and sent it
        /// back.
        /// </summary>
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

                // The filter string and the limit 10 are checked below as the filter and limit
                // query parameters of the read.
                var mains = await service.ClassesGet<cgSewerMainsClass>("[ID] = \"S1\"", 10, 0);

                var main = Assert.Single(mains);
                Assert.Equal("9", main.Oid);
                Assert.Equal("Main St", main.StreetField);
                var read = server.Requests.Single(r => r.Path == "/api/v1/Classes/cgSewerMainsClass");
                Assert.Equal("[ID] = \"S1\"", read.Query["filter"]);
                Assert.Equal("10", read.Query["limit"]);
                // The sign-in body is JSON, and its Username field carries the configured login.
                var signIn = JObject.Parse(server.Requests.Single(r => r.Path == "/api/v1/authenticate").Body);
                Assert.Equal("user", (string)signIn["Username"]);
            }
        }

        [Fact]
        public async Task CartegraphBatchUpdateKeepsTheRecordOidAndLeavesOutTheChildRecordsOid()
        {
            // Only a PUT to the inspections class succeeds and every other request gets 404;
            // Single() below also proves the PUT was the only request made, with no sign-in before
            // it.
            using (var server = new LocalServer(request => request.Path == "/api/v1/Classes/cgSewerMains_cgInspectionsClass" && request.Method == "PUT"
                ? Answer(200, "{\"cgSewerMains_cgInspectionsClass\":[{\"Oid\":\"7\",\"IDField\":\"I1\",\"NotesField\":\"ok\"}]}")
                : Answer(404, "{}")))
            {
                var service = new CartegraphService(new CartegraphCredentialConfig { ServerUrl = server.Url, Login = "user", Password = "secret" });
                var inspection = new cgSewerMains_cgInspectionsClass { Oid = "7", IDField = "I1" };
                // The child attachment has an Oid of its own, which the body sent must drop while
                // the parent keeps Oid 7.
                inspection.cgSewerMains_cgInspections_cgAttachmentsClass.Add(new cgSewerMains_cgInspections_cgAttachmentsClass { Oid = "88", AttachmentField = "http://127.0.0.1/section" });

                var updated = await service.ClassesPut(new List<cgSewerMains_cgInspectionsClass> { inspection });

                Assert.Equal("ok", Assert.Single(updated).NotesField);
                var sent = (JObject)JObject.Parse(server.Requests.Single().Body)["cgSewerMains_cgInspectionsClass"][0];
                Assert.Equal("7", (string)sent["Oid"]);
                var attachment = (JObject)sent["cgSewerMains_cgInspections_cgAttachmentsClass"][0];
                // On a JObject a JSON null still comes back as a non-null JValue, so Assert.Null
                // holds only if the Oid property is left out of the child entirely.
                Assert.Null(attachment["Oid"]);
                Assert.Equal("http://127.0.0.1/section", (string)attachment["AttachmentField"]);
            }
        }

        /// <summary>
        /// Traced flow: sign in, read pipe S1 (Oid 100), POST the inspection under ParentOid 100
        /// with its notes marked by the SECINSP key, match the answer (Oid 500, ID INS-1) back by
        /// that marker, write INS-1 to INS_Foreign_REF, PUT the notes unmarked, then update task T9
        /// (Oid 77).
        /// </summary>
        [Fact]
        public void CartegraphExportCreatesTheInspectionUnderItsPipeAndWritesItsIdBackAndDatesItsTask()
        {
            // The root path is static, so it is shared by every test in the process; the Lucity
            // test sets the same folder.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            using (var server = new LocalServer(request =>
            {
                // Keying on method and path tells the POST that creates the inspection apart from
                // the PUT that later updates it on the same path.
                switch (request.Method + " " + request.Path)
                {
                    case "POST /api/v1/authenticate": return Answer(200, "{\"LogOnStatus\":0}", "Set-Cookie", "CGSESSION=s1; path=/");
                    case "GET /api/v1/Classes/cgSewerMainsClass": return Answer(200, "{\"cgSewerMainsClass\":[{\"Oid\":\"100\",\"IDField\":\"S1\"}]}");
                    // the server gives the new inspection its ID and Oid and keeps the notes as sent
                    case "POST /api/v1/Classes/cgSewerMains_cgInspectionsClass":
                        // The echo keeps the marked NotesField the client sent, which is what lets
                        // the client pair this answer with its inspection.
                        var sent = (JObject)JObject.Parse(request.Body)["cgSewerMains_cgInspectionsClass"][0];
                        sent["Oid"] = "500";
                        sent["IDField"] = "INS-1";
                        return Answer(200, new JObject { ["cgSewerMains_cgInspectionsClass"] = new JArray(sent) }.ToString());
                    // Echoing the body makes the updated record equal to exactly what the client
                    // sent, so the assertions below read the client's own data.
                    case "PUT /api/v1/Classes/cgSewerMains_cgInspectionsClass": return Answer(200, request.Body);
                    case "GET /api/v1/Classes/cgTasksClass": return Answer(200, "{\"cgTasksClass\":[{\"Oid\":\"77\",\"IDField\":\"T9\"}]}");
                    // The task is updated through its Oid in the path, so this route is reached
                    // only if the client first read T9 and took Oid 77 from that answer.
                    case "PUT /api/v1/Classes/cgTasksClass/77": return Answer(200, "{\"cgTasksClass\":[{\"Oid\":\"77\",\"IDField\":\"T9\"}]}");
                    default: return Answer(404, "{\"Message\":\"unknown\"}");
                }
            }))
            {
                // A fresh INS_PK makes the notes marker unique, and the assertion on the created
                // notes rebuilds it from this key.
                var inspection = new SECINSP { INS_PK = Guid.NewGuid() };
                var model = new CartegraphStandardModel();
                model.cgSections.Add(new cgSewerMainsClass { IDField = "S1" });
                // The key "S1" matches the IDField of the section added above; that match is how
                // the inspection is placed under pipe S1.
                model.InspectionsByAssetId["S1"] = new List<SewerMainInspectionExportItem>
                {
                    new SewerMainInspectionExportItem { SecInsp = inspection, CgInspection = new cgSewerMains_cgInspectionsClass { NotesField = "roots at 12 m", TaskIDField = "T9", InspectionDateField = new DateTime(2024, 5, 1) } },
                };
                var context = new DataExchangeContext("CARTEGRAPH");
                context.SetConfig(new CartegraphExportConfig { CartegraphService = new CartegraphService(new CartegraphCredentialConfig { ServerUrl = server.Url, Login = "user", Password = "secret" }) });
                context.SetStandardModel(model);

                new TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.ExportHandlers.CartegraphExportHandler(null).HandleRequest(context);

                Assert.Empty(context.GetErrorList());
                Assert.Equal("INS-1", inspection.INS_Foreign_REF);
                var created = (JObject)JObject.Parse(server.Requests.Single(r => r.Method == "POST" && r.Path.EndsWith("cgSewerMains_cgInspectionsClass")).Body)["cgSewerMains_cgInspectionsClass"][0];
                Assert.Equal("100", (string)created["ParentOid"]);
                // Marker format traced: "VALVARIA_INS_PK:" followed by the Guid and a bar comes
                // before the notes, so the notes "roots at 12 m" are sent as that prefix plus the
                // text.
                Assert.Equal("VALVARIA_INS_PK:" + inspection.INS_PK + "|roots at 12 m", (string)created["NotesField"]);
                // the marker that matched the answer to its inspection is taken out again
                var updated = (JObject)JObject.Parse(server.Requests.Single(r => r.Method == "PUT" && r.Path.EndsWith("cgSewerMains_cgInspectionsClass")).Body)["cgSewerMains_cgInspectionsClass"][0];
                Assert.Equal("500", (string)updated["Oid"]);
                Assert.Equal("roots at 12 m", (string)updated["NotesField"]);
                var task = (JObject)JObject.Parse(server.Requests.Single(r => r.Path == "/api/v1/Classes/cgTasksClass/77").Body)["cgTasksClass"][0];
                // PriorityField Medium is set by the handler, and StartDateField is the
                // inspection's InspectionDateField carried over to its task T9.
                Assert.Equal("Medium", (string)task["PriorityField"]);
                Assert.Equal(new DateTime(2024, 5, 1), (DateTime)task["StartDateField"]);
            }
        }

        /// <summary>
        /// Traced flow: the token request gives the bearer value; the inspection POST returns
        /// AutoNumber 31 and PipeRecordNumber 7, which build the observation path; the observation
        /// gets AutoNumber 500; the module list maps PACPObservations to ModuleID 12, so documents
        /// go under Documents/12/500.
        /// </summary>
        [Fact]
        public void LucityExportSendsTheInspectionThenItsObservationAndItsPictureAndNewLink()
        {
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            // The Guid in the name keeps parallel runs from sharing one file, and the file is
            // deleted after the using block.
            string picture = Path.Combine(Path.GetTempPath(), "lucity-" + Guid.NewGuid().ToString("N") + ".jpg");
            File.WriteAllBytes(picture, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            using (var server = new LocalServer(request =>
            {
                switch (request.Method + " " + request.Path)
                {
                    case "POST /LucityIdentityServer/connect/token": return Answer(200, "{\"access_token\":\"lucity-token\",\"token_type\":\"Bearer\",\"expires_in\":3600}");
                    case "POST /LUCITYRESTAPI/Sewer/PACPInspectionList/": return Answer(200, "{\"AutoNumber\":31,\"PipeRecordNumber\":7}");
                    case "POST /LUCITYRESTAPI/Sewer/PipeInventory/7/PACPInspectionList/31/PACPObservationsList/": return Answer(200, "{\"AutoNumber\":500}");
                    case "GET /LUCITYRESTAPI/Shared/Modules/": return Answer(200, "[{\"ModuleID\":4,\"ObjectName\":\"PipeInventory\"},{\"ModuleID\":12,\"ObjectName\":\"PACPObservations\"}]");
                    // The observation already has this URL, so of the two link documents only the
                    // other one may be posted.
                    case "GET /LUCITYRESTAPI/Shared/Documents/12/500/": return Answer(200, "[{\"Url\":\"https://web.example/existing\"}]");
                    case "POST /LUCITYRESTAPI/Shared/Documents/12/500/media/": return Answer(200, "{\"AutoNumber\":1}");
                    case "POST /LUCITYRESTAPI/Shared/Documents/12/500/": return Answer(200, "{\"AutoNumber\":2}");
                    default: return Answer(404, "{}");
                }
            }, https: true))
            {
                // The callback accepts every certificate, which is what lets the clients connect
                // to the server's self-signed one; each call of the factory makes a new handler,
                // so the two clients do not share one.
                Func<HttpClientHandler> trusting = () => new HttpClientHandler { AllowAutoRedirect = false, ServerCertificateCustomValidationCallback = (m, c, ch, e) => true };
                var service = new LucityService(new LucityCredentialConfig { BaseUrl = server.Url, ClientId = "client", ClientSecret = "secret" }, new LucityHttpClient(trusting()), trusting());
                var observation = new LucityPACPObservations { PACPCodeCode = "CL", Documents = new List<LucityDocument>
                {
                    new LucityDocument { FileName = picture, Description = "Picture" },
                    new LucityDocument { Url = "https://web.example/new", Description = "SEC-1" },
                    new LucityDocument { Url = "https://web.example/existing", Description = "SEC-1" },
                } };
                var inspection = new LucityPACPInspection { AlternatePipeID = "SEC-1", Observations = new List<LucityPACPObservations> { observation } };
                var context = new DataExchangeContext("LUCITY");
                context.SetConfig(new LucityExportConfig { LucityService = service });
                context.SetStandardModel(new LucityStandardModel { WorkOrders = new List<LucityWorkOrder> { new LucityWorkOrder { WorkOrderNumber = "WO-1", PacpInspections = new List<LucityPACPInspection> { inspection } } } });

                new LucityExportHandler(null).HandleRequest(context);

                Assert.Empty(context.GetErrorList());
                var sentInspection = server.Requests.Single(r => r.Path == "/LUCITYRESTAPI/Sewer/PACPInspectionList/");
                // The header is the token_type and access_token from the token answer, joined by a
                // space.
                Assert.Equal("Bearer lucity-token", sentInspection.Authorization);
                Assert.Equal("SEC-1", (string)JObject.Parse(sentInspection.Body)["AlternatePipeID"]);
                Assert.Equal("CL", (string)JObject.Parse(server.Requests.Single(r => r.Path.EndsWith("/PACPObservationsList/")).Body)["PACPCodeCode"]);
                var upload = server.Requests.Single(r => r.Path.EndsWith("/media/"));
                // The document description travels in the upload's query string, while the body
                // carries the file and its name.
                Assert.Equal("Picture", upload.Query["DOCDESCRIPTION"]);
                Assert.Contains(Path.GetFileName(picture), upload.Body);
                // the link the observation has already is not added again
                var link = JObject.Parse(server.Requests.Single(r => r.Method == "POST" && r.Path == "/LUCITYRESTAPI/Shared/Documents/12/500/").Body);
                Assert.Equal("https://web.example/new", (string)link["Url"]);
            }
            File.Delete(picture);
        }

        /// <summary>
        /// Example: Envelope("[\"101\"]") answers 200 with {"Status":0,"Value":["101"]}.
        /// </summary>
        private static (int, string, string[]) Envelope(string value) => Answer(200, "{\"Status\":0,\"Value\":" + value + "}");

        /// <summary>
        /// The headers array is read as name/value pairs, so an even count is expected.
        /// </summary>
        private static (int, string, string[]) Answer(int status, string body, params string[] headers) => (status, body, headers);

        /// <summary>A request as the server saw it.</summary>
        private sealed class Received
        {
            public string Method;
            public string Path;
            public System.Collections.Specialized.NameValueCollection Query;
            public System.Collections.Specialized.NameValueCollection Form;
            public string Body;
            /// <summary>
            /// The raw Cookie header value, null when the request had none.
            /// </summary>
            public string Cookie;
            public string Authorization;
        }

        /// <summary>
        /// An HTTP server on a free port of 127.0.0.1 (HTTPS with the test certificate when asked)
        /// that records each request and answers with what the handler gives (status, body and
        /// header name/value pairs); every answer closes its connection.
        /// </summary>
        private sealed class LocalServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, which is read back from LocalEndpoint once
            /// the listener has started.
            /// </summary>
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly Func<Received, (int, string, string[])> _handler;
            private readonly X509Certificate2 _certificate;
            /// <summary>
            /// Filled on the serving thread under a lock and read by the tests after their calls
            /// have returned.
            /// </summary>
            public readonly List<Received> Requests = new List<Received>();
            public readonly string Url;

            public LocalServer(Func<Received, (int, string, string[])> handler, bool https = false)
            {
                _handler = handler;
                // a self-signed certificate for CN=127.0.0.1, made for these tests only
                _certificate = https ? new X509Certificate2(Convert.FromBase64String(TestCertificatePfx), "x") : null;
                // The listener has to start before LocalEndpoint reports the port it was given.
                _listener.Start();
                Url = (https ? "https" : "http") + "://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port;
                // The accept loop runs in the background and is never awaited; it stops when
                // Dispose stops the listener.
                Task.Run(Serve);
            }

            /// <summary>
            /// Connections are served one after another, so requests are recorded in the order they
            /// arrive; once the listener is stopped the pending accept throws and the loop returns.
            /// </summary>
            private async Task Serve()
            {
                while (true)
                {
                    TcpClient client;
                    try { client = await _listener.AcceptTcpClientAsync(); }
                    catch (Exception) { return; }
                    // An IOException from a client that drops its connection is ignored; any other
                    // exception closes the client and then ends the loop.
                    try { Answer(client); }
                    catch (IOException) { }
                    finally { client.Close(); }
                }
            }

            private void Answer(TcpClient client)
            {
                Stream stream = client.GetStream();
                if (_certificate != null)
                {
                    // HTTPS wraps the network stream, so every read and write after this point
                    // goes through TLS.
                    var ssl = new SslStream(stream);
                    ssl.AuthenticateAsServer(_certificate);
                    stream = ssl;
                }
                var head = new List<string>();
                // Header lines are read up to the blank line, and ReadLine also returns an empty
                // string at end of stream, so a connection that sends nothing leaves head empty.
                for (var line = ReadLine(stream); !string.IsNullOrEmpty(line); line = ReadLine(stream))
                    head.Add(line);
                if (head.Count == 0)
                    return;
                var headers = head.Skip(1).Select(h => h.Split(new[] { ':' }, 2)).ToDictionary(h => h[0].Trim().ToLowerInvariant(), h => h.Length > 1 ? h[1].Trim() : "");
                // Only a Content-Length body is read; a request without that header is taken to
                // have an empty body.
                var length = headers.TryGetValue("content-length", out var value) ? int.Parse(value) : 0;
                var bytes = new byte[length];
                // Read can return fewer bytes than asked, so it is repeated until the whole
                // declared length is in.
                for (var read = 0; read < length;)
                    read += stream.Read(bytes, read, length - read);
                // Example: "POST /a/b?x=1 HTTP/1.1" gives method "POST" and target "/a/b?x=1".
                var parts = head[0].Split(' ');
                // The target is only a path and query, so a base is put in front to let Uri split
                // it into AbsolutePath and Query.
                var target = new Uri("http://127.0.0.1" + parts[1]);
                var received = new Received
                {
                    Method = parts[0],
                    Path = target.AbsolutePath,
                    Query = HttpUtility.ParseQueryString(target.Query),
                    Body = Encoding.UTF8.GetString(bytes),
                    Cookie = headers.TryGetValue("cookie", out var cookie) ? cookie : null,
                    Authorization = headers.TryGetValue("authorization", out var authorization) ? authorization : null,
                };
                received.Form = headers.TryGetValue("content-type", out var type) && type.StartsWith("application/x-www-form-urlencoded")
                    ? HttpUtility.ParseQueryString(received.Body)
                    : received.Query;
                lock (Requests) Requests.Add(received);

                var (status, answer, extra) = _handler(received);
                var body = Encoding.UTF8.GetBytes(answer);
                // The reason phrase is the enum name, for example 404 gives "NotFound";
                // Connection: close fits the one-request-per-connection loop.
                var response = new StringBuilder("HTTP/1.1 " + status + " " + (HttpStatusCode)status + "\r\nContent-Type: application/json\r\nConnection: close\r\nContent-Length: " + body.Length + "\r\n");
                // Headers are taken two at a time; for example {"Set-Cookie","a=1"} adds one line,
                // and a last element without a value is dropped.
                for (var i = 0; extra != null && i + 1 < extra.Length; i += 2)
                    response.Append(extra[i] + ": " + extra[i + 1] + "\r\n");
                // The empty line closes the response head, and the body follows it.
                var start = Encoding.ASCII.GetBytes(response.Append("\r\n").ToString());
                stream.Write(start, 0, start.Length);
                stream.Write(body, 0, body.Length);
                stream.Flush();
            }

            /// <summary>
            /// Reading byte by byte never takes bytes past the line end, so the body stays unread
            /// for the Content-Length loop; each byte becomes one char, and '\r' is dropped.
            /// </summary>
            private static string ReadLine(Stream stream)
            {
                var line = new StringBuilder();
                for (var b = stream.ReadByte(); b >= 0 && b != '\n'; b = stream.ReadByte())
                    if (b != '\r')
                        line.Append((char)b);
                return line.ToString();
            }

            public void Dispose()
            {
                _listener.Stop();
            }
        }

        /// <summary>
        /// Base64 of the PFX that LocalServer loads when HTTPS is asked.
        /// </summary>
        private const string TestCertificatePfx = "MIIJSQIBAzCCCQ8GCSqGSIb3DQEHAaCCCQAEggj8MIII+DCCA68GCSqGSIb3DQEHBqCCA6AwggOcAgEAMIIDlQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIVI9IwPdb43sCAggAgIIDaHKGb273qffji7XwgybdV63nOEQrqD3v83gyinWffRp9rP1rQEPpe9XW/3YdjRWuEJh2CQMyl4VpiMDsASmsqhkEEQJTzJXGJUCAcSeepoNdP9Ud3jvAV4xr9VWcAsagcW+YyPf9ZlQgdA0+a6Q8ASWRsmTf+j5wwqcEvUxCOm+W3vE5DBi7QNPClJnur/k4s8mXN0jXj1pqeSQVEczRsEEiIj9GFEdoDBFjg3D7YbpHbkeq5BV1a9DAiT3ADCjsxGBSPbWXZrpZReD7fv1qSuohfV0gl5ujxbVA0VN2jVHKOGg7Fq7MCw2sHfNpUHBdFlxRGp8HRcOIgnZ2t2S2Z+I6J9zRUd/yGTcivBfOh3Ds0g/EjtlrORaIdXjrpnewXBNb5cQkj07VuRZQSxtpIM24nb8jdQK1RjKxLxZD/hTj2GxrorrooWTtvU19uX4MsAkBTUqdcCPv4UlHQzCfAa4yYCYHwIu0+51DzyUnQE7kzyuUrf6BhRaNf7fJnQnnFaRh1Vju1YmNZ2CFEwkNg3L7CSFPKPaKamDNleZvpGfdGrVQyV26nnQMy07HUS8UdWYXMmS2Y7FkNRLVHuwGQ3Qb5MbcGXIaxwVIb0bT8EwgTPnSYrojEfEPsxaAuS487c9d+qgQWHuLp5HHfYu0VsC7KTkmUxmYLoCPLGDzw3eZEAZQ4vfpGUIIYACFemX0tapw8SegF/GK6ut6Th7pTjyOgIEuVk22h3vMwJL7wWn70aluD+oCn8MEX9Z8043VtgTfqInNtjRzIfVU8hEphb76n+SDfROp+OEaAqrUmBMGVnbfP97uRDxOnNmCVjQGzSJQPZlREJ5CfQLttyM5+jNuKfIQUcEhKTo+UoIEeubTqLGob8xdnrcB+WtBDJ4ubr9duv7R57NNDvHLqNeiDtizpx5MbvhMiZ+r+bLDz4n33xUgzyu3Kq44a9hGIrKq+1Cb3mfj8V8JPdLi3QFNgjHCGR4AoVbB1OuMqI1ue8gFIhVYqXlVJRPSB4DCMuGIKoUAt0kx//xinYdo0siVhhKX4qOZZQ3UYDVH0Mzi2iI59Njv3nLlVXFrWNL+Equl4MCn80ynm8hdpDf+nNqeILRZZsxYJxoSU/nZ4sEiN0aA7YsU/L/N7UZQuquxAtTKOK6zrYe/CAtTMIIFQQYJKoZIhvcNAQcBoIIFMgSCBS4wggUqMIIFJgYLKoZIhvcNAQwKAQKgggTuMIIE6jAcBgoqhkiG9w0BDAEDMA4ECMlOPSO952vhAgIIAASCBMhe4HPhaCSioe2h+b/qd68SOB3G3NpyQLOPbt8OtBjVGYJUOyY9hVElu7ho3iECVNeGqO5SXvmZpFaLRTs/OKLxkth6LFGI4cD7+3UC66/bfR6L+EVcJb+4rYha+76JVqzvTvQoFpnl/kf8W5+f4MSnUGxC51r5wAOw/Ut4rh1JhfAgZ1dgKaPtf5Uwz3wv3v7o6L2uWysGHahBQ5X8h12m7NXo7N/kizXoz+Jlt/CAoKEO5ICb9JQfvTnAwkkiZHo8Mw/35lzzx7gEnlau94unaBwFzBtr9Zbp0hRnTyL3+kc8qpAQUTLmjqWoF+zFNceoGVoSzcvn58DSAEjHFI7RHgHjhoNfcc1Yt7x7Gu0b4HL1JY5Y69nlOqHTeKzzPVoHg8nfyLDhW0uDYklnxRYK6XZgcKRz9+lHh5g6I/X4e312riD2ypA5xBnDi4GB96jBtLsxBSyzx+vHeYj6UdkwXkbM6t8/qe0+oPUCqHzBQ9tvYYAXGN618EVr682mKvzP3yv/aNF8g2IrNdKJi3Y//NcTypexGKkxXwLpXxKJJRendrVpdtEd7lz6LjX36k6jaDDIwEucyrUDqwwcqTuY4Yv0+NyONYIG/JD2tqhShQJM2mZAYyuGgLsSXC3WJbzbcd4PnG5Tm5G6Q9OyPETzeKDYXMsaXFdXoxoYCupK6nZBbgqlomHuOTXoiiqMyPArMhcGE/ip4aiIcNNk2wXsDyvoE2dvo9+D6JAmIy31Skrh7BPs/hQnA6Br7ue3uJldAaMzhjAjSBkYXe7RFR7NAwSrem4X9pYp4haffjaN/PT3UG9V6uuMyf3cXaXDxXF8ic+MHQQm4nyP2mS7nqYVilUoKA8sAKAfO7KUHyRnHL8PhEChX02sFB1NvSKMQquBacCu2KKTaE4wBmJNwR2Nd11HXOFKQkqTdnFCkrKEbkqQN2GoIp91WaZxcH/LdGiK4mdukJbVQvD/+k4VNkefFFpRUChxaTpH4gtgBHckVah1fKW2SrIq1Efr+EHwVKnsrZXtPakfBiwKyEVFk6SHqM7/5qmtvgf0JDCkPAUwhruHGGeoHAfEQjQ34Av4UjSrf7XpzIch4rS4rvTLX7hVDDmKC4BCpxKqiLf3zWNU5kP44+ZTnsVRr7Ccl889P02lfyEsAKUBTJ3ABPg7xgu4hswywG1zAqtlCvDOdKuFk0Lz9fy/16krt2v0YYE3aLnE0daV2wwNxZ4wB9xHMW5OpVM6KIPKZPUw9UmlOM63CgYpXOqE8XHeSuEFy/CdRPLVgxLxPk32UR+3m3Itly1ytFEOqxM23RlBer3TcWoeUaDIRRCUFgtJLsLLiDPvv6V89IIrlCmm+83C2dHWmGwYXapcEAKe1YEtRKc0G7Jq0fKKz0BwlhRNYsbGzhrL9CrMfP2LoGL/sjEqi7zaAKj6sj8vwISDDwwG6edHcKH0Z35zX3q8dWCMsOfa/xr6x9VfnaqKSxo2I4+jU9kpG26GmVIg1HM7DoCcBh7v2cI531OetbcEF+T/Xi/oPRwvpgDmfQ02nuxw8AY8RSfeqszlTK8uzF38Mk6zPj6U06b/clxsbtdo2PfDoFqpryT6INjiW2FrRpx+XTFiGbOuxcGU38C6AaVNSMkxJTAjBgkqhkiG9w0BCRUxFgQUJtMScNgb0gbrU44/VNbjkvXDEPQwMTAhMAkGBSsOAwIaBQAEFP+ejU23V4vaGnayguGdmOYrJ9UQBAjawE2Uaf+jtQICCAA=";
    }
}
