using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;
using VXApp = TORLATIX.App.ValvaRia.VX;

namespace VXForms.Tests
{
    /// <summary>The water level of an observation taken from the observations before it: the observation dialog's in an S, FIN or
    /// EST catalog, and the observation window's after a save in a Norwegian (NORVAR 145/234) catalog.</summary>
    public class ObservationWaterLevelTests
    {
        /// <summary>An observation deleted from the inspection gives its water level to no new observation.</summary>
        [Fact]
        public void A_new_observation_takes_the_water_level_of_the_last_observation_not_deleted()
        {
            var inspection = new SECINSP();
            inspection.SECOBS.Add(new SECOBS { OBS_Distance = 1.0m, OBS_WaterLevel = 5 });
            inspection.SECOBS.Add(new SECOBS { OBS_Distance = 2.0m, OBS_WaterLevel = 10, OBS_Deleted = DateTime.Now });
            var observation = new SECOBS { OBS_Distance = 6.0m };
            inspection.SECOBS.Add(observation);

            Type type = typeof(VXApp.JointCounterDialog).Assembly.GetType("TORLATIX.App.ValvaRia.VX.ObservationEntryDialog", true);
            var dialog = FormatterServices.GetUninitializedObject(type);
            GC.SuppressFinalize(dialog);
            type.GetMethod("CopyWaterLevelFromPreviousObservations", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dialog, new object[] { observation });

            Assert.Equal(5, observation.OBS_WaterLevel);
        }

        /// <summary>Observations stored out of their order along the pipe take the level of the SI or VN before them.</summary>
        [Fact]
        public void The_water_level_of_an_SI_or_VN_goes_to_the_observations_after_it_along_the_pipe()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory, folder = Path.Combine(Path.GetTempPath(), "vxwater-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(bin, "Schemas");
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "P.db3"), UniSchemaConverter.ConvertEFCSDLDefinition(
                Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCUSER.csdl"), Path.Combine(bin, "Schemas", "UniSchemaIndexesWCX.xml")));
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = Guid.NewGuid() };
            using (var user = new UserDatabase(new DataConnector(new DataConnector(new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "P.db3" }), "WCUSER", true), false))
            {
                user.Entity.SECTION.AddObject(new SECTION { OBJ_PK = inspection.INS_Section_FK });
                user.Entity.SECINSP.AddObject(inspection);
                // stored (and keyed) in another order than along the pipe: a crack at 6 m, the VN at 4 m (30 %), the SI at 0 m (10 %), a joint at 2 m
                int stored = 0;
                foreach (var (code, distance, level) in new (string, decimal, decimal?)[] { ("BAB", 6m, null), ("VN", 4m, 30m), ("SI", 0m, 10m), ("BAJ", 2m, null) })
                    user.Entity.SECOBS.AddObject(new SECOBS { OBS_PK = new Guid(++stored, 0, 0, new byte[8]), OBS_Inspection_FK = inspection.INS_PK, OBS_OpCode = code, OBS_Distance = distance, OBS_WaterLevel = level });
                user.Entity.SaveChanges();
            }
            using (var user = new UserDatabase(new DataConnector(new DataConnector(new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "P.db3" }), "WCUSER", true), false))
            {
                typeof(VXApp.JointCounterDialog).Assembly.GetType("TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow.ObservationWindowHelpers", true)
                    .GetMethod("UpdateWaterLevels").Invoke(null, new object[] { user.Entity, inspection });
                Assert.Equal("BAJ 10, BAB 30", string.Join(", ", user.Entity.SECOBS.Where(o => o.OBS_OpCode.StartsWith("BA")).OrderBy(o => o.OBS_Distance).ToList()
                    .Select(o => o.OBS_OpCode + " " + o.OBS_WaterLevel)));
            }
        }
    }
}
