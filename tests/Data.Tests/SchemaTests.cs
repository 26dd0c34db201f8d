/*
 * Tests schema handling of project databases through UniDataProvider and the data descriptor. It
 * reads primary and foreign keys from a new database, reads a table whose foreign key refers to
 * itself within a time limit, and updates a database built from a trimmed schema to the current
 * model while keeping its rows. It also loads the descriptor from given folders in a separate
 * AppDomain, where no descriptor has been loaded yet.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia.Data.EF;
using Xunit;

namespace Data.Tests
{
    public class SchemaTests
    {
        private static UniSchema CurrentUserSchema()
        {
            // Touching ProjectDatabaseTests runs its static constructor before
            // DataConnector.MetaResourcePath is read below, because the arguments are evaluated
            // left to right and Bin comes last.
            ProjectDatabaseTests.Bin.ToString();
            return UniSchemaConverter.ConvertEFCSDLDefinition(Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCUSER.csdl"), Path.Combine(ProjectDatabaseTests.Bin, "Schemas", "UniSchemaIndexesWCX.xml"));
        }

        [Fact]
        public void TheUniDataProviderReadsTheTablesKeysAndReferencesOfAProjectDatabase()
        {
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            // The schema is read back from the file itself, not from the model it was created
            // from.
            UniSchema schema = UniDataProvider.OpenSQLiteDb(info.FullName).GetUniSchema();

            UniSchemaObject inspections = schema.GetSchemaObject("SECINSP");
            Assert.NotNull(inspections);
            Assert.True(inspections.SchemaProperties.Single(p => p.Name == "INS_PK").IsPrimaryKey);
            UniSchemaProperty sectionKey = inspections.SchemaProperties.Single(p => p.Name == "INS_Section_FK");
            Assert.True(sectionKey.IsForeignKey);
            // Only the referenced table's name is asserted, not its case.
            Assert.Equal("SECTION", sectionKey.RefersToObjectName, StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void AProjectDatabaseWithATableWhoseRowsReferToOtherRowsOfItIsRead()
        {
            // a table of the user's own in the project database: each group may have a parent group
            ConnectionInfo info = ProjectDatabaseTests.NewProject();
            using (var connector = new DataConnector(info))
            {
                Exception error;
                // A foreign key column that refers to its own table's primary key.
                connector.ExecuteCommand("CREATE TABLE SECGROUP (GRP_PK uniqueidentifier NOT NULL PRIMARY KEY, GRP_Parent_FK uniqueidentifier NULL REFERENCES SECGROUP (GRP_PK))", out error);
                Assert.Null(error);
                // The connection is closed before the provider opens the same file.
                connector.Close();
            }

            // Reading runs on a task with a 60-second wait, so schema reading that never ends
            // fails the test instead of hanging the run.
            var read = System.Threading.Tasks.Task.Run(() => UniDataProvider.OpenSQLiteDb(info.FullName).GetUniSchema());
            Assert.True(read.Wait(TimeSpan.FromSeconds(60)), "reading the project database's schema does not end");
            UniSchema schema = read.Result;
            Assert.Equal("SECGROUP", schema.GetSchemaObject("SECGROUP").SchemaProperties.Single(p => p.Name == "GRP_Parent_FK").RefersToObjectName);
        }

        [Fact]
        public void AnOlderProjectDatabaseGetsTheMissingTablesAndColumnsAndKeepsItsRows()
        {
            // an older project database: no metadata table for observation media, and its sections lack a column of today's model
            UniSchema older = CurrentUserSchema();
            // The older database is simulated by removing one table and one SECTION column from
            // the current schema before the file is created.
            older.SchemaObjects.RemoveAll(o => o.Name == "SECOBSMM_MD");
            older.GetSchemaObject("SECTION").SchemaProperties.RemoveAll(p => p.Name == "OBJ_Memo");
            string folder = Path.Combine(Path.GetTempPath(), "vxold-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Old.db3");
            UniDataProvider.CreateSQLiteDb(file, older);
            var info = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Old.db3" };
            using (var connector = new DataConnector(info))
            {
                Exception error;
                // One project row that must survive the update.
                connector.ExecuteCommand("INSERT INTO PROJECT (PRJ_PK, PRJ_Key) VALUES ('0b9f3c2e-8d7a-4d0e-9a51-6f1c2b3a4d5e', 'OLD')", out error);
                Assert.Null(error);
                connector.Close();
            }

            // UpdateSchema compares the file against the current schema and returns true when the
            // update succeeded.
            Assert.True(UniDataProvider.OpenSQLiteDb(file).UpdateSchema(CurrentUserSchema()));

            UniSchema updated = UniDataProvider.OpenSQLiteDb(file).GetUniSchema();
            Assert.NotNull(updated.GetSchemaObject("SECOBSMM_MD"));
            Assert.Contains(updated.GetSchemaObject("SECTION").SchemaProperties, p => p.Name == "OBJ_Memo");
            // The row is read through the entity model, which needs the updated tables to match
            // it.
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                Assert.Equal("OLD", context.PROJECT.Single().PRJ_Key);
            }
        }

        // A program whose default schema folder lacks the descriptor names its own folders; run in a domain of its own,
        // where the data descriptor has not been loaded yet.
        [Fact]
        public void TheDataDescriptorLoadsFromTheFoldersGivenWhenTheDefaultFolderLacksIt()
        {
            // The new domain copies this domain's setup so it finds the same assemblies, but it
            // starts with its own static state.
            AppDomain domain = AppDomain.CreateDomain("descriptor", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // DoCallBack takes no arguments, so the folder goes in through the domain's data
                // and the result comes back through GetData.
                domain.SetData("bin", ProjectDatabaseTests.Bin);
                domain.DoCallBack(LoadTheDescriptorFromTheFoldersGiven);
                Assert.Equal("SECTION", domain.GetData("section"));
            }
            finally
            {
                // Unloading in finally removes the domain even when the callback or the assertion
                // fails.
                AppDomain.Unload(domain);
            }
        }

        private static void LoadTheDescriptorFromTheFoldersGiven()
        {
            string bin = (string)AppDomain.CurrentDomain.GetData("bin");
            // A GUID-named folder that is never created, so the default schema folder has no
            // descriptor.
            DataConnector.SchemaResourcePath = Path.Combine(Path.GetTempPath(), "vxnoschemas-" + Guid.NewGuid().ToString("N"));
            TORLATIX.ValvaRia.Data.Descriptor.DataDescriptor.Initialize(Path.Combine(bin, "Schemas"), Path.Combine(bin, "MetaResources"));
            // With ?. a missing SECTION object stores null, so the assertion in the calling domain
            // fails rather than the callback throwing.
            AppDomain.CurrentDomain.SetData("section", TORLATIX.ValvaRia.Data.Descriptor.DataDescriptor.SchemaWCUSER.GetSchemaObject("SECTION")?.Name);
        }
    }
}
