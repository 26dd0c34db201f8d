using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Data;

namespace VX.Tests
{
    /// <summary>
    /// Project merge (DATAEXCHANGE_MERGER with Ctrl, greyed by the licence: the handler its case calls,
    /// RunFunction_MergeProjects): a field copy of P1 that came back with a new section H3 and its inspection is merged
    /// into P1, the open project, through the merge wizard, which runs the merger program without its window. Drone import
    /// (DRONE_IMPORT) of a flight package into the open project.
    /// </summary>
    public sealed class MergeGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            string run = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"));
            string target = Environment.GetEnvironmentVariable("VX_PROJECT");
            // the copy: P1's databases, with H2 once more as H3 (a new section of its own) and its inspection I-H3
            string folder = Path.Combine(run, "merge", "P1field", "DB"), source = Path.Combine(folder, "P1field.db3");
            Directory.CreateDirectory(folder);
            File.Copy(target, source);
            File.Copy(Path.Combine(Path.GetDirectoryName(target), "P1_Meta.db3"), Path.Combine(folder, "P1field_Meta.db3"));
            Guid section = Guid.NewGuid();
            using (var connector = new DataConnector(new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "P1field.db3" }))
                foreach (string sql in new[]
                {
                    "CREATE TEMP TABLE s AS SELECT * FROM SECTION WHERE OBJ_Key = 'H2'", "UPDATE s SET OBJ_PK = @p0, OBJ_Key = 'H3'", "INSERT INTO SECTION SELECT * FROM s",
                    "CREATE TEMP TABLE i AS SELECT * FROM SECINSP WHERE INS_Key = 'I-H2'", "UPDATE i SET INS_PK = @p1, INS_Section_FK = @p0, INS_Key = 'I-H3'", "INSERT INTO SECINSP SELECT * FROM i"
                })
                    using (var command = connector.CreateDbCommand(sql))
                    {
                        foreach (Guid value in new[] { section, Guid.NewGuid() })
                        {
                            var parameter = command.CreateParameter();
                            parameter.ParameterName = "@p" + command.Parameters.Count;
                            parameter.Value = value;
                            command.Parameters.Add(parameter);
                        }
                        command.ExecuteNonQuery();
                    }

            // P1 open (the Exchange group before leaves it open)
            foreach (object step in OpenProject()) yield return step;

            Post(() => Call(Main, "RunFunction_MergeProjects"));
            yield return ForDialog("MergerWizard", 10);
            Form wizard = Dialog;
            Set(wizard, "DefaultProject", source);
            Set(wizard, "TargetProject", target);
            Shot("merge-wizard");
            // source, target, then the summary's Next runs the merge
            for (int i = 0; i < 3; i++)
            {
                Post(((Button)Get(wizard, "btnNext")).PerformClick);
                yield return null;
            }
            // (the merger is a program of its own: on a busy machine it was seen to end 45 s after the Next)
            yield return Until("the merge", () => (bool)Get(wizard, "m_jobDone"), 90);
            yield return null;
            Shot("merge-done");
            Note("merge finish", (string)Get(wizard, "m_finishText"));
            // (the wizard's end refreshes the project, and so does the drone import's: each loads the section list again in
            // the background, each load ends before the next step, and the last before the next group opens another project)
            object sections = Get(Window("SectionForm"), "sectionsControl");
            object unmerged = ((dynamic)Get(sections, "Grid")).Rows[0].ListObject;
            Post(((Button)Get(wizard, "btnFinish")).PerformClick);
            yield return Until("the merge wizard closed", () => !wizard.Visible, 10);
            foreach (object step in Refreshed(sections, unmerged)) yield return step;

            // drone import (DRONE_IMPORT's case) into the open project: a package of one tagged flight (its .efly file, a
            // trajectory at 3 m a second, a video, a picture), then the same package once more, which is refused
            string package = Path.Combine(run, "drone", "F7");
            Directory.CreateDirectory(Path.Combine(package, "map"));
            File.WriteAllText(Path.Combine(package, "map", "t.txt"), "time pos_x[m] pos_y[m] pos_z[m]\n0 0 0 -1\n1 3 0 -1\n2 6 0 -1\n3 9 0 -1\n4 12 0 -1\n");
            File.WriteAllText(Path.Combine(package, "v.mp4"), "video");
            File.WriteAllText(Path.Combine(package, "p.jpg"), "picture");
            File.WriteAllText(Path.Combine(package, "f.efly"), @"{ ""contents"": { ""flights"": [ {
  ""properties"": { ""designation"": { ""flight_name"": ""F7"", ""mission_name"": ""M1"", ""date_time"": ""1700000000"" } },
  ""maps"": [ { ""folder"": ""map"", ""trajectories"": [ { ""traj_file"": ""t.txt"" } ] } ],
  ""files"": { ""videos"": [ ""v.mp4"" ] },
  ""pois"": [
    { ""name"": ""MH1"", ""comment"": """", ""tags"": [ ""start_inspection"" ], ""perspectives"": [ { ""cameraImage"": """", ""time"": ""1"" } ] },
    { ""name"": ""POI 2"", ""comment"": ""crack"", ""tags"": [], ""perspectives"": [ { ""cameraImage"": ""p.jpg"", ""time"": ""2"" } ] },
    { ""name"": ""MH2"", ""comment"": """", ""tags"": [ ""stop_inspection"" ], ""perspectives"": [ { ""cameraImage"": """", ""time"": ""3"" } ] } ] } ] } }");
            for (int i = 0; i < 2; i++)
            {
                object undroned = ((dynamic)Get(sections, "Grid")).Rows[0].ListObject;
                Post(() => Call(Main, "ExecuteTool", ((dynamic)Get(Main, "tlbrManager")).Tools["DRONE_IMPORT"]));
                yield return ForDialog("DroneImporterWizard", 10);
                Form drone = Dialog;
                Call(drone, "AddPackage", package);
                if (i == 0) Shot("drone-wizard");
                for (int j = 0; j < 2; j++)
                {
                    Post(((Button)Get(drone, "btnNext")).PerformClick);
                    yield return null;
                }
                yield return Until("the drone import", () => (bool)Get(drone, "m_jobDone"), 20);
                yield return null;
                if (i == 0) Shot("drone-done");
                Note("drone finish " + i, (string)Get(drone, "m_finishText"));
                Post(((Button)Get(drone, "btnFinish")).PerformClick);
                yield return Until("the drone wizard closed", () => !drone.Visible, 10);
                // (the refused one as well: it counts its package as imported)
                foreach (object step in Refreshed(sections, undroned)) yield return step;
            }
        }

        private static void Set(object owner, string property, object value) => owner.GetType().GetProperty(property).SetValue(owner, value);
    }
}
