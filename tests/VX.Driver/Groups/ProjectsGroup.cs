using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>Projects and object data (issue jobs "Projects and object data"): a new project, the project made for the run opened as a .db3 file, ...</summary>
    public sealed class ProjectsGroup : DriverGroup
    {
        private static readonly string Projects = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_PROJECT"))));

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            Note("open project", (string)Project.ThisProject.PRJ_Key);

            // 14. the project database's backup now (the Tools tab's backup group; its handler, as ExecuteTool calls it)
            string folder = (string)Project.ThisProject.PRJ_Path;
            Post(() => Call(Main, "RunFunction_BackupProjectNow"));
            yield return ForDialog("VXMessageBox", 20);
            Note("backup now says", string.Join("|", All(Dialog).Select(c => c.Text).Where(t => t.Length > 0)));
            Post(Dialog.Close);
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
            Post(() =>
            {
                var grid = All(restore).OfType<DataGridView>().First();
                Note("restore lists", string.Join("|", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value)));
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                All(restore).OfType<Button>().First(b => b.Name == "btnOk").PerformClick();
            });
            yield return Until("the restored project open", () => !restore.Visible && Project != null, 60);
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
            Post(() => Call(Main, "RunFunction_ProjectRefresh"));
            yield return Pause(3);
            Note("refreshed", Project == null ? "no project" : (string)Project.ThisProject.PRJ_Key + " " + Sections());
            Post(() => Call(Main, "RefreshProjectsList"));
            yield return Pause(2);
            var shown = new List<string>();
            foreach (dynamic group in ((dynamic)Get(Main, "tlbrProjectGroups")).Groups)
                foreach (dynamic item in group.Items)
                    shown.Add((string)item.Text);
            Note("project list", string.Join("|", shown));

            // 1. a new project: PROJECT_NEW is greyed in viewer mode; the body of its case in ExecuteTool, behind the check
            Guid created = Guid.Empty;
            Post(() =>
            {
                using (var newProject = (Form)Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.UI.NewProject.NewProjectWizard, TORLATIX.ValvaRia", true)))
                {
                    if (newProject.ShowDialog() == DialogResult.OK)
                    {
                        created = ((dynamic)newProject).NewProjectDir.PrimaryKey;
                        Call(Main, "ShowProjects");
                    }
                }
                if (created != Guid.Empty)
                    Call(Main, "ValvaRia_OpenProject", created, true);
            });
            yield return ForDialog("NewProjectWizard", 40);
            Form wizard = Dialog;
            // the user clicks into the window (the wizard checks its pages from its first activation on; Xvfb has no
            // window manager to tell the window it is active)
            Post(() => Call(wizard, "OnActivated", EventArgs.Empty));
            yield return Pause(3);
            Button next = Button(wizard, "Next >");
            Post(() =>
            {
                TypeInto(Find(wizard, "textProjectName"), "P2");
                var country = (ComboBox)Find(wizard, "comboProjectCountry");
                country.SelectedIndex = country.Items.Cast<object>().ToList().FindIndex(i => ((dynamic)i).Value.ToString() == "UK");
            });
            yield return Pause(2);
            Note("new project: settings", string.Join("|", new[] { "textProjectName", "comboProjectCountry", "comboProjectLanguage", "comboCoordinateSystem", "comboBaseStandard" }.Select(n => Find(wizard, n).Text)));
            // more options: the section catalog and template chosen (the installed standard names no default catalog)
            Post(() => ((CheckBox)Find(wizard, "btnMoreOptions")).Checked = true);
            yield return Pause(2);
            Post(() =>
            {
                var catalog = (ComboBox)Find(wizard, "comboSectionCatalog");
                catalog.SelectedIndex = catalog.Items.Cast<object>().ToList().FindIndex(i => ((dynamic)i).Text == "UK_ENG_SEWER");
            });
            yield return Pause(2);
            Post(() =>
            {
                var template = (ComboBox)Find(wizard, "comboSectionTemplate");
                template.SelectedIndex = template.Items.Count > 0 ? 0 : -1;
            });
            yield return Pause(2);
            {
                dynamic m = Get(wizard, "_model");
                Note("new project: catalog and template", $"{m.Standard}|{m.TemplateModel.SectionCatalog}|{m.TemplateModel.SectionTemplate}|{m.TemplateModel.IsLicenseValid}");
            }
            yield return Until("Next enabled", () => next.Enabled, 15);
            Post(next.PerformClick);
            yield return Pause(2);
            var path = (Control)Get(All(wizard).First(c => c.GetType().Name == "TargetDatabaseSettings"), "txtProjectPath");
            // a folder that is not a full path: the wizard says so and stays
            Post(() =>
            {
                TypeInto(path, "P2");
                TypeInto((Control)Get(All(wizard).First(c => c.GetType().Name == "TargetDatabaseSettings"), "txtDatabaseName"), "P2");
            });
            yield return Until("Next enabled", () => next.Enabled, 15);
            Post(next.PerformClick);
            yield return ForDialog("MessageBoxForm", 10);
            Note("new project: relative folder", string.Join("|", All(Dialog).Select(c => c.Text).Where(t => t.Length > 0)));
            Post(Dialog.Close);
            yield return Pause(1);
            Post(() => TypeInto(path, Path.Combine(Projects, "P2")));
            yield return Pause(1);
            Post(next.PerformClick);
            yield return Pause(2);
            Note("new project: summary", string.Join("|", All(wizard).Where(c => c.Visible && c is DataGridView).SelectMany(g => ((DataGridView)g).Rows.Cast<DataGridViewRow>().Select(r => string.Join("=", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))))));
            Post(next.PerformClick);
            Button finish = Button(wizard, "Finish");
            yield return Until("the project created", () => finish.Enabled, 60);
            Note("new project: wizard says", string.Join("|", All(wizard).Where(c => c.Visible && c is Label && c.Text.Length > 0).Select(c => c.Text)));
            Post(finish.PerformClick);
            yield return Until("the new project open", () => Project != null && (string)Project.ThisProject.PRJ_Key == "P2", 60);
            Note("new project", (string)Project.ThisProject.PRJ_Key + " " + (string)Project.ThisProject.PRJ_Path);

        }

        private static string Sections()
        {
            var keys = new List<string>();
            foreach (dynamic section in Project.UserDatabase.Entity.SECTION)
                keys.Add((string)section.OBJ_Key + ":" + (decimal?)section.OBJ_Length);
            return string.Join(",", keys.OrderBy(k => k));
        }

        private static Wait Pause(int seconds)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            return Until(seconds + "s", () => DateTime.Now > until, seconds + 5);
        }

        /// <summary>Types a text into a field as a user does: the field takes the focus, the text, then loses the focus.</summary>
        private static void TypeInto(Control field, string text)
        {
            field.Focus();
            field.Text = text;
            field.Parent.SelectNextControl(field, true, true, true, true);
        }

        private static Control Find(Control form, string name) => All(form).First(c => c.Name == name);

        private static Button Button(Control form, string text) => All(form).OfType<Button>().First(b => b.Text == text);
    }
}
