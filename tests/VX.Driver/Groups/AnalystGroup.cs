using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The ValvaRia Analyst, reporting and work order jobs: scoring, reports, validation, the catalog editor,
    /// work orders, inclination. Their ribbon tabs are greyed by the refused licence: each job starts where ExecuteTool's
    /// handler for its tool key starts, or behind the handler's own licence check with the class it creates there.
    /// Each job runs on its own: one that throws or times out is noted ("error job"/"timeout job") and the next goes on.
    /// </summary>
    public sealed partial class AnalystGroup : DriverGroup
    {
        private const string Vx = ", TORLATIX.App.ValvaRia.VX";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in Job("catalog editor", CatalogEditor())) yield return step;
            foreach (object step in OpenProject()) yield return step;
            foreach (object step in Job("scoring", Scoring())) yield return step;
            foreach (object step in Job("report generator", ReportGenerator())) yield return step;
            foreach (object step in Job("inclination", Inclination())) yield return step;
            foreach (object step in Job("inclination window", InclinationWindow())) yield return step;
            foreach (object step in Job("temperature window", TemperatureWindow())) yield return step;
            foreach (object step in Job("TallaDor window", TallaDorWindow())) yield return step;
            foreach (object step in ReportSteps()) yield return step;
            foreach (object step in Job("rehab catalog", RehabCatalog())) yield return step;
            foreach (object step in Job("work orders manage", WorkOrderManage())) yield return step;
        }

        /// <summary>
        /// The rehab catalog editor (MAIN_REHABCATALOGS: RunFunction_RehabCatalogEditor shows NewRehabEditor): the user
        /// makes a new catalog (its custom type given in the New dialog), adds a method group with two methods and
        /// saves it to the catalog folder (MethodCatalogs). The work order job's variant names the catalog by its
        /// standard; its CSV export (WORK_ORDER_PRINT_EXPORT_CATALOG) writes the methods under their group, read back.
        /// </summary>
        private IEnumerable<object> RehabCatalog()
        {
            // the user's column template as its dialog stores it, a row per column: the length unit's row before the length's
            dynamic config = Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "Configuration");
            dynamic replace = Enum.Parse(Type.GetType("TORLATIX.Core.ConfigControl, TORLATIX.Core", true), "REPLACE");
            config.Set("[RehabEditor]", "Template:SINGLEMETHOD:SM_DefaultLengthUnit", replace, new object[] { "Length unit", true });
            config.Set("[RehabEditor]", "Template:SINGLEMETHOD:SM_DefaultLength", replace, new object[] { "Length", true });
            Post(() => Call(Main, "RunFunction_RehabCatalogEditor"));
            yield return ForDialog("NewRehabEditor", 20);
            Form editor = Dialog;
            dynamic catalog = Get(editor, "catalogEditor");
            Note("rehab template", string.Join(",", ((IEnumerable)Get(catalog, "m_singleMethodCols")).Cast<dynamic>()
                .Where(c => ((string)c.Name).StartsWith("SM_DefaultLength")).Select(c => (string)c.Name + "=" + (string)c.Caption)));
            Post(() => Call(editor, "menuItemFileNew_Click", editor, EventArgs.Empty));
            yield return ForDialog("RehabEditorNew", 10);
            Form create = Dialog;
            ((Control)Get(create, "textBaseType")).Text = "Rehab";
            ((Control)Get(create, "textCustomType")).Text = "TEST";
            Shot("rehab-new");
            Post(() => ((Button)((dynamic)Get(create, "bottomPanel")).OKButton).PerformClick());
            yield return ForDialog("VXMessageBox", 10);
            Note("rehab created", string.Join(" ", All(Dialog).Where(c => c.Visible && c is Label).Select(c => c.Text)));
            Dialog.DialogResult = DialogResult.OK;
            yield return null;
            var data = (DataSet)catalog.CatalogBase;
            Note("rehab catalog", (string)catalog.CatalogName);
            Guid group = Guid.NewGuid();
            Row(data, "METHODGROUP", ("MG_PK", group), ("MG_Key", "LIN"), ("MG_Type", "REN"), ("MG_Text1", "Lining"), ("MG_SortOrder", 1));
            foreach (var (key, text, price, order) in new[] { ("CIPP", "Cured in place pipe", 120m, 1), ("SHL", "Short liner", 85.5m, 2) })
            {
                Guid method = Guid.NewGuid();
                Row(data, "SINGLEMETHOD", ("SM_PK", method), ("SM_Key", key), ("SM_Type", "REN"), ("SM_Text1", text), ("SM_Unit", "m"), ("SM_Price1", price), ("SM_SortOrder", order));
                Row(data, "MGSMX", ("MSX_PK", Guid.NewGuid()), ("MSX_MethodGroup_FK", group), ("MSX_SingleMethod_FK", method));
            }
            string folder = Path.Combine((string)((dynamic)Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "Environment")).CatalogPath, "MethodCatalogs");
            DateTime saving = DateTime.Now.AddSeconds(-1);
            Post(() => Call(editor, "menuItemFileSave_Click", editor, EventArgs.Empty));
            yield return ForDialog("VXMessageBox", 10);
            Note("rehab saved", string.Join(" ", All(Dialog).Where(c => c.Visible && c is Label).Select(c => c.Text)) + " " + string.Join(",", Directory.GetFiles(folder).Select(Path.GetFileName)));
            Dialog.DialogResult = DialogResult.OK;
            yield return null;
            yield return null;
            Shot("rehab-editor");
            // (Close on the modal editor asks nothing under Mono: the user's Exit ends its dialog)
            Post(() => editor.DialogResult = DialogResult.Cancel);
            // (the step takes the question: a dialog no step waits for is answered OK, which is no Yes, and keeps the editor open)
            yield return ForDialog("VXMessageBox", 10);
            Dialog.DialogResult = DialogResult.Yes;
            yield return For("the rehab editor closed", () => editor.IsDisposed || !editor.Visible, 5);
            Note("rehab editor closed", Convert.ToString(editor.IsDisposed || !editor.Visible));
            string saved = Directory.GetFiles(folder, "*.xml").First(f => File.GetLastWriteTime(f) >= saving);

            // the job's work order variant, its standard naming the catalog (Rehab_<standard>), the current work order job
            dynamic entity = Project.UserDatabase.Entity;
            dynamic job = Enumerable.First(Enumerable.Cast<dynamic>(entity.JOB), (Func<dynamic, bool>)(j => j.JOB_Deleted == null));
            job.JOB_DefRehabCatalog = null;
            entity.SaveChanges();
            dynamic variant = Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.Data.EF.JOBVAR, TORLATIX.ValvaRia.Data", true));
            variant.JV_PK = Guid.NewGuid();
            variant.JV_Job_FK = job.JOB_PK;
            variant.JV_Key = "V1";
            variant.JV_GAEBStandard = Path.GetFileNameWithoutExtension(saved).Substring("Rehab_".Length);
            // (stored in the project, as the project's open stores the variant it makes current: the panels load its job)
            entity.JOBVAR.AddObject(variant);
            entity.SaveChanges();
            ((dynamic)Main).WorkOrderCurrentJob.Tag = variant;
            object tool = ((dynamic)Get(Main, "tlbrManager")).Tools["WORK_ORDER_PRINT_EXPORT_CATALOG"];
            Post(() => Call(Main, "ExecuteTool", tool));
            yield return For("the rehab export's message", () => Window("VXMessageBox") != null, 10);
            Form message = Window("VXMessageBox");
            Note("rehab export message", message == null ? "(none)" : string.Join(" ", All(message).Where(c => c.Visible && c is Label).Select(c => c.Text)));
            if (message != null) message.DialogResult = DialogResult.OK;
            yield return null;
            string[] written = Directory.GetFiles((string)Project.ProjectPath, "*.csv", SearchOption.AllDirectories);
            Note("rehab csv", string.Join(" || ", written.Select(f => f.Substring(((string)Project.ProjectPath).Length) + ": " + File.ReadAllText(f).Replace(Environment.NewLine, " / "))));
        }

        /// <summary>
        /// Scoring (STATISTICS_RATING): RunFunction_Scoring asks the licence for the scoring module and then shows
        /// RatingDialog with the main window's filters; the run starts there. The project's inspections belong to an
        /// inspection job and name the project's section catalog (what a user's job and inspections hold). Then
        /// remove scoring (STATISTICS_REMOVE: RunFunction_RemoveScoring, after ExecuteTool's question).
        /// </summary>
        private IEnumerable<object> Scoring()
        {
            dynamic project = Project;
            dynamic entity = project.UserDatabase.Entity;
            Guid? catalog = project.DefaultCatalogSection?.Id;
            Note("scoring catalog", Convert.ToString(catalog));
            // (the catalog's scoring method: the installed scoring settings, Common/Config/ScoringCatalogSelector.xml)
            // the inspections' job: the project's inspection job, or one made as the user makes it
            dynamic job = Enumerable.FirstOrDefault(Enumerable.Cast<dynamic>(entity.JOB), (Func<dynamic, bool>)(j => j.JOB_Type == "TVI" && j.JOB_Deleted == null));
            if (job == null)
            {
                job = Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.Data.EF.JOB, TORLATIX.ValvaRia.Data", true));
                job.JOB_PK = Guid.NewGuid();
                job.JOB_Key = "J1";
                job.JOB_Type = "TVI";
                job.JOB_Date = new DateTime(2026, 11, 2);
                job.JOB_TimeStamp = DateTime.Now;
                entity.JOB.AddObject(job);
            }
            foreach (dynamic inspection in Enumerable.Cast<object>(entity.SECINSP))
            {
                inspection.INS_Job_FK = job.JOB_PK;
                if (inspection.INS_Catalog_REF == null) inspection.INS_Catalog_REF = catalog;
            }
            entity.SaveChanges();

            Form dialog = (Form)Activator.CreateInstance(Type.GetType("TORLATIX.App.ValvaRia.VX.DIALOGS.RatingDialog" + Vx, true));
            Post(() =>
            {
                using (dialog)
                {
                    ((dynamic)dialog).ShowDialog();
                    if (((dynamic)dialog).IsFinished)
                        Call(Main, "RunFunction_ProjectRefresh");
                }
                Note("scoring dialog closed", "yes");
            });
            yield return ForDialog("RatingDialog");
            Shot("rating");
            Note("scoring jobs", Convert.ToString(((dynamic)Get(dialog, "ultraGridJobs")).Rows.Count));
            Note("scoring section standard", ((Control)Get(dialog, "textSectionStandard")).Text);
            Note("scoring section method", ((Control)Get(dialog, "listSectionScoring")).Text);
            Press(dialog, "btnNext");
            yield return null;
            ((CheckBox)Get(dialog, "checkRescoreSections")).Checked = true;
            ((CheckBox)Get(dialog, "checkRescoreLaterals")).Checked = true;
            Press(dialog, "btnNext");
            yield return null;
            Shot("rating-summary");
            Press(dialog, "btnNext");
            yield return For("scoring done", () => ((Button)Get(dialog, "btnFinish")).Enabled);
            Shot("rating-done");
            // (its end refreshes the project, which loads the section list again in the background: the ratings pane is
            // read once it has, as the refresh left it)
            object sections = Get(Project.SectionForm, "sectionsControl");
            object first = ((dynamic)Get(sections, "Grid")).Rows[0].ListObject;
            Press(dialog, "btnFinish");
            yield return For("the rating dialog closed", () => !dialog.Visible);
            foreach (object step in Refreshed(sections, first)) yield return step;
            yield return null;
            Note("scored", Grades(entity));
            Note("statistics", Statistics(entity));
            foreach (object step in Job("scoring control", ScoringControl())) yield return step;

            bool removed = false;
            Post(() => { Call(Main, "RunFunction_RemoveScoring"); removed = true; });
            yield return For("scoring removed", () => removed);
            Note("scoring removed", Grades(Project.UserDatabase.Entity));
        }

        /// <summary>
        /// The section window's Ratings pane (ScoringControl) shows the statistics rows of the current inspection, as
        /// the scoring wizard's refresh (RunFunction_ProjectRefresh) left it.
        /// </summary>
        private IEnumerable<object> ScoringControl()
        {
            dynamic form = Project.SectionForm;
            var control = (Control)form.ScoringGrid;
            SelectInspection("I-H1");
            yield return null;
            Note("ratings pane", "visible=" + control.Visible + " inspection=" + Convert.ToString(form.CurrentInspection?.INS_Key));
            Shot("ratings");
            dynamic grid = ((dynamic)control).Grid;
            var rows = new List<string>();
            foreach (dynamic row in grid.Rows)
            {
                var cells = new List<string>();
                foreach (dynamic cell in row.Cells) cells.Add(Convert.ToString(cell.Value));
                rows.Add(string.Join("|", cells));
            }
            Note("ratings shown", string.Join("; ", rows));
        }

        /// <summary>
        /// The Excel report generator (REPORT_GENERATOR: ShowReportGeneratorDialog): the user double-clicks the
        /// section's name and length and the observation's code and distance into the printing fields, exports to
        /// Excel (the report's title asked, the workbook's name given in the save dialog) and the workbook's cells are
        /// read back.
        /// </summary>
        private IEnumerable<object> ReportGenerator()
        {
            Post(() => Call(Main, "ShowReportGeneratorDialog"));
            yield return ForDialog("ReportGeneratorDialog", 20);
            Form report = Dialog;
            // a click on a column header of the section's fields picks no field
            var sections = (DataGridView)Get(report, "dgvSection");
            Post(() =>
            {
                Call(report, "dataGridView_CellMouseDown", sections, new DataGridViewCellMouseEventArgs(0, -1, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
                Note("report header click", "fields " + ((IEnumerable)Get(report, "AllFields")).Cast<dynamic>().Count(f => f.IsFilled));
            });
            yield return null;
            foreach (var (grid, field) in new[] { ("dgvSection", "OBJ_Key"), ("dgvSection", "OBJ_Length"), ("dgvObservation", "OBS_OpCode"), ("dgvObservation", "OBS_Distance") })
            {
                var view = (DataGridView)Get(report, grid);
                DataGridViewCell cell = view.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>())
                    .First(c => c.Tag != null && (string)((dynamic)c.Tag).StoredObject == field);
                Call(report, "dataGridView_CellMouseDown", view, new DataGridViewCellMouseEventArgs(cell.ColumnIndex, cell.RowIndex, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0)));
            }
            yield return null;
            Shot("report-generator");
            Note("report fields", string.Join(",", ((IEnumerable)Get(report, "AllFields")).Cast<dynamic>().Where(f => f.IsFilled).Select(f => (string)f.StoredObject)));
            // (in the run's folder, outside the project's, which its backups copy)
            string workbook = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_PROJECT")), "..", "..", "..", "report.xlsx"));
            Post(() => Call(report, "cmdExportToExcel_Click", report, EventArgs.Empty));
            // (the report's title: the driver takes its default) Mono's save dialog: the workbook's name given
            yield return ForDialog("DialogForm", 15);
            Form save = Dialog;
            yield return null;
            Post(() =>
            {
                All(save).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = workbook;
                All(save).OfType<Button>().First(b => b.Text == "Save").PerformClick();
            });
            yield return For("the workbook", () => File.Exists(workbook), 20);
            yield return null;
            Shot("report-exported");
            // closed once the export's click has ended (a close while it runs left the dialog open for the groups after)
            Post(report.Close);
            yield return Until("the report generator closed", () => !report.Visible, 20);
            dynamic book = Call(Type.GetType("Infragistics.Documents.Excel.Workbook, Infragistics.Documents.Excel", true), "Load", workbook);
            var sheets = new List<string>();
            foreach (dynamic sheet in book.Worksheets)
            {
                var rows = new List<string>();
                foreach (dynamic row in sheet.Rows)
                {
                    var cells = new List<string>();
                    foreach (dynamic cell in row.Cells) cells.Add((string)cell.GetText());
                    rows.Add(string.Join("|", cells));
                }
                sheets.Add(sheet.Name + ": " + string.Join(" / ", rows));
            }
            Note("report workbook", string.Join(" || ", sheets));
        }

        /// <summary>
        /// Inclination export (INCLINATION_EXPORT_TO_EXCEL, ExecuteTool's case for the section window's sections): the
        /// inclination measurement of I-H1 as the camera's inclinometer records it (SECMES of type INC, a point every
        /// 10 m) exported and read back.
        /// </summary>
        private IEnumerable<object> Inclination()
        {
            StoreMeasurement("I-H1", "INC", "Inclination", "m", (0m, 1.0m), (10m, 2.0m), (20m, 1.5m), (30m, 0.5m));
            object tool = ((dynamic)Get(Main, "tlbrManager")).Tools["INCLINATION_EXPORT_TO_EXCEL"];
            DateTime started = DateTime.Now.AddSeconds(-1);
            Post(() => Call(Main, "ExecuteTool", tool));
            string folder = Path.Combine(Path.GetTempPath(), "TORLATIX", "InclinationExport");
            Func<string[]> files = () => Directory.Exists(folder) ? Directory.GetFiles(folder, "*.csv", SearchOption.AllDirectories).Where(f => File.GetLastWriteTime(f) >= started).ToArray() : new string[0];
            yield return For("the inclination export", () => files().Any(), 15);
            Shot("inclination-export");
            Note("inclination export", string.Join(" || ", files().Select(f => Path.GetFileName(f) + ": " + File.ReadAllText(f).Replace(Environment.NewLine, " / "))));
        }

        /// <summary>The statistics rows of each section inspection (type:highest grade/defect count), as the database holds them.</summary>
        private static string Statistics(dynamic entity)
        {
            var lines = new List<string>();
            foreach (dynamic statistic in Enumerable.Cast<object>(entity.SECSTAT))
            {
                ((object)entity).GetType().GetMethod("Refresh", new[] { StoreWins.GetType(), typeof(object) }).Invoke(entity, new[] { StoreWins, (object)statistic });
                lines.Add($"{statistic.STA_Type}:{statistic.STA_HighestGrade}/{statistic.STA_DefectCount}");
            }
            return string.Join(",", lines.OrderBy(l => l));
        }

        private static readonly object StoreWins = Enum.Parse(Type.GetType("System.Data.Entity.Core.Objects.RefreshMode, EntityFramework", true), "StoreWins");

        /// <summary>
        /// The observation catalog editor (MAIN_CATALOGS): RunFunction_CatalogEditor asks the licence for CATALOGPLUS,
        /// then creates NewCatalogEditor, keeps it as the main window's editor and shows it; the run starts there. The
        /// installed catalog is opened from the editor's recent list (the user opened it before), a code is changed, the
        /// catalog saved (beside the file it came from, with its converted copy in Version4), opened again, and the code set
        /// back and saved.
        /// </summary>
        private IEnumerable<object> CatalogEditor()
        {
            dynamic environment = Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "Environment");
            string installed = Path.Combine((string)environment.CatalogPath, "WRC_MSCC-5_UK_ENG_SEC.xml");
            dynamic config = Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "Configuration");
            config.Set("[CatalogEditor]", "RecentCatalogs1", (dynamic)Enum.Parse(Type.GetType("TORLATIX.Core.ConfigControl, TORLATIX.Core", true), "REPLACE"), installed);
            Form editor = (Form)Activator.CreateInstance(Type.GetType("TORLATIX.App.ValvaRia.VX.NewCatalogEditor" + Vx, true));
            // (the editor disposes itself while it closes: under Mono its Closed event then comes or not, and without it the
            // main window's close, which closes the editor it keeps first, asked again and stayed open)
            var kept = Main.GetType().GetField("m_catalogEditor", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            kept.SetValue(Main, editor);
            EventHandler closed = (s, e) => { if (kept.GetValue(Main) == editor) Call(Main, "CatalogEditor_Closed", s, e); };
            editor.Closed += closed;
            editor.Disposed += closed;
            editor.Show();
            yield return For("the catalog editor", () => editor.Visible);
            dynamic catalog = Get(editor, "catalogEditor");
            var recent = (ToolStripItem)Get(editor, "menuItemFileRecent1");
            Note("catalog recent", recent.Text + " visible=" + recent.Visible);
            Post(recent.PerformClick);
            yield return For("the catalog loaded", () => (bool)catalog.CatalogLoaded);
            yield return null;
            Shot("catalog-editor");
            Note("catalog loaded", (string)catalog.CatalogName + " codes=" + Codes(catalog));
            Note("catalog loaded content", Content(catalog));
            // the user changes the code of the general remark and saves
            DataRow remark = ((DataSet)catalog.CatalogBase).Tables["BASECODE"].Rows.Cast<DataRow>().First(r => (string)r["BC_Code"] == "BDB");
            remark["BC_Code"] = "BDX";
            DateTime saving = DateTime.Now.AddSeconds(-1);
            bool saved = false;
            Post(() => { Call(editor, "menuItemFileSave_Click", editor, EventArgs.Empty); saved = true; });
            // the save ends in its box (an error box of the export would come before it); the editor is closed only once
            // the save has returned (its progress lets the driver's ticks go on: a close in the middle of its export
            // cleared the tables under it)
            yield return ForDialog("VXMessageBox");
            Note("catalog save box", Dialog.Text + " " + string.Join(" ", All(Dialog).Where(c => c.Visible && c is Label).Select(c => c.Text)));
            Dialog.DialogResult = DialogResult.OK;
            yield return For("the catalog saved", () => saved);
            Note("catalog saved", string.Join(",", Directory.GetFiles((string)environment.CatalogPath, "*", SearchOption.AllDirectories).Select(Path.GetFileName)));
            // its converted copy, as the scoring reads it (the catalog library's reader): the changed code with its parameters
            string converted = Path.Combine((string)environment.CatalogPath, "Version4", "WRC_MSCC-5_UK_ENG_SEC.xml");
            dynamic copy = Type.GetType("TORLATIX.ValvaRia.Catalog.WCCatalog, TORLATIX.ValvaRia.Catalog", true).GetMethod("ReadFromXml").Invoke(null, new object[] { converted });
            Note("catalog version4", (File.GetLastWriteTime(converted) > saving ? "written " : "old ") + string.Join(",", ((IEnumerable)copy.OpCodes).Cast<dynamic>()
                .Select(o => (string)o.OpCode + ":" + string.Join("+", ((IEnumerable)o.Parameters).Cast<dynamic>().Select(p => (string)p.ColumnId))).OrderBy(c => c)));
            // opened again from the file
            Post(() => Call(editor, "menuItemFileClose_Click", editor, EventArgs.Empty));
            yield return For("the catalog closed", () => !(bool)catalog.CatalogLoaded);
            Post(recent.PerformClick);
            yield return For("the catalog reloaded", () => (bool)catalog.CatalogLoaded);
            Note("catalog reopened", (string)catalog.CatalogName + " codes=" + Codes(catalog));
            Note("catalog reopened content", Content(catalog));
            yield return ForDialog("VXMessageBox");
            Dialog.DialogResult = DialogResult.OK;
            foreach (object step in Job("catalog validation", CatalogValidation(editor, catalog))) yield return step;
            remark = ((DataSet)catalog.CatalogBase).Tables["BASECODE"].Rows.Cast<DataRow>().First(r => (string)r["BC_Code"] == "BDX");
            remark["BC_Code"] = "BDB";
            saved = false;
            Post(() => { Call(editor, "menuItemFileSave_Click", editor, EventArgs.Empty); saved = true; });
            // (the save's progress lets the ticks go on, and it ends in a message box: under Mono a close that came while the
            // box was up did nothing, the editor being disabled under it, and the close's wait took the save's box for its question)
            yield return For("the catalog saved again", () => saved);
            foreach (object step in Job("catalog save without target", CatalogSaveWithoutTarget(editor))) yield return step;
            // the editor closed (it asks first), as its user leaves it
            Post(editor.Close);
            yield return ForDialog("VXMessageBox", 10);
            Dialog.DialogResult = DialogResult.Yes;
            yield return For("the catalog editor closed", () => !editor.Visible, 10);
        }

        /// <summary>
        /// The catalog's check before it is exported (File, Export: APIValidationCaller.ValidateCatalogEditor): the user
        /// adds a profile with a text column and, by mistake, gives the text column a range; the check counts the
        /// failure, asks whether to review it and lists it in ValidationReviewForm. The profile is removed again.
        /// </summary>
        private IEnumerable<object> CatalogValidation(Form editor, dynamic catalog)
        {
            var data = (DataSet)catalog.CatalogBase;
            Guid profile = Guid.NewGuid();
            DataRow[] added =
            {
                Row(data, "CATPRO", ("PRO_PK", profile), ("PRO_Format", "UKSEW"), ("PRO_Description", "Sewer export"), ("PRO_SortOrder", 1)),
                Row(data, "DAT", ("DAT_PK", Guid.NewGuid()), ("DAT_Profile_FK", profile), ("DAT_Type", 2), ("DAT_Description", "Observations"), ("DAT_SortOrder", 1)),
                Row(data, "COL", ("COL_PK", Guid.NewGuid()), ("COL_Profile_FK", profile), ("COL_DataArrayType", 2), ("COL_Column_ID", "OBS_Remark"),
                    ("COL_Caption", "Remark"), ("COL_DataType", "TXT"), ("COL_Length", 80), ("COL_RangeFrom", 1m), ("COL_SortOrder", 1)),
            };
            Post(() => Call(editor, "menuItemFileExport_Click", editor, EventArgs.Empty));
            yield return ForDialog("VXMessageBox");
            Note("validation question", Dialog.Text + " " + string.Join(" ", All(Dialog).Where(c => c.Visible && c is Label).Select(c => c.Text)));
            Dialog.DialogResult = DialogResult.Yes;
            yield return For("the validation review", () => Window("ValidationReviewForm") != null);
            Form review = Window("ValidationReviewForm");
            yield return null;
            Shot("validation-review");
            var grid = (DataGridView)Get(review, "grid");
            Note("validation review", string.Join("; ", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue)))));
            review.Close();
            foreach (DataRow row in Enumerable.Reverse(added))
                row.Delete();
            data.AcceptChanges();
        }

        private static string Codes(dynamic catalog) =>
            string.Join(",", ((DataSet)catalog.CatalogBase).Tables["BASECODE"].Rows.Cast<DataRow>().Select(r => r["BC_Code"]).OrderBy(c => c));

        /// <summary>What the editor holds of the catalog: its country, language and style, its parameter, parameter use and
        /// rating rows, and the parameters of the crack (BAB).</summary>
        private static string Content(dynamic catalog)
        {
            var data = (DataSet)catalog.CatalogBase;
            DataRow header = data.Tables["CATALOG"].Rows[0];
            object crack = data.Tables["BASECODE"].Rows.Cast<DataRow>().First(r => (string)r["BC_Code"] == "BAB")["BC_PK"];
            return $"{header["CAT_Country"]} {header["CAT_Language"]} style={header["CAT_Style"]} PARAM={data.Tables["PARAM"].Rows.Count} PARAMX={data.Tables["PARAMX"].Rows.Count} "
                + $"RATING={data.Tables["RATING"].Rows.Count} BAB=" + string.Join(",", data.Tables["PARAMX"].Rows.Cast<DataRow>().Where(r => Equals(r["PX_BaseCode_FK"], crack))
                    .Select(r => r["PX_Column_ID"]).OrderBy(c => c));
        }

        /// <summary>The observations' grades (code:structural/operational) and the statistics rows, as the database holds them.</summary>
        private static string Grades(dynamic entity)
        {
            var lines = new List<string>();
            foreach (dynamic observation in Enumerable.Cast<object>(entity.SECOBS))
            {
                ((object)entity).GetType().GetMethod("Refresh", new[] { StoreWins.GetType(), typeof(object) }).Invoke(entity, new[] { StoreWins, (object)observation });
                lines.Add($"{observation.OBS_OpCode}:{observation.OBS_GradeS}/{observation.OBS_GradeO}");
            }
            int statistics = Enumerable.Count(Enumerable.Cast<object>(entity.SECSTAT));
            return string.Join(",", lines.OrderBy(l => l)) + " stat=" + statistics;
        }

        /// <summary>
        /// Waits until the condition holds, at most the seconds given: unlike Until, a wait that runs out is noted
        /// ("late what") and the group goes on with its next job.
        /// </summary>
        private static Wait For(string what, Func<bool> condition, int seconds = 45)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            return Until(what, () =>
            {
                if (condition()) return true;
                if (DateTime.Now < until) return false;
                Note("late " + what, "yes");
                return true;
            }, seconds + 10);
        }

        /// <summary>Clicks a button of a dialog by its field name, as the user does.</summary>
        private static void Press(Form dialog, string button) => ((Button)Get(dialog, button)).PerformClick();


        /// <summary>Runs one job's steps; what it throws ends that job only.</summary>
        private static IEnumerable<object> Job(string name, IEnumerable<object> steps)
        {
            IEnumerator<object> step = steps.GetEnumerator();
            while (true)
            {
                try
                {
                    if (!step.MoveNext()) break;
                }
                catch (Exception ex)
                {
                    Note("error " + name, (ex.InnerException ?? ex).ToString());
                    yield break;
                }
                yield return step.Current;
            }
            Note("job " + name, "done");
        }

        /// <summary>
        /// The editor set to save through its export dialog (its properties' three Save flags, as the Properties dialog
        /// stores them): Save on the catalog opened from its file shows the export dialog on "other database"; its OK
        /// with no database chosen is refused with the editor's message, and nothing is saved. The flags are set back.
        /// </summary>
        private IEnumerable<object> CatalogSaveWithoutTarget(Form editor)
        {
            dynamic config = Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "Configuration");
            dynamic replace = Enum.Parse(Type.GetType("TORLATIX.Core.ConfigControl, TORLATIX.Core", true), "REPLACE");
            object[] flags = config.Get("[CatalogEditor]", "Save", null);
            config.Set("[CatalogEditor]", "Save", replace, new object[] { true, true, true });
            Call(editor, "InitializeSettings");
            string saved = null;
            Post(() =>
            {
                try { Call(editor, "menuItemFileSave_Click", editor, EventArgs.Empty); saved = "returned"; }
                catch (Exception ex) { saved = (ex.InnerException ?? ex).GetType().Name; }
            });
            yield return ForDialog("CatalogEditorExport", 10);
            Form export = Dialog;
            string other = "other=" + ((RadioButton)Get(export, "radioOther")).Checked;
            Post(((Button)((dynamic)Get(export, "bottomPanel")).OKButton).PerformClick);
            yield return For("the save's answer", () => saved != null || Window("VXMessageBox") != null, 10);
            Form message = Window("VXMessageBox");
            string text = message == null ? "(no message)" : string.Join(" ", All(message).Where(c => c.Visible && c is Label).Select(c => c.Text));
            if (message != null) message.DialogResult = DialogResult.OK;
            yield return For("the save returned", () => saved != null, 10);
            Note("catalog save without target", other + " " + text + " " + saved);
            config.Set("[CatalogEditor]", "Save", replace, flags);
            Call(editor, "InitializeSettings");
        }
    }
}
