using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The bulk tools on the run's project's data, each from its ribbon key's ExecuteTool case on the
    /// section window: round measurement values, reset sort order, sort, search and replace, copy values from the previous
    /// object; then the coordinate and level tools: invert levels, snap pipes to nodes, clear all coordinates.
    /// The input is written into the project database first (measurements with more digits, sort orders with gaps, a
    /// material and shape of H1, cover levels, depths and lines); the results are read back from it. It leaves H1 before
    /// H2, the lengths as they were and no coordinates.
    /// </summary>
    public sealed class ObjectDataGroup : DriverGroup
    {
        private const string Sections = "SELECT OBJ_Key || ':' || ifnull(OBJ_SortOrder, '') FROM SECTION WHERE OBJ_Type = 'SEC' ORDER BY OBJ_Key";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            ObjectDialogsGroup.Rows("UPDATE SECTION SET OBJ_FromNodeDepth = @p0, OBJ_SortOrder = @p1, OBJ_Material = @p2, OBJ_Shape = @p3 WHERE OBJ_Key = 'H1'", 1.23456, 5, "VC", "C");
            ObjectDialogsGroup.Rows("UPDATE SECTION SET OBJ_SortOrder = @p0 WHERE OBJ_Key = 'H2'", 9);
            ObjectDialogsGroup.Rows("UPDATE NODE SET OBJ_DepthToInvert = @p0, OBJ_SortOrder = 4 * substr(OBJ_Key, 2)", 2.71828);

            // rounding: to the setting's 3 digits (the program's default)
            RunTool("ROUND_MEASUREMENT_VALUES");
            yield return Until("the values rounded", () => ObjectDialogsGroup.Rows("SELECT OBJ_FromNodeDepth FROM SECTION WHERE OBJ_Key = 'H1'") != "1.23456", 20);
            Note("rounded values", ObjectDialogsGroup.Rows("SELECT OBJ_FromNodeDepth FROM SECTION WHERE OBJ_Key = 'H1' UNION ALL SELECT OBJ_DepthToInvert FROM NODE WHERE OBJ_Key = 'S1'"));

            // reset sort order: the gaps closed, in the order the objects had (its progress window runs it, its result box is answered)
            object unordered = ((dynamic)Get(Get(Window("SectionForm"), "sectionsControl"), "Grid")).Rows[0].ListObject;
            RunTool("REORDER_SORTORDER");
            yield return ForDialog("MessageBoxForm", 30);
            Dialog.DialogResult = DialogResult.OK;
            string nodes = "SELECT OBJ_Key || ':' || OBJ_SortOrder FROM NODE ORDER BY OBJ_Key";
            yield return Until("the sort order reset", () => ObjectDialogsGroup.Rows(nodes) == "S1:1|S2:2|S3:3", 30);
            // (then it refreshes the project, which loads the section list again in the background: the sort below writes
            // the sort orders that load reads, and the replacement's wait must not take that load for its own)
            foreach (object step in Refreshed(Get(Window("SectionForm"), "sectionsControl"), unordered)) yield return step;
            Note("sort order reset", ObjectDialogsGroup.Rows(Sections) + " " + ObjectDialogsGroup.Rows(nodes));

            // sort by length, longest first (the sort button stays off until a field is chosen), then shortest first again
            foreach (string order in new[] { "descending", "ascending" })
            {
                RunTool("SORT");
                yield return ForDialog("SortingDialog", 20);
                Form sorting = Dialog;
                dynamic grid = Get(sorting, "gridSorting");
                yield return Until("the sort level", () => grid.Rows.Count > 0, 10);
                Control sort = (Control)Get(sorting, "cmdSort");
                string before = "sort on=" + sort.Enabled;
                ExitEditMode(grid);
                grid.Rows[0].Cells["Field"].Value = "OBJ_Length";
                grid.Rows[0].Cells["Order"].Value = order;
                Post(() => Call(sorting, "cmdSort_Click", null, null));
                yield return Until("sorted " + order, () => ObjectDialogsGroup.Rows(Sections) == (order == "ascending" ? "H1:1|H2:2" : "H1:2|H2:1"), 20);
                Shot("sort-" + order);
                Note("sorted " + order, (order == "descending" ? before + " then " + sort.Enabled + " " : "") + ObjectDialogsGroup.Rows(Sections));
                Post(sorting.Close);
                yield return Until("the sort dialog closed", () => !sorting.Visible, 10);
            }

            // search and replace: the material VC becomes PVC (a row replacing a value by itself is refused first)
            RunTool("SEARCH_AND_REPLACE");
            yield return ForDialog("SearchAndReplaceDialog", 20);
            Form replace = Dialog;
            dynamic replacements = Get(replace, "gridReplacements");
            yield return Until("the replacement row", () => replacements.Rows.Count > 0, 10);
            ExitEditMode(replacements);
            dynamic cells = replacements.Rows[0].Cells;
            cells["SearchField"].Value = "OBJ_Material";
            cells["SearchValue"].Value = "VC";
            cells["ReplaceValue"].Value = "VC";
            Call(replace, "cmdReplace_Click", null, null);
            string refused = ((Control)Get(replace, "m_lblSummary")).Text;
            cells["ReplaceValue"].Value = "PVC";
            Post(() => Call(replace, "cmdReplace_Click", null, null));
            yield return Until("the replacement", () => ((Control)Get(replace, "m_lblSummary")).Text != refused, 30);
            Shot("search-and-replace");
            Note("search and replace", refused + " | " + ((Control)Get(replace, "m_lblSummary")).Text + " | "
                + ObjectDialogsGroup.Rows("SELECT OBJ_Key || ':' || ifnull(OBJ_Material, '') FROM SECTION WHERE OBJ_Type = 'SEC' ORDER BY OBJ_Key"));
            object first = ((dynamic)Get(Get(Window("SectionForm"), "sectionsControl"), "Grid")).Rows[0].ListObject;
            Post(replace.Close);
            // (the replacement refreshes the project, which reloads the section list in the background)
            yield return Until("the section window again", () => Window("SectionForm") != null && Main.ActiveMdiChild?.GetType().Name == "SectionForm", 30);
            foreach (object step in Refreshed(Get(Window("SectionForm"), "sectionsControl"), first)) yield return step;

            // copy values from the previous object: H2 selected, OK fills its empty fields from H1
            foreach (object step in Select(Get(Window("SectionForm"), "sectionsControl"), "H2")) yield return step;
            RunTool("TRANSFER_DATA");
            yield return ForDialog("TransferDataDialog", 20);
            Form transfer = Dialog;
            Shot("transfer-data");
            Post(() => Button(transfer, "OK").PerformClick());
            yield return Until("the values copied", () => ObjectDialogsGroup.Rows("SELECT OBJ_Material FROM SECTION WHERE OBJ_Key = 'H2'") != "", 60);
            Note("transfer data", ObjectDialogsGroup.Rows("SELECT OBJ_Key || ':' || ifnull(OBJ_Material, '') || ',' || ifnull(OBJ_Shape, '') || ',' || OBJ_Length FROM SECTION WHERE OBJ_Type = 'SEC' ORDER BY OBJ_Key"));
            yield return Until("the transfer dialog closed", () => !transfer.Visible, 10);

            // coordinates and levels: the nodes with their cover levels (Z) and S1 its depth, the sections with
            // their depths at both ends and a line that misses the nodes by a metre
            ObjectDialogsGroup.Rows("UPDATE NODE SET OBJ_Shape_WKT = 'POINT Z (' || (1000 + 30 * (substr(OBJ_Key, 2) - 1)) || ' 2000 ' || (101 - substr(OBJ_Key, 2)) || ')', OBJ_DepthToInvert = CASE OBJ_Key WHEN 'S1' THEN @p0 END", 2.5);
            ObjectDialogsGroup.Rows("UPDATE SECTION SET OBJ_FromNodeDepth = @p0, OBJ_ToNodeDepth = @p1, OBJ_Shape_WKT = @p2 WHERE OBJ_Key = 'H1'", 1.5, 2, "LINESTRING (1001 2001, 1029 1999)");
            ObjectDialogsGroup.Rows("UPDATE SECTION SET OBJ_FromNodeDepth = @p0, OBJ_ToNodeDepth = @p1, OBJ_Shape_WKT = @p2 WHERE OBJ_Key = 'H2'", 2.2, 3, "LINESTRING (1031 2001, 1059 1999)");
            string inverts = "SELECT OBJ_Key || ':' || ifnull(OBJ_FromNodeInvert, '') || '/' || ifnull(OBJ_ToNodeInvert, '') FROM SECTION WHERE OBJ_Type = 'SEC' UNION ALL SELECT OBJ_Key || ':' || ifnull(OBJ_NodeInvert, '') FROM NODE ORDER BY 1";
            object uncalculated = ((dynamic)Get(Get(Window("SectionForm"), "sectionsControl"), "Grid")).Rows[0].ListObject;
            RunTool("CALCULATE_INVERT_LEVELS");
            yield return Until("the invert levels", () => ObjectDialogsGroup.Rows(inverts).StartsWith("H1:98.5/97|H2:96.8/95|S1:97.5"), 30);
            Note("invert levels", ObjectDialogsGroup.Rows(inverts));
            // (the calculation ends with the project's refresh: its load of the section list ends before the clear's, which
            // is waited for below)
            foreach (object step in Refreshed(Get(Window("SectionForm"), "sectionsControl"), uncalculated)) yield return step;
            string lines = "SELECT OBJ_Key || ' ' || OBJ_Shape_WKT FROM SECTION WHERE OBJ_Type = 'SEC' ORDER BY OBJ_Key";
            string unsnapped = ObjectDialogsGroup.Rows(lines);
            RunTool("SNAP_PIPES_TO_NODES");
            yield return Until("the pipes snapped", () => ObjectDialogsGroup.Rows(lines) != unsnapped, 30);
            Note("snapped pipes", ObjectDialogsGroup.Rows(lines));

            // clear all coordinates, asked first (Yes)
            object uncleared = ((dynamic)Get(Get(Window("SectionForm"), "sectionsControl"), "Grid")).Rows[0].ListObject;
            RunTool("ADMIN_CLEAR_ALL_COORDINATE");
            yield return ForDialog("VXMessageBox", 20);
            Shot("clear-coordinates");
            Dialog.DialogResult = DialogResult.Yes;
            string shapes = "SELECT (SELECT count(*) FROM SECTION WHERE OBJ_Shape_WKT IS NOT NULL) || ',' || (SELECT count(*) FROM NODE WHERE OBJ_Shape_WKT IS NOT NULL)";
            yield return Until("the coordinates cleared", () => ObjectDialogsGroup.Rows(shapes) == "0,0", 30);
            Note("cleared coordinates", ObjectDialogsGroup.Rows(shapes));
            yield return Until("the section window again", () => Main.ActiveMdiChild?.GetType().Name == "SectionForm", 30);
            // (after its done message the clear refreshes the project, which reloads the section list in the background: the
            // next group's new project came while it ran, and VX ended in SQLite's native code: a prepare, once a double free)
            foreach (object step in Refreshed(Get(Window("SectionForm"), "sectionsControl"), uncleared)) yield return step;
        }

        /// <summary>The grid's cell edit left (as a click elsewhere leaves it), so that a value chosen is the cell's.</summary>
        private static void ExitEditMode(dynamic grid)
        {
            object action = System.Enum.Parse(((object)grid).GetType().Assembly.GetType("Infragistics.Win.UltraWinGrid.UltraGridAction"), "ExitEditMode");
            grid.PerformAction((dynamic)action);
        }
    }
}
