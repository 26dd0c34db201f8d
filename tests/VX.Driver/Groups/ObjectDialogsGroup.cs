using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The dialogs of a project's objects: a new inspection of a section and its move, the
    /// observation window's entry and delete dialogs and the global meta data editor, each opened where the section
    /// window's command or the ribbon tool's handler opens it; what they saved is read back from the project database.
    /// </summary>
    public sealed class ObjectDialogsGroup : DriverGroup
    {
        private const string Vx = ", TORLATIX.App.ValvaRia.VX";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm"), 30);
            Form sections = Main.MdiChildren.First(f => f.GetType().Name == "SectionForm");
            object list = Get(sections, "sectionsControl");
            foreach (object step in Select(list, "H1")) yield return step;
            Shot("sections");

            foreach (object step in Massplanning(sections)) yield return step;
            foreach (object step in Observations(sections)) yield return step;
            foreach (object step in Inspections(list)) yield return step;
            foreach (object step in GlobalMeta()) yield return step;
        }

        /// <summary>
        /// Mass planning from the section window's work order module (PanelForWorkOrderPlanning). The
        /// user shows its pane and enters its rehab catalog list: the current work order variant's catalog (Rehab_TEST_USA_ENG,
        /// made in the rehab catalog editor by the Analyst group before) is picked; Massplanning opens
        /// WorkOrderMassplanningDialog with the catalog's method groups for the observation codes of the sections'
        /// latest inspections. Read, then cancelled.
        /// </summary>
        private IEnumerable<object> Massplanning(Form sections)
        {
            var panel = (Control)Get(sections, "panelForWorkOrderPlanning");
            Post(() =>
            {
                ((dynamic)Get(sections, "dockManager")).PaneFromControl(panel).Show();
                Call(panel, "cboRehabCatalog_Enter", panel, EventArgs.Empty);
                Note("massplanning catalog", Convert.ToString(((dynamic)panel).CatalogHeader?.Name));
                // the button's click handler, as its click runs it (PerformClick does nothing while the window is covered)
                Call(panel, "cmdMassPlanning_Click", panel, EventArgs.Empty);
            });
            yield return ForDialog("WorkOrderMassplanningDialog", 10);
            Form dialog = Dialog;
            yield return null;
            Shot("massplanning");
            dynamic grid = Get(dialog, "grdMain");
            var methods = new List<string>();
            foreach (dynamic item in grid.DisplayLayout.ValueLists["Methods"].ValueListItems) methods.Add((string)item.DisplayText);
            var codes = new List<string>();
            foreach (dynamic row in grid.Rows) codes.Add(row.Cells["OpCode"].Value + ":" + row.Cells["AmountObs"].Value);
            Note("massplanning", grid.DataMember + " " + string.Join(",", codes) + " methods " + string.Join(",", methods));
            Post(() => ((Button)Get(dialog, "cmdCancel")).PerformClick());
            yield return Until("the mass planning closed", () => !dialog.Visible, 10);
        }

        /// <summary>
        /// 6. The observation window on the section's inspection: a new observation's entry dialog (code BAB chosen from
        /// the catalog's list, its clock position typed, saved at the distance its dialog asks for), the edit of its
        /// observation BAB (clock and distance) and the delete of its observation BDB (with the delete dialog), read back
        /// from the project database.
        /// </summary>
        private IEnumerable<object> Observations(Form sections)
        {
            object model = Get(sections, "Model");
            yield return Until("the section's inspection", () => Get(model, "CurrentInspection") != null, 10);
            string inspection = ((dynamic)Get(model, "CurrentInspection")).INS_Key;
            string query = "from SECOBS o join SECINSP i on i.INS_PK = o.OBS_Inspection_FK where i.INS_Key = '" + inspection + "'";
            Note("observations of", inspection);
            // (the window's add and edit return when their dialog has saved: each next step waits for that)
            bool returned = false;
            Post(() =>
            {
                Call(Static("TORLATIX.App.ValvaRia.VX.FormBase" + Vx, "ActiveForm"), "AddObservation");
                returned = true;
            });
            yield return ForDialog("ObservationEntryDialog", 20);
            Form dialog = Dialog;
            Post(() =>
            {
                Call(dialog, "OpenCode", "BAB", null);
                dialog.GetType().GetProperty("Distance").SetValue(dialog, 7.5m);
            });
            yield return Until("the code open", () => (decimal)dialog.GetType().GetProperty("Distance").GetValue(dialog) == 7.5m, 10);
            Shot("observation");
            Note("observation entry", Get(Get(dialog, "lblOpCode"), "Text") + " " + Get(Get(dialog, "lblOpCodeText"), "Text") + " at " + dialog.GetType().GetProperty("Distance").GetValue(dialog)
                + ", OK enabled=" + ((Button)Get(dialog, "buttonOK1")).Enabled);
            // the crack's clock position (from, to) typed: first 13, out of the catalog's range, then 3 to 9; OK saves
            // and asks for the distance (its dialog proposes the entry's 7.5: 8.25 typed)
            TextBox[] clock = All((Control)Get(dialog, "panelParameter")).OfType<TextBox>().ToArray();
            var ok = new List<bool>();
            foreach (var (from, to) in new[] { ("13", ""), ("3", "9") })
            {
                Post(() => { clock[0].Text = from; clock[1].Text = to; ok.Add(((Button)Get(dialog, "buttonOK1")).Enabled); });
                yield return Until("the clock typed", () => ok.Count == (from == "13" ? 1 : 2), 5);
            }
            Note("observation clock", clock.Length + " fields, OK enabled " + string.Join(",", ok));
            foreach (object step in SaveEntry(this, dialog, "8.25")) yield return step;
            yield return Until("the add returned", () => returned, 10);

            // the inspection's observation BAB chosen in the window and edited there (the window's edit, behind its licence
            // check): clock 2 typed, saved at 5 m
            Guid crack = Guid.Parse(Rows("select o.OBS_PK " + query + " and o.OBS_OpCode = 'BAB' order by o.OBS_Distance limit 1"));
            returned = false;
            Post(() =>
            {
                model.GetType().GetProperty("ObservationId").SetValue(model, crack);
                Call(sections, "EditObservation");
                returned = true;
            });
            yield return ForDialog("ObservationEntryDialog", 20);
            dialog = Dialog;
            yield return Until("the observation shown", () => (string)Get(Get(dialog, "lblOpCode"), "Text") == "BAB", 10);
            Note("observation edit", Get(Get(dialog, "lblOpCode"), "Text") + " at " + dialog.GetType().GetProperty("Distance").GetValue(dialog));
            Post(() => All((Control)Get(dialog, "panelParameter")).OfType<TextBox>().First().Text = "2");
            yield return Until("the clock typed", () => ((Button)Get(dialog, "buttonOK1")).Enabled, 5);
            foreach (object step in SaveEntry(this, dialog, "5")) yield return step;
            yield return Until("the edit returned", () => returned, 10);

            Guid remark = Guid.Parse(Rows("select o.OBS_PK " + query + " and o.OBS_OpCode = 'BDB'"));
            Post(() => Call(sections, "DeleteObservation", remark));
            yield return ForDialog("DeleteMediaDialog", 20);
            dialog = Dialog;
            Post(() =>
            {
                ((CheckBox)Get(dialog, "chkDelObservation")).Checked = true;
                Shot("delete-observation");
                ((Button)Get(dialog, "buttonOK1")).PerformClick();
            });
            yield return Until("the observation deleted", () => !dialog.Visible, 20);
            Note("observations", Rows("select o.OBS_OpCode || '@' || o.OBS_Distance || ifnull(' ' || o.OBS_ClockPos1 || '-' || o.OBS_ClockPos2, ifnull(' ' || o.OBS_ClockPos1, '')) || ifnull(' \"' || o.OBS_Observation || '\"', '') || case when o.OBS_Deleted is null then '' else ' deleted' end " + query + " order by o.OBS_Distance"));
        }

        /// <summary>The entry's OK clicked, the distance dialog it opens answered with the distance typed.</summary>
        internal static IEnumerable<object> SaveEntry(DriverGroup group, Form dialog, string distance)
        {
            group.Post(() => ((Button)Get(dialog, "buttonOK1")).PerformClick());
            yield return ForDialog("DistanceDialog", 10);
            Form ask = group.Dialog;
            group.Post(() =>
            {
                ((TextBox)Get(ask, "txtBoxDistance")).Text = distance;
                ((Button)Get(ask, "btnOk")).PerformClick();
            });
            yield return Until("the observation saved", () => !dialog.Visible, 10);
        }

        /// <summary>
        /// 5. Inspections: a new downstream inspection of the selected section (the list's "Create new inspection"), moved
        /// to H2 (MOVE_INSPECTION's dialog: first all the section's inspections, which it refuses, then the new one), and
        /// the combine abandoned inspections dialog (COMBINEABANDONED), read back from the project database.
        /// </summary>
        private IEnumerable<object> Inspections(object list)
        {
            const string inspections = "select s.OBJ_Key || ':' || ifnull(i.INS_Key, '-') || ':' || ifnull(i.INS_InspectionDir, '') from SECINSP i join SECTION s on s.OBJ_PK = i.INS_Section_FK where i.INS_Deleted is null order by s.OBJ_Key, i.INS_Key";
            Post(() => Call(list, "OnNewInspectionClick"));
            yield return ForDialog("NewInspectionDialog", 20);
            Form dialog = Dialog;
            Post(() =>
            {
                ((RadioButton)Get(dialog, "optNewDownstreamInspection")).Checked = true;
                Shot("new-inspection");
                ((Button)Get(dialog, "cmdOk")).PerformClick();
            });
            yield return Until("the new inspection", () => !dialog.Visible, 20);
            Guid created = ((dynamic)dialog).CreatedInspection.INS_PK;
            Note("new inspection", Rows(inspections));

            Post(() => Call(Main, "RunFunction_MoveInspection"));
            yield return ForDialog("MoveInspectionDialog", 20);
            dialog = Dialog;
            dynamic sources = Get(dialog, "mainObjectsUltraList"), moved = Get(dialog, "inspectionsListView"), targets = Get(dialog, "targetListView");
            Post(() => sources.SelectedItems.Add((dynamic)Item((object)sources, i => (string)Get(i, "Key") == "H1")));
            yield return Until("the section's inspections", () => moved.Items.Count > 1 && targets.Items.Count > 0, 10);
            Post(() =>
            {
                foreach (dynamic item in moved.Items) moved.SelectedItems.Add(item);
                targets.SelectedItems.Add((dynamic)Item((object)targets, i => (string)Get(i, "Key") == "H2"));
                Shot("move-inspection");
                ((dynamic)Get(dialog, "cmdMove")).PerformClick();
            });
            // (the dialog refuses to move every inspection of a section: its message is answered)
            yield return null;
            yield return Until("the refusal answered", () => Window("VXMessageBox") == null, 10);
            object nodes = Window("NodeForm") == null ? null : Get(Window("NodeForm"), "nodesControl");
            object unmoved = ((dynamic)Get(list, "Grid")).Rows[0].ListObject;
            object unmovedNode = nodes == null || ((dynamic)Get(nodes, "Grid")).Rows.Count == 0 ? null : ((dynamic)Get(nodes, "Grid")).Rows[0].ListObject;
            Post(() =>
            {
                moved.SelectedItems.Clear();
                moved.SelectedItems.Add((dynamic)Item((object)moved, i => (Guid)Get(i, "Id") == created));
                targets.SelectedItems.Add((dynamic)Item((object)targets, i => (string)Get(i, "Key") == "H2"));
                ((dynamic)Get(dialog, "cmdMove")).PerformClick();
                ((dynamic)Get(dialog, "cmdOk")).PerformClick();
            });
            yield return Until("the inspection moved", () => !dialog.Visible, 20);
            Note("moved inspection", Rows(inspections));
            // (the move refreshes the project as well: its loads of the lists end first, so that those waited for below
            // are the combine's)
            foreach (object step in Refreshed(list, unmoved)) yield return step;
            if (nodes != null)
                foreach (object step in Refreshed(nodes, unmovedNode)) yield return step;

            Post(() => Call(Main, "RunFunction_CombineAbandoned"));
            yield return ForDialog("MultiCombineInspectionDialog", 20);
            dialog = Dialog;
            Shot("combine");
            Note("combine", ((DataGridView)Get(dialog, "grdMain")).Rows.Count + " rows: " + ((Label)Get(dialog, "lblNoData")).Text + " shown=" + ((Label)Get(dialog, "lblNoData")).Visible);
            // (the combine ends with the project's refresh: the open windows' lists are loaded again in the background, from
            // the project that is current then, and the global meta editor makes another one current while it is open)
            object firstSection = ((dynamic)Get(list, "Grid")).Rows[0].ListObject;
            object firstNode = nodes == null || ((dynamic)Get(nodes, "Grid")).Rows.Count == 0 ? null : ((dynamic)Get(nodes, "Grid")).Rows[0].ListObject;
            Post(() => ((Button)Get(dialog, "cmdCancel")).PerformClick());
            yield return Until("the combine dialog closed", () => !dialog.Visible, 10);
            foreach (object step in Refreshed(list, firstSection)) yield return step;
            if (nodes != null)
                foreach (object step in Refreshed(nodes, firstNode)) yield return step;
        }

        /// <summary>13. The global meta data editor (MAIN_GLOBALMETA's handler): its lists of the project's participants.</summary>
        private IEnumerable<object> GlobalMeta()
        {
            Post(() => Call(Main, "RunFunction_GlobalMetaEditor"));
            yield return ForDialog("GlobalMetaForm", 20);
            Form dialog = Dialog;
            Shot("globalmeta");
            Note("global meta", string.Join("|", All(dialog).Where(c => c.GetType().Name == "DockableWindow" && c.Text != "").Select(c => c.Text)));
            Post(() => ((Button)Get(dialog, "cmdClose")).PerformClick());
            yield return Until("the meta editor closed", () => !dialog.Visible, 10);
        }

        private static object Item(object list, Func<object, bool> value)
        {
            foreach (dynamic item in ((dynamic)list).Items)
                if (value(item.Value))
                    return item;
            var all = new List<string>();
            foreach (dynamic item in ((dynamic)list).Items)
                all.Add(Convert.ToString(Get(item.Value, "Key")) + "/" + Convert.ToString(Get(item.Value, "Id")));
            throw new InvalidOperationException("no such item in " + string.Join(",", all));
        }

        /// <summary>The rows of a query on the project database (VX_PROJECT), each row's first column, joined by '|' (values as @p0, @p1...).</summary>
        internal static string Rows(string sql, params object[] values) => RowsOf(Environment.GetEnvironmentVariable("VX_PROJECT"), sql, values);

        /// <summary>The rows of a query on an SQLite database file, as Rows gives them.</summary>
        internal static string RowsOf(string file, string sql, params object[] values)
        {
            var type = Type.GetType("System.Data.SQLite.SQLiteConnection, System.Data.SQLite", true);
            using (var connection = (DbConnection)Activator.CreateInstance(type, "Data Source=" + file))
            {
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        DbParameter parameter = command.CreateParameter();
                        parameter.ParameterName = "@p" + i;
                        parameter.Value = values[i];
                        command.Parameters.Add(parameter);
                    }
                    var rows = new List<string>();
                    using (DbDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            rows.Add(Convert.ToString(reader.GetValue(0)));
                    return string.Join("|", rows);
                }
            }
        }
    }
}
