using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The reports (document centre, work log), the inclination measurements' reprocess and restore,
    /// the template editor and the work order wizard, on the run's project.
    /// </summary>
    public sealed partial class AnalystGroup
    {
        private IEnumerable<object> ReportSteps()
        {
            // the project's report layouts (its Misc/Report folder, where the report center looks for them)
            string layouts = Directory.CreateDirectory(Path.Combine((string)Project.ProjectPath, "Misc", "Report")).FullName;
            foreach (string layout in new[] { "SEC-Inspection", "PRJ-WorkLog" })
                File.WriteAllText(Path.Combine(layouts, layout + ".lst"), "");
            foreach (object step in Job("document centre", DocumentCentre())) yield return step;
            foreach (object step in Job("work log", WorkLog())) yield return step;
            foreach (object step in Job("report designer", ReportDesigner())) yield return step;
            foreach (object step in Job("inclination reprocess", InclinationReprocess())) yield return step;
            foreach (object step in Job("inclination ignore length", InclinationIgnoreLength())) yield return step;
            foreach (object step in Job("validation", Validation())) yield return step;
            foreach (object step in Job("template editor", TemplateEditor())) yield return step;
            foreach (object step in Job("work orders", WorkOrders())) yield return step;
        }

        /// <summary>The report preview's pages and its file's lines, then closed.</summary>
        private static string Preview(Form preview)
        {
            string file = ((Control)Get(preview, "lblFile")).Text;
            string pages = ((Control)Get(preview, "lblPages")).Text;
            preview.Close();
            return pages + ": " + (File.Exists(file) ? File.ReadAllText(file).Replace("\n", " / ") : "(no file)");
        }

        /// <summary>
        /// The document centre (REPORT_DOCCENTER): the section inspection report of every section of the project, printed
        /// into the preview (no document), its pages read back.
        /// </summary>
        private IEnumerable<object> DocumentCentre()
        {
            RunTool("REPORT_DOCCENTER");
            yield return ForDialog("ReportCenter", 20);
            Form center = Dialog;
            yield return null;
            Shot("document-centre");
            object tag = Enum.Parse(Type.GetType("TORLATIX.ValvaRia.Reporting.Base.ReportTypeTag, TORLATIX.ValvaRia.Reporting", true), "SectionInspection");
            ((TreeNode)((dynamic)Get(center, "newtreeValvaRia"))[(dynamic)tag]).Checked = true;
            var layout = (ComboBox)Get(center, "cmbReportFileSectionInspection");
            Note("document centre layouts", string.Join(",", layout.Items.Cast<object>()));
            layout.SelectedItem = "SEC-Inspection";
            ((RadioButton)Get(center, "optPrintAllWithoutFilter")).Checked = true;
            ((CheckBox)Get(center, "cbxCreateDocument")).Checked = false;
            ((CheckBox)Get(center, "cbxCreatePreview")).Checked = true;
            Press(center, "btnPrint");
            yield return For("the document centre's preview", () => Window("ReportPreview") != null, 20);
            Shot("document-centre-preview");
            Note("document centre preview", Window("ReportPreview") == null ? "(none)" : Preview(Window("ReportPreview")));
            yield return null;
            Press(center, "btnExit");
            yield return For("the document centre closed", () => !center.Visible, 5);
        }

        /// <summary>
        /// The report designer (REPORT_DESIGNER), begun behind its DocumentManagement licence check with the dialog
        /// RunFunction_ReportDesigner opens there: the project's report layouts listed, OK hands the first to the List &amp;
        /// Label designer (its stand-in shows none).
        /// </summary>
        private IEnumerable<object> ReportDesigner()
        {
            Type design = Type.GetType("TORLATIX.ValvaRia.Reporting.UI.ReportDesign, TORLATIX.ValvaRia.Reporting.UI", true);
            object objects = Activator.CreateInstance(typeof(List<>).MakeGenericType(Type.GetType("TORLATIX.ValvaRia.Reporting.Base.Models.MainObjectID, TORLATIX.ValvaRia.Reporting", true)));
            Post(() => { using (var dialog = (Form)Activator.CreateInstance(design, objects, string.Empty)) dialog.ShowDialog(); });
            yield return ForDialog("ReportDesign", 15);
            Form designer = Dialog;
            var layouts = (ListBox)Get(designer, "lstLayouts");
            Shot("report-designer");
            Note("report designer", string.Join(",", layouts.Items.Cast<object>()) + " / chosen " + layouts.SelectedItem);
            ((dynamic)Get(designer, "cmdOk")).PerformClick();
            yield return null;
            Note("report designer handed", designer.Visible ? "open" : "closed");
            Post(designer.Close);
            yield return For("the report designer closed", () => !designer.Visible, 5);
        }

        /// <summary>
        /// The work log (REPORT_WORKLOG) of the inspections the operator completed in November 2026 (I-H1 and I-H2),
        /// printed into the preview.
        /// </summary>
        private IEnumerable<object> WorkLog()
        {
            dynamic entity = Project.UserDatabase.Entity;
            foreach (dynamic inspection in Enumerable.Cast<object>(entity.SECINSP))
                inspection.INS_Control = 2L;
            entity.SaveChanges();
            RunTool("REPORT_WORKLOG");
            yield return ForDialog("WorkLogFilterDialog", 15);
            Form filter = Dialog;
            ((dynamic)Get(filter, "dtPickerDateStart")).DateTime = new DateTime(2026, 11, 1);
            ((dynamic)Get(filter, "dtPickerDateEnd")).DateTime = new DateTime(2026, 11, 30);
            ((ComboBox)Get(filter, "comboBoxShift")).SelectedIndex = 0;
            Shot("work-log");
            Post(() => ((Button)Get(filter, "cmdOk")).PerformClick());
            yield return For("the work log preview", () => Window("ReportPreview") != null, 15);
            Note("work log preview", Window("ReportPreview") == null ? "(none)" : Preview(Window("ReportPreview")));
            yield return For("the work log closed", () => filter.IsDisposed || !filter.Visible, 5);
        }

        /// <summary>
        /// A measurement of an inspection as its device records it (SECMES of the type, its readings in SECMP in their
        /// order), saved; its readings are returned.
        /// </summary>
        private static List<dynamic> StoreMeasurement(string inspection, string type, string name, string unit, params (decimal Distance, decimal Value)[] readings)
        {
            dynamic entity = Project.UserDatabase.Entity;
            dynamic measurement = Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.Data.EF.SECMES, TORLATIX.ValvaRia.Data", true));
            measurement.MES_PK = Guid.NewGuid();
            measurement.MES_Inspection_FK = Enumerable.First(Enumerable.Cast<dynamic>((IEnumerable)entity.SECINSP), (Func<dynamic, bool>)(x => x.INS_Key == inspection)).INS_PK;
            measurement.MES_Type = type;
            measurement.MES_Name = name;
            measurement.MES_X_AxisUnit = unit;
            entity.SECMES.AddObject(measurement);
            var points = new List<dynamic>();
            foreach (var (distance, value) in readings)
            {
                dynamic point = Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.Data.EF.SECMP, TORLATIX.ValvaRia.Data", true));
                point.MP_PK = Guid.NewGuid();
                point.MP_Measurement_FK = measurement.MES_PK;
                point.MP_X_Value = distance;
                point.MP_Y_Value = value;
                point.MP_SortOrder = points.Count + 1;
                entity.SECMP.AddObject(point);
                points.Add(point);
            }
            entity.SaveChanges();
            return points;
        }

        /// <summary>The named curves a window's graph (its zedGraph) draws: "label: x;y ...".</summary>
        private static string Curves(Form form)
        {
            var lines = new List<string>();
            foreach (dynamic curve in (IEnumerable)((dynamic)Get(form, "zedGraph")).GraphPane.CurveList)
                if (!string.IsNullOrEmpty((string)curve.Label.Text))
                    lines.Add(curve.Label.Text + ": " + string.Join(" ", Enumerable.Range(0, (int)curve.Points.Count).Select(i => $"{curve.Points[i].X:0.##};{curve.Points[i].Y:0.####}")));
            return string.Join(" | ", lines);
        }

        /// <summary>The section window's current inspection, as picking it in the window makes it.</summary>
        private void SelectInspection(string key)
        {
            object model = Get(Project.SectionForm, "Model");
            dynamic inspection = Enumerable.First(Enumerable.Cast<dynamic>(Project.UserDatabase.Entity.SECINSP), (Func<dynamic, bool>)(x => x.INS_Key == key));
            model.GetType().GetProperty("SectionId").SetValue(model, (Guid)inspection.INS_Section_FK);
            model.GetType().GetProperty("InspectionId").SetValue(model, (Guid)inspection.INS_PK);
        }

        /// <summary>
        /// Reprocess (INCLINATION_REPROCESS) of an inclination measurement where the camera went back (I-H2: 0, 10, 8,
        /// 12, 20 m): the points of the way back and the one it went back over are marked deleted; restore
        /// (INCLINATION_DATA_RESTORE) clears the marks.
        /// </summary>
        private IEnumerable<object> InclinationReprocess()
        {
            List<dynamic> points = StoreMeasurement("I-H2", "INC", "Inclination", null, (0m, 1.0m), (10m, 1.0m), (8m, 1.0m), (12m, 1.0m), (20m, 1.0m));
            Func<string> kept = () => Kept(points);
            RunTool("INCLINATION_REPROCESS");
            yield return null;
            yield return null;
            Note("inclination reprocessed", kept());
            RunTool("INCLINATION_DATA_RESTORE");
            yield return null;
            yield return null;
            Note("inclination restored", kept());
        }

        /// <summary>The distances of the points not marked deleted, as the database holds them.</summary>
        private static string Kept(IEnumerable<dynamic> points)
        {
            var context = (object)Project.UserDatabase.Entity;
            foreach (dynamic p in points)
                context.GetType().GetMethod("Refresh", new[] { StoreWins.GetType(), typeof(object) }).Invoke(context, new[] { StoreWins, (object)p });
            return string.Join(",", points.Where(p => p.MP_Deleted == null).Select(p => ((decimal)p.MP_X_Value).ToString("0")));
        }

        /// <summary>
        /// The inclination window (MEASUREMENT_INCLINATION) of the section window's inspection I-H1: its altitude and
        /// inclination curves (the measurement the inclination job stored), then with the inclination smoothed.
        /// </summary>
        private IEnumerable<object> InclinationWindow()
        {
            ((Form)Project.SectionForm).Activate();
            yield return null;
            SelectInspection("I-H1");
            yield return null;
            RunTool("MEASUREMENT_INCLINATION");
            Func<Form> window = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName == "TORLATIX.ValvaRia.Inclination.UI.MainForm" && !f.IsDisposed);
            yield return For("the inclination window", () => window() != null && window().Visible, 15);
            // (read in the look that finds it: a dialog no step waits for is answered at the next)
            Form form = window();
            form.Activate();
            form.Refresh();
            Shot("inclination-window");
            Note("inclination window", Curves(form));
            ((CheckBox)Get(form, "chkSmoothInclination")).Checked = true;
            Note("inclination window smoothed", Curves(form));
            form.Close();
            yield return null;
        }

        /// <summary>
        /// The temperature window (MEASSUREMENT_TEMPERATURE, 135's MainFormTemperature) of the section window's inspection
        /// I-H1: the temperatures the camera's sensor recorded along it (SECMES of type TEM, a reading every 10 m), its curve.
        /// </summary>
        private IEnumerable<object> TemperatureWindow()
        {
            StoreMeasurement("I-H1", "TEM", "Temperature", "m", (0m, 12.5m), (10m, 13m), (20m, 14.5m), (30m, 13.5m));
            ((Form)Project.SectionForm).Activate();
            yield return null;
            SelectInspection("I-H1");
            yield return null;
            RunTool("MEASSUREMENT_TEMPERATURE");
            Func<Form> window = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName == "TORLATIX.ValvaRia.Inclination.UI.MainFormTemperature" && !f.IsDisposed);
            yield return For("the temperature window", () => window() != null && window().Visible, 15);
            Form form = window();
            form.Refresh();
            Shot("temperature-window");
            Note("temperature window", form.Text + " | " + Curves(form));
            form.Close();
            yield return null;
        }

        /// <summary>
        /// The TallaDor window (TALLADOR: its case behind the licence module TallaDor opens 079's MainForm on the section
        /// window's observation, in the installed template's unit, m) of I-H1's current observation: the electro scan's files
        /// as the scanner leaves them in the project's Module/TallaDor folder (distances in mm: the detail readings every 5 m,
        /// one defect from 10 to 15 m), registered on the observation (SECOBSMM of type ESC); the window's distances, defect
        /// list and curve read back.
        /// </summary>
        private IEnumerable<object> TallaDorWindow()
        {
            string folder = Directory.CreateDirectory(Path.Combine((string)Project.Directory.Root, "Module", "TallaDor")).FullName;
            File.WriteAllLines(Path.Combine(folder, "ESC1.csv"), new[] { "scan_id,distance,total_current,final_corrected_defect_current" }
                .Concat(new[] { (0, 40, 2), (5000, 42, 3), (10000, 90, 55), (15000, 85, 48), (20000, 41, 4), (25000, 40, 2), (30000, 39, 1) }.Select(r => $"S1,{r.Item1},{r.Item2},{r.Item3}")));
            File.WriteAllLines(Path.Combine(folder, "ESC1_defect.csv"), new[] { "scan_id,analysis_defect_start,analysis_defect_end,analysis_defect_length,analysis_defect_area,analysis_defect_grade", "S1,10000,15000,5000,2500,C" });
            dynamic observation = Call(Get(Project, "ProjectModel"), "GetSectionObservation");
            ObjectDialogsGroup.Rows("insert into SECOBSMM (OMM_PK, OMM_Observation_FK, OMM_Type, OMM_Key, OMM_FileName) select @p0, OBS_PK, 'ESC', 'ESC1', 'ESC1.csv' from SECOBS where lower(OBS_PK) = @p1", Guid.NewGuid().ToString(), observation.OBS_PK.ToString());
            object model = Get(Project.SectionForm, "Model");
            Form form = null;
            Post(() =>
            {
                form = (Form)Type.GetType("TORLATIX.ValvaRia.TallaDor.UI.MainForm, TORLATIX.ValvaRia.TallaDor.UI", true).GetMethod("GetInstance").Invoke(null, null);
                if (((dynamic)form).LoadTallaDor((Guid)Get(model, "InspectionId"), (Guid)Get(model, "SectionId"), "m")) form.Show();
            });
            yield return For("the TallaDor window", () => form != null && form.Visible, 15);
            Shot("tallador-window");
            Note("TallaDor window", observation.OBS_OpCode + " " + ((Control)Get(form, "txtStartDist")).Text + "-" + ((Control)Get(form, "txtEndDist")).Text
                + " | " + string.Join(", ", ((ComboBox)Get(form, "cobNavigateTo")).Items.Cast<dynamic>().Select(d => (string)d.Name)) + " | " + Curves(form));
            form.Close();
            yield return null;
        }

        /// <summary>
        /// Ignore length (INCLINATION_IGNORE_LENGTH): the readings of the first 10 m of the inclination measurements of
        /// the section window's sections are ignored, then shown again.
        /// </summary>
        private IEnumerable<object> InclinationIgnoreLength()
        {
            dynamic entity = Project.UserDatabase.Entity;
            var points = new Dictionary<string, List<dynamic>>();
            foreach (string key in new[] { "I-H1", "I-H2" })
            {
                Guid inspection = Enumerable.First(Enumerable.Cast<dynamic>((IEnumerable)entity.SECINSP), (Func<dynamic, bool>)(x => x.INS_Key == key)).INS_PK;
                var measurements = Enumerable.Cast<dynamic>((IEnumerable)entity.SECMES).Where(m => m.MES_Inspection_FK == inspection && m.MES_Type == "INC").Select(m => (Guid)m.MES_PK).ToList();
                points[key] = Enumerable.Cast<dynamic>((IEnumerable)entity.SECMP).Where(p => p.MP_Measurement_FK != null && measurements.Contains((Guid)p.MP_Measurement_FK)).OrderBy(p => (int)p.MP_SortOrder).ToList();
            }
            Func<string> kept = () => string.Join(" | ", points.Select(p => p.Key + ": " + Kept(p.Value)));
            RunTool("INCLINATION_IGNORE_LENGTH");
            yield return ForDialog("IgnorePointsForm", 10);
            Form dialog = Dialog;
            ((NumericUpDown)Get(dialog, "numIgnoreLength")).Value = 10m;
            dialog.Refresh();
            Shot("inclination-ignore");
            Post(() => Button(dialog, "Ignore").PerformClick());
            yield return ForDialog("VXMessageBox", 10);
            Note("inclination ignore message", string.Join(" ", All(Dialog).Where(c => c.Visible && c is Label).Select(c => c.Text)));
            Dialog.DialogResult = DialogResult.OK;
            yield return null;
            Note("inclination ignored", kept());
            Post(() => Button(dialog, "Show ignored readings").PerformClick());
            yield return ForDialog("VXMessageBox", 10);
            Dialog.DialogResult = DialogResult.OK;
            yield return null;
            Note("inclination ignored shown", kept());
            dialog.Close();
            yield return null;
        }

        /// <summary>The template editor (MAIN_TEMPLATES): its document and editor opened on the installed templates.</summary>
        private IEnumerable<object> TemplateEditor()
        {
            RunTool("MAIN_TEMPLATES");
            Func<Form> document = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Document" && !f.IsDisposed);
            yield return For("the template editor", () => document() != null && ((dynamic)document()).DocumentEditor != null, 15);
            yield return null;
            Shot("template-editor");
            Note("template editor", document() == null ? "(none)" : Convert.ToString(((dynamic)document()).DocumentEditor?.GetType().Name));
            document()?.Close();
            yield return null;
        }

        /// <summary>
        /// Work orders: the wizard (WORK_ORDER_WIZARD) lists the project's jobs, read-only without an active filter (the
        /// objects it puts into a work order are the filter's). (The manage window, WORKORDER_MANAGE, is left out: its
        /// activation throws, as it has no template, and leaves the main window's form switch in progress.)
        /// </summary>
        private IEnumerable<object> WorkOrders()
        {
            Note("work orders readonly", Convert.ToString(!(bool)Project.IsLicenseValid));
            RunTool("WORK_ORDER_WIZARD");
            yield return ForDialog("WorkOrderWizardView", 10);
            Form wizard = Dialog;
            yield return null;
            Shot("work-order-wizard");
            var jobs = (ComboBox)Get(wizard, "comboJob");
            Note("work order wizard", "jobs=" + string.Join(",", jobs.Items.Cast<dynamic>().Select(j => (string)j.Key)) + " ok=" + ((Button)Get(wizard, "cmdOk")).Enabled
                + " readonly=" + Convert.ToString(((dynamic)Get(wizard, "m_model"))?.IsInReadOnlyMode));
            wizard.Close();
            yield return null;
        }
    }
}
