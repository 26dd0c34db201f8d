using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The section editor's next and previous (the editor's navigation actions) on H1 and H2, the
    /// section shown read from the editor and the window's model; the lateral window (its tab), its list and editor.
    /// </summary>
    public sealed class ObjectNavigationGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            Form sections = Window("SectionForm");
            sections.Activate();
            object list = Get(sections, "sectionsControl");
            dynamic grid = Get(list, "Grid");
            yield return Until("the list's rows", () => grid.Rows.Count > 1, 20);
            string first = Key(grid.Rows[0]);
            // the list's first section clicked (the click selects that row alone)
            Post(() =>
            {
                grid.Selected.Rows.Clear();
                grid.Rows[0].Selected = true;
                grid.ActiveRow = grid.Rows[0];
            });
            object model = Get(sections, "Model");
            yield return Until("the first section current", () => Current(model) == first, 10);

            // the list's edit on H1, then next, next (the last: off), previous, previous (the first: off)
            object editor = Get(sections, "sectionEditControl");
            dynamic edit = Get(editor, "sectionEdit");
            dynamic listActions = Get(Get(list, "objectList"), "ActionPanel");
            Post(() => listActions["ACTION_EDIT"].Action());
            yield return Until("the section editor", () => ((Control)editor).Visible && Shown(edit, model).Contains("/"), 10);
            var seen = new List<string> { string.Join(",", ((IEnumerable<object>)Enumerable.Cast<object>(grid.Rows)).Select(Key)) + ":", Shown(edit, model) };
            foreach (string move in new[] { "ACTION_GOTO_NEXT", "ACTION_GOTO_NEXT", "ACTION_GOTO_PREVIOUS", "ACTION_GOTO_PREVIOUS" })
            {
                bool enabled = edit.ActionPanel[move].Enabled;
                string before = Shown(edit, model);
                if (enabled)
                    Post(() => edit.ActionPanel[move].Action());
                DateTime until = DateTime.Now.AddSeconds(3);
                yield return Until("the editor moved", () => !enabled || Shown(edit, model) != before || DateTime.Now > until, 5);
                seen.Add(move.Replace("ACTION_GOTO_", "").ToLowerInvariant() + (enabled ? "" : "(off)") + ">" + Shown(edit, model));
            }
            Drawn(sections, "section-navigation");
            Note("section navigation", string.Join(" ", seen));
            Post(() => edit.ActionPanel["ACTION_CANCEL"].Action());
            yield return Until("the list again", () => !((Control)editor).Visible, 10);

            // the lateral window (its tab) on L2, a lateral of H1 written into P1.db3 as VX keeps laterals (a section of
            // type LAT on its main section): its list, the list's edit on L2; the lateral is taken out again after
            string lateral = Guid.NewGuid().ToString();
            ObjectDialogsGroup.Rows("insert into SECTION (OBJ_PK, OBJ_Key, OBJ_Type, OBJ_Project_FK, OBJ_Section_REF, OBJ_SortOrder, OBJ_Length) "
                + "select @p0, 'L2', 'LAT', OBJ_Project_FK, OBJ_PK, 1, 6.5 from SECTION where OBJ_Key = 'H1'", lateral);
            Post(() => Call(Main, "RunFunction_LSEditor"));
            yield return Until("the lateral window", () => Window("LSForm") != null, 20);
            Form laterals = Window("LSForm");
            object lateralList = Get(laterals, "lateralsControl");
            dynamic lateralGrid = Get(lateralList, "Grid");
            yield return Until("the lateral list's rows", () => lateralGrid.Rows.Count > 0, 20);
            Note("lateral list", string.Join(",", ((IEnumerable<object>)Enumerable.Cast<object>(lateralGrid.Rows)).Select(Key)));
            Drawn(laterals, "lateral-list");
            foreach (object step in Select(lateralList, "L2")) yield return step;
            object lateralEditor = Get(laterals, "lateralEditControl");
            dynamic lateralEdit = Get(lateralEditor, "sectionEdit");
            dynamic lateralActions = Get(Get(lateralList, "objectList"), "ActionPanel");
            Post(() => lateralActions["ACTION_EDIT"].Action());
            object lateralModel = Get(laterals, "Model");
            yield return Until("the lateral editor", () => ((Control)lateralEditor).Visible && Shown(lateralEdit, lateralModel).Contains("/"), 10);
            Drawn(laterals, "lateral-editor");
            Note("lateral editor", Shown(lateralEdit, lateralModel) + " " + ObjectWindowsGroup.Commands(lateralActions, "ACTION_ADD", "ACTION_DEL") + "," + ObjectWindowsGroup.Commands(lateralEdit.ActionPanel, "ACTION_SAVE"));
            Post(() => lateralEdit.ActionPanel["ACTION_CANCEL"].Action());
            yield return Until("the lateral list again", () => !((Control)lateralEditor).Visible, 10);
            ObjectDialogsGroup.Rows("delete from SECINSP where INS_Section_FK = @p0", lateral);
            ObjectDialogsGroup.Rows("delete from SECTION where OBJ_PK = @p0", lateral);
            Post(() => Call(Main, "RunFunction_SectionEditor"));
            yield return Until("the section window active", () => Main.ActiveMdiChild?.GetType().Name == "SectionForm", 10);
        }

        /// <summary>The key of a list's row.</summary>
        private static string Key(object row) => (string)((dynamic)Get(((dynamic)row).ListObject, "DataObject")).OBJ_Key;

        /// <summary>The window's current section (its model's).</summary>
        private static string Current(object model) => (string)((dynamic)Get(model, "CurrentSection"))?.OBJ_Key;

        /// <summary>The section the editor shows and the window's current section (editor/model).</summary>
        private static string Shown(dynamic edit, object model)
        {
            try { return (string)((dynamic)Get(edit.GetObject(), "DataObject")).OBJ_Key + "/" + Current(model); }
            catch (Exception ex) { return ex.GetType().Name; }
        }
    }
}
