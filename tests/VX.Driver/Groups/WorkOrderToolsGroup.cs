using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The work order tools beyond the work orders window, on the run's project: the job overview
    /// (WORKORDER_JOBOVERVIEW), the invoice management (WORKORDER_CREATEINVOICE), the job assignment check
    /// (DDMS_JOB_CHECKER), each begun where ExecuteTool's handler begins, and the work order upload (WORKORDER_TRANSFER,
    /// begun behind its handler's licence check). The project is read-only under the refused
    /// licence, so the group stores its work order as the planning stores it: a rehab job WO2 (REH) with its variant V1
    /// made the main window's current work order job, two priced, done positions for H1's inspection I-H1 and the job's
    /// contract position. What it stores and changes it takes back at its end.
    /// </summary>
    public sealed class WorkOrderToolsGroup : DriverGroup
    {
        private const string Data = ", TORLATIX.ValvaRia.Data";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Project.SectionForm != null, 30);
            dynamic entity = Project.UserDatabase.Entity;
            dynamic inspection = Enumerable.First(Enumerable.Cast<dynamic>(entity.SECINSP), (Func<dynamic, bool>)(x => x.INS_Key == "I-H1"));
            dynamic job = New("JOB");
            job.JOB_PK = Guid.NewGuid();
            job.JOB_Key = "WO2";
            job.JOB_Type = "REH";
            entity.JOB.AddObject(job);
            dynamic variant = New("JOBVAR");
            variant.JV_PK = Guid.NewGuid();
            variant.JV_Job_FK = job.JOB_PK;
            variant.JV_Key = "V1";
            entity.JOBVAR.AddObject(variant);
            foreach (var (method, text, distance, quantity, price) in new[] { ("CIPP", "Cured in place pipe", 4.5m, 30m, 120m), ("SHL", "Short liner", 12.25m, 1m, 85.5m) })
            {
                dynamic position = New("JOBPOS");
                position.POS_PK = Guid.NewGuid();
                position.POS_Job_FK = job.JOB_PK;
                position.POS_JobVariant_FK = variant.JV_PK;
                position.POS_Object_REF = inspection.INS_Section_FK;
                position.POS_Inspection_REF = inspection.INS_PK;
                position.POS_SingleMethod_REF = Guid.NewGuid();
                position.POS_Position = method;
                position.POS_Text1 = text;
                position.POS_Distance = distance;
                position.POS_Quantity1 = quantity;
                position.POS_Unit = "m";
                position.POS_Price1 = price;
                position.POS_Total1 = quantity * price;
                // (done: a position the invoice takes)
                position.POS_GAEBStatus = "3";
                entity.JOBPOS.AddObject(position);
            }
            // the job's contract position (T09) in its schedule of services: a unit price, no contract quantity
            dynamic contract = New("JOBPOS");
            contract.POS_PK = Guid.NewGuid();
            contract.POS_Job_FK = job.JOB_PK;
            contract.POS_Type = "T09";
            contract.POS_Number = 1;
            contract.POS_ItemNo = "01.0010";
            contract.POS_Position = "01.0010";
            contract.POS_Text1 = "Lining";
            contract.POS_Unit = "m";
            contract.POS_Price1 = 95m;
            entity.JOBPOS.AddObject(contract);
            entity.SaveChanges();
            object currentJob = ((dynamic)Main).WorkOrderCurrentJob.Tag;
            ((dynamic)Main).WorkOrderCurrentJob.Tag = variant;

            foreach (object step in Overview()) yield return step;
            foreach (object step in Invoice(variant)) yield return step;
            foreach (object step in JobChecker()) yield return step;
            foreach (object step in Transfer()) yield return step;

            // the work order taken back (the job check's refresh of the project may have given it a new context)
            ((dynamic)Main).WorkOrderCurrentJob.Tag = currentJob;
            entity = Project.UserDatabase.Entity;
            foreach (string delete in new[] { "DELETE FROM JOBINVPOS WHERE POS_JobInvoice_FK IN (SELECT JI_PK FROM JOBINVOICE WHERE JI_Job_FK = {0})",
                "DELETE FROM JOBINVOICE WHERE JI_Job_FK = {0}", "DELETE FROM JOBPOS WHERE POS_Job_FK = {0}", "DELETE FROM JOBVAR WHERE JV_Job_FK = {0}", "DELETE FROM JOB WHERE JOB_PK = {0}" })
                entity.ExecuteStoreCommand(delete, new object[] { job.JOB_PK });
            Note("work order taken back", Convert.ToString(Enumerable.Single(Enumerable.Cast<long>(entity.ExecuteStoreQuery<long>("SELECT COUNT(*) FROM JOB WHERE JOB_PK = {0}", new object[] { job.JOB_PK })))));
        }

        private static dynamic New(string table) => Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.Data.EF." + table + Data, true));

        /// <summary>The job overview of the current variant: its positions (object, method, costs), the summary per method and the schedule of services.</summary>
        private IEnumerable<object> Overview()
        {
            RunTool("WORKORDER_JOBOVERVIEW");
            yield return Until("the job overview", () => Window("WorkOrderJobOverviewDialog") != null, 30);
            Form overview = Window("WorkOrderJobOverviewDialog");
            dynamic grid = Get(overview, "grdMain");
            var rows = new List<string>();
            foreach (dynamic row in grid.Rows)
            {
                dynamic position = row.ListObject;
                rows.Add(position.Section?.OBJ_Key + "|" + position.JobPos.POS_Text1 + "|" + position.JobPos.POS_Distance + "|" + position.JobPos.POS_Total1 + "|" + position.ObjValSum);
            }
            Note("job overview", string.Join("; ", rows));
            Drawn((Control)Get(grid, "_view"), "job-overview-window");
            // the summary per method (its tab loads when shown)
            var tabs = (TabControl)Get(overview, "tabControl1");
            tabs.SelectedTab = (TabPage)Get(overview, "tabPage2");
            yield return null;
            yield return null;
            var summary = new List<string>();
            foreach (DataRow row in ((DataTable)Get(overview, "m_tblAddOn1")).Rows)
                summary.Add(row["Strasse"] + "|" + row["Haltung"] + "|" + row["RE-Menge"] + "|" + row["EP"] + "|" + row["RE-GP"]);
            Note("job overview per method", string.Join("; ", summary));
            Drawn((Control)Get(Get(overview, "grdAddOn1"), "_view"), "job-overview-methods-window");
            // the schedule of services (its tab loads when shown)
            Post(() => tabs.SelectedTab = (TabPage)Get(overview, "tabPage3"));
            yield return null;
            yield return null;
            var services = new List<string>();
            foreach (DataRow row in ((DataTable)Get(overview, "m_tblAddOn2"))?.Rows.Cast<DataRow>() ?? new DataRow[0])
                services.Add(row["LV-Pos"] + "|" + row["LV-Kurztext"] + "|" + row["LV-Menge"] + "|" + row["EP"] + "|" + row["LV-GP"] + "|" + row["VA-GP"]);
            Note("job overview services", string.Join("; ", services));
            overview.Close();
            yield return null;
        }

        /// <summary>An invoice made for the variant's done positions: first without a name (refused), then INV1.</summary>
        private IEnumerable<object> Invoice(dynamic variant)
        {
            RunTool("WORKORDER_CREATEINVOICE");
            yield return ForDialog("WorkOrderInvoiceManagementDialog", 20);
            Form dialog = Dialog;
            Post(((Button)Get(dialog, "btnAddNew")).PerformClick);
            yield return null;
            Post(((Button)Get(dialog, "btnNewOk")).PerformClick);
            yield return ForDialog("VXMessageBox", 10);
            Note("invoice without name", Text(Dialog));
            Dialog.DialogResult = DialogResult.OK;
            yield return null;
            ((Control)Get(dialog, "txtInvoiceName")).Text = "INV1";
            Post(((Button)Get(dialog, "btnNewOk")).PerformClick);
            // (assign the positions: Yes)
            yield return ForDialog("VXMessageBox", 10);
            Note("invoice question", Text(Dialog));
            Dialog.DialogResult = DialogResult.Yes;
            yield return ForDialog("VXMessageBox", 10);
            Note("invoice created", Text(Dialog));
            Dialog.DialogResult = DialogResult.OK;
            yield return null;
            yield return null;
            Note("invoice tree", string.Join(",", ((TreeView)Get(dialog, "treInvoices")).Nodes.Cast<TreeNode>().Select(n => n.Text)));
            Shot("invoices");
            dynamic rows = Project.UserDatabase.Entity.ExecuteStoreQuery<string>(
                "SELECT JI_Key || '|' || p.POS_Position || '|' || CAST(p.POS_Total1 AS TEXT) FROM JOBINVOICE JOIN JOBINVPOS i ON i.POS_JobInvoice_FK = JI_PK JOIN JOBPOS p ON p.POS_PK = i.POS_JobPos_REF WHERE JI_JobVariant_REF = {0} AND JI_Deleted IS NULL ORDER BY p.POS_Position",
                new object[] { variant.JV_PK });
            Note("invoice rows", string.Join("; ", Enumerable.Cast<string>(rows)));
            dialog.Close();
            yield return null;
        }

        /// <summary>
        /// The job assignment check: H2's inspection has lost its job; the check lists H2 and assigns the project's
        /// inspection job 01 picked in its list.
        /// </summary>
        private IEnumerable<object> JobChecker()
        {
            dynamic entity = Project.UserDatabase.Entity;
            entity.ExecuteStoreCommand("UPDATE SECINSP SET INS_Job_FK = NULL WHERE INS_Key = {0}", new object[] { "I-H2" });
            Post(() => Call(Main, "ExecuteTool", Tool("DDMS_JOB_CHECKER")));
            yield return ForDialog("SelectJobForSectionsDialog", 20);
            Form dialog = Dialog;
            dynamic grid = Get(dialog, "jobsGrid");
            var listed = new List<string>();
            foreach (dynamic row in grid.Rows) listed.Add((string)Get(Get(row.ListObject, "DataObject"), "Key"));
            Note("jobs missing", string.Join(",", listed));
            Shot("job-checker");
            Guid job = Enumerable.First(Enumerable.Cast<dynamic>(entity.JOB), (Func<dynamic, bool>)(j => j.JOB_Key == "01")).JOB_PK;
            // the job picked in each row's list, as the row's model takes it (SelectAssetJobRow.SetValue)
            foreach (dynamic row in grid.Rows)
            {
                object section = Get(row.ListObject, "DataObject");
                section.GetType().GetProperty("JobToSet").SetValue(section, job);
            }
            Post(((Button)Get(dialog, "btnSave")).PerformClick);
            yield return ForDialog("VXMessageBox", 20);
            Note("jobs assigned", Text(Dialog));
            Dialog.DialogResult = DialogResult.OK;
            yield return null;
            dynamic rows = entity.ExecuteStoreQuery<string>("SELECT INS_Key || '|' || IFNULL((SELECT JOB_Key FROM JOB WHERE JOB_PK = INS_Job_FK), '-') FROM SECINSP ORDER BY INS_Key", new object[0]);
            Note("inspection jobs", string.Join("; ", Enumerable.Cast<string>(rows)));
        }

        /// <summary>
        /// The work order upload (WORKORDER_TRANSFER): RunFunction_WorkOrderTransfer asks the licence for the work order
        /// module and then shows TransferWizard on the open project; the run starts there. The user uploads to a network
        /// folder of the run's: the project folder is copied there.
        /// </summary>
        private IEnumerable<object> Transfer()
        {
            string target = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT")), "upload");
            Post(() =>
            {
                using (dynamic wizard = Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.APPS.Transfer.TransferWizard, TORLATIX.App.ValvaRia.VX", true)))
                {
                    wizard.CurrentProject = Project.ThisProject;
                    wizard.ShowDialog();
                }
            });
            yield return ForDialog("TransferWizard", 20);
            Form wizardForm = Dialog;
            ((RadioButton)Get(wizardForm, "optNetwork")).Checked = true;
            TypeInto((Control)Get(wizardForm, "txtNetworkDir"), target);
            var next = (Button)Get(wizardForm, "btnNext");
            // (Next is enabled once the wizard is shown: X11's wait for the window's map may run this step before that)
            yield return Until("Next enabled", () => next.Enabled, 20);
            Post(next.PerformClick);
            yield return Until("the summary", () => (bool)Get(wizardForm, "m_panSummaryOnLoaded") && next.Enabled, 20);
            Post(next.PerformClick);
            yield return Until("the upload done", () => (bool)Get(wizardForm, "m_jobDone"), 60);
            yield return null;
            Shot("transfer");
            Note("transfer result", (string)Get(wizardForm, "m_finishText"));
            Note("transfer files", string.Join(",", System.IO.Directory.Exists(target) ? System.IO.Directory.GetFiles(target, "*", System.IO.SearchOption.AllDirectories).Select(f => f.Substring(target.Length + 1)).OrderBy(f => f) : new string[0]));
            wizardForm.DialogResult = DialogResult.OK;
            yield return null;
        }

        private static string Text(Form box) => string.Join(" ", All(box).Where(c => c.Visible && c is Label).Select(c => c.Text));
    }
}
