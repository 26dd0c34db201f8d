using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Text.RegularExpressions;

namespace VX.Tests
{
    /// <summary>
    /// Web projects (DATAEXCHANGE_MANAGEWEBPROJECTS, which the viewer licence leaves on) against the web
    /// platform's stand-in (stubs/ValvaRiaWeb, VX_WEB) on the port the installed web settings name: a user of a company
    /// whose web projects are the open project P1 and one more; the click starts the browser sign-in, the driver is the
    /// browser (a forged token first, which VX refuses, then the user's token), and the manager VX opens lists them;
    /// then the enterprise steps and the settings backup to the web and its restore from there.
    /// </summary>
    public sealed class WebGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            string run = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"));
            string web = (string)XElement.Load(Path.Combine(run, "docs", "Common", "Config", "WebIntegrationConfig.conf")).Element("ValvaRiaWebPath");
            foreach (object step in OpenProject()) yield return step;
            Guid company = Guid.NewGuid(), p1 = (Guid)Project.ThisProject.PRJ_PK;
            string data = Path.Combine(run, "web");
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "users.json"), $"[{{\"UserName\":\"anna\",\"Password\":\"pw1\",\"UserId\":\"u-1\",\"CompanyId\":\"{company}\",\"CompanyName\":\"acme\"}}]");
            File.WriteAllText(Path.Combine(data, "projects.json"), "[" + string.Join(",", new[] { (p1, "P1"), (Guid.NewGuid(), "Harbour") }.Select(p =>
                $"{{\"ProjectId\":\"{p.Item1}\",\"WebProjectId\":\"{Guid.NewGuid()}\",\"CompanyId\":\"{company}\",\"CompanyName\":\"acme\",\"ProjectName\":\"{p.Item2}\",\"DiskUsage\":1000}}")) + "]");
            // the company's enterprise master project (its work orders: P1's, in progress, a draft, and P1copy's, submitted)
            Guid copy = ((dynamic)Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "Environment")).SystemDatabase.FindProjectDirByKey("P1copy").PrimaryKey;
            File.WriteAllText(Path.Combine(data, "masterprojects.json"), $"[{{\"Id\":\"{Guid.NewGuid()}\",\"CompanyId\":\"{company}\",\"Name\":\"North district\",\"Status\":1,\"WorkOrderSimplyModels\":["
                + $"{{\"Id\":\"{Guid.NewGuid()}\",\"ProjectId\":\"{p1}\",\"Name\":\"WO P1\",\"ProjectStatus\":1}},{{\"Id\":\"{Guid.NewGuid()}\",\"ProjectId\":\"{Guid.NewGuid()}\",\"Name\":\"WO Quay\",\"ProjectStatus\":0}},"
                + $"{{\"Id\":\"{Guid.NewGuid()}\",\"ProjectId\":\"{copy}\",\"Name\":\"WO Copy\",\"ProjectStatus\":3}}]}}]");
            Process stub = Process.Start(new ProcessStartInfo("mono", $"\"{Environment.GetEnvironmentVariable("VX_WEB")}\" {new Uri(web).Port} \"{data}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                yield return Until("the web stand-in", () => Answers(web + "api/status"), 10);

                Click("DATAEXCHANGE_MANAGEWEBPROJECTS");
                int port = 0;
                yield return Until("the sign-in listener", () => (port = Listener()) > 0, 10);
                string listener = $"http://localhost:{port}/";
                // the browser: a token the web does not know, then the sign-in page's token (the web's /Token for the user's password)
                Task<string> browser = Task.Run(() =>
                {
                    string forged = Post(listener + "tokenMessage", listener + "#?token=forged&applicationUserId=u-1");
                    string token = Post(web + "Token", "{\"grant_type\":\"password\",\"username\":\"anna\",\"password\":\"pw1\"}", "application/json");
                    string Value(string name) => Regex.Match(token, "\"" + name + "\"\\s*:\\s*\"([^\"]*)\"").Groups[1].Value;
                    string signedIn = Post(listener + "tokenMessage", listener + $"#?token={Value("CommonLoginToken")}&applicationUserId={Value("UserId")}");
                    new WebClient().DownloadString(listener + "success");
                    return forged + "|" + signedIn;
                });
                yield return Until("the browser sign-in", () => browser.IsCompleted, 15);
                Note("web sign-in", browser.IsFaulted ? browser.Exception.InnerException.Message : browser.Result);
                Form manager = null;
                yield return Until("the web projects manager", () => (manager = Window("WebProjectManageForm")) != null && ((dynamic)manager).Projects != null, 15);
                yield return null;
                Shot("web-projects");
                Note("web projects", string.Join("|", ((IEnumerable<object>)((dynamic)manager).Projects).Cast<dynamic>().OrderBy(p => (string)p.ProjectName)
                    .Select(p => (string)p.ProjectName + " vx=" + p.IsOnVX + " web=" + p.IsOnWeb)));
                Note("web status", ((Control)Get(manager, "statusLabel")).Text);
                Post(manager.Close);
                yield return Until("the manager closed", () => !manager.Visible, 10);

                // enterprise synchronization (ENTERPRISE_SYNC's case: the synchronizer's job, which synchronizes only with the
                // Enterprise subscription the refused licence does not grant): the run begins behind that check, at the download
                // of the signed-in company's master projects and their work orders into the user's repository
                const string enterprise = "TORLATIX.ValvaRia.WebIntegration.Enterprise.";
                object synchronizer = Static(enterprise + "Synchronization.EnterpriseRepositorySynchronizer, TORLATIX.ValvaRia.WebIntegration", "Instance");
                Task sync = Task.Run(() => Call(synchronizer, "SynchronizeFromWeb"));
                yield return Until("the enterprise synchronization", () => sync.IsCompleted, 30);
                string user = ((dynamic)Static(enterprise + "EnterpriseWebConnector, TORLATIX.ValvaRia.WebIntegration", "Instance")).UserId;
                using (dynamic repository = Type.GetType(enterprise + "Repository.EnterpriseUserProjectRepository, TORLATIX.ValvaRia.WebIntegration", true).GetMethod("Create").Invoke(null, new object[] { user }))
                    Note("enterprise sync", (sync.IsFaulted ? sync.Exception.InnerException.Message + "|" : "") + string.Join("|", ((IEnumerable<object>)repository.MasterProjects).Cast<dynamic>().Select(m => (string)m.Name)
                        .Concat(((IEnumerable<object>)repository.WorkOrders).Cast<dynamic>().Select(w => (string)w.Name + " " + w.ProjectStatus).OrderBy(w => w))));

                // the enterprise view (ENTERPRISE_VIEW: the work orders panel in place of the project groups, with enterprise
                // access only): the panel as Refresh list (REFRESH_PROJECT_LIST, on for the viewer) fills it, shown as the view does
                Click("REFRESH_PROJECT_LIST");
                ListView orders = (ListView)Get(Get(Main, "tlbrEnterpriseProjectGroups"), "workOrdersList");
                // (and the project list, which the click reads on a pool thread: the upload dialog below reads the same system
                // database, and while two threads read it, one of them failed and VX ended in native code)
                yield return Until("the enterprise work orders", () => orders.Items.Count > 0 && ProjectListRead, 30);
                Post(() => Call(Main, "EnterpriseWorkOrderControlVisibility", true));
                yield return null;
                Shot("enterprise-view");
                Note("enterprise view", string.Join("|", orders.Items.Cast<ListViewItem>().Select(i => i.Group?.Name + ":" + i.Text)));
                Post(() => Call(Main, "EnterpriseWorkOrderControlVisibility", false));

                foreach (object step in UploadMedia(web, data)) yield return step;
                foreach (object step in Overview()) yield return step;

                // the settings backup to the web (MENU_BACKUP_CREATE_WEB's handler, the web settings form's Backup) of the
                // user's filter configuration, then a setting changed and the restore from the web (MENU_BACKUP_RESTORE_WEB's
                // handler): the backup chosen in the form's list, the group picker worked; VX writes the restore request
                string filters = Path.Combine(run, "docs", "Common", "Config", "FilterConfig.conf");
                Type settings = Type.GetType("TORLATIX.ValvaRia.WebIntegration.UI.WebSettingsForm, TORLATIX.ValvaRia.WebIntegration", true);
                File.WriteAllText(filters, BackupGroup.Filters("Web query"));
                Post(async () => { using (var form = (Form)Activator.CreateInstance(settings)) await (Task)Call(form, "Backup"); });
                yield return ForDialog("VXMessageBox", 30);
                string[] stored = Directory.GetFiles(Path.Combine(data, "storage", "anna", "VxBackup"));
                Note("web backup", string.Join(" ", All(Dialog).Where(c => c.Visible && c is Label).Select(c => c.Text)) + "|" + stored.Length + " " + new FileInfo(stored[0]).Length);
                Dialog.DialogResult = DialogResult.OK;
                yield return null;
                File.WriteAllText(filters, BackupGroup.Filters("Changed query"));
                Post(() => { using (var form = (Form)Activator.CreateInstance(settings)) Call(form, "Restore"); });
                yield return ForDialog("WebSettingsForm", 30);
                Form backups = Dialog;
                ListBox list = (ListBox)Get(backups, "backupsList");
                Shot("web-backups");
                Note("web backups", string.Join("|", list.Items.Cast<object>().Select(i => list.GetItemText(i).Split(' ')[0])));
                Post(((Button)Get(backups, "restoreButton")).PerformClick);
                yield return ForDialog("BackupRestoreDialog", 30);
                Form picker = Dialog;
                foreach (TreeNode node in ((TreeView)Get(picker, "mainTreeView")).Nodes)
                    node.Checked = node.Text == "Filters Config";
                Post(() => ((Button)Get(picker, "cmdOk")).PerformClick());
                string request = Path.Combine(run, "docs", "720b7016d7b44e58a7fced454149c500");
                yield return Until("the web restore request", () => File.Exists(request), 30);
                yield return ForDialog("VXMessageBox", 30);
                Dialog.DialogResult = DialogResult.OK;
                Note("web restore request", string.Join("|", File.ReadAllLines(request)));
            }
            finally
            {
                stub.Kill();
            }
        }

        /// <summary>
        /// Upload media (ENTERPRISE_UPLOADMEDIA's case, the upload media dialog) of the submitted work order P1copy: the upload
        /// manager refuses it at the company licence's storage space (the web's licence gives none); the run then begins behind
        /// that check, where the project is queued and the upload runs: the project's files go up to the web's storage through
        /// signed addresses, the web imports it, and VX sets the work order ready to review there.
        /// </summary>
        private IEnumerable<object> UploadMedia(string web, string data)
        {
            // the photo the copy's database names (H1's BAB), which the copy did not take along: as P1 has it
            string photo = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_PROJECT"))), "Picture", "Sec", "H1_BAB.jpg");
            string copies = Path.Combine(Path.GetDirectoryName(data), "copies", "P1copy", "Picture", "Sec");
            Directory.CreateDirectory(copies);
            File.Copy(photo, Path.Combine(copies, "H1_BAB.jpg"), true);
            RunTool("ENTERPRISE_UPLOADMEDIA");
            yield return ForDialog("UploadMediaForm", 20);
            Form dialog = Dialog;
            ListView orders = (ListView)Get(dialog, "workOrdersList");
            Shot("upload-media");
            Note("upload media orders", string.Join("|", orders.Items.Cast<ListViewItem>().Select(i => i.Text + " checked=" + i.Checked)));
            if (orders.Items.Count == 0)
            {
                dialog.Close();
                yield break;
            }
            dynamic project = ((dynamic)orders.Items[0].Tag).ProjectInfo;
            Post(((Button)Get(dialog, "uploadButton")).PerformClick);
            yield return Until("the upload media dialog closed", () => !dialog.Visible, 20);
            const string publish = "TORLATIX.ValvaRia.WebIntegration.WebPublish.UploadManager, TORLATIX.ValvaRia.WebIntegration";
            Note("upload media refused", project.UploadStatus + " " + project.UploadError + "|" + string.Join("|", (IEnumerable<string>)Static(
                "TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish.EnterpriseUploadManager, TORLATIX.ValvaRia.WebIntegration", "WorkOrderQueueLogs")));

            // behind the storage check: the project queued as the upload manager queues it, and its upload loop run. (The upload
            // leaves each answer of the storage open; the .NET Framework gives an address of this machine any number of
            // connections, Mono two, after which the upload waits for ever: the stand-in's address gets the framework's limit.)
            ServicePointManager.FindServicePoint(new Uri(web)).ConnectionLimit = int.MaxValue;
            object manager = Static(publish, "Instance");
            object upload = Call(manager, "PrepareUploadProjectInfo", (object)project);
            ((dynamic)Get(manager, "_queue")).TryAdd(project.ProjectId, (dynamic)upload);
            Task run = Task.Run(() => Call(manager, "UploadProjects", System.Threading.CancellationToken.None));
            // (the web's import is polled by a task of its own, which sets the work order ready to review before it waits again)
            yield return Until("the upload imported", () => run.IsCompleted && (string)project.UploadStatus.ToString() == "OnWeb" && ((Task)Get(manager, "_updateProjectTask")).IsCompleted, 60);
            string stored = Path.Combine(data, "storage", "acme", project.ProjectId.ToString());
            Note("upload media stored", project.UploadStatus + "|" + string.Join("|", Directory.GetFiles(stored, "*", SearchOption.AllDirectories).OrderBy(f => f)
                .Select(f => f.Substring(stored.Length + 1) + " " + new FileInfo(f).Length)));
            string local = (string)Get(upload, "ProjectPath");
            Note("upload media local", string.Join("|", new[] { "Picture", "Video" }.Where(d => Directory.Exists(Path.Combine(local, d)))
                .SelectMany(d => Directory.GetFiles(Path.Combine(local, d), "*", SearchOption.AllDirectories)).OrderBy(f => f).Select(f => f.Substring(local.Length + 1) + " " + new FileInfo(f).Length)));
            // the work order on the web (the stand-in writes its master projects back): ready to review, uploaded in full
            Note("upload media work order", string.Join("|", Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(Path.Combine(data, "masterprojects.json")))
                .SelectMany(m => m["WorkOrderSimplyModels"]).Where(w => (string)w["Name"] == "WO Copy").Select(w => w["ProjectStatus"] + " " + w["UploadType"])));
        }

        /// <summary>
        /// The enterprise overview (ENTERPRISE_OVERVIEW's case): after the connection check VX opens the overview page with
        /// Process.Start(address); Mono's shell execute finds no program for it (an xdg-open on VX's path is found and not
        /// started): VX's task ends in that throw, which ExecuteTool's caller notes.
        /// </summary>
        private IEnumerable<object> Overview()
        {
            string seen = Environment.GetEnvironmentVariable("VX_DRIVER_OUT");
            RunTool("ENTERPRISE_OVERVIEW");
            yield return Until("the overview's start", () => File.ReadAllText(seen).Contains("thrown ENTERPRISE_OVERVIEW"), 20);
        }

        /// <summary>The port of the sign-in listener VX's web login started (0 while none).</summary>
        private int Listener()
        {
            object handler = Get(Main, "webLoginHandler");
            object provider = handler == null ? null : Get(handler, "_webLoginProvider");
            return provider == null ? 0 : (int)Get(provider, "port");
        }

        private static string Post(string url, string body, string contentType = "application/x-www-form-urlencoded")
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = contentType;
                return client.UploadString(url, body);
            }
        }

        private static bool Answers(string url)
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
