using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The documents of a project's objects and its meta database: the section window's documents panel,
    /// a file added to the selected section as a drop adds it, read back from the project database and the copied files;
    /// the project's document browser on that folder; the meta database update's request for the project.
    /// </summary>
    public sealed class DocumentsGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm"), 30);
            Form sections = Main.MdiChildren.First(f => f.GetType().Name == "SectionForm");
            foreach (object step in Select(Get(sections, "sectionsControl"), "H1")) yield return step;
            foreach (object step in Documents(sections)) yield return step;
            foreach (object step in Browser()) yield return step;
            foreach (object step in MetaUpdate()) yield return step;
            foreach (object step in Copies(sections)) yield return step;
            foreach (object step in AssetPhotos(sections)) yield return step;
        }

        /// <summary>
        /// A file dropped on the section tab three times (inflow.txt, inflow_2.txt, inflow_3.txt), then inflow_2.txt
        /// removed from the documents folder and the file, changed, dropped once more: the copies in the folder and their
        /// contents.
        /// </summary>
        private IEnumerable<object> Copies(Form sections)
        {
            var panel = (Control)Get(sections, "panelForDocuments");
            string file = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT")), "inflow.txt");
            const string count = "select count(*) from DOCU where DOC_Deleted is null";
            string folder = null;
            foreach (string text in new[] { "inflow A", "inflow A", "inflow A", "inflow B" })
            {
                if (text == "inflow B")
                {
                    folder = Path.GetDirectoryName(ObjectDialogsGroup.Rows("select DOC_FilePath from DOCU where DOC_FileName = 'inflow_2.txt'").Replace('\\', '/'));
                    File.Delete(Path.Combine(folder, "inflow_2.txt"));
                }
                File.WriteAllText(file, text);
                int before = int.Parse(ObjectDialogsGroup.Rows(count));
                Post(() => Call(panel, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy)));
                yield return Until("the document added", () => int.Parse(ObjectDialogsGroup.Rows(count)) == before + 1, 20);
            }
            Note("document copies", string.Join("|", Directory.GetFiles(folder, "inflow*.txt").Select(f => Path.GetFileName(f) + "=" + File.ReadAllText(f)).OrderBy(f => f, StringComparer.Ordinal)));
        }

        /// <summary>
        /// The project's document browser (REPORT_DOCUMENT_BROWSER, enabled in the viewer): the documents folder's files
        /// as it lists them, and which of its editing buttons the refused licence leaves.
        /// </summary>
        private IEnumerable<object> Browser()
        {
            Click("REPORT_DOCUMENT_BROWSER");
            yield return ForDialog("ProjectDocumentsBrowserDialog", 20);
            Form dialog = Dialog;
            var list = (ListView)Get(dialog, "lvProjectDocuments");
            yield return Until("the documents listed", () => list.Items.Count > 0, 10);
            Shot("document-browser");
            Note("document browser", string.Join("|", list.Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.SubItems[3].Text).OrderBy(i => i, StringComparer.Ordinal)
                .Concat(new[] { "create folder shown=" + ((Control)Get(dialog, "cmdCreateFolder")).Visible })));
            Post(() => ((dynamic)Get(dialog, "cmdOk")).PerformClick());
            yield return Until("the browser closed", () => !dialog.Visible, 10);
        }

        /// <summary>
        /// The meta database update (MAIN_METADBUPDATE's case of ExecuteTool): its request for the open project, which
        /// the meta database's program takes up, read back from the request file in VX's data folder.
        /// </summary>
        private IEnumerable<object> MetaUpdate()
        {
            var request = (string)Static("TORLATIX.App.ValvaRia.VX.MetaDBInteraction, TORLATIX.App.ValvaRia.VX", "MetaDBUpdateRequestFilePath");
            RunTool("MAIN_METADBUPDATE");
            yield return Until("the update requested", () => File.Exists(request), 10);
            Note("meta update", File.ReadAllText(request).Trim() == ((Guid)Project.ThisProject.PRJ_PK).ToString() ? "P1 requested" : File.ReadAllText(request));
        }

        /// <summary>
        /// The documents panel's section tab: a file (made here) dropped on it twice (OnDragDrop, as a drop from the file
        /// manager comes), copied into the project's documents folder and registered for the section; the rows read back
        /// from the project database, the copies' contents and the tab's items.
        /// </summary>
        private IEnumerable<object> Documents(Form sections)
        {
            var panel = (Control)Get(sections, "panelForDocuments");
            string file = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT")), "survey.txt");
            File.WriteAllText(file, "pipe survey H1");
            const string count = "select count(*) from DOCU where DOC_Deleted is null";
            int before = int.Parse(ObjectDialogsGroup.Rows(count));
            Post(() =>
            {
                ((dynamic)Get(sections, "dockManager")).PaneFromControl(panel).Show();
                dynamic tabs = Get(panel, "tabMain");
                tabs.SelectedTab = tabs.Tabs["MAIN"];
            });
            yield return null;
            foreach (int drop in new[] { 1, 2 })
            {
                Post(() => Call(panel, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy)));
                yield return Until("the document added", () => int.Parse(ObjectDialogsGroup.Rows(count)) == before + drop, 20);
            }
            yield return null;
            Shot("documents");
            Note("documents", ObjectDialogsGroup.Rows("select s.OBJ_Key || ':' || d.DOC_FileName || ':' || d.DOC_Type || ':' || d.DOC_Description from DOCU d join SECTION s on s.OBJ_PK = d.DOC_Record_REF where d.DOC_Deleted is null order by d.DOC_FileName"));
            Note("document files", string.Join("|", ObjectDialogsGroup.Rows("select DOC_FilePath from DOCU where DOC_Deleted is null order by DOC_FileName").Split('|')
                .Select(f => Path.GetFileName(f.Replace('\\', '/')) + "=" + (File.Exists(f) ? File.ReadAllText(f) : "missing"))));
            Note("document items", ((System.Collections.IList)Get(panel, "_currentDocItems")).Count.ToString());
        }

        /// <summary>
        /// A photo from outside the project (manhole.jpg) added twice to the section's inspection, as a photo taken while no
        /// observation is current is added (AddPhotoToAsset): what each add gave, the inspection's picture rows and the
        /// copies in the documents folder. Taken back at its end.
        /// </summary>
        private IEnumerable<object> AssetPhotos(Form sections)
        {
            string photo = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT")), "manhole.jpg");
            using (var picture = new System.Drawing.Bitmap(8, 8))
                picture.Save(photo, System.Drawing.Imaging.ImageFormat.Jpeg);
            var added = new List<string>();
            System.Reflection.MethodInfo addPhoto = Type.GetType("TORLATIX.App.ValvaRia.VX.FormBase, TORLATIX.App.ValvaRia.VX", true)
                .GetMethod("AddPhotoToAsset", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            Post(() =>
            {
                for (int add = 0; add < 2; add++)
                    try { added.Add(Path.GetFileName((string)addPhoto.Invoke(sections, new object[] { photo }))); }
                    catch (Exception ex) { added.Add((ex.InnerException ?? ex).GetType().Name); }
            });
            yield return Until("the photos added", () => added.Count == 2, 20);
            const string rows = "from DOCU d join SECINSP i on i.INS_PK = d.DOC_Record_REF where d.DOC_Type = 'DOC_PIC' and d.DOC_Deleted is null";
            string folder = (string)Project.Directory.MiscDocuPath;
            Note("asset photos", string.Join("|", added) + " rows " + ObjectDialogsGroup.Rows("select i.INS_Key || ':' || d.DOC_FileName " + rows + " order by d.DOC_FileName")
                + " files " + string.Join("|", Directory.GetFiles(folder, "manhole*").Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal)));
            Project.UserDatabase.Entity.ExecuteStoreCommand("delete from DOCU where DOC_FileName like 'manhole%'", new object[0]);
            foreach (string file in Directory.GetFiles(folder, "manhole*"))
                File.Delete(file);
        }
    }
}
