using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>The data validation, work orders, template editor and measurement windows, on the run's project.</summary>
    public sealed partial class AnalystGroup
    {
        /// <summary>
        /// Data validation (DATAEXCHANGE_VALIDATION: RunFunction_Validation on the section window): the installed rules of
        /// the section catalog (VXInstall Common/DataValidator) say a section needs a material; the user gave H1 one (PVC),
        /// H2 none. The validation panel lists the failures it found in the project database.
        /// </summary>
        private IEnumerable<object> Validation()
        {
            dynamic entity = Project.UserDatabase.Entity;
            foreach (dynamic section in Enumerable.Cast<object>(entity.SECTION))
                section.OBJ_Material = section.OBJ_Key == "H1" ? "PVC" : null;
            entity.SaveChanges();
            Form form = Project.SectionForm;
            RunTool("DATAEXCHANGE_VALIDATION");
            Func<dynamic> panel = () => Get(form, "m_PanelForValidation");
            yield return For("the validation result", () => panel() != null && Get(panel(), "m_CurrentDS") != null, 30);
            yield return null;
            Shot("validation");
            Note("validation file", Convert.ToString(((Control)Get(panel(), "cboValidationFile")).Text));
            var result = (DataSet)Get(panel(), "m_CurrentDS");
            var failures = new List<string>();
            foreach (DataRow failure in result.Tables["Failures"].Rows)
            {
                DataRow rule = result.Tables["Rules"].Rows.Cast<DataRow>().First(r => r["Id"].Equals(failure["RuleId"]));
                dynamic section = Enumerable.FirstOrDefault(Enumerable.Cast<dynamic>(entity.SECTION), (Func<dynamic, bool>)(x => x.OBJ_PK.Equals(failure["SecLatNodId"])));
                dynamic inspection = Enumerable.FirstOrDefault(Enumerable.Cast<dynamic>(entity.SECINSP), (Func<dynamic, bool>)(x => x.INS_PK.Equals(failure["MainObjectId"])));
                failures.Add(section?.OBJ_Key + "/" + inspection?.INS_Key + "|" + rule["Id"] + "|" + rule["FailureText"] + "|" + ((bool)failure["IsError"] ? "error" : "warning"));
            }
            Note("validation failures", string.Join("; ", failures.OrderBy(f => f)));
        }

        /// <summary>
        /// The work orders window (WORKORDER_MANAGE: RunFunction_WorkOrderManage) lists the project's jobs; then the planned
        /// methods report (WORK_ORDER_PRINT_PLANNED_METHOD) of the section window's inspection I-H1 into the preview. The
        /// project is read-only under the refused licence, so its planning is stored as the work order planning stores it:
        /// a rehab job (REH) with its variant and two planned positions for H1's inspection I-H1 (I-H2 has none).
        /// </summary>
        private IEnumerable<object> WorkOrderManage()
        {
            dynamic entity = Project.UserDatabase.Entity;
            dynamic inspection = Enumerable.First(Enumerable.Cast<dynamic>(entity.SECINSP), (Func<dynamic, bool>)(x => x.INS_Key == "I-H1"));
            dynamic job = Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.Data.EF.JOB, TORLATIX.ValvaRia.Data", true));
            job.JOB_PK = Guid.NewGuid();
            job.JOB_Key = "WO1";
            job.JOB_Type = "REH";
            job.JOB_Description = "Relining";
            entity.JOB.AddObject(job);
            dynamic variant = Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.Data.EF.JOBVAR, TORLATIX.ValvaRia.Data", true));
            variant.JV_PK = Guid.NewGuid();
            variant.JV_Job_FK = job.JOB_PK;
            variant.JV_Key = "V1";
            variant.JV_Status = "CURRENT";
            entity.JOBVAR.AddObject(variant);
            foreach (var (method, distance, order) in new[] { ("CIPP", 4.5m, 1), ("SHL", 12.25m, 2) })
            {
                dynamic position = Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.Data.EF.JOBPOS, TORLATIX.ValvaRia.Data", true));
                position.POS_PK = Guid.NewGuid();
                position.POS_Job_FK = job.JOB_PK;
                position.POS_JobVariant_FK = variant.JV_PK;
                position.POS_Object_REF = inspection.INS_Section_FK;
                position.POS_Inspection_REF = inspection.INS_PK;
                position.POS_Position = method;
                position.POS_Distance = distance;
                position.POS_SortOrder = order;
                entity.JOBPOS.AddObject(position);
            }
            entity.SaveChanges();

            RunTool("WORKORDER_MANAGE");
            Func<Form> window = () => Main.MdiChildren.FirstOrDefault(f => f.GetType().Name == "WorkOrdersForm");
            yield return For("the work orders window", () => window() != null && !(bool)((dynamic)Main).FormSwitchInProgress, 20);
            yield return null;
            Shot("work-orders");
            dynamic grid = ((dynamic)window())?.GridContainer.GridList;
            var jobs = new List<string>();
            if (grid != null)
                foreach (dynamic row in grid.Rows) jobs.Add(Convert.ToString(row.ListObject?.JOB_Key));
            Note("work orders", "window=" + (window() != null) + " rows=" + (grid == null ? -1 : (int)grid.Rows.Count) + " jobs=" + string.Join(",", jobs.OrderBy(j => j)) + " switching=" + ((dynamic)Main).FormSwitchInProgress);
            // (the MDI window is behind the main window's document tabs on this display: its job list is drawn into a picture)
            if (grid != null)
                using (var picture = new System.Drawing.Bitmap(((Control)Get(grid, "_view")).Width, ((Control)Get(grid, "_view")).Height))
                {
                    ((Control)Get(grid, "_view")).DrawToBitmap(picture, new System.Drawing.Rectangle(0, 0, picture.Width, picture.Height));
                    picture.Save(Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT")), "shot-work-orders-window.png"));
                }
            window()?.Close();
            yield return null;

            // the planned methods report of I-H1, then of I-H2 (no planned methods: no report)
            File.WriteAllText(Path.Combine((string)Project.ProjectPath, "Misc", "Report", "SEC-WorkOrderPlannedMethods.lst"), "");
            foreach (string key in new[] { "I-H1", "I-H2" })
            {
                ((Form)Project.SectionForm).Activate();
                yield return null;
                SelectInspection(key);
                yield return null;
                RunTool("WORK_ORDER_PRINT_PLANNED_METHOD");
                yield return For("the planned methods preview of " + key, () => Window("ReportPreview") != null, 15);
                if (Window("ReportPreview") != null) Shot("planned-methods");
                Note("planned methods " + key, Window("ReportPreview") == null ? "(none)" : Preview(Window("ReportPreview")));
                yield return null;
            }
        }
    }
}
