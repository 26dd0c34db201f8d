using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// 096's Japan report plug-in on its hook: the project J1 on the JSWA template (VxRun installs the plug-in,
    /// its settings and the template) opened as a .db3 file; in the section window the section H1 chosen, edited and
    /// saved; the plug-in's dialog then takes the section's comment and its check list, and saves them. It opens the first
    /// project of its start (after Session's group): after another project was open, the section window's Edit acted on
    /// that project's window and model (VX's Close project leaves its windows).
    /// </summary>
    public sealed class JapanReportGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            string p1 = Environment.GetEnvironmentVariable("VX_PROJECT");
            string j1 = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(p1))), "J1", Path.GetFileName(Path.GetDirectoryName(p1)), "J1.db3");
            Post(() => Call(Main, "RunFunction_OpenDatabaseFile", j1));
            yield return Until("J1 open with its section window", () => Project != null && Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm"), 30);
            Note("japan project", (string)Project.ThisProject.PRJ_Key + " " + (string)Project.CurrentTemplateSection.Name);

            // the section H1 chosen in the section window's list, and its Edit button
            Form sectionForm = Main.MdiChildren.First(f => f.GetType().Name == "SectionForm");
            Control sections = All(sectionForm).First(c => c.GetType().Name == "SectionsControl");
            dynamic list = Get(sections, "objectList");
            yield return Until("the sections listed", () => list.Grid.Rows.Count > 0, 10);
            Post(() =>
            {
                foreach (dynamic row in list.Grid.Rows)
                    if ((string)row.ListObject.DataObject.OBJ_Key == "H1")
                        row.Selected = true;
            });
            yield return Pause(1);
            Post(() => Press(list.ActionPanel, "ACTION_EDIT"));
            Control edit = null;
            yield return Until("the section's edit", () => (edit = All(sectionForm).FirstOrDefault(c => c.GetType().Name == "SectionEditControl" && c.Visible)) != null, 15);
            // a length typed, then Save
            Post(() =>
            {
                dynamic sectionEdit = Get(edit, "sectionEdit");
                sectionEdit.Grid.Rows[0].Cells["OBJ_Length"].Value = 31.5m;
                Press(sectionEdit.ActionPanel, "ACTION_SAVE");
            });
            yield return ForDialog("SectionJapanDialog", 15);
            Form dialog = Dialog;
            Shot("SectionJapanDialog");
            Post(() =>
            {
                var checks = (CheckedListBox)All(dialog).First(c => c.Name == "clbCheckList");
                Note("japan dialog shows", string.Join(",", checks.Items.Cast<string>().Select((s, i) => s + "=" + checks.GetItemChecked(i))));
                checks.SetItemChecked(0, true);
                checks.SetItemChecked(2, true);
                // ten lines: the comment keeps eight
                var comment = All(dialog).First(c => c.Name == "tbComment");
                comment.Focus();
                comment.Text = string.Join(Environment.NewLine, Enumerable.Range(1, 10).Select(n => "crack " + n));
                var save = (Button)All(dialog).First(c => c.Name == "btnSave");
                save.Focus();
                save.PerformClick();
            });
            yield return Until("the dialog closed and the section saved", () => !dialog.Visible && !edit.Visible, 15);
            // read back from the project database
            dynamic rows = Project.UserDatabase.Entity.ExecuteStoreQuery<string>("SELECT OBJ_Key || '|' || IFNULL(CAST(OBJ_Length AS TEXT), '') || '|' || IFNULL(OBJ_Spare1, '') || '|' || IFNULL(OBJ_Memo, '') FROM SECTION WHERE OBJ_Key IN ('H1', 'H2') ORDER BY OBJ_Key", new object[0]);
            Note("japan sections", string.Join(" # ", ((IEnumerable<string>)rows).Select(r => r.Replace(Environment.NewLine, "/"))));
        }

        /// <summary>
        /// A mouse click on the button of an action panel's item (ActionButtonsControl keeps them by their action code):
        /// the panel's buttons take no focus, so PerformClick, which wants a button that can, does nothing.
        /// </summary>
        private static void Press(object panel, string code) => Call(((dynamic)Get(panel, "_buttons"))[code], "OnClick", EventArgs.Empty);

        private static Wait Pause(int seconds)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            return Until("a pause", () => DateTime.Now > until, seconds + 5);
        }
    }
}
