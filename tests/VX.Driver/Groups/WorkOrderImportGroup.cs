using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VX.Tests
{
    /// <summary>
    /// Work orders, part 1, on the run's project: the GAEB import (WORKORDER_GAEBIMPORT, begun with
    /// the handler ExecuteTool calls, RunFunction_WorkOrderGAEBImport: the tool is hidden under the refused licence) of a
    /// small GAEB90 file the group writes (one LV, two positions with quantity, unit and price), through
    /// WorkOrderMiniEditor and WorkOrderImportWizard into the open project; a second import is refused. What it stores it
    /// takes back at its end. Then update to catalog and planning done on planned positions of the imported variant.
    /// </summary>
    public sealed class WorkOrderImportGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Project.SectionForm != null, 30);
            string projectPath = Project.ThisProject.PRJ_Path;
            foreach (object step in GaebImport()) yield return step;
            // back on the section window (the import's end shows the project list), where the groups after this one begin
            Post(() => Call(Main, "RunFunction_SectionEditor"));
            yield return Until("the section window active", () => Main.ActiveMdiChild?.GetType().Name == "SectionForm", 20);
            foreach (object step in Planning()) yield return step;

            // taken back: the imported job with its variant and positions, and the catalog the import made
            dynamic entity = Project.UserDatabase.Entity;
            foreach (string delete in new[] { "DELETE FROM JOBPOS WHERE POS_Job_FK IN (SELECT JOB_PK FROM JOB WHERE JOB_DefGAEBStandard = {0})",
                "DELETE FROM JOBVAR WHERE JV_Job_FK IN (SELECT JOB_PK FROM JOB WHERE JOB_DefGAEBStandard = {0})", "DELETE FROM JOB WHERE JOB_DefGAEBStandard = {0}" })
                entity.ExecuteStoreCommand(delete, new object[] { "LV1" });
            File.Delete(Path.Combine(projectPath, "Module", "Rehab", "Rehab_LV1.xml"));
            Note("gaeb taken back", Convert.ToString(Enumerable.Single(Enumerable.Cast<long>(entity.ExecuteStoreQuery<long>("SELECT COUNT(*) FROM JOB WHERE JOB_DefGAEBStandard = {0}", new object[] { "LV1" })))));
        }

        /// <summary>
        /// A GAEB90 file (fixed 80-column records, as 034 GAEB90.ImportText reads them): its header (00, 01, 02, 03, 08),
        /// the LV 01 "Lining" (11, 12) and two positions (21 quantity and unit, 22 price, 25 short text), 99 the end.
        /// </summary>
        private static string[] Gaeb90()
        {
            var records = new List<string>
            {
                Record("00", (10, "LV"), (62, "11PPPP"), (71, "26")),
                Record("01", (2, "Sewer P1"), (42, "12/01/26")),
                Record("02", (2, "Offer 1")),
                Record("03", (2, "City of Testing")),
                Record("08", (2, "EUR"), (8, "Euro")),
                Record("11", (2, "01")),
                Record("12", (2, "Lining"))
            };
            foreach (var (oz, quantity, unit, price, text) in new[] { ("010010", "30000", "m", "12000", "Cured in place pipe"), ("010020", "2000", "St", "8550", "Short liner") })
            {
                records.Add(Record("21", (2, oz), (23, quantity), (34, unit)));
                records.Add(Record("22", (2, oz), (24, price)));
                records.Add(Record("25", (2, text)));
            }
            records.Add(Record("99"));
            return records.Select((r, i) => r + (i + 1).ToString("000000")).ToArray();
        }

        /// <summary>A record of 74 columns (its line number follows): the type, then each text at its column.</summary>
        private static string Record(string type, params (int Column, string Text)[] fields)
        {
            char[] line = (type + new string(' ', 72)).ToCharArray();
            foreach (var (column, text) in fields)
                text.CopyTo(0, line, column, text.Length);
            return new string(line);
        }

        /// <summary>
        /// The GAEB import: the mini editor loads the file (Mono's file dialog), lists its LV and positions; its import
        /// wizard imports into the open project with a new job; the mini editor closed, VX opens the project again. The
        /// job, its variant and positions are read back from the project database and the catalog the import wrote
        /// from its file. Then a second import is refused (one GAEB job a project).
        /// </summary>
        private IEnumerable<object> GaebImport()
        {
            string gaeb = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_PROJECT")), "..", "..", "..", "LV1.D81"));
            File.WriteAllLines(gaeb, Gaeb90());
            Post(() => Call(Main, "RunFunction_WorkOrderGAEBImport"));
            yield return ForDialog("WorkOrderMiniEditor", 30);
            Form editor = Dialog;
            yield return null;
            // its fields shown (File, Field Options: no field is shown before a choice is kept), all ticked
            Post(() => Call(editor, "menuItemFileOptions_Click", editor, EventArgs.Empty));
            yield return ForDialog("WorkOrderMiniEditorOptions", 15);
            Form options = Dialog;
            var fields = (CheckedListBox)Get(options, "checkedFields");
            for (int i = 0; i < fields.Items.Count; i++) fields.SetItemChecked(i, true);
            options.Close();
            yield return Until("the fields shown", () => !options.Visible, 10);
            Post(() => Call(editor, "menuItemFileLoadGAEB_Click", editor, EventArgs.Empty));
            yield return ForDialog("DialogForm", 15);
            foreach (object step in ChooseInFileDialog(Dialog, gaeb, "Open")) yield return step;
            yield return Until("the GAEB file loaded", () => editor.Text.Contains("LV1"), 20);
            yield return null;
            var methods = (System.Collections.IEnumerable)Get(Get(editor, "workOrderControl"), "m_methodList");
            Note("gaeb editor", string.Join("; ", methods.Cast<object>().Select(m => string.Join("|", new[] { "M_Position", "M_Method", "M_Quantity", "M_Unit", "M_Price" }.Select(f => Get(m, f))))));
            Shot("gaeb-editor");

            // the import wizard: into the open project, a new job
            Post(() => Call(editor, "menuItemFileSaveAs_Click", editor, EventArgs.Empty));
            yield return ForDialog("WorkOrderImportWizard", 30);
            Form wizard = Dialog;
            yield return null;
            yield return null;
            Note("gaeb wizard", ((Control)Get(wizard, "comboExistingProjects")).Text + " new job " + ((CheckBox)Get(wizard, "checkCreateNewJob")).Checked);
            Shot("gaeb-wizard");
            Post(((Button)Get(wizard, "btnNext")).PerformClick);
            yield return Until("the import done", () => Get(wizard, "m_finishText") != null, 60);
            yield return null;
            Note("gaeb import", (string)Get(wizard, "m_finishText"));
            Shot("gaeb-imported");
            Post(((Button)Get(wizard, "btnFinish")).PerformClick);
            yield return Until("the wizard closed", () => !wizard.Visible, 20);
            Post(() => Call(editor, "menuItemFileExit_Click", editor, EventArgs.Empty));
            yield return Until("the editor closed", () => !editor.Visible, 20);
            // VX opens the project again (under the refused licence: read-only, as it says)
            yield return ForDialog("VXMessageBox", 60);
            Note("gaeb project opened", Said(Dialog));
            Dialog.DialogResult = DialogResult.OK;
            yield return Until("the project open again", () => Project != null && Project.SectionForm != null, 60);
            yield return null;

            dynamic entity = Project.UserDatabase.Entity;
            Note("gaeb job", Rows(entity, "SELECT JOB_Key || '|' || JOB_Type || '|' || JOB_DefStandard || '|' || (SELECT COUNT(*) FROM JOBVAR WHERE JV_Job_FK = JOB_PK) FROM JOB WHERE JOB_DefGAEBStandard = {0}"));
            Note("gaeb positions", Rows(entity, "SELECT POS_Position || '|' || POS_Type || '|' || POS_Level || '|' || IFNULL(POS_ItemNo, '') || '|' || IFNULL(POS_Text1, '') || '|' || IFNULL(CAST(POS_Quantity1 AS TEXT), '') || '|' || IFNULL(POS_Unit, '') || '|' || IFNULL(CAST(POS_Price1 AS TEXT), '') FROM JOBPOS JOIN JOB ON JOB_PK = POS_Job_FK WHERE JOB_DefGAEBStandard = {0} ORDER BY POS_Position"));
            string catalog = Path.Combine((string)Project.ThisProject.PRJ_Path, "Module", "Rehab", "Rehab_LV1.xml");
            Note("gaeb catalog", File.Exists(catalog) ? string.Join("; ", XDocument.Load(catalog).Descendants().Where(e => e.Name.LocalName == "SINGLEMETHOD")
                .Select(m => string.Join("|", new[] { "SM_Position", "SM_Key", "SM_Quantity1", "SM_Unit", "SM_Price1" }.Select(f => m.Elements().FirstOrDefault(e => e.Name.LocalName == f)?.Value)))) : "no " + catalog);

            // a second GAEB import into the same project
            Post(() => Call(Main, "RunFunction_WorkOrderGAEBImport"));
            yield return ForDialog("VXMessageBox", 20);
            Note("gaeb again", Said(Dialog));
            Dialog.DialogResult = DialogResult.OK;
            yield return Until("the project open", () => Project != null && Project.SectionForm != null, 30);
        }

        /// <summary>
        /// Update to catalog (WORK_ORDER_UPDATETOCATALOG) and planning done (WORK_ORDER_REHAB_PLANNING_DONE), each begun
        /// with its handler (RunFunction_WorkOrderUpdateToCatalog, RunFunction_WorkOrderRehabPlanningDone) on the section
        /// window's work order panes. The imported variant is made the current work order job and two planned positions
        /// of its catalog's methods are stored on H1's inspection as the planning stores them (the project is read-only
        /// under the refused licence): the order's position number (the catalog lists a method of an ordered item under
        /// it) and the item, priced before the catalog's prices (100 and 80), worked (POS_WorkStatus 1). The positions
        /// pane is shown and enlarged, as its user sees the prices change: its list shows its rows and moves to one
        /// without scrolling (under Mono a grid's scroll to its row can hang in X11's ScrollWindow, see the README).
        /// </summary>
        private IEnumerable<object> Planning()
        {
            dynamic entity = Project.UserDatabase.Entity;
            dynamic variant = Enumerable.First(Enumerable.Cast<dynamic>(entity.JOBVAR), (Func<dynamic, bool>)(v => v.JV_GAEBStandard == "LV1"));
            dynamic inspection = Enumerable.First(Enumerable.Cast<dynamic>(entity.SECINSP), (Func<dynamic, bool>)(x => x.INS_Key == "I-H1"));
            // (and a third, of no method of the catalog and not worked: neither job changes it)
            foreach (var (position, itemNo, price, worked) in new[] { ("1", "01.0010", 100m, "1"), ("2", "01.0020", 80m, "1"), ("9", "09.0090", 50m, "0") })
            {
                dynamic planned = Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.Data.EF.JOBPOS, TORLATIX.ValvaRia.Data", true));
                planned.POS_PK = Guid.NewGuid();
                planned.POS_Job_FK = variant.JV_Job_FK;
                planned.POS_JobVariant_FK = variant.JV_PK;
                planned.POS_Object_REF = inspection.INS_Section_FK;
                planned.POS_Inspection_REF = inspection.INS_PK;
                planned.POS_Position = position;
                planned.POS_ItemNo = itemNo;
                planned.POS_Quantity1 = 1m;
                planned.POS_Unit = "m";
                planned.POS_Price1 = price;
                planned.POS_WorkStatus = worked;
                entity.JOBPOS.AddObject(planned);
            }
            entity.SaveChanges();
            object currentJob = ((dynamic)Main).WorkOrderCurrentJob.Tag;
            ((dynamic)Main).WorkOrderCurrentJob.Tag = variant;
            var sections = (Form)Project.SectionForm;
            foreach (object step in Select(Get(sections, "sectionsControl"), "H1")) yield return step;
            var planning = (Control)Get(sections, "panelForWorkOrderPlanning");
            dynamic positions = Get(sections, "panelForWorkOrderPositions");
            Post(() =>
            {
                sections.Activate();
                ((dynamic)Get(sections, "dockManager")).PaneFromControl(positions).Show();
                ((dynamic)Get(sections, "dockManager")).PaneFromControl(planning).Show();
                Call(planning, "cboRehabCatalog_Enter", planning, EventArgs.Empty);
                positions.SetCurrentJobOrJobVariant(variant);
            });
            yield return Until("the variant's catalog loaded", () => ((dynamic)planning).CatalogHeader != null, 20);
            Note("planning catalog", (string)((dynamic)planning).CatalogHeader.Name);
            // the positions pane pulled up, as its user enlarges it to see the positions: the list then shows all its rows,
            // and its moves to a row scroll nothing (under Mono a grid's scroll can hang, see the README)
            ((Control)positions).Parent.Height = 320;
            ((Control)positions).Height = 300;
            yield return null;
            DataGridView list = All((Control)Get(positions, "GridMain")).OfType<DataGridView>().First(v => v.Visible);
            Note("planning positions shown", list.DisplayedRowCount(false) + " of " + list.RowCount + " h=" + list.Height);
            string query = "SELECT POS_Position || '|' || CAST(POS_Price1 AS TEXT) || '|' || IFNULL(POS_GAEBStatus, '-') FROM JOBPOS WHERE POS_JobVariant_FK = {0} AND POS_Level IS NULL ORDER BY POS_Position";

            Post(() => Call(Main, "RunFunction_WorkOrderUpdateToCatalog"));
            yield return ForDialog("VXMessageBox", 20);
            Note("update to catalog question", Said(Dialog));
            Dialog.DialogResult = DialogResult.Yes;
            string before = Rows(entity, query, variant.JV_PK);
            yield return Until("the prices updated", () => Rows(entity, query, variant.JV_PK) != before, 20);
            Note("update to catalog", Rows(entity, query, variant.JV_PK));
            Drawn(planning, "work-order-planning");
            Shot("update-to-catalog");

            // planning done: the worked positions (POS_WorkStatus 1) not yet of a status get status 1
            Post(() => Call(Main, "RunFunction_WorkOrderRehabPlanningDone"));
            yield return ForDialog("VXMessageBox", 20);
            Note("planning done question", Said(Dialog));
            Dialog.DialogResult = DialogResult.Yes;
            yield return null;
            yield return null;
            Note("planning done", string.Join("; ", ((System.Collections.IEnumerable)((dynamic)Get(positions, "GridMain")).CurrentListObjects()).Cast<dynamic>()
                .Select(p => (string)(p.POS_Position + "|" + (p.POS_GAEBStatus ?? "-"))).OrderBy(p => p)));
            Note("planning done rows", Rows(entity, query, variant.JV_PK));
            Drawn((Control)positions, "work-order-positions");
            ((dynamic)Main).WorkOrderCurrentJob.Tag = currentJob;
            // taken back: the catalog pick (a catalog picked in a closed project's pane makes the close's button check throw)
            // and the panes
            RehabPlanningGroup.NoCatalogPicked(planning);
            ((dynamic)Get(sections, "dockManager")).PaneFromControl(planning).Close();
            ((dynamic)Get(sections, "dockManager")).PaneFromControl(positions).Close();
        }

        /// <summary>What a message box says.</summary>
        private static string Said(Form box) => string.Join(" ", All(box).Where(c => c.Visible && c is Label).Select(c => c.Text));

        private static string Rows(dynamic entity, string query, object value = null) =>
            string.Join("; ", Enumerable.Cast<string>(entity.ExecuteStoreQuery<string>(query, new object[] { value ?? "LV1" })));
    }
}
