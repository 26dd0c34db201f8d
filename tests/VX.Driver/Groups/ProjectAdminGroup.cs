using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The project's administration, in a start of its own (it closes and reopens
    /// the project): the run's project database backed up and restored, Manage projects listing and opening it after
    /// Close project, Refresh project and Refresh list.
    /// </summary>
    public sealed class ProjectAdminGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            // 14. the project database's backup now (the Tools tab's backup group; its handler, as ExecuteTool calls it)
            string folder = (string)Project.ThisProject.PRJ_Path;
            Post(() => Call(Main, "RunFunction_BackupProjectNow"));
            Form said = null;
            yield return Until("the backup's message", () => (said = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && All(f).Any(c => c.Text.Contains("Backup")))) != null, 30);
            Note("backup now says", string.Join("|", All(said).Select(c => c.Text).Where(t => t.Length > 0)));
            Post(said.Close);
            string backups = Path.Combine(folder, "Misc", "Backup");
            Note("backup now", string.Join("|", Directory.GetDirectories(backups).Select(d => Path.GetFileName(d).Substring(16).Trim() + ":" + string.Join(",", Directory.GetFiles(d).Select(Path.GetFileName).OrderBy(f => f)))));
            // the section H2's length changed after the backup
            Project.UserDatabase.Entity.ExecuteStoreCommand("UPDATE SECTION SET OBJ_Length = 99 WHERE OBJ_Key = 'H2'", new object[0]);
            Note("sections before restore", Sections());
            // ... and the backup restored: the project closes, its database files are replaced and it opens again
            yield return Pause(2);
            Post(() => Call(Main, "RunFunction_BackupProjectRestore"));
            yield return ForDialog("BackupRestore", 20);
            Form restore = Dialog;
            object before = Project;
            Post(() =>
            {
                var grid = All(restore).OfType<DataGridView>().First();
                Note("restore lists", string.Join("|", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value)));
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                All(restore).OfType<Button>().First(b => b.Name == "btnOk").PerformClick();
            });
            yield return Until("the restored project open", () => !restore.Visible && Project != null && !ReferenceEquals(Project, before), 60);
            Note("sections after restore", Sections());
            Note("backups after restore", string.Join("|", Directory.GetDirectories(backups).Select(d => Path.GetFileName(d).Substring(16).Trim()).OrderBy(d => d)));

            // 1. Manage projects lists the projects of the system database; the one chosen opens
            Click("PROJECT_LIST");
            yield return ForDialog("ProjectManager", 20);
            Form manager = Dialog;
            var list = All(manager).OfType<ListView>().First();
            Note("manage projects", string.Join("|", list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[3].Text)));
            // closed first, then opened from the list
            Post(() => manager.Close());
            yield return Until("the manager closed", () => !manager.Visible, 10);
            Post(() => Call(Main, "RunFunction_ProjectClose", false));
            yield return Until("the project closed", () => Project == null, 30);
            Note("project closed", (Project == null).ToString());
            Click("PROJECT_LIST");
            yield return ForDialog("ProjectManager", 20);
            manager = Dialog;
            Post(() =>
            {
                var items = All(manager).OfType<ListView>().First();
                items.Items.Cast<ListViewItem>().First(i => i.Text == "P1").Selected = true;
                All(manager).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
            yield return Until("the project open from the list", () => Project != null, 60);
            Note("opened from the list", (string)Project.ThisProject.PRJ_Key + " " + Sections());
            // refresh project and refresh list
            // (the refresh loads the section list again in the background, the list reads the system database on a pool
            // thread: each is waited for, as its user waits for the lists, before what reads the same database goes on)
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            object sections = Get(Window("SectionForm"), "sectionsControl");
            yield return Until("the sections listed", () => ((dynamic)Get(sections, "Grid")).Rows.Count > 0, 30);
            object first = ((dynamic)Get(sections, "Grid")).Rows[0].ListObject;
            Post(() => Call(Main, "RunFunction_ProjectRefresh"));
            foreach (object step in Refreshed(sections, first)) yield return step;
            Note("refreshed", Project == null ? "no project" : (string)Project.ThisProject.PRJ_Key + " " + Sections());
            Post(() => Call(Main, "RefreshProjectsList"));
            yield return Until("the project list read", () => ProjectListRead, 30);
            // (then VX fills the list on its thread)
            yield return null;
            var shown = new List<string>();
            foreach (dynamic group in ((dynamic)Get(Main, "tlbrProjectGroups")).Groups)
                foreach (dynamic item in group.Items)
                    shown.Add((string)item.Text);
            Note("project list", string.Join("|", shown));


        }

        private static string Sections()
        {
            var keys = new List<string>();
            // as the database holds them now (not as the project's context has them)
            object noTracking = Enum.ToObject(System.Type.GetType("System.Data.Entity.Core.Objects.MergeOption, EntityFramework", true), 3);
            foreach (dynamic section in Project.UserDatabase.Entity.SECTION.Execute((dynamic)noTracking))
                keys.Add((string)section.OBJ_Key + ":" + (decimal?)section.OBJ_Length);
            return string.Join(",", keys.OrderBy(k => k));
        }

        private static Wait Pause(int seconds)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            return Until(seconds + "s", () => DateTime.Now > until, seconds + 5);
        }

    }
}
