using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Copy, media distribution, export and transfer; ImportGroup below imports the export.
    /// </summary>
    public class ExchangeGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            string run = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"));
            string docs = Path.Combine(run, "docs");

            // copy project (DATAEXCHANGE_COPY_PROJECT, greyed by the licence: the tool's case of ExecuteTool) into a
            // folder of the run, with the inspection data; first once without a name, which the wizard refuses
            foreach (object step in OpenProject()) yield return step;
            // the open goes on to the project's windows after the project is current
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm"), 30);
            Post(() => Call(Main, "ExecuteTool", Tool("DATAEXCHANGE_COPY_PROJECT")));
            yield return ForDialog("CopyProjectWizard");
            Form copy = Dialog;
            string copies = Path.Combine(run, "copies");
            Directory.CreateDirectory(copies);
            ((Control)Get(copy, "tbNewProjectPath")).Text = copies;
            ((Control)Get(copy, "tbNewProjectName")).Text = "";
            ((CheckBox)Get(copy, "chbCopyInspectionData")).Checked = true;
            ((CheckBox)Get(copy, "chbAttachToProjectList")).Checked = true;
            Post(((Button)Get(copy, "cmdOk")).PerformClick);
            // its refusal answered before the name is typed, as its user does (a click made while the refusal was open ran
            // in the refusal's loop, and the nameless click's return then set the wizard back while the copy ran)
            yield return ForDialog("VXMessageBox");
            Form refusal = Dialog;
            Note("copy without name", ((Control)Get(copy, "lblStatus")).Text + "|" + Directory.GetDirectories(copies).Length);
            Post(() => refusal.DialogResult = DialogResult.OK);
            yield return Until("the refusal answered", () => !refusal.Visible);
            ((Control)Get(copy, "tbNewProjectName")).Text = "P1copy";
            Shot("copy-wizard");
            Post(((Button)Get(copy, "cmdOk")).PerformClick);
            yield return Until("the copy", () => ((Control)Get(copy, "lblStatus")).Text.Length > 0, 90);
            Note("copy status", ((Control)Get(copy, "lblStatus")).Text);
            Note("copy files", string.Join("|", Directory.GetFiles(copies, "*.db3", SearchOption.AllDirectories).Select(f => f.Substring(copies.Length + 1))));
            Post(((Button)Get(copy, "cmdOk")).PerformClick);

            // media distribution (DATAEXCHANGE_MEDIADISTRIBUTION, greyed by the licence: the handler its case calls):
            // the open SQLite project is exported as a filtered copy that the wizard is handed; the copy is kept
            // before the wizard closes (the handler deletes it then)
            Post(() => Call(Main, "RunFunction_MediaDistribution"));
            yield return ForDialog("MediaDistributionWizard", 90);
            Form media = Dialog;
            Shot("media-wizard");
            string source = (string)Get(media, "DefaultProject");
            Note("media project", source + "|" + Get(media, "DefaultOrigin") + "|" + Get(media, "FilteredJob"));
            Directory.CreateDirectory(Path.Combine(run, "media"));
            foreach (string db in source == null ? new string[0] : Directory.GetFiles(Path.GetDirectoryName(source), "*.db3"))
                File.Copy(db, Path.Combine(run, "media", Path.GetFileName(db)));
            // the light viewer package of the handed project into a folder of the run; first without a target folder,
            // which the wizard refuses
            string package = Path.Combine(run, "lightviewer");
            Button start = (Button)Get(media, "m_cmdStart");
            Post(start.PerformClick);
            yield return Until("the refusal", () => ((Control)Get(media, "m_lblStatus")).Text.Length > 0, 10);
            Note("light viewer without folder", ((Control)Get(media, "m_lblStatus")).Text + "|" + Directory.Exists(package));
            ((Control)Get(media, "m_tbTargetFolder")).Text = package;
            Post(start.PerformClick);
            yield return Until("the light viewer package", () => ((Control)Get(media, "m_lblStatus")).Text.StartsWith("The light viewer"), 120);
            yield return null;
            Shot("media-lightviewer");
            Note("light viewer status", ((Control)Get(media, "m_lblStatus")).Text);
            Post(() => media.DialogResult = DialogResult.Cancel);
            yield return Until("the media wizard closed", () => !media.Visible);

            // export (DATAEXCHANGE_EXPORT, greyed by the licence: its case of ExecuteTool) of the open project, which the
            // installed section rules (VXInstall Common/DataValidator) validate first: the user has given its sections a material
            dynamic entity = Project.UserDatabase.Entity;
            foreach (dynamic section in Enumerable.Cast<object>(entity.SECTION))
                section.OBJ_Material = "PVC";
            entity.SaveChanges();
            Post(() => Call(Main, "ExecuteTool", Tool("DATAEXCHANGE_EXPORT")));
            yield return ForDialog("Wizard");
            Form export = Dialog;
            foreach (object step in Export(export, Path.Combine(run, "exchange", "P1.xml"), Path.Combine(docs, "Common", "Protocols"))) yield return step;

            // transfer (DATAEXCHANGE_TRANSFER: its case opens the transfer window behind the licence check) of the run's
            // project P1 up to the test's FTP server on this machine (VX_FTP: its address and folder), then back down
            string[] ftp = Environment.GetEnvironmentVariable("VX_FTP").Split('|');
            Type window = Type.GetType("TORLATIX.ValvaRia.Transfer.UI.TransferUI, TORLATIX.ValvaRia.Transfer.UI", true);
            Post(() => { using (var form = (Form)Activator.CreateInstance(window)) form.ShowDialog(); });
            yield return ForDialog("TransferUI", 10);
            Form transfer = Dialog;
            ((ComboBox)Get(transfer, "cboMode")).SelectedIndex = 0;
            ((Control)Get(transfer, "txtHost")).Text = "ftp://" + ftp[0];
            ((Control)Get(transfer, "txtUser")).Text = "anonymous";
            ((Control)Get(transfer, "txtPassword")).Text = "vx@example.com";
            ((Control)Get(transfer, "txtSource")).Text = Path.Combine(run, "projects");
            ((Control)Get(transfer, "txtLogDir")).Text = Path.Combine(run, "transferlog");
            Directory.CreateDirectory(Path.Combine(run, "transferlog"));
            foreach (object step in Transfer(transfer, "upload")) yield return step;
            string back = Path.Combine(run, "back");
            Directory.CreateDirectory(back);
            ((Control)Get(transfer, "txtDestination")).Text = back;
            ((ComboBox)Get(transfer, "cboMode")).SelectedIndex = 1;
            foreach (object step in Transfer(transfer, "download")) yield return step;
            Post(transfer.Close);
            yield return Until("the transfer window closed", () => !transfer.Visible, 10);

        }

        /// <summary>
        /// The export wizard's steps: source and export type as offered, the target file chosen in the file dialog and the
        /// media option (its radio button) beside it, on to the summary, whose Next starts the export, until its protocol
        /// (in protocols) ends it; then Finish.
        /// </summary>
        protected IEnumerable<object> Export(Form export, string exchange, string protocols, string media = "radioImportExportMedia")
        {
            string[] earlier = Directory.Exists(protocols) ? Directory.GetFiles(protocols, "P1_DataExchange_Export_*.log") : new string[0];
            Func<string[]> logs = () => Directory.GetFiles(protocols, "P1_DataExchange_Export_*.log").Except(earlier).ToArray();
            Note("export formats", string.Join(",", ((ComboBox)Get(export, "cmbFormatType")).Items.Cast<object>().Select(o => ((ComboBox)Get(export, "cmbFormatType")).GetItemText(o))));
            // source and export type as offered (the open project, the installed ValvaRia standard), then the target file
            for (int i = 0; i < 2; i++)
            {
                Post(((Button)Get(export, "btnNext")).PerformClick);
                yield return null;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(exchange));
            Post(((Button)Get(export, "btnOpenDataFileAndValidate")).PerformClick);
            yield return ForDialog("DialogForm");
            Shot("export-save");
            foreach (object step in ChooseInFileDialog(Dialog, exchange, "Save")) yield return step;
            yield return Until("the target file chosen", () => ((Button)Get(export, "btnNext")).Enabled, 10);
            ((RadioButton)Get(export, media)).Checked = true;
            Shot("export-target");
            // on to the summary, whose Next starts the export
            for (int i = 0; i < 6 && Get(export, "m_activeExportImportTask") == null; i++)
            {
                Note("export step " + i, (string)Get(export, "m_currentPanel"));
                Post(((Button)Get(export, "btnNext")).PerformClick);
                yield return null;
            }
            // the export's protocol (in the documents root's Common/Protocols) ends with its process
            yield return Until("the export", () => logs().Any(f => Shared(f).Contains("End process")), 30);
            Note("export protocol", string.Join("|", Shared(logs()[0]).Split('\n').Where(l => l.Contains(" INFO ")).Select(l => l.Substring(l.IndexOf(" INFO ") + 6).Trim()).Skip(9)));
            yield return null;
            Shot("export-done");
            Post(((Button)Get(export, "btnFinish")).PerformClick);
            yield return Until("the export wizard closed", () => !export.Visible, 10);
        }

        /// <summary>The transfer window's entries (P1 alone checked, as its user would), Start, its status when done.</summary>
        private IEnumerable<object> Transfer(Form transfer, string what)
        {
            Call(transfer, "FillItems");
            ListView items = (ListView)Get(transfer, "lvItems");
            Note(what + " items", string.Join("|", items.Items.Cast<ListViewItem>().Select(i => i.Text + ";" + i.SubItems[1].Text)));
            foreach (ListViewItem item in items.Items)
                item.Checked = item.Text == "P1";
            Post(((Button)Get(transfer, "btnStart")).PerformClick);
            yield return null;
            yield return Until("the " + what, () => ((Button)Get(transfer, "btnStart")).Enabled, 30);
            Shot(what);
            Note(what + " status", ((Control)Get(transfer, "lblStatus")).Text);
        }

        /// <summary>
        /// The import wizard's steps: the file chosen on its source step, the target a new project of that name, on to the
        /// summary, whose Next starts the import, until the protocol (in protocols) ends it; then Finish.
        /// </summary>
        protected IEnumerable<object> Import(Form import, string exchange, string name, string protocols)
        {
            Post(((Button)Get(import, "btnOpenDataFileAndValidate")).PerformClick);
            yield return ForDialog("DialogForm");
            foreach (object step in ChooseInFileDialog(Dialog, exchange, "Open")) yield return step;
            yield return Until("the file read", () => ((Control)Get(import, "txtFileImp")).Text.Length > 0, 10);
            yield return null;
            Shot("import-source");
            Note("import file", ((Control)Get(import, "txtFileImp")).Text + " | " + ((Control)Get(import, "lblFileMessage")).Text + " next=" + ((Button)Get(import, "btnNext")).Enabled);
            // the target: a new project, first under the name the file gives (P1, which VX's project list holds), then name
            Post(((Button)Get(import, "btnNext")).PerformClick);
            yield return null;
            Note("import target", (string)Get(import, "m_currentPanel") + " " + ((Control)Get(import, "txtDbName")).Text + " next=" + ((Button)Get(import, "btnNext")).Enabled);
            // (emptied first, as a user deletes it to type another: the wizard's own message, Next refused)
            ((Control)Get(import, "txtDbName")).Text = "";
            Note("import empty name", ((Control)Get(import, "lblDatabaseInfo")).Text + " next=" + ((Button)Get(import, "btnNext")).Enabled);
            ((Control)Get(import, "txtDbName")).Text = name;
            yield return null;
            Shot("import-target");
            for (int i = 0; i < 4 && (string)Get(import, "m_currentPanel") != "panSummary"; i++)
            {
                Note("import step " + i, (string)Get(import, "m_currentPanel") + " next=" + ((Button)Get(import, "btnNext")).Enabled);
                Post(((Button)Get(import, "btnNext")).PerformClick);
                yield return null;
            }
            Shot("import-summary");
            Note("import path", (string)Get(Get(import, "m_configInfo"), "ProjectPath"));
            Post(((Button)Get(import, "btnNext")).PerformClick);
            yield return Until("the import", () => Directory.GetFiles(protocols, "*_Import_*.log").Any(f => Shared(f).Contains("End process") || Shared(f).Contains("ERROR Project wasn't")), 30);
            Note("import protocol", string.Join("|", Directory.GetFiles(protocols, "*_Import_*.log").SelectMany(f => Shared(f).Split('\n')).SkipWhile(l => !l.Contains("Import Workflow"))
                .Where(l => l.Contains(" INFO ") || l.Contains(" ERROR ")).Select(l => l.Substring(l.IndexOf(l.Contains(" INFO ") ? " INFO " : " ERROR ") + 6).Trim())));
            yield return null;
            Shot("import-done");
            Post(((Button)Get(import, "btnFinish")).PerformClick);
            yield return Until("the import wizard closed", () => !import.Visible, 10);
        }

        /// <summary>xdotool's command on the window whose title matches (without a title: on the display), as a user works the display; its answer or null.</summary>
        protected static string Xdotool(string title, string command)
        {
            var start = new System.Diagnostics.ProcessStartInfo("xdotool", (title == null ? "" : "search --name \"" + title + "\" ") + command) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var xdotool = System.Diagnostics.Process.Start(start))
            {
                string answer = xdotool.StandardOutput.ReadToEnd().Trim();
                xdotool.WaitForExit();
                return answer.Length > 0 ? answer : null;
            }
        }

        protected static string Shared(string file)
        {
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                return reader.ReadToEnd();
        }

    }

    /// <summary>
    /// Import of the exchange file the Exchange group exported, as a new project (after the merge and the drone
    /// import into the open project P1: VX lists a project by its id, and the imported project has P1's).
    /// </summary>
    public sealed class ImportGroup : ExchangeGroup
    {
        public override IEnumerable<object> Steps()
        {
            string run = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"));
            string exchange = Path.Combine(run, "exchange", "P1.xml"), protocols = Path.Combine(run, "docs", "Common", "Protocols");
            // import (DATAEXCHANGE_IMPORT's case) of the exported file as a new project: the file chosen on its source step
            Post(() => Call(Main, "ExecuteTool", Tool("DATAEXCHANGE_IMPORT")));
            yield return ForDialog("Wizard");
            Form import = Dialog;
            foreach (object step in Import(import, exchange, "P1imp", protocols)) yield return step;

            // the V8 project converter (DATAEXCHANGE_CONVERTER's case): a V8 project's database (P8/DB/P8.mdb) into the
            // projects folder; the first thing it does is open the .mdb with MS Access, which this machine has not
            string mdb = Path.Combine(run, "v8", "P8", "DB", "P8.mdb");
            Directory.CreateDirectory(Path.GetDirectoryName(mdb));
            File.WriteAllText(mdb, "Standard Jet DB");
            Post(() => Call(Main, "ExecuteTool", Tool("DATAEXCHANGE_CONVERTER")));
            yield return ForDialog("ConverterWizard", 10);
            Form converter = Dialog;
            Note("converter without source", "next=" + ((Button)Get(converter, "btnNext")).Enabled);
            Call(converter, "SetSourceProject", mdb);
            ((Control)Get(converter, "txtTarget")).Text = Path.Combine(run, "projects");
            for (int i = 0; i < 3; i++)
            {
                Post(((Button)Get(converter, "btnNext")).PerformClick);
                yield return null;
            }
            yield return Until("the conversion", () => (bool)Get(converter, "m_jobDone"), 20);
            yield return null;
            Shot("converter-done");
            Note("converter finish", (string)Get(converter, "m_finishText"));
            Post(((Button)Get(converter, "btnFinish")).PerformClick);
            yield return Until("the converter closed", () => !converter.Visible, 10);
        }
    }

    /// <summary>The download manager, last in the Exchange start: it starts a program of its own.</summary>
    public sealed class DownloadGroup : ExchangeGroup
    {
        public override IEnumerable<object> Steps()
        {
            string run = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"));
            string docs = Path.Combine(run, "docs");
            string[] ftp = Environment.GetEnvironmentVariable("VX_FTP").Split('|');
            // download manager (WORKORDER_DOWNLOADMAN's case starts Assemblies\ValvaRiaTransfer.exe, 017): its settings (its
            // Program.config under the data root) name the test's FTP server as an FTP address (ftp://host:port; a plain
            // host:port is pinged and connected on port 21), whose folder "downloads" holds the work group's transfer list (the
            // run's global meta has no work group, so the list is ".txt"): the project P1copy the Exchange group copied, its
            // file list (newer than any local file) and its databases; the user signs in at its login window (xdotool, by its
            // title) and downloads it
            string downloads = Path.Combine(ftp[1], "downloads");
            Directory.CreateDirectory(Path.Combine(downloads, "P1copy", "DB"));
            File.WriteAllText(Path.Combine(downloads, ".txt"), "P1copy\r\n");
            string list = "P1copy\r\n";
            foreach (string db in Directory.GetFiles(Path.Combine(run, "copies", "P1copy", "DB"), "*.db3"))
            {
                File.Copy(db, Path.Combine(downloads, "P1copy", "DB", Path.GetFileName(db)));
                list += "P1copy\\DB\\" + Path.GetFileName(db) + "|" + DateTime.Now.AddDays(1).ToString("s") + "|" + new FileInfo(db).Length + "\r\n";
            }
            File.WriteAllText(Path.Combine(downloads, "P1copy.dir"), list);
            Directory.CreateDirectory(Path.Combine(docs, "ValvaRiaTransfer"));
            string password = (string)Call(Static("TORLATIX.Core.Core, TORLATIX.Core", "CryptoLib"), "EncryptString", "vx@example.com", "");
            File.WriteAllText(Path.Combine(docs, "ValvaRiaTransfer", "Program.config"), "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>\n<wcconfig>\n"
                + "  <ProjectDownloader name=\"[ProjectDownloader]\">\n"
                + "    <item key=\"HostConfiguration\" Control=\"3\">{{0,ftp://" + ftp[0] + ",anonymous," + password + ",downloads,0}}</item>\n"
                + "  </ProjectDownloader>\n</wcconfig>\n");
            Post(() => Call(Main, "ExecuteTool", Tool("WORKORDER_DOWNLOADMAN")));
            yield return Until("the transfer program's login", () => Xdotool("^TORLATIX.App.ValvaRia.Transfer", "getwindowname") != null, 90);
            Note("download manager login", Xdotool("^TORLATIX.App.ValvaRia.Transfer", "getwindowname"));
            Shot("download-login");
            // (once the window has settled, the keys typed on the keyboard into the focused field: typed at once into the
            // window as it came up, the program got each letter twice and no Return)
            DateTime shown = DateTime.Now;
            yield return Until("the login settled", () => DateTime.Now > shown.AddSeconds(3), 10);
            Xdotool("^TORLATIX.App.ValvaRia.Transfer", "mousemove --window %1 280 170 click 1");
            Xdotool(null, "sleep 1 type --delay 100 operator");
            Xdotool(null, "key Return");
            string temp = Path.Combine(docs, "Common", "Temp");
            yield return Until("the downloader's lists", () => File.Exists(Path.Combine(temp, "P1copy.dir")), 90);
            yield return Until("the downloader", () => Xdotool("^Work group downloader", "getwindowname") != null, 30);
            yield return null;
            Shot("download-manager");
            Note("download manager", Xdotool("^Work group downloader", "getwindowname") + "|" + Shared(Path.Combine(temp, ".txt.transfer")).Trim() + "|" + Shared(Path.Combine(temp, "P1copy.dir")).Trim().Replace("\r\n", "/"));
            // Download (its button): the files into the projects folder, the project registered there; the work group's list
            // is then done (.txt) and the downloader says so
            Xdotool("^Work group downloader", "mousemove --window %1 395 516 click 1");
            yield return Until("the download", () => File.Exists(Path.Combine(temp, ".txt")), 60);
            yield return null;
            Shot("download-done");
            Xdotool("^Work group downloader", "windowkill %1");
        }
    }
}
