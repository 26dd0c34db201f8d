using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Laterals through the lateral window (LSForm) on L3, a lateral of H1 written into P1.db3 as VX keeps
    /// laterals (a section of type LAT on its main section): the list's edit, its length typed into the editor's row, the
    /// editor's save; then the list's delete, answered Yes, and the list read after it. Save and delete are off under the refused licence in the
    /// read-only project: each is begun with the handler its action runs. The lateral's rows are taken out again after.
    /// </summary>
    public sealed class LateralEditsGroup : DriverGroup
    {
        private const string Lateral = "select OBJ_Key || ':' || OBJ_Length || ':' || (select OBJ_Key from SECTION m where m.OBJ_PK = l.OBJ_Section_REF) || ':' || ifnull(OBJ_Deleted, 'kept') from SECTION l where OBJ_PK = @p0";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            string lateral = Guid.NewGuid().ToString();
            ObjectDialogsGroup.Rows("insert into SECTION (OBJ_PK, OBJ_Key, OBJ_Type, OBJ_Project_FK, OBJ_Section_REF, OBJ_SortOrder, OBJ_Length) "
                + "select @p0, 'L3', 'LAT', OBJ_Project_FK, OBJ_PK, 1, 4 from SECTION where OBJ_Key = 'H1'", lateral);
            Post(() => Call(Main, "RunFunction_LSEditor"));
            yield return Until("the lateral window", () => Window("LSForm") != null, 20);
            Form laterals = Window("LSForm");
            object list = Get(laterals, "lateralsControl");
            // (a lateral window opened before L3 was written lists it after the project's refresh, as its user refreshes)
            if (!Listed(list).Split(',').Contains("L3"))
            {
                // (the refresh loads the section window's list again too, in the background: the lateral's save below
                // writes the table that load reads)
                object sections = Get(Window("SectionForm"), "sectionsControl");
                object first = ((dynamic)Get(sections, "Grid")).Rows[0].ListObject;
                Post(() => Call(Main, "RunFunction_ProjectRefresh"));
                yield return Until("L3 listed", () => Listed(list).Split(',').Contains("L3"), 30);
                foreach (object step in Refreshed(sections, first)) yield return step;
            }
            dynamic listActions = Get(Get(list, "objectList"), "ActionPanel");
            // the list's pane (its tab in the window's tab group with the history and scoring panes) shown, drawn with L3
            Post(() => ((dynamic)Get(laterals, "dockManager")).PaneFromControl((Control)list).Show());
            foreach (object step in Select(list, "L3")) yield return step;
            Control pane = ((Control)list).Parent;
            Note("lateral list shown", pane.Name + " at " + pane.Left + "," + pane.Top + ": " + Listed(list));
            Drawn(laterals, "lateral-list-shown");

            // the list's edit; the length typed into the editor's row (as its cell takes it); the editor's save
            object editor = Get(laterals, "lateralEditControl");
            dynamic edit = Get(editor, "sectionEdit");
            Post(() => listActions["ACTION_EDIT"].Action());
            yield return Until("the lateral editor", () => ((Control)editor).Visible && Shown(edit) == "L3", 10);
            Post(() => edit.GetObject().SetValue("OBJ_Length", 5.75));
            yield return null;
            Drawn(laterals, "lateral-edit");
            Post(() => edit.ActionPanel["ACTION_SAVE"].Action());
            // (the installed template asks for the inspection's direction, which L3 has not: the save asks whether to save anyway, OK)
            yield return ForDialog("LongTextMessageBox", 20);
            Note("lateral save asked", string.Join(" ", All(Dialog).Where(c => c is TextBoxBase || c is Label).Select(c => c.Text.Replace("\r", " ").Replace("\n", " ").Trim())));
            Dialog.DialogResult = DialogResult.OK;
            yield return Until("the lateral saved", () => ObjectDialogsGroup.Rows(Lateral, lateral).StartsWith("L3:5.75"), 20);
            Note("lateral saved", ObjectDialogsGroup.Rows(Lateral, lateral) + " save=" + (edit.ActionPanel["ACTION_SAVE"].Enabled ? "on" : "off"));
            if (((Control)editor).Visible)
            {
                Post(() => edit.ActionPanel["ACTION_CANCEL"].Action());
                yield return Until("the lateral list again", () => !((Control)editor).Visible, 10);
            }

            // the list's delete on L3, answered Yes
            foreach (object step in Select(list, "L3")) yield return step;
            Post(() => listActions["ACTION_DEL"].Action());
            yield return ForDialog("VXMessageBox", 20);
            Dialog.DialogResult = DialogResult.Yes;
            yield return Until("the lateral deleted", () => !ObjectDialogsGroup.Rows(Lateral, lateral).EndsWith(":kept"), 20);
            DateTime until = DateTime.Now.AddSeconds(5);
            yield return Until("the list without L3", () => ((dynamic)Get(list, "Grid")).Rows.Count == 0 || DateTime.Now > until, 10);
            Note("lateral deleted", (ObjectDialogsGroup.Rows(Lateral, lateral).EndsWith(":kept") ? "kept" : "deleted") + ", listed: " + Listed(list));
            Drawn(laterals, "lateral-deleted");
            ObjectDialogsGroup.Rows("delete from SECINSP where INS_Section_FK = @p0", lateral);
            ObjectDialogsGroup.Rows("delete from SECTION where OBJ_PK = @p0", lateral);
            Post(() => Call(Main, "RunFunction_SectionEditor"));
            yield return Until("the section window active", () => Main.ActiveMdiChild?.GetType().Name == "SectionForm", 10);
        }

        /// <summary>The laterals the list shows.</summary>
        private static string Listed(object list) =>
            string.Join(",", ((IEnumerable<object>)Enumerable.Cast<object>(((dynamic)Get(list, "Grid")).Rows)).Select(r => (string)((dynamic)Get(((dynamic)r).ListObject, "DataObject")).OBJ_Key));

        /// <summary>The lateral the editor shows.</summary>
        private static string Shown(dynamic edit)
        {
            try { return (string)((dynamic)Get(edit.GetObject(), "DataObject")).OBJ_Key; }
            catch (Exception ex) { return ex.GetType().Name; }
        }
    }
}
