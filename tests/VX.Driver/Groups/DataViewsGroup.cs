using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Grouping and themed queries, on the run's project with H1's material PVC (H2 has none): in the
    /// section window, simple grouping (DATAVIEWS_SIMPLEGROUPING) and the list grouped by the material column as a drop
    /// of its header on the group-by box does; a group expanded by a click on it, and H1 selected by its id (its group
    /// expanded); simple grouping off. Then custom grouping through its form (DATAVIEWS_CUSTOMGROUPINGFORM: a column added,
    /// its first field, the section's name, and a second one whose field is picked in its list, the material), applied; and the themed query "Material" (THEMEDMAP_Material), then its clear
    /// (THEMEDMAP_CLEAR). The groups the list shows (value, count, rows) read back each time; the material, the custom
    /// grouping's file and the list are left as they were.
    /// </summary>
    public sealed class DataViewsGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            Form sections = Window("SectionForm");
            sections.Activate();
            object list = Get(sections, "sectionsControl");
            dynamic grid = Get(list, "Grid");
            yield return Until("the list's rows", () => grid.Rows.Count > 0, 20);
            // H1's material PVC, as its editor sets it on the section (the project is read-only without a licence)
            string material = Material(grid, "H1");
            Post(() => SetMaterial(grid, "H1", "PVC"));
            yield return Until("H1's material", () => Material(grid, "H1") == "PVC", 20);
            // the flat list as the groups before this one left its order
            Note("grouping before", Groups(grid));

            // simple grouping: its button checked and its click; the material column dropped on the group-by box
            Post(() => ((dynamic)Tool("DATAVIEWS_SIMPLEGROUPING")).Checked = true);
            RunTool("DATAVIEWS_SIMPLEGROUPING");
            yield return Until("the view style", () => grid.DisplayLayout.ViewStyleBand.ToString() == "OutlookGroupBy", 10);
            Post(() => grid.DisplayLayout.Bands[0].SortedColumns.Add("OBJ_Material", false, true));
            yield return Until("the groups", () => grid.Rows.Count > 0 && grid.Rows[0].IsGroupByRow, 10);
            Note("grouping simple", Groups(grid));
            // a click on the first group shows its rows
            DataGridView view = All((Control)grid).OfType<DataGridView>().First();
            Post(() => ClickRow(view, 0));
            yield return Until("the group expanded", () => grid.Rows[0].Expanded, 10);
            Note("grouping simple shown", Shown(grid, view));
            // H1 selected by its id: its group expanded
            Guid h1 = Guid.Empty;
            foreach (dynamic row in grid.Rows.GetAllNonGroupByRows())
                if (((dynamic)Get(row.ListObject, "DataObject")).OBJ_Key == "H1") h1 = (Guid)Get(row.ListObject, "Id");
            Post(() => Note("grouping select H1", Call(list, "TrySelectRowWithId", h1) + " " + Shown(grid, view)));
            yield return null;
            yield return null;
            Drawn((Control)list, "grouping-simple");
            Post(() => ((dynamic)Tool("DATAVIEWS_SIMPLEGROUPING")).Checked = false);
            RunTool("DATAVIEWS_SIMPLEGROUPING");
            yield return Until("the groups gone", () => grid.Rows.Count > 0 && !grid.Rows[0].IsGroupByRow, 10);
            Note("grouping simple off", Groups(grid));

            // custom grouping: in its form a column added (its first field), OK; the button's click applies it
            string file = (string)Static("TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy.CustomGrouping, TORLATIX.App.ValvaRia.VX", "_customGroupingFile");
            bool had = File.Exists(file);
            RunTool("DATAVIEWS_CUSTOMGROUPINGFORM");
            yield return ForDialog("CustomGroupingForm", 20);
            Form form = Dialog;
            yield return Until("the form's fields", () => Find(form, "btnAddGroupCol").Enabled, 20);
            Post(((Button)Find(form, "btnAddGroupCol")).PerformClick);
            dynamic columns = Get(form, "gridGroupByColumns");
            yield return Until("the form's row", () => columns.Rows.Count == 1, 10);
            Note("grouping custom form", (string)columns.Rows[0].Cells["BoundColumn"].Text + " of " + columns.Rows[0].Cells["BoundColumn"].Column.ValueList.ValueListItems.Count);
            // a second row, its field picked in the row's list (its cell active, as the user's pick): the material
            Post(((Button)Find(form, "btnAddGroupCol")).PerformClick);
            yield return Until("the form's second row", () => columns.Rows.Count == 2, 10);
            Post(() =>
            {
                dynamic cell = columns.Rows[1].Cells["BoundColumn"];
                cell.Activate();
                cell.Value = "OBJ_Material";
            });
            yield return null;
            Note("grouping custom picked", string.Join(" | ", Enumerable.Range(0, 2).Select(i => (string)columns.Rows[i].Cells["BoundColumn"].Text
                + " " + Get(columns.Rows[i].ListObject, "Caption") + " " + Get(columns.Rows[i].ListObject, "ObjectType"))));
            Shot("grouping-custom-form");
            Post(((Button)Find(form, "cmdOk")).PerformClick);
            // (closed, and its caller has given the window the form's grouping: under Mono the form is hidden at its Close while
            // its modal loop still runs, before the caller has it)
            yield return Until("the form closed", () => !form.Visible && Get(sections, "CustomGroupBy") == Get(form, "Grouping"), 10);
            Note("grouping custom saved", File.Exists(file) ? string.Join(" ", File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.StartsWith("<BoundColumn>") || l.StartsWith("<Caption>"))) : "none");
            Post(() => Call(Main, "ApplyCustomGrouping"));
            yield return Until("the custom groups", () => grid.Rows.Count > 0 && grid.Rows[0].IsGroupByRow, 10);
            Note("grouping custom", Groups(grid));
            Post(() => grid.Rows.ExpandAll(true));
            yield return null;
            yield return null;
            Drawn((Control)list, "grouping-custom");
            Post(() => ((dynamic)Tool("DATAVIEWS_CUSTOMGROUPING")).Checked = false);
            Post(() => Call(Main, "ApplyCustomGrouping"));
            yield return Until("the custom groups gone", () => grid.Rows.Count > 0 && !grid.Rows[0].IsGroupByRow, 10);
            Note("grouping custom off", Groups(grid));
            if (!had) File.Delete(file);

            // the themed query "Material" (its file in the themed maps' folder), then its clear
            RunTool("THEMEDMAP_Material");
            yield return Until("the query's groups", () => grid.Rows.Count > 0 && grid.Rows[0].IsGroupByRow, 10);
            Note("grouping query", Groups(grid));
            Post(() => grid.Rows.ExpandAll(true));
            yield return null;
            yield return null;
            Drawn((Control)list, "grouping-query");
            RunTool("THEMEDMAP_CLEAR");
            yield return Until("the query cleared", () => grid.Rows.Count > 0 && !grid.Rows[0].IsGroupByRow, 10);
            Note("grouping query cleared", Groups(grid));
            Post(() => SetMaterial(grid, "H1", material));
        }

        /// <summary>A click on a row of the list's view (its first cell).</summary>
        private static void ClickRow(DataGridView view, int row) =>
            typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(view, new object[] { new DataGridViewCellEventArgs(0, row) });

        private static void SetMaterial(dynamic grid, string key, string material)
        {
            foreach (dynamic row in grid.Rows.GetAllNonGroupByRows())
                if (((dynamic)Get(row.ListObject, "DataObject")).OBJ_Key == key)
                    ((dynamic)Get(row.ListObject, "DataObject")).OBJ_Material = material;
        }

        private static string Material(dynamic grid, string key)
        {
            foreach (dynamic row in grid.Rows.GetAllNonGroupByRows())
                if (((dynamic)Get(row.ListObject, "DataObject")).OBJ_Key == key)
                    return ((dynamic)Get(row.ListObject, "DataObject")).OBJ_Material;
            return null;
        }

        /// <summary>The list's rows: a group as its description and its rows in brackets, a section by its name.</summary>
        private static string Groups(dynamic grid)
        {
            var rows = new List<string>();
            foreach (dynamic row in grid.Rows) rows.Add(Row(row));
            return string.Join(" ", rows);
        }

        private static string Row(dynamic row)
        {
            if (!row.IsGroupByRow) return (string)((dynamic)Get(row.ListObject, "DataObject")).OBJ_Key;
            var children = new List<string>();
            foreach (dynamic child in row.Rows) children.Add(Row(child));
            return "<" + row.Value + "> " + row.Description + " [" + string.Join(" ", children) + "]";
        }

        /// <summary>The rows the list's view shows, top to bottom: a group row as its description.</summary>
        private static string Shown(dynamic grid, DataGridView view)
        {
            var shown = (System.Collections.IList)Get(grid, "_shown");
            var rows = new List<string>();
            foreach (dynamic row in shown)
                rows.Add(row.IsGroupByRow ? (row.Expanded ? "-" : "+") + row.Description : (string)((dynamic)Get(row.ListObject, "DataObject")).OBJ_Key);
            return view.RowCount + ": " + string.Join(" | ", rows);
        }
    }
}
