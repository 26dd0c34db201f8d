using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The documents panel's add tool (DROPDOWN_MAIN_Add, its section tab's menu) on H1 of the section
    /// window: a file (made here) chosen in Mono's file dialog, copied into the project's documents folder and registered
    /// in DOCU for H1, read back; then its delete tool (CONTEXTMENU_Document_Delete) on that item, answered Yes.
    /// </summary>
    public sealed class DocumentToolsGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            Form sections = Window("SectionForm");
            sections.Activate();
            foreach (object step in Select(Get(sections, "sectionsControl"), "H1")) yield return step;
            yield return Until("H1 current", () => ((dynamic)Get(Get(sections, "Model"), "CurrentSection"))?.OBJ_Key == "H1", 10);
            var panel = (Control)Get(sections, "panelForDocuments");
            dynamic tools = ((dynamic)Get(panel, "tlbrManager")).Tools;
            Post(() =>
            {
                ((dynamic)Get(sections, "dockManager")).PaneFromControl(panel).Show();
                dynamic tabs = Get(panel, "tabMain");
                tabs.SelectedTab = tabs.Tabs["MAIN"];
            });
            yield return null;

            // the tab menu's add: the file chosen in the dialog
            string file = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT")), "inspection-plan.txt");
            File.WriteAllText(file, "plan for H1");
            const string rows = "select s.OBJ_Key || ':' || d.DOC_FileName || ':' || d.DOC_Type || ':' || ifnull(d.DOC_Deleted, 'kept') from DOCU d join SECTION s on s.OBJ_PK = d.DOC_Record_REF where d.DOC_FileName like 'inspection-plan%'";
            Post(() => Call(tools["DROPDOWN_MAIN_Add"], "Click"));
            yield return ForDialog("DialogForm", 20);
            Form dialog = Dialog;
            foreach (object step in ChooseInFileDialog(dialog, file, "Open")) yield return step;
            yield return Until("the document added", () => ObjectDialogsGroup.Rows(rows) != "", 20);
            yield return Until("the tab's item", () => Items(panel).Any(), 10);
            string copy = ObjectDialogsGroup.Rows("select DOC_FilePath from DOCU where DOC_FileName like 'inspection-plan%'");
            Note("document tool added", ObjectDialogsGroup.Rows(rows) + " " + Path.GetFileName(copy.Replace('\\', '/')) + "=" + (File.Exists(copy) ? File.ReadAllText(copy) : "missing") + " shown " + ((Control)Get(panel, "pnlDocMain")).Controls.Count);
            Shot("document-tool-added");
            Drawn(panel, "document-tool-added-drawn");

            // the item's menu (a right click on it), its delete, answered Yes
            dynamic item = Items(panel).First(i => ((string)i.SourceFile).Contains("inspection-plan"));
            Post(() => Call((Control)item.UIContainer, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)));
            yield return null;
            Post(() => Call(tools["CONTEXTMENU_Document_Delete"], "Click"));
            yield return ForDialog("VXMessageBox", 20);
            Dialog.DialogResult = DialogResult.Yes;
            yield return Until("the document deleted", () => !ObjectDialogsGroup.Rows(rows).EndsWith(":kept"), 20);
            Note("document tool deleted", (ObjectDialogsGroup.Rows(rows).EndsWith(":kept") ? "kept" : "deleted") + ", shown " + ((Control)Get(panel, "pnlDocMain")).Controls.Count);
        }

        /// <summary>The documents the panel's tab shows.</summary>
        private static List<dynamic> Items(Control panel) => ((System.Collections.IEnumerable)Get(panel, "_currentDocItems")).Cast<dynamic>().ToList();
    }
}
