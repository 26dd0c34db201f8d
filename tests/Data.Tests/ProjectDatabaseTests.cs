/*
 * Supplies NewProject, which the other test classes use to create an empty SQLite project database
 * from an entity model's CSDL plus the index definitions. It also tests writing and reading
 * through WCUSEREntities, discarding pending changes with Clear, and TryConnect on present and
 * missing files. Reading Bin or calling NewProject from another class runs the static constructor
 * first, so the provider's type definitions and the schema folder are in place before any database
 * is created.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data.EF;
using Xunit;

namespace Data.Tests
{
    public class ProjectDatabaseTests
    {
        /// <summary>
        /// The test output folder; the Schemas folder read below is looked for under it.
        /// </summary>
        internal static string Bin => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>A new SQLite project database made from the WCUSER model, the way the updater builds its schema.</summary>
        static ProjectDatabaseTests()
        {
            // The provider's type definitions are loaded once, before any CreateSQLiteDb call.
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            // the shipped schema folder, where the data descriptor (the tables' column prefixes) is read from, as VX sets it at start
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
        }

        internal static ConnectionInfo NewProject(string schema = "WCUSER")
        {
            // A new folder named from a GUID, so every call gets its own database file and tests
            // never share one.
            string folder = Path.Combine(Path.GetTempPath(), "vxdata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The schema is converted from the SQLite CSDL of the given model (WCUSER by default,
            // WCSYS for system tables), together with the index definitions.
            UniSchema uniSchema = ConvertedSchemas.Of(Path.Combine(DataConnector.MetaResourcePath, "SQLite", schema + ".csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "Project.db3"), uniSchema);
            return new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Project.db3" };
        }

        [Fact]
        public void SectionsInspectionsAndObservationsAreWrittenAndReadBack()
        {
            ConnectionInfo info = NewProject();
            Guid sectionPk;
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" };
                context.AddToPROJECT(project);
                // Only the project is added to the context. The section, inspection and
                // observation are reached through navigation properties, and the test expects the
                // one SaveChanges to store all four.
                var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", PROJECT = project };
                var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I1", SECTION = section };
                var added = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Distance = 1.5m, OBS_OpCode = "BAB" };
                inspection.SECOBS.Add(added);
                // a value of an exchange format that no column holds (GDMS's component name) goes to the observation's metadata
                added.SetMetadataValue("PUMP", "V_GDMS_ComponentName");
                context.SaveChanges();
                sectionPk = section.OBJ_PK;
            }
            // read back the way the project database opens its pooled contexts: from the entity connection string
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // No Include is used; the test expects the project, inspection and observation to
                // be reachable from the section in this context.
                SECTION section = context.SECTION.Single(s => s.OBJ_PK == sectionPk);
                Assert.Equal("P1", section.PROJECT.PRJ_Key);
                SECOBS observation = section.SECINSP.Single().SECOBS.Single();
                Assert.Equal(1.5m, observation.OBS_Distance);
                Assert.Equal("PUMP", observation.GetMetadataValue<string>("V_GDMS_ComponentName"));
            }
        }
    
        [Fact]
        public void ClearDiscardsThePendingChangesAndKeepsTheStoredRows()
        {
            ConnectionInfo info = NewProject();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                context.AddToPROJECT(new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "Stored" });
                context.SaveChanges();
                context.AddToPROJECT(new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "Pending" });
                context.PROJECT.Single(p => p.PRJ_Key == "Stored").PRJ_Key = "Changed";
                // Count is 2 here: the added Pending project and the renamed Stored one.
                Assert.Equal(2, context.Count());

                // Clear returns the number of changes it discarded (2), after which nothing is
                // pending and the store still holds only Stored, neither renamed nor joined by
                // Pending.
                Assert.Equal(2, context.Clear());
                Assert.Equal(0, context.Count());
                Assert.Equal(new[] { "Stored" }, context.PROJECT.Select(p => p.PRJ_Key).ToArray());
            }
        }

        [Fact]
        public void TryConnectTellsAMissingProjectFileFromAnOpenableOne()
        {
            ConnectionInfo info = NewProject();
            Assert.Equal(CheckStateType.Success, new DataConnector(info).TryConnect());
            // Same folder, different file name.
            var missing = new ConnectionInfo(info, "Missing.db3");
            Assert.Equal(CheckStateType.FileNotFound, new DataConnector(missing).TryConnect());
            // The failed attempt must not create the missing file.
            Assert.False(File.Exists(missing.FullName));
        }
    }
}
