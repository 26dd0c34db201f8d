using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The coordinate tools that need a coordinate system or a 3D measurement, each from its ribbon
    /// key's ExecuteTool case on the section window: the change of projection (the project in DHDN Gauss-Krüger zone 3,
    /// EPSG 31467, its nodes with coordinates there, changed to ETRS89 UTM zone 32N, EPSG 25832, picked in the
    /// dialog's list), the nodes' Z fitted to 3D measurements (SECMES rows of I-H1 and I-H2 as the measuring device
    /// leaves them) and the 3D update (3D Measurement v14 -> v15) that recomputes the sections' 3D shapes. The results
    /// are read back from the project database; the group leaves the shapes, depths, measurements and the project's
    /// coordinate system as it found them.
    /// </summary>
    public sealed class CoordinateToolsGroup : DriverGroup
    {
        private const string Nodes = "SELECT OBJ_Key || ' ' || OBJ_Shape_WKT FROM NODE WHERE OBJ_Key IN ('S1', 'S2', 'S3') ORDER BY OBJ_Key";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            string system = ObjectDialogsGroup.Rows("SELECT ifnull(PRJ_SystemCoordinate, '') FROM PROJECT");
            var shapes = new[] { ("NODE", "OBJ_Shape_WKT"), ("SECTION", "OBJ_Shape_WKT"), ("SECINSP", "INS_Shape_WKT"), ("SECOBS", "OBS_Shape_WKT") }
                .ToDictionary(t => t, t => ObjectDialogsGroup.Rows("SELECT rowid || ':' || ifnull(" + t.Item2 + ", '') FROM " + t.Item1));
            foreach (object step in ChangeProjection()) yield return step;
            ObjectDialogsGroup.Rows("UPDATE PROJECT SET PRJ_SystemCoordinate = @p0", system == "" ? null : system);
            Project.ThisProject.PRJ_SystemCoordinate = system == "" ? null : system;
            string depths = ObjectDialogsGroup.Rows("SELECT ifnull(OBJ_FromNodeDepth, '') || '/' || ifnull(OBJ_ToNodeDepth, '') FROM SECTION WHERE OBJ_Key IN ('H1', 'H2') ORDER BY OBJ_Key");
            foreach (object step in FitNodesToMeasurement()) yield return step;
            ObjectDialogsGroup.Rows("DELETE FROM SECMES WHERE MES_Type = '3DGS'");
            foreach (var (key, depth) in new[] { "H1", "H2" }.Zip(depths.Split('|'), (key, depth) => (key, depth.Split('/'))))
                ObjectDialogsGroup.Rows("UPDATE SECTION SET OBJ_FromNodeDepth = @p0, OBJ_ToNodeDepth = @p1 WHERE OBJ_Key = @p2",
                    depth[0] == "" ? null : depth[0], depth[1] == "" ? null : depth[1], key);
            // the shapes as they were
            foreach (var table in shapes)
                foreach (string[] row in table.Value.Split('|').Where(r => r != "").Select(r => r.Split(new[] { ':' }, 2)))
                    ObjectDialogsGroup.Rows("UPDATE " + table.Key.Item1 + " SET " + table.Key.Item2 + " = @p0 WHERE rowid = @p1", row[1] == "" ? null : row[1], long.Parse(row[0]));
            Note("coordinates left", ObjectDialogsGroup.Rows("SELECT count(*) FROM NODE WHERE OBJ_Shape_WKT IS NOT NULL"));
        }

        /// <summary>
        /// The project's system EPSG 31467 (as the project's settings store it), three nodes 30 m apart in it, H1's line
        /// between S1 and S2; the change of projection to EPSG 25832 picked from the dialog's list, OK, its progress
        /// window waited out.
        /// </summary>
        private IEnumerable<object> ChangeProjection()
        {
            ObjectDialogsGroup.Rows("UPDATE PROJECT SET PRJ_SystemCoordinate = 'EPSG:31467'");
            Project.ThisProject.PRJ_SystemCoordinate = "EPSG:31467";
            ObjectDialogsGroup.Rows("UPDATE NODE SET OBJ_Shape_WKT = 'POINT Z (' || (3513000 + 30 * (substr(OBJ_Key, 2) - 1)) || ' 5404000 ' || (101 - substr(OBJ_Key, 2)) || ')' WHERE OBJ_Key IN ('S1', 'S2', 'S3')");
            ObjectDialogsGroup.Rows("UPDATE SECTION SET OBJ_Shape_WKT = @p0 WHERE OBJ_Key = 'H1'", "LINESTRING Z (3513030 5404000 97, 3513000 5404000 98.5)");
            RunTool("COORDINATE_CHANGE_PROJECTION");
            yield return ForDialog("ChangeCoordianteSystemDialog", 30);
            Form dialog = Dialog;
            ComboBox list = (ComboBox)Get(dialog, "comboBox1");
            string preselected = list.Text;
            // the list opened (its drop-down fills it) and ETRS89 / UTM zone 32N picked
            Call(dialog, "ComboBox1_DropDown", list, EventArgs.Empty);
            list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(item => (int)((dynamic)item).EPSG == 25832);
            Note("projection dialog", preselected + " -> " + list.Text + " (" + list.Items.Count + " systems)");
            dialog.Refresh();
            yield return null;
            yield return null;
            Shot("change-projection");
            Post(((Button)Get(dialog, "cmdOk")).PerformClick);
            yield return ForDialog("frmProgressBox", 60);
            Form progress = Dialog;
            yield return Until("the projection changed", () => progress.IsDisposed || !progress.Visible, 120);
            Note("projection nodes", ObjectDialogsGroup.Rows(Nodes));
            Note("projection section", ObjectDialogsGroup.Rows("SELECT OBJ_Shape_WKT FROM SECTION WHERE OBJ_Key = 'H1'"));
            Note("projection system", ObjectDialogsGroup.Rows("SELECT PRJ_SystemCoordinate FROM PROJECT"));
        }

        /// <summary>
        /// The nodes' cover levels (S1 100, S2 99, S3 98), H1's depths (1.5 at S1, 2 at S2) and its line (at S2's invert
        /// 97 first, as the snap puts it); a forward 3D measurement of I-H1 from S1 as the device leaves it (SECMES of type
        /// 3DGS: its line in MES_TxtValues, the first point's M the measurement type Manual, 4) that falls 2 m, not the
        /// 1.5 m of the cover levels and depths; Fit Nodes to Measurements on the section window's sections.
        /// </summary>
        private IEnumerable<object> FitNodesToMeasurement()
        {
            ObjectDialogsGroup.Rows("UPDATE NODE SET OBJ_Shape_WKT = 'POINT Z (' || (1000 + 30 * (substr(OBJ_Key, 2) - 1)) || ' 2000 ' || (101 - substr(OBJ_Key, 2)) || ')' WHERE OBJ_Key IN ('S1', 'S2', 'S3')");
            ObjectDialogsGroup.Rows("UPDATE SECTION SET OBJ_FromNodeDepth = @p0, OBJ_ToNodeDepth = @p1, OBJ_Shape_WKT = @p2 WHERE OBJ_Key = 'H1'", 1.5, 2, "LINESTRING Z (1030 2000 97, 1000 2000 98.5)");
            ObjectDialogsGroup.Rows("UPDATE SECTION SET OBJ_FromNodeDepth = @p0, OBJ_ToNodeDepth = @p1, OBJ_Shape_WKT = @p2 WHERE OBJ_Key = 'H2'", 2, 2, "LINESTRING Z (1060 2000 96, 1030 2000 97)");
            Measure("I-H1", "S1", "LINESTRING ZM (1000 2000 98.5 4, 1015 2002 97.5 0, 1030 2000 96.5 0)");
            // H2's measurement falls 1.1 m: S2's cover 99 is 0.1 from it, within the 0.2 the tool leaves as it is
            Measure("I-H2", "S2", "LINESTRING ZM (1030 2000 97 4, 1060 2000 95.9 0)");
            string nodes = ObjectDialogsGroup.Rows(Nodes);
            // the tool's 3D measurement data handler, which the section window makes behind the licence's Measurement3D
            // module check (SectionForm.Initialize), made as it makes it
            Type handler = Type.GetType("ValvaRia.Measurement3D.VX.Measurement3DDatabaseBulkHandler, ValvaRia.Measurement3D.VX", true);
            ParameterInfo[] parameters = handler.GetMethod("Reinitialize").GetParameters();
            Type project = Type.GetType("TORLATIX.ValvaRia.WCProject, TORLATIX.ValvaRia", true);
            Delegate database = Expression.Lambda(parameters[0].ParameterType, Expression.Property(Expression.Property(null, project, "CurrentProject"), "UserDatabase")).Compile();
            Action<Guid?, bool, bool, string> validation = (inspection, jobPositionOnly, suppressWarning, file) => Call(Main, "RunFunction_Validation", inspection, jobPositionOnly, suppressWarning, file);
            object unit = Call(Type.GetType("TORLATIX.ValvaRia.CommonBase.Extensions.CommonTemplateExtensions, TORLATIX.ValvaRia.CommonBase", true), "Unit", (object)Project.CurrentTemplateSection);
            Call(handler, "Reinitialize", database, validation, Activator.CreateInstance(parameters[2].ParameterType, unit));
            RunTool("ADMIN_UPDATE_Z_OF_NODES_BASED_ON_MEASUREMENT");
            yield return ForDialog("ProgressBarDialog", 60);
            Form progress = Dialog;
            Shot("fit-nodes");
            yield return Until("the nodes fitted", () => progress.IsDisposed || !progress.Visible || Window("MessageBoxForm") != null, 120);
            if (Window("MessageBoxForm") is Form box)
            {
                Note("fit message", (string)Get(box, "msgbox_text") + " " + Get(progress, "_error"));
                box.DialogResult = DialogResult.OK;
                yield return Until("the nodes' progress closed", () => progress.IsDisposed || !progress.Visible, 30);
            }
            Note("fitted nodes", nodes + " -> " + ObjectDialogsGroup.Rows(Nodes));
            Note("fitted inverts", ObjectDialogsGroup.Rows("SELECT ifnull(OBJ_FromNodeInvert, '') || '/' || ifnull(OBJ_ToNodeInvert, '') FROM SECTION WHERE OBJ_Key = 'H1'"));

            // the section's 3D data recalculated from the measurement (3D Measurement v14 -> v15)
            string shapes = "SELECT * FROM (SELECT OBJ_Key || ' ' || ifnull(OBJ_Shape_WKT, '') FROM SECTION WHERE OBJ_Key IN ('H1', 'H2') ORDER BY OBJ_Key) UNION ALL SELECT 'I ' || ifnull(INS_Shape_WKT, '') FROM SECINSP WHERE INS_Key = 'I-H1' UNION ALL SELECT * FROM "
                + "(SELECT o.OBS_OpCode || ' ' || ifnull(o.OBS_Shape_WKT, '') FROM SECOBS o JOIN SECINSP i ON o.OBS_Inspection_FK = i.INS_PK WHERE i.INS_Key = 'I-H1' ORDER BY o.OBS_Distance)";
            RunTool("ADMIN_UPDATE_3D_MEASUREMENT");
            yield return ForDialog("ProgressBarDialog", 60);
            progress = Dialog;
            Shot("update-3d-measurement");
            yield return Until("the measurement recalculated", () => progress.IsDisposed || !progress.Visible || Window("MessageBoxForm") != null, 120);
            if (Window("MessageBoxForm") is Form failed)
            {
                Note("recalculation message", (string)Get(failed, "msgbox_text") + " " + Get(progress, "_error"));
                failed.DialogResult = DialogResult.OK;
                yield return Until("the recalculation's progress closed", () => progress.IsDisposed || !progress.Visible, 30);
            }
            Note("recalculated", ObjectDialogsGroup.Rows(shapes));
        }

        /// <summary>A forward 3D measurement of an inspection from a node, as the device leaves it (049's AddMeasurementToDB and SaveMeasurement).</summary>
        private static void Measure(string inspection, string node, string line)
        {
            dynamic entity = Project.UserDatabase.Entity;
            dynamic measurement = Activator.CreateInstance(Type.GetType("TORLATIX.ValvaRia.Data.EF.SECMES, TORLATIX.ValvaRia.Data", true));
            measurement.MES_PK = Guid.NewGuid();
            measurement.MES_Inspection_FK = Enumerable.First(Enumerable.Cast<dynamic>((IEnumerable)entity.SECINSP), (Func<dynamic, bool>)(x => x.INS_Key == inspection)).INS_PK;
            measurement.MES_Type = "3DGS";
            measurement.MES_Method = "forward";
            measurement.MES_Date = DateTime.Now;
            measurement.MES_StartPoint = ((Guid)Enumerable.First(Enumerable.Cast<dynamic>((IEnumerable)entity.NODE), (Func<dynamic, bool>)(x => x.OBJ_Key == node)).OBJ_PK).ToString();
            measurement.MES_X_Dim = 0m;
            measurement.MES_Y_Dim = 0m;
            measurement.MES_TxtValues = line;
            measurement.MES_TimeEnd = DateTime.Now;
            entity.SECMES.AddObject(measurement);
            entity.SaveChanges();
        }
    }
}
