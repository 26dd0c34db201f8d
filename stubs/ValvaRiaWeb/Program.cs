// Stand-in for the ValvaRia web platform that the web integration (018) talks to (a sign-in and web
// service is not rebuilt). It listens on this machine only and serves what the integration's sign-in
// and project list call: the status probe, the password sign-in (/Token) issuing a JWT, the browser
// sign-in page that hands the token back to the program's local listener, the signed-in user's
// details, the company licence, notifications, the project search, the enterprise status and master projects (with
// their work orders), the user's storage of settings backups (its listing, the signed upload and download addresses,
// the backups list), the project upload (its start, the project's stored files, their signed upload addresses, its end and
// import status; the company's validation policy and the user's upload settings), the work order's status and upload type
// the enterprise sets after it (written back to masterprojects.json), and the sign-out.
// Users, web projects and master projects come from users.json, projects.json and masterprojects.json in the data
// folder (a master project's CompanyId names its company); a company's
// licence is the one users.json gives it (none by default), nothing here grants one.
// A user's stored files are kept under storage/<user name>/ of the data folder.
// Start: mono ValvaRiaWeb.exe [port] [data folder]   (default 5702 and the current folder; a sample
// data folder is stubs/ValvaRiaWeb/sample;
// WebIntegrationConfig.conf's ValvaRiaWebPath points at http://127.0.0.1:<port>/)
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Claims;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValvaRiaWeb
{
    internal class WebUser
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string UserId { get; set; }
        public Guid CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string Roles { get; set; }
        /// <summary>The company licence status as the web reports it (0 none, 1 disabled, 2 expired, 10 valid).</summary>
        public int LicenseStatus { get; set; }
        public bool HasAccessToEnterprise { get; set; }
    }

    internal static class Program
    {
        private static List<WebUser> _users = new List<WebUser>();
        private static List<JObject> _projects = new List<JObject>();
        private static List<JObject> _masterProjects = new List<JObject>();
        private static readonly ConcurrentDictionary<string, WebUser> _tokens = new ConcurrentDictionary<string, WebUser>();
        /// <summary>The signed addresses handed out (storage/&lt;id&gt;) and the stored file each one writes or reads.</summary>
        private static readonly ConcurrentDictionary<string, string> _signed = new ConcurrentDictionary<string, string>();
        /// <summary>The projects whose upload the program said is complete (their import then succeeds).</summary>
        private static readonly ConcurrentDictionary<Guid, bool> _uploaded = new ConcurrentDictionary<Guid, bool>();
        private static string _data;

        private static int Main(string[] args)
        {
            int port = args.Length > 0 && int.TryParse(args[0], out int p) ? p : 5702;
            string data = _data = args.Length > 1 ? args[1] : Environment.CurrentDirectory;
            string usersFile = Path.Combine(data, "users.json"), projectsFile = Path.Combine(data, "projects.json"), masterProjectsFile = Path.Combine(data, "masterprojects.json");
            if (File.Exists(usersFile)) _users = JsonConvert.DeserializeObject<List<WebUser>>(File.ReadAllText(usersFile));
            if (File.Exists(projectsFile)) _projects = JsonConvert.DeserializeObject<List<JObject>>(File.ReadAllText(projectsFile));
            if (File.Exists(masterProjectsFile)) _masterProjects = JsonConvert.DeserializeObject<List<JObject>>(File.ReadAllText(masterProjectsFile));

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"ValvaRia web stand-in on http://127.0.0.1:{port}/ ({_users.Count} users, {_projects.Count} projects)");
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    try { Reply(context, 500, "text/plain", e.Message); } catch (Exception) { }
                }
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            Console.WriteLine($"{DateTime.Now:HH:mm:ss} {request.HttpMethod} {request.Url.PathAndQuery}");

            if (path == "/api/status" || path == "/enterprise/api/status")
            {
                Json(context, 200, new { DateTime = DateTime.UtcNow, Platform = "Local" });
                return;
            }
            if (path == "/login" || path.StartsWith("/login/"))
            {
                Reply(context, 200, "text/html", LoginPage);
                return;
            }
            if (path == "/token" && request.HttpMethod == "POST")
            {
                var body = JObject.Parse(ReadBody(request));
                var user = _users.FirstOrDefault(u => string.Equals(u.UserName, (string)body["username"], StringComparison.OrdinalIgnoreCase)
                                                      && u.Password == (string)body["password"]);
                if (user == null)
                {
                    Json(context, 400, new { error = "invalid_grant", error_description = "The user name or password is incorrect." });
                    return;
                }
                string token = IssueToken(user);
                var details = Details(user);
                details["AccessToken"] = details["CommonLoginToken"] = token;
                Json(context, 200, details);
                return;
            }
            if (path.StartsWith("/storage/") && _signed.TryGetValue(path.Substring(9), out string stored))
            {
                if (request.HttpMethod == "PUT")
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(stored));
                    using (var file = File.Create(stored))
                        request.InputStream.CopyTo(file);
                    // (as a storage answers a PUT: no body; the program leaves the answer open, and a body would keep its connection)
                    Reply(context, 200, "text/plain", new byte[0]);
                    return;
                }
                Reply(context, 200, "application/octet-stream", File.ReadAllBytes(stored));
                return;
            }
            if (path == "/api/users/checktwostepauthentication")
            {
                Json(context, 200, false);
                return;
            }

            // everything below needs a signed-in user
            string auth = request.Headers["Authorization"] ?? string.Empty;
            string bearer = auth.StartsWith("Bearer ") ? auth.Substring(7) : null;
            if (bearer == null || !_tokens.TryGetValue(bearer, out WebUser current))
            {
                Json(context, 401, new { Message = "Authorization has been denied for this request." });
                return;
            }

            switch (path)
            {
                case "/api/users/current/details":
                    Json(context, 200, Details(current));
                    return;
                case "/api/licenses/current":
                    Json(context, 200, new
                    {
                        LicenseItemId = Guid.Empty,
                        LicenseType = 0,
                        SpaceUsedInBytes = _projects.Where(x => (Guid?)x["CompanyId"] == current.CompanyId).Sum(x => (long?)x["DiskUsage"] ?? 0),
                        SpaceTotalInBytes = 0L,
                        IsDisabled = current.LicenseStatus != 10,
                        CompanyId = current.CompanyId,
                        IsTrailInVxActive = false,
                    });
                    return;
                case "/api/notifications/get":
                    Json(context, 200, new object[0]);
                    return;
                case "/api/projects/search":
                    Json(context, 200, Search(current, JObject.Parse(ReadBody(request))));
                    return;
                case "/enterprise/api/masterprojects":
                    Json(context, 200, _masterProjects.Where(x => (Guid?)x["CompanyId"] == current.CompanyId));
                    return;
                case "/api/storage/user/presignedupload":
                    Json(context, 200, Sign(request, Stored(current, request.QueryString["path"])));
                    return;
                case "/api/backups":
                    Json(context, 200, StoredFiles(current, "VxBackup").Select(f => new { FileName = f.Name, Key = "VxBackup/" + f.Name, LastModified = f.LastWriteTime, Size = f.Length }));
                    return;
                case "/api/backup/presigned_url":
                    Json(context, 200, Sign(request, Stored(current, "VxBackup/" + (string)JObject.Parse(ReadBody(request))["FileName"])));
                    return;
                case "/api/companies/current/settings":
                    Json(context, 200, new { ValidationPolicy = 0 });
                    return;
                case "/api/usersettingmodel":
                    Json(context, 200, new { UploadExchangeFolder = false });
                    return;
                case "/api/uploadproject/init":
                    Guid init = (Guid)JObject.Parse(ReadBody(request))["ProjectId"];
                    var known = _projects.FirstOrDefault(x => (Guid?)x["ProjectId"] == init);
                    Json(context, 200, new { BucketName = current.CompanyName, ProjectId = init, WebProjectId = (Guid?)known?["WebProjectId"] ?? Guid.NewGuid() });
                    return;
                case "/api/uploadproject/uploaded":
                    _uploaded[(Guid)JObject.Parse(ReadBody(request))["ProjectId"]] = true;
                    Json(context, 200, true);
                    return;
                case "/api/uploadproject/statuses":
                    Json(context, 200, JObject.Parse(ReadBody(request))["ProjectsIds"].Select(id => new { ProjectId = (Guid)id, Status = _uploaded.ContainsKey((Guid)id) ? 2 : 0, CurrentProgress = 1, MaxProgress = 1 }));
                    return;
                case "/enterprise/api/project/update/upload":
                case "/enterprise/api/projects/status":
                    var change = JObject.Parse(ReadBody(request));
                    var order = _masterProjects.SelectMany(m => m["WorkOrderSimplyModels"]).FirstOrDefault(w => (Guid)w["Id"] == (Guid)change["projectId"]);
                    if (order != null)
                    {
                        order[path.EndsWith("status") ? "ProjectStatus" : "UploadType"] = change[path.EndsWith("status") ? "newProjectStatusId" : "uploadType"];
                        File.WriteAllText(Path.Combine(_data, "masterprojects.json"), JsonConvert.SerializeObject(_masterProjects));
                    }
                    Json(context, 200, new { ProjectId = (Guid)change["projectId"], ChangeProjectStatusResult = order == null ? 2 : 0, IsSuccessful = order != null });
                    return;
                case "/api/account/logout":
                    _tokens.TryRemove(bearer, out _);
                    Json(context, 200, true);
                    return;
            }
            if (path.StartsWith("/api/storage/user/files/"))
            {
                string prefix = request.Url.AbsolutePath.Substring("/api/storage/user/files/".Length).Trim('/');
                Json(context, 200, StoredFiles(current, prefix).Select(f => new { Key = prefix + "/" + f.Name, Size = f.Length, ModifiedDate = f.LastWriteTime }));
                return;
            }
            // a project's stored files (storage/<company>/<project id>/<key>) and the signed addresses that write them
            var project = System.Text.RegularExpressions.Regex.Match(path, "^/api/(?:projects|storage/project)/([0-9a-f-]{36})/(vxfilesstream|presignedbatchupload|presignedupload)$");
            if (project.Success)
            {
                string folder = Path.Combine(_data, "storage", current.CompanyName, project.Groups[1].Value);
                if (project.Groups[2].Value == "vxfilesstream")
                    Json(context, 200, (Directory.Exists(folder) ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories) : new string[0]).Select(f => new FileInfo(f)).Select(f => new
                    { ItemType = "File", f.Name, RelativePath = f.FullName.Substring(folder.Length + 1).Replace('\\', '/'), Size = f.Length, ModificationDate = f.LastWriteTime }));
                else if (project.Groups[2].Value == "presignedupload")
                    Json(context, 200, Sign(request, Path.Combine(folder, request.QueryString["path"])));
                else
                    Json(context, 200, JObject.Parse(ReadBody(request))["paths"].ToDictionary(k => (string)k, k => Sign(request, Path.Combine(folder, (string)k))));
                return;
            }
            Json(context, 404, new { Message = "No such resource." });
        }

        /// <summary>The file of a user's storage key.</summary>
        private static string Stored(WebUser user, string key) => Path.Combine(_data, "storage", user.UserName, key);

        private static IEnumerable<FileInfo> StoredFiles(WebUser user, string prefix)
        {
            var folder = new DirectoryInfo(Stored(user, prefix));
            return folder.Exists ? folder.GetFiles() : new FileInfo[0];
        }

        /// <summary>A signed address on this server that writes (PUT) or reads (GET) the stored file.</summary>
        private static string Sign(HttpListenerRequest request, string file)
        {
            string id = Guid.NewGuid().ToString("N");
            _signed[id] = file;
            return $"http://{request.Url.Authority}/storage/{id}";
        }

        /// <summary>The company's projects; VXFilter 0 keeps those the program does not have (not in ProjectIds), 1 those it has.</summary>
        private static object Search(WebUser user, JObject search)
        {
            var localIds = new HashSet<Guid>((search["ProjectIds"] as JArray)?.Select(x => (Guid)x) ?? Enumerable.Empty<Guid>());
            string filter = (string)search["Filter"] ?? string.Empty;
            var vxFilter = search["VXFilter"];
            int page = Math.Max(1, (int?)search["Page"] ?? 1), pageSize = Math.Max(1, (int?)search["PageSize"] ?? 50);

            var found = _projects
                .Where(x => (Guid?)x["CompanyId"] == user.CompanyId)
                .Where(x => ((string)x["ProjectName"] ?? string.Empty).IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
                .Where(x => vxFilter == null || vxFilter.Type == JTokenType.Null
                            || localIds.Contains((Guid)x["ProjectId"]) == (vxFilter.ToString() == "1" || vxFilter.ToString() == "ProjectsExist"))
                .ToList();
            return new { Projects = found.Skip((page - 1) * pageSize).Take(pageSize), ProjectsTotalCount = found.Count };
        }

        private static JObject Details(WebUser user)
        {
            return JObject.FromObject(new
            {
                UserName = user.UserName,
                UserId = user.UserId,
                UserRoles = user.Roles ?? string.Empty,
                UserCompanyId = user.CompanyId,
                CompanyBucketName = user.CompanyName,
                UserLicenseStatus = user.LicenseStatus,
                HasAccessToEnterprise = user.HasAccessToEnterprise,
            });
        }

        private static string IssueToken(WebUser user)
        {
            var jwt = new JwtSecurityToken("ValvaRiaWeb", "ValvaRiaVX",
                new[] { new Claim("sub", user.UserId ?? user.UserName), new Claim("unique_name", user.UserName) },
                DateTime.UtcNow, DateTime.UtcNow.AddHours(8));
            string token = new JwtSecurityTokenHandler().WriteToken(jwt);
            _tokens[token] = user;
            return token;
        }

        private static string ReadBody(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                return reader.ReadToEnd();
        }

        private static void Json(HttpListenerContext context, int status, object value)
        {
            Reply(context, status, "application/json; charset=utf-8", JsonConvert.SerializeObject(value));
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, string text)
        {
            Reply(context, status, contentType, Encoding.UTF8.GetBytes(text));
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        // The browser sign-in: the program opens login/#/login?...&redirecturl=<its local listener>;
        // after a good sign-in the page returns to that address with the token and the user's id.
        private const string LoginPage = @"<!DOCTYPE html>
<html><head><meta charset=""UTF-8""><title>ValvaRia Web sign-in</title></head>
<body style=""font-family: Arial, sans-serif"">
<h3>ValvaRia Web</h3>
<form id=""f"">User <input id=""u""> Password <input id=""p"" type=""password""> <button>Sign in</button></form>
<p id=""m""></p>
<script>
var hash = window.location.hash, query = hash.indexOf('?') >= 0 ? hash.substring(hash.indexOf('?') + 1) : '';
var redirect = new URLSearchParams(query).get('redirecturl');
document.getElementById('f').onsubmit = function (e) {
  e.preventDefault();
  fetch('/Token', { method: 'POST', headers: { 'Content-Type': 'application/json' },
    body: JSON.stringify({ grant_type: 'password', username: document.getElementById('u').value, password: document.getElementById('p').value }) })
  .then(function (r) { return r.json().then(function (t) { return { ok: r.ok, t: t }; }); })
  .then(function (x) {
    if (!x.ok) { document.getElementById('m').textContent = x.t.error_description; return; }
    if (redirect) window.location = redirect + '?token=' + encodeURIComponent(x.t.CommonLoginToken) + '&applicationUserId=' + encodeURIComponent(x.t.UserId);
    else document.getElementById('m').textContent = 'Signed in.';
  });
};
</script></body></html>";
    }
}
