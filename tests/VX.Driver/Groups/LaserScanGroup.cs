using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace VX.Tests
{
    /// <summary>
    /// The laser scan (SCAN_LASERS behind the gate: RunFunction_LaserScan) on a section of known size: H1 given
    /// the size 299.6 mm, its first observation a clip (CLI) and a laser scan (LSC, registered by VX's SaveNewLaserScan as
    /// a scan with a full licence leaves it). VX writes the laser scan configuration (the video, the scan folder, the
    /// expected inner diameter, the manholes) and starts the laser scan program (stubs/TORLATIX.LaserScan.App), which
    /// reads it and shows the video and the diameter. The group puts H1's size and media back as it found them.
    /// </summary>
    public sealed class LaserScanGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm"), 40);
            dynamic list = Get(All(Main.MdiChildren.First(f => f.GetType().Name == "SectionForm")).First(c => c.GetType().Name == "SectionsControl"), "objectList");
            yield return Until("the sections listed", () => list.Grid.Rows.Count > 0, 10);
            Post(() =>
            {
                foreach (dynamic row in list.Grid.Rows)
                    if ((string)row.ListObject.DataObject.OBJ_Key == "H1")
                        row.Selected = true;
            });
            Func<dynamic> form = () => Static("TORLATIX.App.ValvaRia.VX.FormBase, TORLATIX.App.ValvaRia.VX", "ActiveForm");
            yield return Until("H1 shown", () => (string)form()?.CurrentMainObject?.OBJ_Key == "H1", 10);
            // its observation BCD (0 m) chosen in the window's observation list
            dynamic observations = Get(Get(Get(form(), "observationsControl"), "actionGrid"), "Grid");
            yield return Until("H1's observations listed", () => observations.Rows.Count > 2, 10);
            Post(() =>
            {
                foreach (dynamic row in observations.Rows)
                    if (((dynamic)Get(row.ListObject, "DataObject")).OBS_OpCode == "BCD")
                    {
                        observations.ActiveRow = row;
                        row.Selected = true;
                    }
            });
            yield return Until("BCD current", () => Get(Get(form(), "Model"), "CurrentObservation") is object current && (string)Get(current, "OBS_OpCode") == "BCD", 10);
            dynamic section = form().CurrentMainObject;
            dynamic observation = Get(Get(form(), "Model"), "CurrentObservation");
            string observationKey = observation.OBS_PK.ToString();

            // H1's size (299.6 mm) in the database and in the window's section; a clip and a laser scan on its observation
            decimal? sizeBefore = section.OBJ_Size1;
            ObjectDialogsGroup.Rows("update SECTION set OBJ_Size1 = 299.6 where OBJ_Key = 'H1'");
            section.OBJ_Size1 = 299.6m;
            ObjectDialogsGroup.Rows("insert into SECOBSMM (OMM_PK, OMM_Observation_FK, OMM_Type, OMM_Key, OMM_FileName) select @p0, OBS_PK, 'CLI', 'H1_laser', 'H1_laser.mpg' from SECOBS where lower(OBS_PK) = @p1", Guid.NewGuid().ToString(), observationKey);
            string index = Path.Combine((string)Project.Directory.VideoSecPath, "H1_laser.txt");
            Project.SaveNewLaserScan(observation, index);
            Post(() => Call(Main, "RunFunction_LaserScan"));
            yield return Until("the laser scan program", () => MediaGroup.Started("TORLATIX.LaserScan.App.exe") != null, 30);
            int program = MediaGroup.Started("TORLATIX.LaserScan.App.exe").Value.Key;
            yield return Until("the laser scan program's window", () => Windows("ValvaRia LaserScan") != "", 30);

            // the configuration VX wrote for the program, opened as VX opens it
            dynamic configuration = Call(Type.GetType("TORLATIX.Core.clsConfiguration, TORLATIX.Core", true), "GetWritableConfiguration", "LaserScan", "LaserScan");
            Note("laser scan configuration", configuration.GetInt("Printing", "ExpectedInnerDiameterMM", 0) + " mm / "
                + Path.GetFileName(((string)configuration.GetString("Application", "VideoFullName", "")).Replace('\\', '/')) + " / "
                + configuration.GetString("Printing", "mhStartName", "") + "-" + configuration.GetString("Printing", "mhEndName", "") + " / unit "
                + configuration.GetString("Application", "Unit", "") + " / header " + configuration.GetString("Printing", "Cell05Value", "") + " "
                + configuration.GetString("Printing", "Cell01Value", ""));
            // the clip's index file beside it, where VX keeps the laser type
            Note("laser scan index", File.Exists(index) ? Path.GetFileName(index) + " " + string.Join(" ", File.ReadAllLines(index).Where(line => line.StartsWith("[") || line.StartsWith("LaserType"))) : "missing");
            Note("laser scan window", Windows("ValvaRia LaserScan") + " / flag " + observation.V_OBS_LaserScan);
            Shot("laser-scan-size");
            Process.GetProcessById(program).Kill();

            // H1 and its observation as they were
            section.OBJ_Size1 = sizeBefore;
            ObjectDialogsGroup.Rows("update SECTION set OBJ_Size1 = @p0 where OBJ_Key = 'H1'", (object)sizeBefore ?? DBNull.Value);
            ObjectDialogsGroup.Rows("delete from SECOBSMM where lower(OMM_Observation_FK) = @p0 and OMM_FileName in ('H1_laser.mpg', 'H1_laser.txt')", observationKey);
            observation.V_OBS_LaserScan = false;
            File.Delete(index);
        }

        /// <summary>The names of the display's windows whose name starts with the text, as xdotool finds them.</summary>
        private static string Windows(string name) =>
            string.Join("|", (MediaGroup.Xdotool("getwindowname %@", "^" + name) ?? "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Distinct());
    }
}
