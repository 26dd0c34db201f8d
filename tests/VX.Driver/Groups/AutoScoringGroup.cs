using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Auto scoring: the section window scores an inspection again when one of its observations is changed
    /// (FormBase.DoAutoScoring -> AutoScoringCommon.DoAutoScoring), but only a completed, abandoned or combined one. On
    /// I-H2 (BCD, BAB, BDB): its crack edited in the observation window (not scored: no end code yet), the catalog's
    /// finish node (BCE, the end code) added at the section's end, the crack edited again (scored); read back from the
    /// project database. The end code is deleted and the scores removed after.
    /// </summary>
    public sealed class AutoScoringGroup : DriverGroup
    {
        private const string Vx = ", TORLATIX.App.ValvaRia.VX";
        private const string Inspection = " join SECINSP i on i.INS_PK = o.OBS_Inspection_FK where i.INS_Key = 'I-H2' and o.OBS_Deleted is null";
        private const string Grades = "select o.OBS_OpCode || ':' || ifnull(o.OBS_GradeS, '') || '/' || ifnull(o.OBS_GradeO, '') from SECOBS o" + Inspection + " order by o.OBS_OpCode";
        private const string Statistics = "select s.STA_Type || ':' || s.STA_HighestGrade || '/' || s.STA_DefectCount from SECSTAT s join SECINSP i on i.INS_PK = s.STA_Inspection_FK where i.INS_Key = 'I-H2' and s.STA_Deleted is null order by s.STA_Type";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm"), 30);
            Form sections = Main.MdiChildren.First(f => f.GetType().Name == "SectionForm");
            sections.Activate();
            foreach (object step in Select(Get(sections, "sectionsControl"), "H2")) yield return step;
            object model = Get(sections, "Model");
            yield return Until("the section's inspection", () => ((dynamic)Get(model, "CurrentInspection"))?.INS_Key == "I-H2", 10);
            Guid crack = Guid.Parse(ObjectDialogsGroup.Rows("select o.OBS_PK from SECOBS o" + Inspection + " and o.OBS_OpCode = 'BAB'"));

            foreach (object step in EditCrack(sections, model, crack, "3")) yield return step;
            Note("auto scoring open", ObjectDialogsGroup.Rows(Grades) + " " + ObjectDialogsGroup.Rows(Statistics));

            // the end code: the catalog's finish node, at the section's end (40 m)
            bool returned = false;
            Post(() =>
            {
                Call(Static("TORLATIX.App.ValvaRia.VX.FormBase" + Vx, "ActiveForm"), "AddObservation");
                returned = true;
            });
            yield return ForDialog("ObservationEntryDialog", 20);
            Form dialog = Dialog;
            Post(() => Call(dialog, "OpenCode", "BCE", null));
            yield return Until("the end code open", () => (string)Get(Get(dialog, "lblOpCode"), "Text") == "BCE", 10);
            Post(() => All((Control)Get(dialog, "panelParameter")).OfType<TextBox>().First().Text = "End of run");
            yield return Until("the remark typed", () => ((Button)Get(dialog, "buttonOK1")).Enabled, 5);
            Shot("end-code");
            Note("end code entry", Get(Get(dialog, "lblOpCode"), "Text") + " " + Get(Get(dialog, "lblOpCodeText"), "Text"));
            foreach (object step in ObjectDialogsGroup.SaveEntry(this, dialog, "40")) yield return step;
            yield return Until("the add returned", () => returned, 10);
            Note("auto scoring ended", ObjectDialogsGroup.Rows("select o.OBS_OpCode || '@' || o.OBS_Distance || ':' || o.OBS_CodeTypeFlags from SECOBS o" + Inspection + " and o.OBS_OpCode = 'BCE'"));

            foreach (object step in EditCrack(sections, model, crack, "2")) yield return step;
            Note("auto scoring completed", ObjectDialogsGroup.Rows(Grades) + " " + ObjectDialogsGroup.Rows(Statistics));

            // (the project's data as found: the end code deleted, the scores removed)
            Guid end = Guid.Parse(ObjectDialogsGroup.Rows("select o.OBS_PK from SECOBS o" + Inspection + " and o.OBS_OpCode = 'BCE'"));
            Post(() => Call(sections, "DeleteObservation", end));
            yield return ForDialog("DeleteMediaDialog", 20);
            dialog = Dialog;
            Post(() =>
            {
                ((CheckBox)Get(dialog, "chkDelObservation")).Checked = true;
                ((Button)Get(dialog, "buttonOK1")).PerformClick();
            });
            yield return Until("the end code deleted", () => !dialog.Visible, 20);
            bool removed = false;
            Post(() => { Call(Main, "RunFunction_RemoveScoring"); removed = true; });
            yield return Until("the scores removed", () => removed, 30);
        }

        /// <summary>The crack chosen in the section window and edited there (the window's edit): its clock typed, saved at 5.5 m.</summary>
        private IEnumerable<object> EditCrack(Form sections, object model, Guid crack, string clock)
        {
            bool returned = false;
            Post(() =>
            {
                model.GetType().GetProperty("ObservationId").SetValue(model, crack);
                Call(sections, "EditObservation");
                returned = true;
            });
            yield return ForDialog("ObservationEntryDialog", 20);
            Form dialog = Dialog;
            yield return Until("the crack shown", () => (string)Get(Get(dialog, "lblOpCode"), "Text") == "BAB", 10);
            Post(() => All((Control)Get(dialog, "panelParameter")).OfType<TextBox>().First().Text = clock);
            yield return Until("the clock typed", () => ((Button)Get(dialog, "buttonOK1")).Enabled, 5);
            foreach (object step in ObjectDialogsGroup.SaveEntry(this, dialog, "5.5")) yield return step;
            yield return Until("the edit returned", () => returned, 10);
        }
    }
}
