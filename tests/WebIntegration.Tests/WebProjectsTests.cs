/*
 * Starts the web platform executable under mono on a free loopback port, with a users file and a
 * projects file. Points the program's configuration and system database at temporary folders.
 * Drives a browser-style sign-in through the program's local listener, then opens the web projects
 * form. The constructor does this setup for each test and hooks the progress event; Dispose
 * unhooks it and kills the server. Fixed Guids let the test tell web-only, local-only and shared
 * projects apart from one owned by another company.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.ValvaRia.WebIntegration.UI;
using Xunit;

namespace WebIntegration.Tests
{
    /// <summary>
    /// VX's web projects manager against the web platform stand-in (stubs/ValvaRiaWeb) on this
    /// machine: the browser sign-in the main window starts, and the list of web projects beside the
    /// projects of this program's system database.
    /// </summary>
    public class WebProjectsTests : IDisposable
    {
        /// <summary>
        /// Company owns the signed-in user. OtherCompany owns only the project the form must leave
        /// out.
        /// </summary>
        static readonly Guid Company = Guid.NewGuid(), OtherCompany = Guid.NewGuid();
        /// <summary>
        /// LocalAndWeb is both in projects.json and in the local database, WebOnly is only on the
        /// web, LocalOnly is only local, and OfOtherCompany is on the web under OtherCompany.
        /// </summary>
        static readonly Guid LocalAndWeb = Guid.NewGuid(), WebOnly = Guid.NewGuid(), LocalOnly = Guid.NewGuid(), OfOtherCompany = Guid.NewGuid();
        /// <summary>
        /// The test output folder, where ValvaRiaWeb.exe and the Schemas folder are looked up.
        /// </summary>
        static string Bin => AppDomain.CurrentDomain.BaseDirectory;

        readonly Process _web;
        readonly string _webUrl;
        /// <summary>
        /// Collects progress texts from Notice, which adds to the list under a lock.
        /// </summary>
        readonly List<string> _notices = new List<string>();

        public WebProjectsTests()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxweb-" + Guid.NewGuid().ToString("N"));
            string data = Path.Combine(root, "web");
            Directory.CreateDirectory(data);
            // The one web user, anna, belongs to Company; the Token request later signs in with
            // these credentials.
            File.WriteAllText(Path.Combine(data, "users.json"), JsonConvert.SerializeObject(new[]
            {
                new { UserName = "anna", Password = "pw1", UserId = "u-1", CompanyId = Company, CompanyName = "acme", Roles = "COMPANY_ADMINISTRATOR" },
            }));
            File.WriteAllText(Path.Combine(data, "projects.json"), JsonConvert.SerializeObject(new[]
            {
                WebProject(LocalAndWeb, Company, "Main Street"),
                WebProject(WebOnly, Company, "Harbour"),
                WebProject(OfOtherCompany, OtherCompany, "Elsewhere"),
            }));

            // Port 0 lets the system pick a free loopback port. The listener is stopped again so
            // the web server can bind that port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            _webUrl = $"http://127.0.0.1:{port}/";
            // The server gets the port and the data folder as its two arguments.
            _web = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(Bin, "ValvaRiaWeb.exe")}\" {port} \"{data}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Waits up to 100 × 100 ms, or 10 s, for api/status to answer. If it never does, the
            // loop just ends and the later requests fail.
            for (int i = 0; i < 100 && !Answers(_webUrl + "api/status"); i++)
                Thread.Sleep(100);

            // the program's environment as VX sets it up: documents root with the web integration's
            // config, program configuration, system database with this machine's projects
            VXRootPathsProvider.ApplicationRootPath = Bin;
            VXRootPathsProvider.DocumentsRootPath = root;
            Directory.CreateDirectory(Path.Combine(root, "Common", "Config"));
            // The web integration config carries the server's URL and MaxRetries 2.
            File.WriteAllText(Path.Combine(root, "Common", "Config", "WebIntegrationConfig.conf"),
                $"<WebIntegrationConfig><ValvaRiaWebPath>{_webUrl}</ValvaRiaWebPath><MaxRetries>2</MaxRetries></WebIntegrationConfig>");
            TORLATIXCommon.Application.Configuration = new ProgramConfig(null, Path.Combine(root, "Program.config"));
            // The local system database lists LocalAndWeb and LocalOnly.
            TORLATIXCommon.Application.Environment = new TORLATIXCommon.Environment { SystemDatabase = SystemDatabaseWith(root, LocalAndWeb, LocalOnly) };
            // Every progress notice from here on is recorded in _notices. Dispose unhooks it
            // because the event is static.
            ProgressNotification.NewProgressEvent += Notice;
        }

        public void Dispose()
        {
            ProgressNotification.NewProgressEvent -= Notice;
            // Kill only while the server still runs.
            if (!_web.HasExited)
                _web.Kill();
        }

        [Fact]
        public void TheManagerSignsInThroughTheBrowserAndListsTheCompanysWebProjectsBesideTheLocalOnes()
        {
            // as the main window's CheckWebProjectsLogin: the browser sign-in with the program's local listener
            var handler = new WebLoginHandler();
            var signedIn = new ManualResetEventSlim();
            handler.LoggedIn += (s, e) => signedIn.Set();
            // Starts the sign-in; the program's local listener it opens is then found by
            // SignInListener.
            handler.ExecuteBrowserWebLogin(true);
            // Sign-in tries the forged token first, checking it is refused, then the real token.
            string listener = SignInListener();

            // a token the web does not know is refused, and the program says so and stays signed out
            Assert.Equal("<p>False</p>", Post(listener + "tokenMessage", listener + "#?token=forged&applicationUserId=u-1"));
            // The refused token must leave WebConnector unsigned.
            Assert.False(WebConnector.Instance.IsLogged);
            // A notice whose text contains "authorize" is expected; each entry is TextTranslated
            // followed by TextCoded.
            Assert.Contains(_notices, n => n.Contains("authorize"));

            // the sign-in page: the user's password at the web, then back to the program's listener with the token
            var token = JObject.Parse(Post(_webUrl + "Token", "{\"grant_type\":\"password\",\"username\":\"anna\",\"password\":\"pw1\"}", "application/json"));
            // The body is the listener address with a fragment "#?token=…&applicationUserId=…",
            // built from the CommonLoginToken and UserId fields of the Token answer.
            Assert.Equal("<p>True</p>", Post(listener + "tokenMessage", listener + $"#?token={token["CommonLoginToken"]}&applicationUserId={token["UserId"]}"));
            // The success page is requested before waiting for LoggedIn.
            new WebClient().DownloadString(listener + "success");
            // Waits at most 10 s for the LoggedIn event.
            Assert.True(signedIn.Wait(10000));
            Assert.True(WebConnector.Instance.IsLogged);
            // The signed-in company must be anna's CompanyId from users.json.
            Assert.Equal(Company, WebConnector.Instance.UserCompanyId);

            // the manager the main window then opens lists the web projects of the user's company beside this machine's
            using (var form = new WebProjectManageForm(LocalAndWeb))
            {
                form.Show();
                Application.DoEvents();
                // Sign-in is already done, so the form's UntilLoggedIn task must be complete right
                // after the form is shown.
                Assert.True(form.UntilLoggedIn().IsCompleted);
                var projects = form.Projects.ToDictionary(p => p.ProjectId);
                // The comparison ignores order; OfOtherCompany must not appear because it belongs
                // to another company.
                Assert.Equal(new[] { LocalAndWeb, WebOnly, LocalOnly }.OrderBy(x => x), projects.Keys.OrderBy(x => x));
                Assert.True(projects[LocalAndWeb].IsOnVX && projects[LocalAndWeb].IsOnWeb);
                Assert.True(projects[WebOnly].IsOnWeb && !projects[WebOnly].IsOnVX);
                Assert.True(projects[LocalOnly].IsOnVX && !projects[LocalOnly].IsOnWeb);
                // The name comes from projects.json, since WebOnly has no local row.
                Assert.Equal("Harbour", projects[WebOnly].ProjectName);
            }
        }

        void Notice(ProgressNotificationInfo info)
        {
            // The list is locked while a notice is added.
            lock (_notices)
                _notices.Add(info.TextTranslated + info.TextCoded);
        }

        /// <summary>
        /// One projects.json entry. WebProjectId is a new Guid each time, and the company name is a
        /// fixed placeholder.
        /// </summary>
        static object WebProject(Guid id, Guid company, string name) =>
            new { ProjectId = id, WebProjectId = Guid.NewGuid(), CompanyId = company, CompanyName = "c", ProjectName = name, DiskUsage = 1000 };

        /// <summary>A new SQLite system database (WCSYS, the schema the program ships) listing these projects.</summary>
        static SystemDatabase SystemDatabaseWith(string root, params Guid[] projects)
        {
            // Loads the type definitions and schema path from Bin, converts WCSYS.csdl with the
            // index file, and creates the SQLite file WCSYS.DB3 under root.
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
            UniSchema schema = UniSchemaConverter.ConvertEFCSDLDefinition(Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCSYS.csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(root, "WCSYS.DB3"), schema);
            var system = new SystemDatabase(new DataConnector(new DataConnector(new ConnectionInfo(DatabaseType.SQLite) { DataSource = root, DatabaseName = "WCSYS.DB3" }), "WCSYS"));
            foreach (Guid id in projects)
            {
                // Names each project "Local " plus the first six hex digits of its Guid, so a Guid
                // beginning 3f2a9c… becomes "Local 3f2a9c". The primary key is then set to the
                // given Guid so the form can match it with the web project.
                var dir = system.NewProjectDir("Local " + id.ToString("N").Substring(0, 6), "SQLite");
                dir.Data.PDIR_PK = id;
                system.Insert(dir);
            }
            // One commit after all the inserts.
            system.Commit();
            return system;
        }

        /// <summary>The program's sign-in listener: the first free port from 49215, as HttpListenerHelper binds it (the browser is handed it in the redirect address).</summary>
        static string SignInListener()
        {
            // Probes 40 ports, alternating from both ends: i = 0 tries 49215, i = 1 tries 65535, i
            // = 2 tries 49216, and so on, 20 from each end.
            for (int i = 0, low = 49215, high = 65535; i < 40; i++)
            {
                string url = $"http://localhost:{(i % 2 == 0 ? low++ : high--)}/";
                // Only the first port is retried on a failed connect, up to 20 × 100 ms.
                for (int attempt = 0; attempt < 20; attempt++)
                {
                    try
                    {
                        // A page mentioning tokenMessage marks the program's listener; any other
                        // server that answers sends the search on to the next port.
                        if (new WebClient().DownloadString(url).Contains("tokenMessage"))
                            return url;
                        break;
                    }
                    catch (WebException e) when (e.Status == WebExceptionStatus.ConnectFailure && i == 0)
                    {
                        Thread.Sleep(100); // the listener may still be starting
                    }
                    catch (WebException)
                    {
                        // Other web errors move on to the next port.
                        break;
                    }
                }
            }
            // None of the 40 ports led to the listener.
            throw new InvalidOperationException("The program's sign-in listener does not answer.");
        }

        /// <summary>
        /// Form encoding is the default; the Token request passes application/json.
        /// </summary>
        static string Post(string url, string body, string contentType = "application/x-www-form-urlencoded")
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = contentType;
                return client.UploadString(url, body);
            }
        }

        static bool Answers(string url)
        {
            try
            {
                new WebClient().DownloadString(url);
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }
    }
}
