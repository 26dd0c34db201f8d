using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The work group export (WORKORDER_GROUPEXPORT's handler, RunFunction_WorkOrderGroupExport, ExportWizard):
    /// a work group "Crew A" with its work process "CCTV" stored in the global meta database as the meta editor stores
    /// them (WORKGROUP, WORKPROC, their link WGWPX); job 01 made the main window's current work order job, so that the
    /// handler's synchronisation (WorkOrderBasicsDialog.SyncOnly) copies them into P1's meta database and links the job to
    /// them (JOBGPX). The wizard lists the group with its process, and its summary names job 01 and the group, with the
    /// export folder of the settings ([ProjectExportSettings] RemoteFolder), here the work group's share \\localhost\&lt;share&gt;\out
    /// (a network copy to this machine: /localhost/&lt;share&gt;/out under MONO_IOMAP, made for the run). Next on the summary
    /// exports: the transfer plan, missing, is named and saved in its editor; the copy of P1 (P1~$1.db3 beside
    /// P1.db3, read back), then the upload into the share under the typed name P1_CrewA, read back there: the plan's
    /// folders, the databases, Origin.txt, the plan, the group's list and the project's file list. Afterwards the copies,
    /// the share, the links, the group and its process are taken out again.
    /// </summary>
    public sealed class GroupExportGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            string global = Path.Combine((string)((dynamic)Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "Environment")).ResourcesPath, "sqlCE", "WCMETA.db3");
            string local = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_PROJECT")), "P1_Meta.db3");
            string group = Guid.NewGuid().ToString(), process = Guid.NewGuid().ToString();
            ObjectDialogsGroup.RowsOf(global, "insert into WORKGROUP (WG_PK, WG_Key, WG_Type, WG_SortOrder) values (@p0, 'Crew A', 'UKN', 1)", group);
            ObjectDialogsGroup.RowsOf(global, "insert into WORKPROC (WP_PK, WP_Key, WP_Description, WP_SortOrder) values (@p0, 'CCTV', 'CCTV inspection', 1)", process);
            ObjectDialogsGroup.RowsOf(global, "insert into WGWPX (WWX_PK, WWX_WorkGroup_REF, WWX_WorkProc_REF, WWX_WorkGroup, WWX_WorkProc, WWX_SortOrder) values (@p0, @p1, @p2, 'Crew A', 'CCTV', 1)", Guid.NewGuid().ToString(), group, process);
            // the work group's share: a UNC target folder, \\localhost\<share>\out, which Mono (MONO_IOMAP) finds at
            // /localhost/<share>/out, made for this run and removed after it
            string share = "vx-" + Guid.NewGuid().ToString("N"), shareFolder = Path.Combine("/localhost", share);
            bool madeRoot = !Directory.Exists("/localhost");
            string target = @"\\localhost\" + share + @"\out";
            Directory.CreateDirectory(Path.Combine(shareFolder, "out"));
            object current = null;
            Post(() =>
            {
                current = ((dynamic)Get(Main, "WorkOrderCurrentJob")).Tag;
                object configuration = Static("TORLATIX.ValvaRia.Database.TORLATIXCommon+Application, TORLATIX.ValvaRia.Database", "Configuration");
                Call(configuration, "Set", "[ProjectExportSettings]", "RemoteFolder", Enum.Parse(Type.GetType("TORLATIX.Core.ConfigControl, TORLATIX.Core", true), "Writeable"), new object[] { target });
                ((dynamic)Get(Main, "WorkOrderCurrentJob")).Tag = ((IEnumerable<object>)Project.UserDatabase.JOBS()).First(j => ((dynamic)j).JOB_Key == "01");
                Call(Main, "RunFunction_WorkOrderGroupExport");
            });
            yield return ForDialog("ExportWizard", 60);
            Form wizard = Dialog;
            Note("group export links", ObjectDialogsGroup.Rows("select x.JGPX_WorkGroup || ':' || x.JGPX_WorkProc || ':' || j.JOB_Key from JOBGPX x join JOB j on j.JOB_PK = x.JGPX_Job_FK"));
            var next = (Button)Get(wizard, "btnNext");
            Post(next.PerformClick);
            yield return Until("the groups listed", () => Get(wizard, "m_groupProcRel") != null, 20);
            yield return null;
            dynamic grid = Get(wizard, "ultraGridGroupProcs");
            Note("group export groups", string.Join("; ", ((System.Collections.IEnumerable)grid.Rows).Cast<dynamic>()
                .Select(r => (string)(r.Cells["GP_GroupName"].Value + "|" + r.Cells["GP_Process1"].Value + "|" + r.Selected))));
            Shot("group-export-groups");
            // Options, Target (the project's name in the share typed), Summary
            ((TextBox)Get(wizard, "textTargetFile")).Text = "P1_CrewA";
            for (int i = 0; i < 3; i++)
            {
                Post(next.PerformClick);
                yield return null;
            }
            yield return Until("the summary", () => (bool)Get(wizard, "m_panSummaryOnLoaded"), 20);
            Note("group export summary", string.Join("; ", ((System.Data.DataTable)Get(wizard, "m_summary")).Rows.Cast<System.Data.DataRow>().Take(2).Select(r => r[0] + "=" + r[1])));
            Shot("group-export-summary");
            // the export: the target folder has no transfer plan (the wizard says so and opens its editor); the copy of P1,
            // then the upload into the share (a message box only where the host is not reachable)
            string folder = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_PROJECT"));
            Post(next.PerformClick);
            yield return ForDialog("VXMessageBox", 20);
            Note("group export plan", string.Join(" ", All(Dialog).Where(c => c.Visible && c is Label).Select(c => c.Text)));
            Dialog.DialogResult = DialogResult.OK;
            yield return ForDialog("TransferInfo", 20);
            // the plan: its name typed (its transfer method is greyed, "for future use only"), saved with OK
            Form plan = Dialog;
            Note("group export plan editor", ((ComboBox)Get(plan, "comboTransferPlan")).Text + " " + ((TextBox)Get(plan, "textNetHostName")).Text);
            TypeInto((ComboBox)Get(plan, "comboTransferPlan"), "Crew A plan");
            yield return null;
            Shot("group-export-plan");
            Post(((Button)Get(plan, "cmdOk")).PerformClick);
            yield return Until("the export ended", () => ((Button)Get(wizard, "btnFinish")).Enabled || Window("VXMessageBox") != null, 120);
            Form message = Window("VXMessageBox");
            Note("group export message", message == null ? "(none)" : string.Join(" ", All(message).Where(c => c.Visible && c is Label).Select(c => c.Text)));
            string copy = Directory.GetFiles(folder, "P1~$*.db3").FirstOrDefault();
            Note("group export copy", copy == null ? "(none)" : Path.GetFileName(copy) + ": " + ObjectDialogsGroup.RowsOf(copy, "select PRJ_Key from PROJECT")
                + " " + ObjectDialogsGroup.RowsOf(copy, "select group_concat(OBJ_Key) from (select OBJ_Key from SECTION order by OBJ_Key)")
                + " " + ObjectDialogsGroup.RowsOf(copy, "select count(*) from SECOBS") + " " + ObjectDialogsGroup.RowsOf(copy, "select count(*) from USRVER"));
            Note("group export folders", string.Join(",", Directory.GetDirectories(Path.Combine(shareFolder, "out"), "*", SearchOption.AllDirectories).Select(f => f.Substring(shareFolder.Length + 5)).OrderBy(f => f, StringComparer.Ordinal)));
            Note("group export files", string.Join(",", Directory.GetFiles(shareFolder, "*", SearchOption.AllDirectories).Select(f => f.Substring(shareFolder.Length + 1)).OrderBy(f => f, StringComparer.Ordinal)));
            // what landed in the share: P1 (under the typed name, with the paths it has once imported there) and its sections,
            // its meta database with the work group, where it came from, the plan, the group's list of projects
            string landed = Path.Combine(shareFolder, "out", "P1_CrewA"), uploaded = Path.Combine(landed, "DB", "P1_CrewA.db3");
            if (File.Exists(uploaded))
                Note("group export uploaded", ObjectDialogsGroup.RowsOf(uploaded, "select PRJ_Key || ' ' || PRJ_Path || ' ' || PRJ_MetaServerOrPath || ' ' || PRJ_MetaDatabase from PROJECT")
                    + " " + ObjectDialogsGroup.RowsOf(uploaded, "select group_concat(OBJ_Key) from (select OBJ_Key from SECTION order by OBJ_Key)") + " " + ObjectDialogsGroup.RowsOf(uploaded, "select count(*) from SECOBS")
                    + " " + ObjectDialogsGroup.RowsOf(Path.Combine(landed, "DB", "P1_CrewA_Meta.db3"), "select group_concat(WG_Key) from WORKGROUP"));
            string transferXml = Path.Combine(landed, "Misc", "Transfer", "Transfer.xml");
            Note("group export sent", (File.Exists(Path.Combine(landed, "Misc", "Transfer", "Origin.txt")) ? string.Join(";", File.ReadAllLines(Path.Combine(landed, "Misc", "Transfer", "Origin.txt"))) : "(no origin)")
                + " | " + (File.Exists(transferXml) ? System.Xml.Linq.XElement.Load(transferXml).Descendants("T_Name").First().Value + " " + System.Xml.Linq.XElement.Load(transferXml).Descendants("T_Method").First().Value : "(no plan)")
                + " | " + string.Join(",", File.ReadAllLines(Path.Combine(shareFolder, "out", "Crew A.txt"))) + " | " + File.ReadAllLines(Path.Combine(shareFolder, "out", "P1_CrewA.dir"))[0]);
            Note("group export log", File.Exists((string)Get(wizard, "ErrorLogFile")) ? string.Join(" | ", File.ReadAllLines((string)Get(wizard, "ErrorLogFile"))
                .SkipWhile(l => !l.StartsWith("Starting export")).Where(l => l.Trim().Length > 0 && !l.StartsWith("*"))) : "(none)");
            if (message != null)
                message.DialogResult = DialogResult.OK;
            yield return Until("the export ended", () => ((Button)Get(wizard, "btnFinish")).Enabled, 60);
            Note("group export result", Convert.ToString(Get(wizard, "m_finishText")));
            yield return null;
            Shot("group-export-done");
            Post(() => wizard.DialogResult = DialogResult.Cancel);
            yield return Until("the wizard closed", () => !wizard.Visible, 20);
            ObjectDialogsGroup.Rows("delete from JOBGPX where JGPX_WorkGroup = 'Crew A'");
            foreach (string meta in new[] { global, local })
            {
                ObjectDialogsGroup.RowsOf(meta, "delete from WGWPX where WWX_WorkGroup = 'Crew A'");
                ObjectDialogsGroup.RowsOf(meta, "delete from WORKPROC where WP_Key = 'CCTV'");
                ObjectDialogsGroup.RowsOf(meta, "delete from WORKGROUP where WG_Key = 'Crew A'");
            }
            foreach (string file in Directory.GetFiles(folder, "P1*~$*.db3"))
                File.Delete(file);
            Directory.Delete(shareFolder, true);
            if (madeRoot)
                try { Directory.Delete("/localhost"); } catch (IOException) { }
            Post(() => ((dynamic)Get(Main, "WorkOrderCurrentJob")).Tag = current);
            yield return null;
        }
    }
}
