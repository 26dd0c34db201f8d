using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Filters, on the run's project: in the section window, a user filter made in the filter dialog
    /// (FILTER_EDIT_FILTER: EditUserFilter, VXFilterDialog): a new filter "Long sections", its condition length
    /// (OBJ_Length) greater than 35 picked and typed into its grid, applied, saved (the user filters' file read back);
    /// the sections the list shows read back. Then the user filter's button (FILTER_APPLY_USER_FILTER) clicked off and
    /// on, and "show inspected only" (FILTER_SHOW_INSPECTED_ONLY, the quick filter of sections with observations); then in
    /// the node window a user filter on the node's name (OBJ_Key = S2), one on a type holding quotes and a backslash, then
    /// one no node meets (S9) under which the node coordinates are cleared. The filters are cleared after.
    /// </summary>
    public sealed class FilterGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            Form sections = Window("SectionForm");
            sections.Activate();
            dynamic grid = Get(Get(sections, "sectionsControl"), "Grid");
            yield return Until("the list's rows", () => grid.Rows.Count > 0, 20);
            Note("filter sections before", Keys(grid));

            foreach (object step in UserFilter("Long sections", "OBJ_Length", ">", "35")) yield return step;
            yield return Until("the list filtered", () => Keys(grid) != "H1|H2", 20);
            Note("filter sections user filter", Keys(grid));
            Drawn((Control)Get(sections, "sectionsControl"), "filter-sections");
            string saved = Path.Combine((string)Static("TORLATIX.Core.LOGIC.V9DataStructure, TORLATIX.Core", "RootFolder"), "Common", "Config", "FilterUserConfig.conf");
            Note("filter saved", File.Exists(saved) ? string.Join(" ", File.ReadAllLines(saved).Select(l => l.Trim()).Where(l => l.StartsWith("<Name>") || l.StartsWith("<Column>") || l.StartsWith("<Operator>") || l.StartsWith("<Value>"))) : "none");

            // the user filter's button, clicked as the ribbon's click does: its state toggled, then its case
            var states = new List<string>();
            foreach (bool on in new[] { false, true })
            {
                string before = Keys(grid);
                Post(() =>
                {
                    ((dynamic)Tool("FILTER_APPLY_USER_FILTER")).Checked = on;
                    Call(Main, "ApplyUserFilter");
                });
                yield return Until("the user filter " + on, () => Keys(grid) != before, 10);
                states.Add((on ? "on:" : "off:") + Keys(grid));
            }
            Note("filter user filter button", string.Join(" ", states));

            // show inspected only: its case picks the quick filter and checks its button (whose click applies it); the
            // inspections' control flags as VX's own new inspection writes them (0: none), the run's project has none
            ObjectDialogsGroup.Rows("UPDATE SECINSP SET INS_Control = 0 WHERE INS_Key IN ('I-H1', 'I-H2')");
            Post(() =>
            {
                ((dynamic)Tool("FILTER_SHOW_INSPECTED_ONLY")).Checked = true;
                Call(Main, "ShowInspectedOnly", true);
                Call(Main, "ApplyFilter", true);
            });
            yield return Until("the quick filter", () => ((dynamic)Static("TORLATIX.ValvaRia.Database.Filter.VxFilterProvider, TORLATIX.ValvaRia.Database", "VxFilter")).ActiveTabQuery?.Predefined == true, 10);
            yield return null;
            Note("filter inspected only", ((dynamic)Static("TORLATIX.ValvaRia.Database.Filter.VxFilterProvider, TORLATIX.ValvaRia.Database", "VxFilter")).ActiveTabQuery.Name + ": " + Keys(grid));
            // (its button clicked off: the list unfiltered again)
            Post(() =>
            {
                ((dynamic)Tool("FILTER_SHOW_INSPECTED_ONLY")).Checked = false;
                Call(Main, "ShowInspectedOnly", false);
                Call(Main, "ApplyFilter", true);
            });
            yield return Until("the quick filter off", () => !((dynamic)Static("TORLATIX.ValvaRia.Database.Filter.VxFilterProvider, TORLATIX.ValvaRia.Database", "VxFilter")).IsSectionFilterActive, 10);
            ObjectDialogsGroup.Rows("UPDATE SECINSP SET INS_Control = NULL WHERE INS_Key IN ('I-H1', 'I-H2')");
            // (the section window's refresh goes on after the filter is off: its continuation, then the select it posts, which
            // makes the section window the active one again; the node window is opened after that)
            bool refreshed = false;
            Post(() => Post(() => refreshed = true));
            yield return Until("the section window's refresh", () => refreshed, 20);

            // the node window and a filter on the node's name
            Post(() => Call(Main, "RunFunction_NodeEditor"));
            yield return Until("the node window", () => Window("NodeForm") != null, 30);
            dynamic nodes = Get(Get(Window("NodeForm"), "nodesControl"), "Grid");
            yield return Until("the nodes listed", () => nodes.Rows.Count > 0, 30);
            Note("filter nodes before", Project.ActiveSecLatNod + " " + Keys(nodes));
            foreach (object step in UserFilter("Node S2", "OBJ_Key", "=", "S2")) yield return step;
            yield return Until("the nodes filtered", () => Keys(nodes) != "S1|S2|S3", 20);
            Note("filter nodes user filter", Keys(nodes));
            Shot("filter-nodes");
            // a filter on the node's type whose text holds quotes and a backslash (S1's and S3's type so named, then as they were)
            string[] typed = { "S1", "S3" };
            string[] types = typed.Select(key => ObjectDialogsGroup.Rows("SELECT OBJ_Type FROM NODE WHERE OBJ_Key = @p0", key)).ToArray();
            foreach (string key in typed)
                ObjectDialogsGroup.Rows("UPDATE NODE SET OBJ_Type = @p0 WHERE OBJ_Key = @p1", "Shaft \"A\" 1\\2", key);
            foreach (object step in UserFilter("Node type", "OBJ_Type", "=", "Shaft \"A\" 1\\2")) yield return step;
            DateTime typeFiltered = DateTime.Now.AddSeconds(20);
            yield return Until("the nodes filtered on the type", () => Keys(nodes) != "S2" || DateTime.Now > typeFiltered, 30);
            Note("filter nodes type filter", Keys(nodes));
            for (int i = 0; i < typed.Length; i++)
                ObjectDialogsGroup.Rows("UPDATE NODE SET OBJ_Type = NULLIF(@p0, '') WHERE OBJ_Key = @p1", types[i], typed[i]);
            // a filter no node meets, then the node coordinates cleared (asked first: Yes): the nodes keep theirs
            ObjectDialogsGroup.Rows("UPDATE NODE SET OBJ_Shape_WKT = 'POINT (1 1)' WHERE OBJ_Shape_WKT IS NULL");
            foreach (object step in UserFilter("Node S9", "OBJ_Key", "=", "S9")) yield return step;
            yield return Until("no node listed", () => nodes.Rows.Count == 0, 20);
            object uncleared = ((dynamic)Get(Get(Window("SectionForm"), "sectionsControl"), "Grid")).Rows[0].ListObject;
            RunTool("ADMIN_CLEAR_NODE_COORDINATE");
            yield return ForDialog("VXMessageBox", 20);
            Dialog.DialogResult = DialogResult.Yes;
            yield return ForDialog("VXMessageBox", 30);
            Note("filter nodes cleared coordinates", ObjectDialogsGroup.Rows("SELECT count(*) FROM NODE WHERE OBJ_Shape_WKT IS NOT NULL"));
            Dialog.DialogResult = DialogResult.OK;
            foreach (object step in Refreshed(Get(Window("SectionForm"), "sectionsControl"), uncleared)) yield return step;
            ObjectDialogsGroup.Rows("UPDATE NODE SET OBJ_Shape_WKT = NULL WHERE OBJ_Shape_WKT = 'POINT (1 1)'");
            Post(() => Call(Main, "RunFunction_NodeEditor"));
            yield return Until("the node window active", () => Main.ActiveMdiChild?.GetType().Name == "NodeForm", 10);
            Post(() =>
            {
                ((dynamic)Tool("FILTER_APPLY_USER_FILTER")).Checked = false;
                Call(Main, "ApplyUserFilter");
            });
            yield return Until("the nodes unfiltered", () => Keys(nodes) == "S1|S2|S3", 10);
            Post(() => Call(Main, "ClearFilter"));
            Post(() => Call(Main, "RunFunction_SectionEditor"));
            yield return Until("the section window active", () => Main.ActiveMdiChild?.GetType().Name == "SectionForm", 10);
        }

        /// <summary>The filter dialog opened, a new filter of that name with one condition (its cells clicked, then picked or typed), applied, saved, closed.</summary>
        private IEnumerable<object> UserFilter(string name, string column, string compare, string value)
        {
            Post(() => Call(Main, "EditUserFilter"));
            yield return Until("the filter dialog", () => Window("VXFilterDialog")?.Visible == true, 20);
            Form dialog = Window("VXFilterDialog");
            object listed = ((dynamic)Get(dialog, "comboUserFilters")).DataSource;
            Note("filter list " + name, string.Join("|", ((listed as IEnumerable<object>) ?? new object[0]).Select(q => (string)Get(q, "Name"))));
            Post(() => Call(dialog, "btnNewQuery_Click", null, EventArgs.Empty));
            yield return ForDialog("VXFilterDialogNewFilterName", 20);
            Form naming = Dialog;
            Post(() =>
            {
                TypeInto(Find(naming, "txName"), name);
                Call(naming, "cmdOk_Click", null, EventArgs.Empty);
            });
            dynamic conditions = Get(dialog, "gridConditions");
            yield return Until("the filter's condition row", () => conditions.Rows.Count == 1, 20);
            Post(() =>
            {
                foreach (var cell in new[] { Tuple.Create("FilterField", column), Tuple.Create("CompareOperator", compare), Tuple.Create("FilterValue", value) })
                {
                    conditions.ActiveCell = conditions.Rows[0].Cells[cell.Item1];
                    conditions.ActiveCell.Value = cell.Item2;
                }
            });
            yield return null;
            Shot("filter-dialog-" + column);
            object item = conditions.Rows[0].ListObject;
            Note("filter condition " + name, Get(item, "FilterField") + " " + Get(item, "CompareOperator") + " " + Get(item, "FilterValue"));
            Post(() => Call(dialog, "btnApplyFilter_Click", null, EventArgs.Empty));
            yield return null;
            Post(() => Call(dialog, "btnSave_Click", null, EventArgs.Empty));
            yield return null;
            Post(dialog.Close);
            yield return Until("the filter dialog closed", () => dialog.IsDisposed || !dialog.Visible, 10);
        }

        private static string Keys(dynamic grid)
        {
            var keys = new List<string>();
            foreach (dynamic row in grid.Rows)
                keys.Add((string)((dynamic)Get(row.ListObject, "DataObject")).OBJ_Key);
            keys.Sort();
            return string.Join("|", keys);
        }
    }
}
