/*
 * Drives VX's project window: once the project and its section window are open, it starts the
 * project editor, records the project graph's name and path labels and the documents panel's tabs,
 * then adds a generated picture through the tab menu and deletes it again. Each action is posted
 * to VX and followed by a yielded wait. The added picture is checked by its DOCU row, its copy in
 * the project's picture folder and the panel's items. The delete is checked by the row's deleted
 * mark and by where the file ends up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The project window (RunFunction_ProjectEditor, ProjectForm): its project graph (VisualProject) and its
    /// documents panel, in the panel's project mode (the project's pictures).
    /// </summary>
    public sealed class ProjectWindowGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            Post(() => Call(Main, "RunFunction_ProjectEditor"));
            yield return Until("the project window", () => Window("ProjectForm") != null, 20);
            // One more pass after the window appears, before its controls are read.
            yield return null;
            Form window = Window("ProjectForm");
            Control project = window.Controls.Cast<Control>().First(c => c.GetType().Name == "VisualProject");
            Note("project graph", ((Control)Get(project, "lblProjectName")).Text + " | " + ((Control)Get(project, "lblProjectPath")).Text);
            var panel = (Control)Get(window, "DocumentsPanel");
            dynamic tabs = Get(panel, "tabMain");
            Note("project documents", "tab " + tabs.SelectedTab.Key + " (" + Get(Get(panel, "_tabs"), "SelectedTab") + "), shown: "
                + string.Join(",", ((IEnumerable<dynamic>)Enumerable.Cast<dynamic>(tabs.Tabs)).Where(t => t.Visible).Select(t => (string)t.Key)));

            // the tab menu's add photo: a picture (made here) chosen in the file dialog; then its delete, answered Yes
            string picture = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT")), "site-overview.png");
            // A 40×30 picture filled with one colour, written beside the driver's output so the
            // file dialog has a real image to pick; both the bitmap and its graphics are disposed
            // once it is saved.
            using (var image = new Bitmap(40, 30))
            {
                using (var paint = Graphics.FromImage(image)) paint.Clear(Color.SteelBlue);
                image.Save(picture);
            }
            // The subselect takes the table reference of any PRJ_PI row, so before the first
            // project picture the query finds nothing and the wait below sees an empty answer;
            // each row ends in ":kept" while DOC_Deleted is null.
            const string rows = "select DOC_Type || ':' || DOC_FileName || ':' || ifnull(DOC_Deleted, 'kept') from DOCU where DOC_TableDir_REF = (select DOC_TableDir_REF from DOCU where DOC_Type = 'PRJ_PI' limit 1) and DOC_Record_REF = @p0";
            string projectKey = ((Guid)Project.ThisProject.PRJ_PK).ToString();
            dynamic tools = ((dynamic)Get(panel, "tlbrManager")).Tools;
            Post(() => Call(tools["DROPDOWN_PRJ_AddPhoto"], "Click"));
            yield return ForDialog("DialogForm", 20);
            Form dialog = Dialog;
            foreach (object step in ChooseInFileDialog(dialog, picture, "Open")) yield return step;
            yield return Until("the picture added", () => ObjectDialogsGroup.Rows(rows, projectKey) != "", 20);
            yield return Until("the tab's picture", () => Items(panel).Any(), 10);
            string copy = Path.Combine((string)Project.Directory.PictureProjectPath, "site-overview.png");
            yield return Until("the picture's copy", () => File.Exists(copy), 10);
            // The copy is read into memory first, so the Image holds no open handle on the file
            // the delete further down acts on.
            Note("project picture added", ObjectDialogsGroup.Rows(rows, projectKey) + " copy " + (File.Exists(copy) ? Image.FromStream(new MemoryStream(File.ReadAllBytes(copy))).Size.ToString() : "missing " + copy) + " shown " + ((Control)Get(panel, "pnlDocPrj")).Controls.Count);
            Shot("project-window");
            Drawn(window, "project-window-drawn");
            dynamic item = Items(panel).First();
            // A right-button press raised on the item's own container, as a right click on it
            // would, before the context menu's delete is clicked.
            Post(() => Call((Control)item.UIContainer, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)));
            yield return null;
            Post(() => Call(tools["CONTEXTMENU_PRJ_PHOTO_Delete"], "Click"));
            yield return ForDialog("VXMessageBox", 20);
            Dialog.DialogResult = DialogResult.Yes;
            // The mark changes from ":kept" once DOC_Deleted is set, e.g.
            // "PRJ_PI:site-overview.png:kept" no longer matches.
            yield return Until("the picture deleted", () => !ObjectDialogsGroup.Rows(rows, projectKey).EndsWith(":kept"), 20);
            yield return null;
            string trash = Path.Combine((string)Project.Directory.TrashPictureProjectPath, "site-overview.png");
            // The file's fate is tested in order: still at the copy's path, then in the trash
            // folder, else gone.
            Note("project picture deleted", (ObjectDialogsGroup.Rows(rows, projectKey).EndsWith(":kept") ? "kept" : "deleted") + ", picture " + (File.Exists(copy) ? "kept" : File.Exists(trash) ? "in the trash" : "gone")
                + ", shown " + ((Control)Get(panel, "pnlDocPrj")).Controls.Count);
            // Brings the section window back as the active window before the steps end.
            Post(() => Call(Main, "RunFunction_SectionEditor"));
            yield return Until("the section window active", () => Main.ActiveMdiChild?.GetType().Name == "SectionForm", 10);
        }

        /// <summary>The documents the panel's tab shows.</summary>
        private static List<dynamic> Items(Control panel) => ((System.Collections.IEnumerable)Get(panel, "_currentDocItems")).Cast<dynamic>().ToList();
    }
}
