using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Rehab planning in the section window's work order panes, on the run's project: a rehab catalog
    /// of the project (Module/Rehab/Rehab_RQ.xml: CIPP 120 and SHL 85.5 a metre) and a rehab job WO3 whose variant V1
    /// names it, made the main window's current work order job (the project is read-only under the refused licence,
    /// so the group stores them as the planning stores them). A position added by hand to H1 and its costs, its
    /// installation protocol (a row added, edited, deleted) and its work report (filled in and saved); then the
    /// logic query builder (WORK_ORDER_LOGIC_QUERIES) parses a pasted query into its rows and saves one made in them
    /// (IF the section is longer than 35 m THEN plan CIPP, ELSE SHL), and its execution (WORK_ORDER_LOGIC_QUERIES_EXECUTE,
    /// begun where ExecuteTool's case begins, behind the licence's feature check of the tool) plans the positions. What
    /// the group stores it takes back at its end.
    /// </summary>
    public sealed class RehabPlanningGroup : DriverGroup
    {
        private const string Data = ", TORLATIX.ValvaRia.Data";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Project.SectionForm != null, 30);
            Form sections = (Form)Project.SectionForm;
            string folder = Path.Combine((string)Project.ProjectPath, "Module", "Rehab");
            bool folderMade = !Directory.Exists(folder);
            string catalog = Path.Combine(folder, "Rehab_RQ.xml");
            Guid catalogPk = Catalog(catalog);
            // the work order positions pane shown and refreshed (it lists the project's work order jobs as they are)
            var positions = (Control)Get(sections, "panelForWorkOrderPositions");
            ((dynamic)Get(sections, "dockManager")).PaneFromControl(positions).Show();
            Post(() => ((dynamic)positions).RefreshData());
            yield return null;

            dynamic entity = Project.UserDatabase.Entity;
            dynamic job = New("JOB");
            job.JOB_PK = Guid.NewGuid();
            job.JOB_Key = "WO3";
            job.JOB_Type = "REH";
            entity.JOB.AddObject(job);
            dynamic variant = New("JOBVAR");
            variant.JV_PK = Guid.NewGuid();
            variant.JV_Job_FK = job.JOB_PK;
            variant.JV_Key = "V1";
            variant.JV_GAEBStandard = "RQ";
            entity.JOBVAR.AddObject(variant);
            entity.SaveChanges();
            object currentJob = ((dynamic)Main).WorkOrderCurrentJob.Tag;
            ((dynamic)Main).WorkOrderCurrentJob.Tag = variant;

            // the work order module's pane shown and its catalog list entered: the variant's catalog is picked
            var planning = (Control)Get(sections, "panelForWorkOrderPlanning");
            // (the positions pane, refreshed, lists the new job and hands it and its variant to the planning pane)
            Post(() => ((dynamic)positions).RefreshData());
            yield return Until("the panes' work order", () => Get(planning, "m_currentJobVariant") == (object)variant, 20);
            Post(() =>
            {
                ((dynamic)Get(sections, "dockManager")).PaneFromControl(planning).Show();
                Call(planning, "cboRehabCatalog_Enter", planning, EventArgs.Empty);
            });
            yield return Until("the catalog picked", () => ((dynamic)planning).CatalogHeader != null, 10);
            Note("rehab planning catalog", (string)((dynamic)planning).CatalogHeader.Name);

            string queryFile = Path.Combine((string)Static("TORLATIX.Core.LOGIC.V9DataStructure, TORLATIX.Core", "RootFolder"), "Common", "Config", "RehabWorkOrderQuery.xml");
            string queryBefore = File.Exists(queryFile) ? File.ReadAllText(queryFile) : null;
            var added = new List<Guid>();
            foreach (object step in Positions(sections, planning, added)) yield return step;
            foreach (object step in Protocol(sections, added[0])) yield return step;
            foreach (object step in WorkReport(sections, added[0])) yield return step;
            foreach (object step in Query(catalogPk, queryFile)) yield return step;
            foreach (object step in Execute(job.JOB_PK, added[0])) yield return step;
            foreach (object step in GroupRenamed(planning, catalog, job)) yield return step;

            // taken back: the catalog pick, the panes, the work order, the query file and the catalog
            NoCatalogPicked(planning);
            ((dynamic)Get(sections, "dockManager")).PaneFromControl(planning).Close();
            ((dynamic)Get(sections, "dockManager")).PaneFromControl(positions).Close();
            ((dynamic)Main).WorkOrderCurrentJob.Tag = currentJob;
            // (deleted in the project's context, which holds them: no stale entry is left for a later save)
            Guid jobPk = job.JOB_PK;
            foreach (dynamic cost in Enumerable.Where(Enumerable.Cast<dynamic>((System.Collections.IEnumerable)entity.JOBPOSCOST), (Func<dynamic, bool>)(c => added.Contains((Guid)c.COST_JobPos_FK))).ToList())
                entity.DeleteObject(cost);
            foreach (dynamic position in Enumerable.Where(Enumerable.Cast<dynamic>((System.Collections.IEnumerable)entity.JOBPOS), (Func<dynamic, bool>)(p => p.POS_Job_FK == jobPk)).ToList())
                entity.DeleteObject(position);
            entity.DeleteObject(variant);
            entity.DeleteObject(job);
            entity.SaveChanges();
            Post(() => ((dynamic)positions).RefreshData());
            yield return null;
            if (queryBefore == null) File.Delete(queryFile);
            else File.WriteAllText(queryFile, queryBefore);
            File.Delete(catalog);
            if (folderMade) Directory.Delete(folder);
            Note("rehab planning taken back", Convert.ToString(Enumerable.Single(Enumerable.Cast<long>(entity.ExecuteStoreQuery<long>("SELECT COUNT(*) FROM JOBPOS WHERE POS_Job_FK = {0}", new object[] { job.JOB_PK })))));
        }

        /// <summary>The planning pane's catalog pick taken back (none, as the pane had it: set as the pane sets it while it refills its list).</summary>
        internal static void NoCatalogPicked(Control planning)
        {
            FieldInfo refilling = planning.GetType().GetField("m_isInitializingCboRehabCatalog", BindingFlags.Instance | BindingFlags.NonPublic);
            refilling.SetValue(planning, true);
            ((ComboBox)Get(planning, "cboRehabCatalog")).SelectedIndex = -1;
            refilling.SetValue(planning, false);
        }

        private static dynamic New(string table) => Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.Data.EF." + table + Data, true));

        /// <summary>
        /// The project's rehab catalog, written as the planning pane writes its catalog (the meta schema's tables,
        /// WriteXml): a method group LIN with CIPP (120 a metre) and SHL (85.5).
        /// </summary>
        private static Guid Catalog(string file)
        {
            var data = new DataSet();
            data.ReadXmlSchema(Path.Combine((string)((dynamic)Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "Environment")).SchemaPath, "WCMETA.xsd"));
            Guid pk = Guid.NewGuid();
            Row(data, "REHABILITATION", ("REHA_PK", pk), ("REHA_BaseType", "Rehab"), ("REHA_CustomType", "RQ"), ("REHA_Version", "1.0"));
            Guid group = Guid.NewGuid();
            Row(data, "METHODGROUP", ("MG_PK", group), ("MG_Key", "LIN"), ("MG_Type", "REN"), ("MG_Text1", "Lining"), ("MG_SortOrder", 1));
            foreach (var (key, text, price, order) in new[] { ("CIPP", "Cured in place pipe", 120m, 1), ("SHL", "Short liner", 85.5m, 2) })
            {
                Guid method = Guid.NewGuid();
                Row(data, "SINGLEMETHOD", ("SM_PK", method), ("SM_Key", key), ("SM_Type", "REN"), ("SM_Text1", text), ("SM_Unit", "m"), ("SM_Price1", price), ("SM_SortOrder", order),
                    ("SM_WholeLength", false), ("SM_FixedPrice", false), ("SM_GoverningPosition", false));
                Row(data, "MGSMX", ("MSX_PK", Guid.NewGuid()), ("MSX_MethodGroup_FK", group), ("MSX_SingleMethod_FK", method));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            data.WriteXml(file);
            return pk;
        }

        /// <summary>
        /// The query builder (RunFunction_WorkOrderQueries, ExecuteTool's case) on the section tab: OK on the default
        /// condition (a field with no value) is refused; the condition (length &gt; 35) and the method of each branch
        /// picked in its rows; "Run for all sections" ticked and OK saves it (Common/Config/RehabWorkOrderQuery.xml),
        /// read back.
        /// </summary>
        private IEnumerable<object> Query(Guid catalogPk, string queryFile)
        {
            Post(() => Call(Main, "RunFunction_WorkOrderQueries"));
            yield return ForDialog("RehabWorkOrderQueryBuilder", 20);
            Form builder = Dialog;
            // (under Mono the query text box, when its scroll bars change, adds a plain control to its parent, the builder's
            // table of fixed size, whose layout then throws "Value does not fall within the expected range": the table
            // may grow here)
            ((TableLayoutPanel)Get(builder, "queryTableLPanel")).GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            Note("query builder catalog", Convert.ToString(((ComboBox)Get(builder, "rehabCatalogCombo")).Text));
            Post(((Button)Get(builder, "cmdOk")).PerformClick);
            yield return null;
            Note("query refused", string.Join("; ", ((System.Collections.IEnumerable)Get(builder, "_validationErrorTextLocations")).Cast<dynamic>().Select(e => (string)e.ErrorValue + ": " + (string)e.ErrorMessage)) + " open=" + builder.Visible);
            // a query typed elsewhere and pasted (Ctrl+V: the builder parses it into its rows, RehabQueryParser)
            Clipboard.SetText("IF (OBJ_Size1 >= 300)\nTHEN\n{\n\tADD SHL\n}\nELSE\n{\n\tADD CIPP\n}\n");
            Call(builder, "PasteToQueryTextBox");
            yield return null;
            Note("query pasted", ((Control)Get(builder, "queryTextBox")).Text.Replace("\n", " / ").Replace("\t", "") + " rows " + string.Join(",",
                ((System.Collections.IEnumerable)Get(builder, "_conditions")).Cast<dynamic>().Select(c => (string)c.FieldName + (string)c.ConditionOperator + (string)c.FieldValue)
                .Concat(((System.Collections.IEnumerable)Get(builder, "_thenActivities")).Cast<dynamic>().Select(a => "THEN " + (string)a.FieldValue))
                .Concat(((System.Collections.IEnumerable)Get(builder, "_elseActivities")).Cast<dynamic>().Select(a => "ELSE " + (string)a.FieldValue))));
            // then in its rows the condition's field, operator and value picked and typed, the method of each branch picked
            // from the catalog's
            Control condition = ((Control)Get(builder, "ifFLPanel")).Controls[0];
            var field = (ComboBox)Get(condition, "fieldComboBox");
            field.SelectedIndex = field.Items.Cast<object>().ToList().FindIndex(f => (string)((dynamic)f).FieldName == "OBJ_Length");
            var comparison = (ComboBox)Get(condition, "operatorComboBox");
            comparison.SelectedIndex = comparison.Items.IndexOf(">");
            TypeInto((Control)Get(condition, "valueAutoCompleteControl"), "35");
            foreach (var (branch, method) in new[] { ("thenFLPanel", "CIPP"), ("elseFLPanel", "SHL") })
            {
                var methods = (ComboBox)Get(((Control)Get(builder, branch)).Controls[0], "comboBox1");
                methods.SelectedIndex = methods.Items.Cast<object>().ToList().FindIndex(m => (string)((dynamic)m).Text1 == method);
            }
            yield return null;
            Note("query text", ((Control)Get(builder, "queryTextBox")).Text.Replace("\n", " / ").Replace("\t", ""));
            ((CheckBox)Get(builder, "forAllSectionsCheckBox")).Checked = true;
            yield return null;
            Shot("rehab-query-builder");
            Post(((Button)Get(builder, "cmdOk")).PerformClick);
            yield return Until("the query saved", () => !builder.Visible, 10);
            string saved = File.Exists(queryFile) ? File.ReadAllText(queryFile) : "(none)";
            var xml = System.Xml.Linq.XDocument.Parse(saved).Root;
            Note("query saved", (Guid.Parse((string)xml.Attribute("CatalogPk")) == catalogPk) + " " + (string)xml.Attribute("QueryType") + " all=" + (string)xml.Attribute("RunOnAllObjects")
                + " IF " + string.Join(",", xml.Descendants("RehabQueryCondition").Select(c => (string)c.Element("FieldName") + (string)c.Element("ConditionOperator") + (string)c.Element("FieldValue")))
                + " THEN " + string.Join(",", xml.Element("ThenActivities").Elements().Select(a => (string)a.Element("ActivityOperator") + " " + (string)a.Element("Field")?.Element("Text1")))
                + " ELSE " + string.Join(",", xml.Element("ElseActivities").Elements().Select(a => (string)a.Element("ActivityOperator") + " " + (string)a.Element("Field")?.Element("Text1"))));
        }

        /// <summary>
        /// The query executed (WORK_ORDER_LOGIC_QUERIES_EXECUTE: the section window's positions pane, ExecuteQuery),
        /// its question answered Yes: the positions it planned (beside the one added by hand before), read back from the
        /// project database.
        /// </summary>
        private IEnumerable<object> Execute(Guid job, Guid manual)
        {
            RunTool("WORK_ORDER_LOGIC_QUERIES_EXECUTE");
            yield return ForDialog("VXMessageBox", 20);
            Note("query execute question", string.Join(" ", All(Dialog).Where(c => c.Visible && c is Label).Select(c => c.Text)));
            Dialog.DialogResult = DialogResult.Yes;
            yield return null;
            yield return null;
            dynamic rows = Project.UserDatabase.Entity.ExecuteStoreQuery<string>(
                "SELECT OBJ_Key || '|' || INS_Key || '|' || POS_Text1 || '|' || CAST(POS_Price1 AS TEXT) || '|' || POS_Unit FROM JOBPOS JOIN SECTION ON OBJ_PK = POS_Object_REF JOIN SECINSP ON INS_PK = POS_Inspection_REF WHERE POS_Job_FK = {0} AND POS_PK <> {1} AND POS_Deleted IS NULL ORDER BY OBJ_Key",
                new object[] { job, manual });
            Note("query positions", string.Join("; ", Enumerable.Cast<string>(rows)));
        }

        /// <summary>
        /// The installation protocol pane (JobPosCostControl, "Work Order Installation Protocol") of H1's planned position:
        /// its New, Edit and Delete are behind CanEdit (a valid licence), so the run begins behind that check with what each
        /// button's handler does there (New: the model's new protocol row in the edit area; Edit: the list's selected row in
        /// it; Delete: the handler itself, which has no check of its own), and Save with what the edit area's Save calls. A
        /// protocol row added (2 St), its quantity edited (3), then deleted: each read back from the project database.
        /// </summary>
        private IEnumerable<object> Protocol(Form sections, Guid position)
        {
            var protocols = (Control)Get(sections, "jobPositionCostControl");
            ((dynamic)Get(sections, "dockManager")).PaneFromControl(protocols).Show();
            object model = Get(protocols, "_model");
            dynamic edit = Get(protocols, "editControl");
            dynamic list = ((dynamic)Get(protocols, "objectList")).Grid;
            yield return Until("the protocols' position", () => (Guid)Get(model, "JobPosId") == position, 10);
            string query = "SELECT COST_Text1 || '|' || COST_Type || '|' || CAST(COST_Quantity1 AS TEXT) || '|' || COST_Unit || '|' || CASE WHEN COST_Deleted IS NULL THEN 'live' ELSE 'deleted' END FROM JOBPOSCOST WHERE COST_JobPos_FK = {0}";
            Func<string> rows = () => string.Join("; ", Enumerable.Cast<string>(Project.UserDatabase.Entity.ExecuteStoreQuery<string>(query, new object[] { position })));
            // New: a protocol row of the position in the edit area, its fields typed, Save
            Post(() =>
            {
                dynamic row = Call(model, "CreateNewJobPosCost");
                row.SetValue("COST_Text1", "New protocol");
                edit.Edit(row);
                Call(protocols, "ShowEdit");
            });
            yield return Until("the protocol's edit area", () => ((Control)edit).Visible, 10);
            Note("protocol new", Convert.ToString(((dynamic)edit.GetObject()).GetValue("COST_Text1")));
            foreach (object step in ProtocolSaved((object)edit, ("COST_Text1", "Liner installed"), ("COST_Type", "SHL"), ("COST_Quantity1", 2m), ("COST_Unit", "St"))) yield return step;
            yield return Until("the protocol listed", () => list.Rows.Count == 1, 10);
            Note("protocol added", rows() + " list " + list.Rows[0].Cells["COST_Text1"].Text + "|" + list.Rows[0].Cells["COST_Quantity1"].Text);
            // Edit: the list's row selected, its quantity changed, Save
            Post(() =>
            {
                list.Rows[0].Selected = true;
                Call(protocols, "ShowEdit");
                edit.Edit(list.Rows[0].ListObject);
            });
            yield return Until("the protocol's edit area", () => ((Control)edit).Visible, 10);
            foreach (object step in ProtocolSaved((object)edit, ("COST_Quantity1", 3m))) yield return step;
            Note("protocol edited", rows());
            // Delete: the list's row selected, the question answered Yes
            Post(() =>
            {
                list.Rows[0].Selected = true;
                Call(protocols, "OnDeleteClick");
            });
            yield return ForDialog("VXMessageBox", 20);
            Note("protocol delete question", string.Join(" ", All(Dialog).Where(c => c.Visible && c is Label).Select(c => c.Text)));
            Dialog.DialogResult = DialogResult.Yes;
            yield return Until("the protocol deleted", () => list.Rows.Count == 0, 10);
            Note("protocol deleted", rows() + " listed " + list.Rows.Count);
            ((dynamic)Get(sections, "dockManager")).PaneFromControl(protocols).Close();
        }

        /// <summary>
        /// The work report of H1's planned position, opened from the positions list's cell V_POS_WorkReport (GridContainer's
        /// double click on it, as the grid raises it). The position's work process is LINING (WORKPROC of the project's meta
        /// database, stored on the position as the planning stores a method's), whose template VXInstall installs
        /// (Common/WorkProcessProtocols/Templates/LINING.xlsx). The editor (WorkReportEditorDialog) fills in the section and
        /// the work process; the test pressure 12 typed is refused (its range is 0 to 10), 2.5 is taken; Save writes the
        /// report into the project's Misc/Docu (EP_H1_&lt;guid&gt;.xlsx and its HTML copy), read back and then removed.
        /// </summary>
        private IEnumerable<object> WorkReport(Form sections, Guid positionPk)
        {
            dynamic meta = Project.UserDatabase.MetaDatabase.Entity;
            dynamic process = New("WORKPROC");
            process.WP_PK = Guid.NewGuid();
            process.WP_Key = "LINING";
            meta.WORKPROC.AddObject(process);
            meta.SaveChanges();
            dynamic entity = Project.UserDatabase.Entity;
            dynamic position = Enumerable.First(Enumerable.Cast<dynamic>((System.Collections.IEnumerable)entity.JOBPOS), (Func<dynamic, bool>)(p => p.POS_PK == positionPk));
            position.POS_WorkProc_REF = process.WP_PK;
            entity.SaveChanges();
            dynamic grid = ((dynamic)Get(sections, "panelForWorkOrderPositions")).GridContainer;
            Post(() => grid.SetCurrentRecord(positionPk));
            yield return null;
            object cell = grid.GridList.ActiveRow.Cells["V_POS_WorkReport"];
            object click = Activator.CreateInstance(cell.GetType().Assembly.GetType("Infragistics.Win.UltraWinGrid.DoubleClickCellEventArgs", true), cell);
            Post(() => Call(grid, "grdList_DoubleClickCell", grid.GridList, click));
            yield return ForDialog("WorkReportEditorDialog", 30);
            Form editor = Dialog;
            yield return null;
            dynamic sheet = ((dynamic)Get(editor, "spreadsheet")).CurrentWorksheet;
            Note("work report opened", editor.Text.Contains(" _H1_") + " " + sheet.Cells["B2"].Data + "|" + sheet.Cells["B3"].Data + "|" + (sheet.Cells["B4"].Data ?? "-"));
            // the test pressure typed: 12 (out of its range), then 2.5
            sheet.EditCell(sheet.Cells["B4"], "12");
            string refused = Convert.ToString(sheet.Cells["B4"].Data ?? "-");
            sheet.EditCell(sheet.Cells["B4"], "2.5");
            Note("work report pressure", refused + " then " + sheet.Cells["B4"].Data);
            yield return null;
            Shot("work-report-editor");
            Drawn(editor, "work-report-editor-window");
            string docs = (string)Project.Directory.MiscDocuPath;
            Post(((Button)Get(editor, "cmdSave")).PerformClick);
            yield return Until("the work report saved", () => Directory.GetFiles(docs, "EP_H1_*.html").Length > 0, 20);
            // (the save disables the dialog and then closes it: under Mono a disabled modal dialog stays open on Close, so it
            // is ended as its Close ends it on Windows, with Cancel)
            editor.DialogResult = DialogResult.Cancel;
            yield return Until("the work report closed", () => !editor.Visible, 20);
            string report = Directory.GetFiles(docs, "EP_H1_*.xlsx").Single();
            using (var book = new ClosedXML.Excel.XLWorkbook(report))
            {
                var saved = book.Worksheet(1);
                Note("work report saved", string.Join("|", new[] { "B2", "B3", "B4" }.Select(address => saved.Cell(address).GetString())) + " html "
                    + File.ReadAllText(Path.ChangeExtension(report, ".html")).Contains("<td>2.5</td>"));
            }
            // taken back: the report's files and the work process
            foreach (string file in Directory.GetFiles(docs, "EP_H1_*"))
                File.Delete(file);
            meta.DeleteObject(process);
            meta.SaveChanges();
        }

        /// <summary>Fields typed into the protocol pane's edit area (its one row), then its Save.</summary>
        private IEnumerable<object> ProtocolSaved(dynamic edit, params (string Column, object Value)[] values)
        {
            dynamic row = edit.GetObject();
            foreach (var (column, value) in values)
                row.SetValue(column, value);
            Post(() => ((dynamic)edit.ActionPanel["ACTION_SAVE"]).Action());
            yield return Until("the protocol saved", () => !((Control)edit).Visible, 10);
        }

        /// <summary>
        /// A planned position added to H1 in the work order panes: the method SHL dropped at H1's crack (4.5 m), as
        /// every drop of a catalog method on an observation adds it (the planning pane's New, with the catalog's price
        /// 85.5 a metre); in the positions pane's list (the program's view of job positions: method, distance, length,
        /// total costs, remarks) its length 2.5 typed into the row (the list's columns are view-only under the refused
        /// licence: the run begins with the cell's update as the grid raises it), which gives the quantity and the
        /// costs. The total shown in the list and the position stored in the project database are read back.
        /// </summary>
        private IEnumerable<object> Positions(Form sections, Control planning, List<Guid> added)
        {
            foreach (object step in Select(Get(sections, "sectionsControl"), "H1")) yield return step;
            var positions = (Control)Get(sections, "panelForWorkOrderPositions");
            DataSet catalog = (DataSet)Get(planning, "m_catalogDS");
            Guid method = (Guid)catalog.Tables["SINGLEMETHOD"].Select("SM_Key = 'SHL'")[0]["SM_PK"];
            dynamic position = null;
            Post(() => position = ((dynamic)planning).New(method, 4.5m, -1m));
            yield return Until("the position added", () => position != null, 10);
            yield return null;
            dynamic grid = ((dynamic)positions).GridContainer;
            // (the position's row of the list, the object's only one, activated; then its length typed)
            Post(() =>
            {
                grid.SetCurrentRecord((Guid)position.POS_PK);
                grid.GridList.ActiveRow.Cells["POS_Length"].Value = 2.5m;
            });
            yield return null;
            yield return null;
            dynamic shown = grid.GridList.ActiveRow;
            Note("position shown", shown == null ? "(none)" : shown.Cells["POS_Text1"].Text + "|" + shown.Cells["POS_Distance"].Text + "|" + shown.Cells["POS_Length"].Text + "|" + shown.Cells["POS_Total1"].Text);
            dynamic rows = Project.UserDatabase.Entity.ExecuteStoreQuery<string>(
                "SELECT OBJ_Key || '|' || POS_Text1 || '|' || CAST(POS_Distance AS TEXT) || '|' || CAST(POS_Length AS TEXT) || '|' || CAST(POS_Quantity1 AS TEXT) || '|' || POS_Unit || '|' || CAST(POS_Price1 AS TEXT) || '|' || CAST(POS_Total1 AS TEXT) FROM JOBPOS JOIN SECTION ON OBJ_PK = POS_Object_REF WHERE POS_PK = {0}",
                new object[] { position.POS_PK });
            Note("position stored", string.Join("; ", Enumerable.Cast<string>(rows)));
            added.Add(position.POS_PK);
        }

        /// <summary>
        /// The catalog's CIPP given the item number 01.0010, which the job numbers 5 (its schedule of services' position),
        /// SHL none: the catalog picked again, the pane shows CIPP under the job's number; a group made in the pane (its
        /// menu's New group) and renamed is written into the catalog file, read back: CIPP keeps its item number there.
        /// </summary>
        private IEnumerable<object> GroupRenamed(Control planning, string catalog, dynamic job)
        {
            var data = new DataSet();
            data.ReadXmlSchema(Path.Combine((string)((dynamic)Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "Environment")).SchemaPath, "WCMETA.xsd"));
            data.ReadXml(catalog);
            data.Tables["SINGLEMETHOD"].Select("SM_Key = 'CIPP'")[0]["SM_Position"] = "01.0010";
            data.WriteXml(catalog);
            dynamic numbered = New("JOBPOS");
            numbered.POS_PK = Guid.NewGuid();
            numbered.POS_Job_FK = job.JOB_PK;
            numbered.POS_Type = "T09";
            numbered.POS_Number = 5;
            numbered.POS_ItemNo = "01.0010";
            numbered.POS_Position = "01.0010";
            numbered.POS_Text1 = "Lining";
            Project.UserDatabase.Entity.JOBPOS.AddObject(numbered);
            Project.UserDatabase.Entity.SaveChanges();
            Post(() => Call(planning, "cboRehabCatalog_SelectedIndexChanged", planning, EventArgs.Empty));
            yield return null;
            dynamic tree = Get(planning, "treMain");
            Note("group rename shown", string.Join("; ", Enumerable.Cast<dynamic>((System.Collections.IEnumerable)tree.Nodes).Select(g => (string)g.Text + ": "
                + string.Join(", ", Enumerable.Cast<dynamic>((System.Collections.IEnumerable)g.Nodes).Select(m => (string)m.Text)))));
            Post(() => Call(planning, "contextMenuNewGroup_Click", planning, EventArgs.Empty));
            yield return null;
            // the name typed into the new group's label, as the tree hands its edit on
            Post(() =>
            {
                dynamic node = Enumerable.Last(Enumerable.Cast<dynamic>((System.Collections.IEnumerable)tree.Nodes));
                Call(Get(node, "View"), "EndEdit", true);
                node.Text = "Own group";
                MethodInfo renamed = planning.GetType().GetMethod("OnTreMainAfterLabelEdit", BindingFlags.Instance | BindingFlags.NonPublic);
                renamed.Invoke(planning, new[] { tree, Activator.CreateInstance(renamed.GetParameters()[1].ParameterType, (object)node) });
            });
            yield return null;
            data = new DataSet();
            data.ReadXml(catalog);
            Note("group rename saved", string.Join(",", data.Tables["METHODGROUP"].Rows.Cast<DataRow>().Select(r => r["MG_Key"]))
                + " " + string.Join(",", data.Tables["SINGLEMETHOD"].Rows.Cast<DataRow>().Select(r => r["SM_Key"] + ":" + (r.Table.Columns.Contains("SM_Position") ? r["SM_Position"] : "") + ":" + (r.Table.Columns.Contains("SM_ItemNo") ? r["SM_ItemNo"] : ""))));
            File.Delete(catalog + ".bak");
        }
    }
}
