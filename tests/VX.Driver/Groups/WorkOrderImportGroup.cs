using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VX.Tests
{
    /// <summary>
    /// Work orders, part 1 (issue 20, job 6), on the run's project: the GAEB import (WORKORDER_GAEBIMPORT, begun with
    /// the handler ExecuteTool calls, RunFunction_WorkOrderGAEBImport: the tool is hidden under the refused licence) of a
    /// small GAEB90 file the group writes (one LV, two positions with quantity, unit and price), through
    /// WorkOrderMiniEditor and WorkOrderImportWizard into the open project; a second import is refused. What it stores it
    /// takes back at its end. (Update to catalog and planning done on the imported variant were run as its steps too, and
    /// are left out: under Mono the positions grid's scroll hangs now and then, see the README.)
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
            Form files = Dialog;
            yield return null;
            // (Mono's dialog: its folder changed to the file's, then the file's name typed)
            Post(() =>
            {
                Call(All(files).First(c => c.GetType().Name == "MWFFileView"), "ChangeDirectory", null, Path.GetDirectoryName(gaeb));
                All(files).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.GetFileName(gaeb);
                Button(files, "Open").PerformClick();
            });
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

        /// <summary>What a message box says.</summary>
        private static string Said(Form box) => string.Join(" ", All(box).Where(c => c.Visible && c is Label).Select(c => c.Text));

        private static string Rows(dynamic entity, string query) =>
            string.Join("; ", Enumerable.Cast<string>(entity.ExecuteStoreQuery<string>(query, new object[] { "LV1" })));
    }
}
