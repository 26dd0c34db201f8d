/*
 * Sets up shared paths and database helpers for the partial DatabaseTests class and tests the
 * system, project and catalog databases: login, refused deletes, creating and reopening a project,
 * undoing a lateral's deletion, the integrity check and its repair, project export, working
 * templates and settings shared through the system database. The static constructor has to run
 * before any test, because DataConnector and the API's services read the schema folder and root
 * paths from static properties. Each test makes its databases in new temp folders, writes through
 * one connector or database object, disposes it, and checks through a second one, so assertions
 * read what was committed.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.RpcImplementation;
using Xunit;

namespace Database.Tests
{
    public partial class DatabaseTests
    {
        /// <summary>
        /// The test output folder, where a Schemas folder is expected next to the test assembly.
        /// </summary>
        static string Bin => AppDomain.CurrentDomain.BaseDirectory;

        static DatabaseTests()
        {
            // Set before any database is opened, since every DataConnector made in these tests
            // finds its schema resources through this static path.
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
            // the program's folder, as VX sets it at start (the translations are looked up there)
            VXRootPathsProvider.ApplicationRootPath = Bin;
            // the documents root with the shared schema definitions (Common/Schemas), where the API's services read them
            string documents = Path.Combine(Path.GetTempPath(), "vxdocs-" + Guid.NewGuid().ToString("N"));
            // A new documents root is made for each run, so copying without overwrite cannot
            // collide with files left from an earlier run.
            Directory.CreateDirectory(Path.Combine(documents, "Common", "Schemas"));
            foreach (string file in Directory.GetFiles(Path.Combine(Bin, "Schemas")))
                File.Copy(file, Path.Combine(documents, "Common", "Schemas", Path.GetFileName(file)));
            VXRootPathsProvider.DocumentsRootPath = documents;
        }

        /// <summary>A new SQLite database of a schema shipped in MetaResources, made by the API's database creation that RpcFeatures asks for.</summary>
        static ConnectionInfo NewDatabase(WCSchemaType schema, string file)
        {
            // Each call gets a unique folder, so tests can use the same file name, such as
            // Project.db3, without sharing a database.
            string folder = Path.Combine(Path.GetTempPath(), "vxdb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var info = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = file };
            // The creation result is asserted here, so a failure stops the test at setup rather
            // than showing up later as a missing table.
            Assert.True(new RpcFeatures(new InProcessRpcClient()).TryCreateDatabase(schema, info));
            return info;
        }

        /// <summary>
        /// A new database of a shipped model with no rows (a system database ships with the program, and the API creates
        /// only project and meta databases, with their version row): the schema made into SQLite the way the API does it.
        /// </summary>
        static ConnectionInfo NewEmptyDatabase(string model = "WCSYS")
        {
            // The type definitions are loaded here because this class's static constructor does
            // not set them and CreateSQLiteDb needs them.
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            string folder = Path.Combine(Path.GetTempPath(), "vxdb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The model name picks both the schema and the file name: "WCCAT", for example, reads
            // SQLite/WCCAT.csdl and writes WCCAT.DB3.
            UniSchema schema = ConvertedSchemas.Of(Path.Combine(DataConnector.MetaResourcePath, "SQLite", model + ".csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, model + ".DB3"), schema);
            return new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = model + ".DB3" };
        }

        [Fact]
        public void AUserOfTheSystemDatabaseLogsInWithItsPasswordOnly()
        {
            ConnectionInfo info = NewEmptyDatabase();
            using (var system = new SystemDatabase(new DataConnector(new DataConnector(info), "WCSYS")))
            {
                // The group is inserted before the user that is linked to it, and both are
                // committed together before a second SystemDatabase reads them back.
                UserGroup group = system.NewUserGroup("Inspectors", 5);
                system.Insert(group);
                // Only the encrypted form of the password is stored in the user row; Login is then
                // given the plain text.
                User user = system.NewUser("INSPECTOR", new CryptoCoder().EncryptString("secret", null));
                user.SetUserGroup(group);
                system.Insert(user);
                system.Commit();
            }

            using (var system = new SystemDatabase(new DataConnector(new DataConnector(info), "WCSYS")))
            {
                User user = system.FindUserByKey("INSPECTOR");
                // The wrong password has to be refused first; after the correct one, CurrentUser,
                // a static of the application object, has to hold the user with its group loaded.
                Assert.False(TORLATIXCommon.Application.Login(user, "wrong"));
                Assert.True(TORLATIXCommon.Application.Login(user, "secret"));
                Assert.Equal("INSPECTOR", TORLATIXCommon.Application.CurrentUser.Data.USER_Key);
                Assert.Equal("Inspectors", TORLATIXCommon.Application.CurrentUser.UserGroup.Data.UG_Key);
            }
        }

        [Fact]
        public void DeletingARowOfATypeTheSystemDatabaseDoesNotDeleteIsNotReportedAsDone()
        {
            using (var system = new SystemDatabase(new DataConnector(new DataConnector(NewEmptyDatabase()), "WCSYS")))
            {
                system.Insert(system.NewUserGroup("Inspectors", 5));
                // The VxBuild row was never inserted; the test checks only that Delete returns
                // false rather than reporting success.
                Assert.False(system.Delete(system.NewVxBuild(1, DateTime.Today)));
            }
        }

        [Fact]
        public void DeletingARowOfATypeTheProjectDatabaseDoesNotDeleteIsNotReportedAsDone()
        {
            using (var project = new UserDatabase(new DataConnector(new DataConnector(NewDatabase(WCSchemaType.WCUSER, "Project.db3")), "WCUSER")))
            {
                project.Insert(project.NewSection("S1"));
                // A SecHistory row made but never inserted; Delete has to report false.
                Assert.False(project.Delete(project.NewSecHistory()));
            }
        }

        [Fact]
        public void DeletingARowOfATypeTheCatalogDatabaseDoesNotDeleteIsNotReportedAsDone()
        {
            using (var catalog = new CatalogDatabase(new DataConnector(new DataConnector(NewEmptyDatabase("WCCAT")), "WCCAT")))
            {
                catalog.Insert(catalog.NewCatalog());
                // A ColumnType row made but never inserted; Delete has to report false.
                Assert.False(catalog.Delete(catalog.NewColumnType()));
            }
        }

        [Fact]
        public void ANewProjectDatabaseIsCreatedWithItsSchemaAndOpenedWithTheSectionsAddedThroughIt()
        {
            // Created with WCSchemaType.User and then opened with the WCUSER model name.
            ConnectionInfo info = NewDatabase(WCSchemaType.User, "Project.db3");

            using (var project = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER")))
            {
                // Sets the current project P1 with the database folder as its path; the sections
                // and the project are written only by the Commit that follows.
                project.SetProject(null, "P1", "VX", "DE", "de", 7, 0, info.DataSource, "Test project", null, "tester", null, null, null);
                foreach (string key in new[] { "S1", "S2" })
                    project.Insert(project.NewSection(key));
                project.Commit();
            }

            using (var project = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER")))
            {
                Assert.Equal("P1", project.CurrentProject().Data.PRJ_Key);
                // S2 has to be found after reopening, and S3, never inserted, must not be.
                Assert.True(project.FindSectionByKey("S2").Found);
                Assert.False(project.FindSectionByKey("S3").Found);
            }
        }

        [Fact]
        public void ARestoredLateralIsLinkedAgainFromTheObservationOfTheMainPipe()
        {
            ConnectionInfo info = NewDatabase(WCSchemaType.WCUSER, "Project.db3");
            Guid lateralPk = Guid.NewGuid(), observationPk = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" };
                context.AddToPROJECT(project);
                // the lateral as its deletion leaves it: marked deleted, and the main pipe's observation keeps its key as text
                context.AddToSECTION(new SECTION { OBJ_PK = lateralPk, OBJ_Key = "L1", OBJ_Type = "LAT", PROJECT = project, OBJ_Deleted = DateTime.Now });
                var main = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", PROJECT = project };
                var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I1", SECTION = main };
                // OBS_LateralSection_REF is left unset, so only the text in OBS_GradeSText can
                // lead back to the lateral.
                inspection.SECOBS.Add(new SECOBS { OBS_PK = observationPk, OBS_Distance = 3m, OBS_OpCode = "BCA", OBS_GradeSText = lateralPk.ToString() });
                context.SaveChanges();
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // Undo starts from the lateral; after saving, its deleted mark has to be cleared
                // and the observation's lateral reference rebuilt from that text.
                UndoDeleteService.UndoDeleteStart(context, context.SECTION.Single(s => s.OBJ_PK == lateralPk));
                context.SaveChanges();
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                Assert.Null(context.SECTION.Single(s => s.OBJ_PK == lateralPk).OBJ_Deleted);
                Assert.Equal(lateralPk, context.SECOBS.Single(o => o.OBS_PK == observationPk).OBS_LateralSection_REF);
            }
        }


        [Fact]
        public void TheIntegrityCheckOfAProjectDatabaseFindsAnInspectionOfNoSection()
        {
            ConnectionInfo info = NewDatabase(WCSchemaType.WCUSER, "Project.db3");
            string message;
            // A fresh project database has to pass first, so the later failure can only come from
            // the row added below.
            Assert.True(TORLATIX.ValvaRia.Database.Database.CheckDbIntegrity(info, null, out message, false));

            using (var connector = new DataConnector(info))
            {
                // Both statements run on one connector, so turning off foreign keys holds for the
                // insert, which adds an inspection whose section key points at no section.
                foreach (string sql in new[] { "PRAGMA foreign_keys = OFF", "INSERT INTO SECINSP (INS_PK, INS_Key, INS_Section_FK) VALUES ('" + Guid.NewGuid() + "', 'I1', '" + Guid.NewGuid() + "')" })
                    using (var command = connector.CreateDbCommand(sql))
                        command.ExecuteNonQuery();
            }

            Assert.False(TORLATIX.ValvaRia.Database.Database.CheckDbIntegrity(info, null, out message, false));
            // The message has to name the table with the broken row.
            Assert.Contains("SECINSP", message);

            // the project open's repair: the broken rows are found by table and deleted, and the database is whole again
            using (var connector = new DataConnector(info))
            {
                // Each entry carries its table; the single SECINSP entry is deleted and a second
                // search must find nothing before the full check passes again.
                var broken = TORLATIX.ValvaRia.Database.Database.GetBrokenForeignKeys(connector.Connection);
                Assert.Equal("SECINSP", Assert.Single(broken).table);
                TORLATIX.ValvaRia.Database.Database.DeleteBrokenForeignKeys(broken, connector.Connection);
                Assert.Empty(TORLATIX.ValvaRia.Database.Database.GetBrokenForeignKeys(connector.Connection));
            }
            Assert.True(TORLATIX.ValvaRia.Database.Database.CheckDbIntegrity(info, null, out message, false));
        }

        [Fact]
        public void AProjectExportCopiesTheProjectAndItsSectionsIntoAnEmptyProjectDatabase()
        {
            // The source is made through the API and so has its version row, while the target is
            // an empty WCUSER schema with no rows at all.
            ConnectionInfo source = NewDatabase(WCSchemaType.WCUSER, "Project.db3"), target = NewEmptyDatabase("WCUSER");
            using (var project = new UserDatabase(new DataConnector(new DataConnector(source), "WCUSER")))
            {
                project.SetProject(null, "P1", "VX", "DE", "de", 7, 0, source.DataSource, "Test project", null, "tester", null, null, null);
                foreach (string key in new[] { "S1", "S2" })
                    project.Insert(project.NewSection(key));
                project.Commit();
            }

            using (var system = new SystemDatabase(new DataConnector(new DataConnector(NewEmptyDatabase()), "WCSYS")))
            {
                // Both connectors are plain DataConnectors built from the ConnectionInfo, without
                // the WCUSER model name used when a UserDatabase opens them.
                var transfer = new DatabaseTransfer(system, "WCUSER") { SrcConnector = new DataConnector(source), DstConnector = new DataConnector(target) };
                // the project, its two sections and its version row
                Assert.Equal(4, transfer.CopyFast(1));
            }

            using (var project = new UserDatabase(new DataConnector(new DataConnector(target), "WCUSER")))
            {
                Assert.Equal("P1", project.CurrentProject().Data.PRJ_Key);
                Assert.True(project.FindSectionByKey("S1").Found);
                Assert.True(project.FindSectionByKey("S2").Found);
            }
        }

        [Fact]
        public void AProjectExportIntoAProjectDatabaseMadeWithItsVersionRowKeepsThatRow()
        {
            ConnectionInfo source = NewDatabase(WCSchemaType.WCUSER, "Project.db3"), target = NewDatabase(WCSchemaType.WCUSER, "Export.db3");
            using (var project = new UserDatabase(new DataConnector(new DataConnector(source), "WCUSER")))
            {
                project.SetProject(null, "P1", "VX", "DE", "de", 7, 0, source.DataSource, "Test project", null, "tester", null, null, null);
                project.Insert(project.NewSection("S1"));
                project.Commit();
            }

            using (var system = new SystemDatabase(new DataConnector(new DataConnector(NewEmptyDatabase()), "WCSYS")))
            {
                var transfer = new DatabaseTransfer(system, "WCUSER") { SrcConnector = new DataConnector(source), DstConnector = new DataConnector(target) };
                // the project and its section; the version row of both has the same key, and the target's is kept
                Assert.Equal(2, transfer.CopyFast(1));
            }

            using (var project = new UserDatabase(new DataConnector(new DataConnector(target), "WCUSER")))
            {
                Assert.Equal("P1", project.CurrentProject().Data.PRJ_Key);
                // Exactly one version row shows the copy added none beside the target's own.
                Assert.Single(project.USRVERS());
            }
        }

        [Fact]
        public void AWorkingTemplateKeepsTheTextAlignmentAndValueTransferOfItsSystemColumns()
        {
            using (var system = new SystemDatabase(new DataConnector(new DataConnector(NewEmptyDatabase()), "WCSYS")))
            {
                SysTemplate template = system.NewSysTemplate("Sewer");
                system.Insert(template);
                // The text alignment of 2 and the transfer settings are arbitrary values set on a
                // system column; both working template calls have to return them unchanged.
                SysColumn column = system.NewSysColumn(template.PrimaryKey, Guid.NewGuid(), null, "OBJ_Key", "Key");
                column.Data.COL_TextAlign = 2;
                column.Data.COL_ValueTransfer = true;
                column.Data.COL_TransferTo = "OBJ_Street";
                system.Insert(column);
                system.Commit();

                // as the data entry asks for it without a project's own columns, and merged with them
                foreach (USRCOL[] working in new[] { system.GetWorkingTemplate(template.PrimaryKey, null, null), system.GetWorkingTemplate_Merge(template.PrimaryKey, null, null) })
                {
                    // Each call has to return exactly one column, the OBJ_Key column of the
                    // template.
                    USRCOL key = Assert.Single(working);
                    Assert.Equal((int?)2, key.COL_TextAlign);
                    Assert.True(key.COL_ValueTransfer);
                    Assert.Equal("OBJ_Street", key.COL_TransferTo);
                }
            }
        }

        [Fact]
        public void ASettingSavedByOneProgramConfigurationIsReadFromTheSystemDatabaseByAnother()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxcfg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Guid program = Guid.NewGuid();
            using (var system = new SystemDatabase(new DataConnector(new DataConnector(NewEmptyDatabase()), "WCSYS")))
            {
                // GlobalConfig is static, so it is cleared in the finally block and no later test
                // meets this disposed system database.
                ProgramConfig.GlobalConfig = system;
                try
                {
                    var first = new ProgramConfig(program, Path.Combine(folder, "First.config"));
                    // The value is given the SaveLocal flag and saved from the first
                    // configuration; the second has its own file, so it can only find the value in
                    // the system database.
                    first.Set("[Setting]", "Presets_Database", ConfigControl.SaveLocal, "SQLite");
                    first.Save();
                    // another workstation: its own settings file, the same system database
                    var second = new ProgramConfig(program, Path.Combine(folder, "Second.config"));
                    Assert.Equal("SQLite", second.Get("[Setting]", "Presets_Database", null).Scalar<string>());
                    // Exactly one INI row for the key shows the save wrote a single row.
                    Assert.Equal(1, system.Entity.INI.Count(i => i.INI_Key == "Presets_Database"));
                }
                finally
                {
                    ProgramConfig.GlobalConfig = null;
                }
            }
        }
    }
}
