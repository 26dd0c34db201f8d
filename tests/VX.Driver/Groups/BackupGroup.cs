using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The settings backup: the settings backup written to a file
    /// (MENU_BACKUP_CREATE_FILE with the file chosen: the handler its save dialog hands the file to), a setting changed,
    /// then the backup chosen for restore (MENU_BACKUP_RESTORE_FILE's handler, its group picker worked): VX writes the
    /// restore request that the next start applies (RestoredGroup reads the restored filter queries there).
    /// </summary>
    public sealed class BackupGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            string run = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"));
            string docs = Path.Combine(run, "docs"), filters = Path.Combine(docs, "Common", "Config", "FilterConfig.conf");
            string backup = Path.Combine(run, "backups", "settings.vxbac");

            File.WriteAllText(filters, Filters("Saved query"));
            Note("backup created", Call(Main, "HandleBackupCreating", backup).ToString());
            File.WriteAllText(filters, Filters("Changed query"));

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
        }

        /// <summary>A filter configuration as VX's filter reads it (VXFilterConfiguration) with one saved query.</summary>
        internal static string Filters(string query) =>
            "<VXFilterConfiguration><VXQueryDefinitions><VXFilterQueryDefinition><Name>" + query + "</Name><Conditions /></VXFilterQueryDefinition></VXQueryDefinitions></VXFilterConfiguration>";
    }

    /// <summary>The start after BackupGroup's: the filter queries VX loaded from the restored filter configuration.</summary>
    public sealed class RestoredGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            object filter = Static("TORLATIX.ValvaRia.Database.Filter.VxFilterProvider, TORLATIX.ValvaRia.Database", "VxFilter");
            Note("restored filters", string.Join("|", ((System.Collections.IEnumerable)Get(filter, "Queries")).Cast<dynamic>().Select(q => (string)q.Name)));
            yield return null;
        }
    }
}
