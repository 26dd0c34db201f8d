using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Abandoned inspections combined, empty inspections cleaned, on H1 (30 m). The crew inspects H1 from
    /// S1 (the list's new downstream inspection, direction 1) and abandons it at 10 m with the catalog's abandon code (SA,
    /// flag 1), then from S2 (new upstream inspection, direction 2) abandoned at 12 m, each entered in the observation
    /// window; COMBINEABANDONED's dialog joins them into one inspection of H1 (the abandoned two marked deleted). Then a
    /// new blank inspection of H1, empty, and CLEAN_INSPECTIONS' handler on the section window. Read back from the
    /// project database; the combined inspection is marked deleted at the end, so that H1 keeps I-H1 only.
    /// </summary>
    public sealed class CleanAndCombineGroup : DriverGroup
    {
        private const string Vx = ", TORLATIX.App.ValvaRia.VX";
        private const string Inspections = "select s.OBJ_Key || ':' || ifnull(i.INS_Key, '-') || ':' || ifnull(i.INS_InspectionDir, '') || ':' || ifnull(i.INS_Control, '') from SECINSP i join SECTION s on s.OBJ_PK = i.INS_Section_FK where i.INS_Deleted is null and s.OBJ_Type = 'SEC' order by s.OBJ_Key, i.INS_Key, i.INS_InspectionDir";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            Form sections = Window("SectionForm");
            sections.Activate();
            object list = Get(sections, "sectionsControl");
            object model = Get(sections, "Model");
            foreach (object step in Select(list, "H1")) yield return step;
            yield return Until("H1's inspection", () => ((dynamic)Get(model, "CurrentInspection"))?.INS_Key == "I-H1", 10);
            Guid inspected = ((dynamic)Get(model, "CurrentInspection")).INS_PK;

            // the two runs, each begun at S1 or S2 with a remark and abandoned (the crack only on the first)
            foreach (var (option, entries) in new[]
            {
                ("optNewDownstreamInspection", new[] { ("BDB", "Start at S1", "0"), ("BAB", "3", "4"), ("SA", "Roots", "10") }),
                ("optNewUpstreamInspection", new[] { ("BDB", "Start at S2", "0"), ("SA", "Collapse", "12") }),
            })
            {
                Guid created = Guid.Empty;
                foreach (object step in NewInspection(list, option, id => created = id)) yield return step;
                foreach (object step in Show(model, created)) yield return step;
                foreach (var (code, field, distance) in entries)
                    foreach (object step in Entry(code, field, distance)) yield return step;
            }
            Note("abandoned inspections", ObjectDialogsGroup.Rows(Inspections));

            // the combine: both rows' inspections listed, all chosen (the header's box), the abandoned ones marked deleted
            object first = ((dynamic)Get(list, "Grid")).Rows[0].ListObject;
            Post(() => Call(Main, "RunFunction_CombineAbandoned"));
            yield return ForDialog("MultiCombineInspectionDialog", 20);
            Form dialog = Dialog;
            var grid = (DataGridView)Get(dialog, "grdMain");
            yield return Until("the combine's rows", () => grid.Columns.Count > 0, 10);
            Note("combine listed", string.Join("|", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => Convert.ToString(c.Value))))));
            Post(() =>
            {
                ((CheckBox)Find(dialog, "checkboxHeader")).Checked = true;
                ((CheckBox)Get(dialog, "cbMarkAbandonedInspectionsAsDeleted")).Checked = true;
            });
            yield return null;
            Shot("combine-abandoned");
            Post(() =>
            {
                // OK's click handler, as its click runs it on Windows: it keeps the dialog open (DialogResult None) while
                // its task combines, and closes it after the save; under Mono the button's DialogResult closes it at once
                // and its pooled context is cleared (the inspections detached) before the task reads them
                Call(dialog, "CmdOkClick", Get(dialog, "cmdOk"), EventArgs.Empty);
            });
            yield return Until("the combine done", () => dialog.IsDisposed || !dialog.Visible, 60);
            foreach (object step in Refreshed(list, first)) yield return step;
            string combined = ObjectDialogsGroup.Rows("select i.INS_PK from SECINSP i join SECTION s on s.OBJ_PK = i.INS_Section_FK where s.OBJ_Key = 'H1' and i.INS_Deleted is null and i.INS_Control & 4 = 4");
            Note("combined inspection", ObjectDialogsGroup.Rows(Inspections) + " length " + ObjectDialogsGroup.Rows("select INS_InspectedLength from SECINSP where INS_PK = @p0", combined));
            Note("combined observations", ObjectDialogsGroup.Rows("select OBS_OpCode || '@' || OBS_Distance || ifnull(' ' || OBS_ClockPos1, '') || ifnull(' \"' || OBS_Observation || '\"', '') from SECOBS where OBS_Inspection_FK = @p0 and OBS_Deleted is null order by OBS_Distance", combined));
            // (the project's data as found: the combined inspection marked deleted, as VX's delete marks it)
            ObjectDialogsGroup.Rows("update SECINSP set INS_Deleted = datetime('now') where INS_PK = @p0", combined);

            // clean: a new blank inspection of H1 (empty) beside I-H1; the clean deletes it and keeps I-H1
            foreach (object step in Select(list, "H1")) yield return step;
            foreach (object step in Show(model, inspected)) yield return step;
            foreach (object step in NewInspection(list, "optNewBlankInspection", id => { })) yield return step;
            Note("inspection to clean", ObjectDialogsGroup.Rows(Inspections));
            first = ((dynamic)Get(list, "Grid")).Rows[0].ListObject;
            sections.Activate();
            Post(() => Call(Main, "RunFunction_CleanInspections"));
            yield return null;
            Shot("clean");
            // (its progress window closes by itself when the work is done; the project's refresh follows)
            yield return Until("the clean done", () => Window("ProgressBarDialog") == null, 30);
            foreach (object step in Refreshed(list, first)) yield return step;
            Note("cleaned inspections", ObjectDialogsGroup.Rows(Inspections));
        }

        /// <summary>The section list's "Create new inspection" on the selected section, with the option chosen; the new inspection's key handed on.</summary>
        private IEnumerable<object> NewInspection(object list, string option, Action<Guid> created)
        {
            Post(() => Call(list, "OnNewInspectionClick"));
            yield return ForDialog("NewInspectionDialog", 20);
            Form dialog = Dialog;
            Post(() =>
            {
                ((RadioButton)Get(dialog, option)).Checked = true;
                ((Button)Get(dialog, "cmdOk")).PerformClick();
            });
            yield return Until("the new inspection", () => !dialog.Visible, 20);
            created(((dynamic)dialog).CreatedInspection.INS_PK);
        }

        /// <summary>The section window's inspection chosen, as a click on it in the inspections' list chooses it.</summary>
        private IEnumerable<object> Show(object model, Guid inspection)
        {
            Post(() => model.GetType().GetProperty("InspectionId").SetValue(model, inspection));
            yield return Until("the inspection shown", () => ((dynamic)Get(model, "CurrentInspection"))?.INS_PK == inspection, 10);
        }

        /// <summary>An observation entered in the observation window on the shown inspection: its code, its first field typed, saved at the distance.</summary>
        private IEnumerable<object> Entry(string code, string field, string distance)
        {
            bool returned = false;
            Post(() =>
            {
                Call(Static("TORLATIX.App.ValvaRia.VX.FormBase" + Vx, "ActiveForm"), "AddObservation");
                returned = true;
            });
            yield return ForDialog("ObservationEntryDialog", 20);
            Form dialog = Dialog;
            Post(() => Call(dialog, "OpenCode", code, null));
            yield return Until("the code " + code, () => (string)Get(Get(dialog, "lblOpCode"), "Text") == code, 10);
            Post(() => All((Control)Get(dialog, "panelParameter")).OfType<TextBox>().First().Text = field);
            yield return Until("the field typed", () => ((Button)Get(dialog, "buttonOK1")).Enabled, 5);
            if (code == "SA") Shot("abandon-entry");
            foreach (object step in ObjectDialogsGroup.SaveEntry(this, dialog, distance)) yield return step;
            yield return Until("the entry returned", () => returned, 10);
        }
    }
}
