/*
 * Runs the model saving handler against two newly created SQLite files and reads back what it
 * wrote. A nested provider builds the project and meta databases from the schema files beside the
 * test binaries and hands out connections to them. The test points the documents root at a scratch
 * folder holding a copy of those schemas, then saves a model with one project, one job, 5000 nodes
 * and two node parts. Finally it counts the saved rows through the same provider.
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
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The import's last step: the imported model saved into SQLite project and meta databases.</summary>
    [Collection(nameof(WriteDataIntoDatabaseTests))] // it sets the documents root, as that test does
    public class ImportSavingTests
    {
        /// <summary>The target databases: new SQLite files in one folder.</summary>
        private class SQLiteDatabases : ImportDatabaseProvider
        {
            /// <summary>
            /// Connection details for the two files, fixed in the constructor and used for every
            /// database the provider hands out.
            /// </summary>
            private readonly ConnectionInfo user, meta;

            public SQLiteDatabases(string folder)
            {
                // Both database files are created from CSDL schemas under
                // DataConnector.MetaResourcePath with the same index file, and the database
                // definitions are loaded before either CreateSQLiteDb call.
                string bin = AppDomain.CurrentDomain.BaseDirectory, indexes = Path.Combine(bin, "Schemas", "UniSchemaIndexesWCX.xml");
                UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(bin, "Schemas", "UniDbDefinitions.xml"));
                UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "Project.db3"), ConvertedSchemas.Of(Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCUSER.csdl"), indexes));
                UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "Meta.db3"), ConvertedSchemas.Of(Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCMETA.csdl"), indexes));
                user = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Project.db3" };
                meta = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Meta.db3" };
            }

            /// <summary>
            /// The connection properties argument is ignored; each call opens a new UserDatabase on
            /// the same file, which the caller disposes.
            /// </summary>
            public override UserDatabase GetUserDatabase(DbConnectionProperties dbConnectionProperties) =>
                new UserDatabase(new DataConnector(new DataConnector(user), "WCUSER", true), false);

            public override MetaDatabase GetMetaDatabase(DbConnectionProperties dbConnectionProperties) =>
                new MetaDatabase(new DataConnector(new DataConnector(meta), "WCMETA", true), false);
        }

        [Fact]
        public void ALargeImportSavesItsProjectAndJobOnceAndLeavesOutDeletedNodeParts()
        {
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            string folder = Path.Combine(Path.GetTempPath(), "vxsaving-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // the data descriptor that the batches' table names come from, in the documents root
            string documents = TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath, schemas = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schemas");
            foreach (string file in Directory.GetFiles(schemas, "*", SearchOption.AllDirectories))
            {
                // Substring drops the schemas folder path and the separator after it, so each file
                // keeps its relative path under Common/Schemas in the scratch folder.
                string target = Path.Combine(folder, "Common", "Schemas", file.Substring(schemas.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            // Set only after the copy, and restored in finally before the folder is deleted, since
            // the documents root is static state shared by the whole process.
            TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath = folder;
            try
            {
                var databases = new SQLiteDatabases(folder);
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" };
                var model = new ValvariaModelImport();
                model.Projects.Add(project);
                model.Jobs.Add(new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J1", JOB_Type = "TVI" });
                // 5000 nodes take the batched path
                for (int i = 0; i < 5000; i++)
                    model.Nodes.Add(new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "N" + i, OBJ_Type = "NOD", OBJ_Project_FK = project.PRJ_PK });
                model.NodeParts.Add(new NODPART { NOP_PK = Guid.NewGuid(), NOP_Node_FK = model.Nodes[0].OBJ_PK });
                // Both parts belong to the first node; only this one carries a deletion time, and
                // the saved table must hold the other one alone.
                model.NodeParts.Add(new NODPART { NOP_PK = Guid.NewGuid(), NOP_Node_FK = model.Nodes[0].OBJ_PK, NOP_Deleted = DateTime.Now });
                var context = new DataExchangeContext("TEST", new DataExchangeImportConfig { DatabaseConnection = new DbConnectionProperties { WcuserDbType = DatabaseType.SQLite } });
                context.SetValvariaModel(model);

                new VxModelSavingHandler(null, databases).HandleRequest(context);

                // The provider ignores its argument, so null still reaches the same project file
                // the handler wrote.
                using (var saved = databases.GetUserDatabase(null))
                {
                    // One project and one job, even though the nodes are saved in batches.
                    Assert.Equal(1, saved.Entity.PROJECT.Count());
                    Assert.Equal(1, saved.Entity.JOB.Count());
                    Assert.Equal(5000, saved.Entity.NODE.Count());
                    Assert.Null(Assert.Single(saved.Entity.NODPART.ToList()).NOP_Deleted);
                }
            }
            finally
            {
                TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath = documents;
                Directory.Delete(folder, true);
            }
        }
    }
}
