/*
 * Builds SQLite project, project-meta and index databases from schema files in a temporary folder,
 * and puts one section with one inspection into the project. It then checks what MetaDBIndexer
 * writes into the index, whether it indexes one project, scans a folder of project files, or runs
 * again over changed data. It also checks what a transfer of METACOL and METAIDX copies into a new
 * database. The tests rely on process-wide static state: database definitions, root paths, current
 * user and RPC client. NewProjectAndIndex sets that state, so each test must call it before
 * indexing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.App.ValvaRia.MetaDB;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace MetaDB.Tests
{
    /// <summary>MetaDB's "Create index from database": a project's section inspections become rows of the index database.</summary>
    public class MetaDBIndexerTests
    {
        /// <summary>
        /// Creates the SQLite file from the schema's csdl under MetaResourcePath/SQLite plus the
        /// shared index definitions. It returns connection info pointing at that file, whose
        /// FullName is later used as the file's path.
        /// </summary>
        private static ConnectionInfo NewDatabase(string folder, string name, string schema)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, name), ConvertedSchemas.Of(
                Path.Combine(DataConnector.MetaResourcePath, "SQLite", schema + ".csdl"), Path.Combine(bin, "Schemas", "UniSchemaIndexesWCX.xml")));
            return new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = name };
        }

        /// <summary>
        /// Holds what the tests share: the project and index connections, the index MetaDatabase,
        /// and the keys of the single section and inspection.
        /// </summary>
        private sealed class Setup
        {
            public ConnectionInfo Project, IndexInfo;
            public MetaDatabase Index;
            public Guid Section = Guid.NewGuid(), Inspection = Guid.NewGuid();
        }

        /// <summary>A SQLite project (with its meta database) holding one section with one inspection, and an index database whose columns are the section's and the inspection's key.</summary>
        private static Setup NewProjectAndIndex()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Database definitions are static, so each setup reloads them before any database is
            // created.
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(bin, "Schemas", "UniDbDefinitions.xml"));
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxmetadb-" + Guid.NewGuid().ToString("N"))).FullName;
            // the documents root with the shared schema definitions (Common/Schemas) the data descriptor reads
            Directory.CreateDirectory(Path.Combine(folder, "Common", "Schemas"));
            // The data descriptor reads its schema definitions under the documents root, so every
            // file in the output Schemas folder is copied into Common/Schemas there.
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "Schemas")))
                File.Copy(file, Path.Combine(folder, "Common", "Schemas", Path.GetFileName(file)));
            TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath = folder;
            // the program folder, where the translations are looked up
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = bin;
            var setup = new Setup { Project = NewDatabase(folder, "Project.db3", "WCUSER") };
            // The project's meta database is a separate file. The PROJECT row below names it
            // through PRJ_MetaServerOrPath and PRJ_MetaDatabase.
            ConnectionInfo projectMeta = NewDatabase(folder, "Project_Meta.db3", "WCMETA");
            // the project's meta database as the API creates it: with its version row
            using (var connector = new DataConnector(new DataConnector(projectMeta), "WCMETA", true))
            using (var context = new WCMETAEntities(connector.ToString()))
            {
                context.AddToMETAVER(new METAVER { VER_PK = Guid.NewGuid(), VER_Version = "1.0", VER_Type = "WCMETA" });
                context.SaveChanges();
            }
            // The index database uses the same WCMETA schema as the project's meta database.
            ConnectionInfo index = NewDatabase(folder, "Index.db3", "WCMETA");
            using (var connector = new DataConnector(new DataConnector(setup.Project), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                var prj = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1", PRJ_MetaDatabaseType = DatabaseType.SQLite.ToString(), PRJ_MetaServerOrPath = folder, PRJ_MetaDatabase = "Project_Meta.db3" };
                // The section is never added on its own. It enters the context through its PROJECT
                // reference and through the inspection's SECTION reference.
                var section = new SECTION { OBJ_PK = setup.Section, OBJ_Key = "SEC-1", PROJECT = prj };
                context.AddToPROJECT(prj);
                context.AddToSECINSP(new SECINSP { INS_PK = setup.Inspection, INS_Key = "I1", SECTION = section });
                context.SaveChanges();
            }
            // The index rows record this user, which the first test checks as MI_UpdatedBy.
            TORLATIXCommon.Application.CurrentUser = new User("Operator");
            // the index columns: the section's key and the inspection's key
            setup.IndexInfo = index;
            // Each NewMetaColumn below maps a table's column to an index column: SECTION.OBJ_Key
            // to MI_ObjectIdx1 and SECINSP.INS_Key to MI_InspIdx1. Commit writes both after the
            // Insert calls have staged them.
            setup.Index = new MetaDatabase(new DataConnector(new DataConnector(index), "WCMETA"));
            setup.Index.Insert(setup.Index.NewMetaColumn(DataDescriptor.Instance.GetTableId("SECTION"), "OBJ_Key", "MI_ObjectIdx1"));
            setup.Index.Insert(setup.Index.NewMetaColumn(DataDescriptor.Instance.GetTableId("SECINSP"), "INS_Key", "MI_InspIdx1"));
            setup.Index.Commit();
            return setup;
        }

        /// <summary>
        /// Each call opens a fresh UserDatabase, so a second run sees data changed after the first.
        /// It returns the change count reported by CreateSectionIndex.
        /// </summary>
        private static long IndexProject(Setup setup)
        {
            var userDatabase = new UserDatabase(new DataConnector(new DataConnector(setup.Project), "WCUSER"));
            // The project's meta database is attached before the index run.
            userDatabase.AttachMetaDb();
            return new MetaDBIndexer(setup.Index).CreateSectionIndex(userDatabase, setup.Project.FullName);
        }

        [Fact]
        public void EachSectionInspectionOfTheProjectGetsAnIndexRowWithTheChosenColumnsAndThePlaceOfItsDatabase()
        {
            Setup setup = NewProjectAndIndex();

            long changes = IndexProject(setup);

            // One section with one inspection must yield exactly one index row.
            METAIDX row = Assert.Single(setup.Index.ExecuteFunc(context => context.METAIDX.ToArray()));
            Assert.True(changes > 0);
            Assert.Equal(setup.Section, row.MI_Object_REF);
            Assert.Equal(setup.Inspection, row.MI_Insp_REF);
            Assert.Equal("SEC-1", row.MI_ObjectIdx1);
            Assert.Equal("I1", row.MI_InspIdx1);
            // MI_Database holds only the file name. The folder test checks the folder separately
            // through MI_ServerOrPath.
            Assert.Equal("Project.db3", row.MI_Database);
            Assert.Equal("Operator", row.MI_UpdatedBy);
        }

        [Fact]
        public void AFolderIsIndexedFromTheProjectFilesBelowIt()
        {
            Setup setup = NewProjectAndIndex();
            // the project as it lies in a projects folder: <folder>/P1/project.vx naming the database in <folder>/P1/DB
            string folder = Path.Combine(Path.GetDirectoryName(setup.Project.FullName), "Projects");
            string db = Directory.CreateDirectory(Path.Combine(folder, "P1", "DB")).FullName;
            // The copy keeps the original's PROJECT row, and the project file names that row's
            // PRJ_PK as its id.
            File.Copy(setup.Project.FullName, Path.Combine(db, "Project.db3"));
            Guid projectKey;
            using (var connector = new DataConnector(new DataConnector(setup.Project), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
                projectKey = context.PROJECT.First().PRJ_PK;
            // The wcuser entry packs database type, folder and file name separated by question
            // marks. Its remaining fields are written empty or False.
            new XDocument(new XElement("wcfile", new XElement("created", new XElement("type", "ValvaRiaVXProjectfile")),
                new XElement("wcproject", new XElement("login", ""), new XElement("name", new XAttribute("id", projectKey), "P1"),
                    new XElement("wcuser", "SQLite?" + db + "?Project.db3???False?False?"))))
                .Save(Path.Combine(folder, "P1", "project.vx"));
            // Only the folder test registers the in-process RPC client as the default before
            // indexing.
            TORLATIX.ValvaRia.Database.RpcImplementation.RpcFeatures.SetDefaultRpcClient(() => new Database.Tests.InProcessRpcClient());
            // the program's protocol folder, where the index builder writes its log
            TORLATIXCommon.Application.Environment.ProtocolPath = Directory.CreateDirectory(Path.Combine(folder, "Protocols")).FullName;

            // Only P1 lies below the folder, so a single row is expected.
            long changes = new MetaDBIndexer(setup.Index).CreateFromFolder(folder);

            METAIDX row = Assert.Single(setup.Index.ExecuteFunc(context => context.METAIDX.ToArray()));
            Assert.True(changes > 0);
            Assert.Equal(setup.Inspection, row.MI_Insp_REF);
            // The row carries the copy's DB folder, which shows it came from the project found
            // below the folder.
            Assert.Equal(db, row.MI_ServerOrPath);
        }

        [Fact]
        public void IndexingAgainDropsTheRowOfAnInspectionThatIsGoneAndAddsTheNewOne()
        {
            Setup setup = NewProjectAndIndex();
            // The first run writes the row for inspection I1.
            IndexProject(setup);
            Guid newInspection = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(setup.Project), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // Deletes the only inspection. The new one is linked through the INS_Section_FK
                // foreign key value rather than a navigation property.
                context.DeleteObject(context.SECINSP.First());
                context.AddToSECINSP(new SECINSP { INS_PK = newInspection, INS_Key = "I2", INS_Section_FK = setup.Section });
                context.SaveChanges();
            }

            IndexProject(setup);

            // A single remaining row means the second run removed I1's row as well as adding I2's.
            METAIDX row = Assert.Single(setup.Index.ExecuteFunc(context => context.METAIDX.ToArray()));
            Assert.Equal(newInspection, row.MI_Insp_REF);
            Assert.Equal("I2", row.MI_InspIdx1);
        }

        [Fact]
        public void IndexingAProjectAgainKeepsTheRowOfACopiedProjectWithTheSameInspection()
        {
            Setup setup = NewProjectAndIndex();
            IndexProject(setup);
            // the row of a copy of the project database: another project, the same inspection key
            Guid copy = Guid.NewGuid();
            // This row shares the inspection key but belongs to another project, so MI_Project_REF
            // differs from the indexed project's.
            setup.Index.ExecuteAction(context => { context.METAIDX.AddObject(new METAIDX { MI_PK = Guid.NewGuid(), MI_Project_REF = copy, MI_Insp_REF = setup.Inspection }); context.SaveChanges(); });

            IndexProject(setup);

            // Rows of other projects survive a re-run, so stale rows are not dropped by inspection
            // key alone.
            Assert.Single(setup.Index.ExecuteFunc(context => context.METAIDX.Where(t => t.MI_Project_REF == copy).ToArray()));
        }

        [Fact]
        public void TheTransferredIndexHoldsTheIndexColumnsAndRows()
        {
            Setup setup = NewProjectAndIndex();
            IndexProject(setup);
            string folder = Path.GetDirectoryName(setup.Project.FullName);
            // the system database as installed: its data dictionary names the tables and columns a copy takes
            var systemInfo = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "WCSYS.DB3" };
            // The system database is created in the same folder from the Schemas and meta resource
            // folders. Its data dictionary drives what the transfer copies.
            VXInstall.Program.MakeSystemDatabase(systemInfo, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schemas"), DataConnector.MetaResourcePath);
            var system = new SystemDatabase(new DataConnector(new DataConnector(systemInfo), "WCSYS", true), false);
            // Registers the callback dispatcher and RPC client, once per process, before
            // MetaDatabase.Create is called.
            ProgramStart.Run();
            // what menuItemToolsTransferIndex_Click does with the chosen <folder>/Index_copy.db3
            var copyInfo = new ConnectionInfo { DatabaseType = DatabaseType.SQLite, ServerOrPath = folder, DatabaseName = "Index_copy.db3", Authentication = AuthenticationType.None };
            // The return value is not checked here. NewIndexDatabaseTests asserts that it is null.
            MetaDatabase.Create(4116, copyInfo, "");
            // Only METACOL and METAIDX are copied from the index into the copy.
            var transfer = new DatabaseTransfer(system, "WCMETA") { IncludeTables = new List<string> { "METACOL", "METAIDX" } };
            transfer.SrcConnector = new DataConnector(setup.IndexInfo);
            transfer.DstConnector = new DataConnector(copyInfo);
            transfer.Copy();
            // The transfer is closed before the copy is opened for reading.
            transfer.Close();

            var copy = new MetaDatabase(new DataConnector(new DataConnector(copyInfo), "WCMETA"));
            // Ordering makes the comparison independent of row order in the copy.
            Assert.Equal(new[] { "MI_InspIdx1", "MI_ObjectIdx1" }, copy.ExecuteFunc(context => context.METACOL.Select(c => c.MC_IndexCol).OrderBy(c => c).ToArray()));
            METAIDX row = Assert.Single(copy.ExecuteFunc(context => context.METAIDX.ToArray()));
            Assert.Equal(setup.Inspection, row.MI_Insp_REF);
            Assert.Equal("SEC-1", row.MI_ObjectIdx1);
        }
    }
}
