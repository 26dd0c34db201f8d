/*
 * NewProject creates a SQLite project database in a fresh folder and fills it through Entity
 * Framework; the PACP test reuses it. This test fills the database with Jalbelor data and runs the
 * ReorderPicture plug-in through a MiscTools context over a UserDatabase. It then reopens the
 * database to read the photo keys. The static constructor loads the database and schema
 * definitions once, before any database is created.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Plugin;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>
    /// 057's "Reorder picture" tool as VX runs it from its tools menu: the photos of a Jalbelor project are numbered
    /// in the order of sections, inspections and observations.
    /// </summary>
    public class ReorderPictureTests
    {
        /// <summary>
        /// The schema files are looked up in a Schemas folder next to the test assembly.
        /// </summary>
        private static string Bin => Path.GetDirectoryName(typeof(ReorderPictureTests).Assembly.Location);

        static ReorderPictureTests()
        {
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
        }

        private static SECOBS Observation(int sortOrder, string code, params string[] photoTypes)
        {
            // The distance equals the sort order. Every photo starts with the key "x", so any key
            // the tool renumbers shows up as a change.
            var obs = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_SortOrder = sortOrder, OBS_OpCode = code, OBS_Distance = sortOrder };
            foreach (string type in photoTypes)
                obs.SECOBSMM.Add(new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Type = type, OMM_Key = "x" });
            return obs;
        }

        /// <summary>A new SQLite project database holding what fill adds.</summary>
        internal static ConnectionInfo NewProject(Action<WCUSEREntities> fill)
        {
            // Each call uses its own folder, so no two tests share a database file.
            string folder = Path.Combine(Path.GetTempPath(), "vxreorder-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            UniSchema schema = ConvertedSchemas.Of(Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCUSER.csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "Project.db3"), schema);
            var info = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Project.db3" };
            // The context works over the connector's connection. All entities that fill adds are
            // saved together before both are disposed.
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                fill(context);
                context.SaveChanges();
            }
            return info;
        }

        /// <summary>
        /// S2 is added before S1 and the first inspection's observations are added in sort order 2,
        /// 1, 3. The expected numbering can therefore only come from the sort orders, not from
        /// insertion order. BDB has no photos.
        /// </summary>
        private static void Jalbelor(WCUSEREntities context)
        {
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P" };
                var second = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S2", OBJ_Type = "SEC", OBJ_SortOrder = 2, PROJECT = project };
                var first = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Type = "SEC", OBJ_SortOrder = 1, PROJECT = project };
                var firstInsp = new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "A", INS_SortOrder = 1 };
                firstInsp.SECOBS.Add(Observation(2, "BAB", "PI2"));
                firstInsp.SECOBS.Add(Observation(1, "BCA", "PI1", "PI2"));
                firstInsp.SECOBS.Add(Observation(3, "BDB"));
                first.SECINSP.Add(firstInsp);
                var secondInsp = new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "A", INS_SortOrder = 1 };
                secondInsp.SECOBS.Add(Observation(1, "UMFO", "PI1"));
                secondInsp.SECOBS.Add(Observation(2, "BAF", "PI1"));
                second.SECINSP.Add(secondInsp);
                context.AddToSECTION(second);
                context.AddToSECTION(first);
            }
        }

        [Fact]
        public void The_tool_numbers_the_photos_of_a_Jalbelor_project_in_section_and_observation_order()
        {
            ConnectionInfo info = NewProject(Jalbelor);
            bool refreshed = false;
            // The UserDatabase is disposed before the database is reopened for the checks.
            using (var userDb = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
            {
                // RefreshProject only records that it was called, and the assert afterwards
                // requires that the tool called it.
                var tool = new PluginContext(new PluginMiscToolsModel { CurrentUserDatabase = userDb, CurrentTemplateKey = "Jalbelor_AT", RefreshProject = () => refreshed = true }, PluginExecutionType.MiscTools);
                Assert.True(PluginHost.Get("ReorderPicture").ShouldRun(tool));
                PluginHost.Get("ReorderPicture").Run(tool);
            }
            Assert.True(refreshed);

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // Keys lists the keys of one observation's photos, ordered by photo type and
                // joined with commas.
                string Keys(string code) => string.Join(",", context.SECOBSMM.Where(m => m.SECOBS.OBS_OpCode == code).OrderBy(m => m.OMM_Type).Select(m => m.OMM_Key).ToList());
                // S1 first: its observations by sort order, a second photo alone takes the plain number; UMFO keeps its key
                Assert.Equal("1,1b", Keys("BCA"));
                Assert.Equal("2", Keys("BAB"));
                Assert.Equal("x", Keys("UMFO"));
                Assert.Equal("3", Keys("BAF"));
            }
        }
    }
}
