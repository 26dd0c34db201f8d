using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The inspection direction flipped in the section window's editor (its inspection's
    /// flip action, FlipInspectionCommand, then save) on H2's inspection, flipped back; then H2 split by a new manhole
    /// (PIPELINESPLIT's case: PipelineSplitDialog), read back from the project database. Its input: I-H2 inspected
    /// downstream (direction 1) and the places of H2's manholes S2 and S3, written first. It leaves the split in the project
    /// (a node and a section more).
    /// </summary>
    public sealed class InspectionToolsGroup : DriverGroup
    {
        private const string Direction = "SELECT INS_Key || ':' || ifnull(INS_InspectionDir, '') FROM SECINSP WHERE INS_Key = 'I-H2'";

        public override IEnumerable<object> Steps()
        {
            ObjectDialogsGroup.Rows("UPDATE SECINSP SET INS_InspectionDir = 1 WHERE INS_Key = 'I-H2'");
            // H2's manholes S2 and S3, between which the new manhole of the split is placed
            ObjectDialogsGroup.Rows("UPDATE NODE SET OBJ_Shape_WKT = CASE OBJ_Key WHEN 'S2' THEN 'POINT Z (1030 2000 99)' ELSE 'POINT Z (1070 2000 98)' END WHERE OBJ_Key IN ('S2', 'S3')");
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            Form sections = Window("SectionForm");
            object list = Get(sections, "sectionsControl");
            object editor = Get(sections, "sectionEditControl");
            dynamic inspection = Get(editor, "inspectionEdit");

            // the list's edit on H1 first: its inspection has no direction, so there is nothing to flip
            foreach (object step in Select(list, "H1")) yield return step;
            Post(() => Act(((dynamic)Get(Get(list, "objectList"), "ActionPanel")), "ACTION_EDIT"));
            yield return Until("the section editor", () => ((Control)editor).Visible, 10);
            yield return Until("the inspection's row", () => Cell(inspection) != "(no row)", 10);
            Note("flip without direction", "enabled=" + inspection.ActionPanel["ACTION_FLIP_INSPECTION_DIRECTION"].Enabled + " save=" + inspection.ActionPanel["ACTION_SAVE"].Enabled);
            Post(() => Act(((dynamic)Get(editor, "sectionEdit")).ActionPanel, "ACTION_CANCEL"));
            yield return Until("the list again", () => !((Control)editor).Visible, 10);

            // then on H2 and its inspection: the inspection's flip, then save (twice: there and back)
            foreach (object step in Select(list, "H2")) yield return step;
            Post(() => Act(((dynamic)Get(Get(list, "objectList"), "ActionPanel")), "ACTION_EDIT"));
            yield return Until("the section editor", () => ((Control)editor).Visible, 10);
            var flips = new List<string>();
            foreach (string to in new[] { "2", "1" })
            {
                yield return Until("the inspection's row", () => Cell(inspection) != "(no row)", 10);
                dynamic flip = inspection.ActionPanel["ACTION_FLIP_INSPECTION_DIRECTION"];
                string before = "flip visible=" + flip.Visible + " enabled=" + flip.Enabled + " cell " + Cell(inspection);
                Post(() => Act(inspection.ActionPanel, "ACTION_FLIP_INSPECTION_DIRECTION"));
                yield return null;
                before += ">" + Cell(inspection) + " save=" + inspection.ActionPanel["ACTION_SAVE"].Enabled;
                if (to == "2") Drawn((Control)inspection, "flip-inspection-drawn");
                Note("flip to " + to, before);
                if (!inspection.ActionPanel["ACTION_SAVE"].Enabled)
                    break;
                Post(() => Act(inspection.ActionPanel, "ACTION_SAVE"));
                yield return Until("the direction saved", () => ObjectDialogsGroup.Rows(Direction) == "I-H2:" + to, 10);
                flips.Add(before + " saved " + ObjectDialogsGroup.Rows(Direction) + " " + ObjectDialogsGroup.Rows("SELECT o.OBS_OpCode || '@' || o.OBS_Distance FROM SECOBS o JOIN SECINSP i ON i.INS_PK = o.OBS_Inspection_FK WHERE i.INS_Key = 'I-H2' AND o.OBS_Deleted IS NULL ORDER BY o.OBS_Distance"));
                if (!((Control)editor).Visible)
                {
                    Post(() => Act(((dynamic)Get(Get(list, "objectList"), "ActionPanel")), "ACTION_EDIT"));
                    yield return Until("the section editor", () => ((Control)editor).Visible, 10);
                }
            }
            Note("flip inspection", string.Join(" | ", flips));
            if (((Control)editor).Visible)
            {
                Post(() => Act(((dynamic)Get(editor, "sectionEdit")).ActionPanel, "ACTION_CANCEL"));
                yield return Until("the list again", () => !((Control)editor).Visible, 10);
            }

            // the split of H2 (S2 to S3, 40 m) by a new manhole: first 50 m from the upper node (more than its length), then 15 m
            RunTool("PIPELINESPLIT");
            yield return ForDialog("PipelineSplitDialog", 20);
            Form split = Dialog;
            var distance = (NumericUpDown)Get(split, "txtDistance");
            var lengths = new List<string>();
            foreach (decimal metres in new[] { 50m, 15m })
            {
                distance.Value = metres;
                lengths.Add(metres + ": " + ((NumericUpDown)Get(split, "txtLengthSec1")).Value + "+" + ((NumericUpDown)Get(split, "txtLengthSec2")).Value);
            }
            // (no naming rule gives the new section a name: the user types it)
            TypeInto((Control)Get(split, "txtNameSec2"), "H3");
            yield return null;
            Shot("pipeline-split");
            Note("pipeline split dialog", string.Join(" ", lengths) + " node " + ((Control)Get(split, "txtNameNewNode")).Text + " section " + ((Control)Get(split, "txtNameSec2")).Text);
            Post(() => ((Button)Get(split, "cmdOk")).PerformClick());
            yield return Until("the split saved", () => !split.Visible, 20);
            Note("pipeline split", ObjectDialogsGroup.Rows("SELECT s.OBJ_Key || ':' || f.OBJ_Key || '>' || t.OBJ_Key || ':' || s.OBJ_Length FROM SECTION s JOIN NODE f ON f.OBJ_PK = s.OBJ_FromNode_REF JOIN NODE t ON t.OBJ_PK = s.OBJ_ToNode_REF WHERE s.OBJ_Type = 'SEC' AND s.OBJ_Deleted IS NULL ORDER BY s.OBJ_Key")
                + " nodes " + ObjectDialogsGroup.Rows("SELECT OBJ_Key FROM NODE WHERE OBJ_Deleted IS NULL ORDER BY OBJ_Key")
                + " inspections " + ObjectDialogsGroup.Rows("SELECT s.OBJ_Key || ':' || ifnull(i.INS_Key, '-') FROM SECINSP i JOIN SECTION s ON s.OBJ_PK = i.INS_Section_FK WHERE i.INS_Deleted IS NULL AND s.OBJ_Type = 'SEC' ORDER BY s.OBJ_Key"));
            Note("split manhole", ObjectDialogsGroup.Rows("SELECT ifnull(OBJ_Shape_WKT, '') FROM NODE WHERE OBJ_Key = 'S2a' AND OBJ_Deleted IS NULL"));
        }

        /// <summary>The inspection editor's direction cell.</summary>
        private static string Cell(dynamic inspection)
        {
            dynamic grid = inspection.Grid;
            return grid.Rows.Count == 0 ? "(no row)" : System.Convert.ToString(grid.Rows[0].Cells["INS_InspectionDir"].Value);
        }

        /// <summary>An action of a panel clicked as its button does: only when it is enabled.</summary>
        private static void Act(dynamic panel, string code)
        {
            dynamic item = panel[code];
            if (item.Enabled)
                item.Action();
        }
    }
}
