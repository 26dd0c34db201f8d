using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Import, export, copy, merge and the settings backup (issue 21, "Integrations and data exchange" and "Settings
    /// backup/restore"): the settings backup written to a file (MENU_BACKUP_CREATE_FILE with the file chosen: the
    /// handler its save dialog hands the file to), a setting changed, then the backup chosen for restore
    /// (MENU_BACKUP_RESTORE_FILE's handler, its group picker worked): VX writes the restore request that the next
    /// start applies.
    /// </summary>
    public sealed class ExchangeGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            string run = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"));
            string docs = Path.Combine(run, "docs"), filters = Path.Combine(docs, "Common", "Config", "FilterConfig.conf");
            string backup = Path.Combine(run, "backups", "settings.vxbac");

            File.WriteAllText(filters, "<Filters>saved</Filters>");
            Note("backup created", Call(Main, "HandleBackupCreating", backup).ToString());
            File.WriteAllText(filters, "<Filters>changed</Filters>");

            Post(() => Call(Main, "HandleBackupRestore", backup));
            yield return ForDialog("BackupRestoreDialog");
            Shot("restore-dialog");
            var tree = (TreeView)Get(Dialog, "mainTreeView");
            TreeNode[] nodes = tree.Nodes.Cast<TreeNode>().ToArray();
            Note("restore groups", string.Join("|", nodes.Select(n => n.Text + (n.Checked ? "*" : ""))));
            foreach (TreeNode node in nodes)
                node.Checked = node.Text == "Filters Config";
            Form picker = Dialog;
            Post(() => ((Button)Get(picker, "cmdOk")).PerformClick());
            string request = Path.Combine(docs, "720b7016d7b44e58a7fced454149c500");
            yield return Until("the restore request", () => File.Exists(request));
            Note("restore request", string.Join("|", File.ReadAllLines(request)));

            // copy project (DATAEXCHANGE_COPY_PROJECT, greyed by the licence: the tool's case of ExecuteTool) into a
            // folder of the run, with the inspection data; first once without a name, which the wizard refuses
            foreach (object step in OpenProject()) yield return step;
            // the open goes on to the project's windows after the project is current
            DateTime opened = DateTime.Now;
            yield return Until("the open's windows", () => DateTime.Now > opened.AddSeconds(12));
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
            yield return null;
            Note("copy without name", ((Control)Get(copy, "lblStatus")).Text + "|" + Directory.GetDirectories(copies).Length);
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
            Post(() => media.DialogResult = DialogResult.Cancel);
            yield return Until("the media wizard closed", () => !media.Visible);
        }

        private object Tool(string key) => ((dynamic)Get(Main, "tlbrManager")).Tools[key];
    }
}
