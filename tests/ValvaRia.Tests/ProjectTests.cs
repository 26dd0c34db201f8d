/*
 * Builds throwaway SQLite project and system databases from the schema definitions, then checks
 * what a project opened from them reports and writes back. The static constructor sets the install
 * root and the schema paths once, before any helper or test here runs. NewDatabase creates an
 * empty database of a schema, NewProject seeds one project with a section, a lateral and a default
 * job, and RegisterProject adds a project entry to a system database. Each test opens the project
 * on a fresh UserDatabase and compares what it returns with rows read through a separate
 * connection.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// VX opens a project database as WCProject.OpenUserDatabase does: the project knows its
    /// record and folder, tells sections from laterals and finds its default jobs.
    /// </summary>
    public class ProjectTests
    {
        /// <summary>
        /// This is the folder of the test assembly; the schema files are read from its Schemas
        /// subfolder.
        /// </summary>
        private static string Bin => Path.GetDirectoryName(typeof(ProjectTests).Assembly.Location);

        /// <summary>
        /// This runs once, before the first use of the class, including when another test class
        /// calls NewDatabase, so the schema paths are set before any database is created.
        /// </summary>
        static ProjectTests()
        {
            // The program's install layout (...\TORLATIX\<program folder>); the texts are looked up from there.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "ValvaRiaTests_Install", "TORLATIX");
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
        }

        /// <summary>A new empty SQLite database of the schema (WCUSER, WCSYS) in the folder.</summary>
        internal static ConnectionInfo NewDatabase(string folder, string schemaName, string fileName)
        {
            Directory.CreateDirectory(folder);
            // The schema is converted from the schema's SQLite model file plus the shared index
            // definitions, and CreateSQLiteDb then makes the file at folder/fileName.
            UniSchema schema = ConvertedSchemas.Of(Path.Combine(DataConnector.MetaResourcePath, "SQLite", schemaName + ".csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, fileName), schema);
            // DataSource is the folder and DatabaseName is the file, so callers reopen the same
            // file by passing this info to DataConnector.
            return new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = fileName };
        }

        /// <summary>A new SQLite project database with a project, a section, a lateral and a television job.</summary>
        private static ConnectionInfo NewProject(out string folder)
        {
            // A fresh folder for each call keeps every test's database apart, and the project's
            // PRJ_Path points at that folder.
            folder = Path.Combine(Path.GetTempPath(), "vxproject-" + Guid.NewGuid().ToString("N"));
            var info = NewDatabase(folder, "WCUSER", "Project.db3");
            // The entity context runs on the connector's own connection and is disposed with it
            // before the info is returned, so the seed rows are saved by the time callers open the
            // file.
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "North", PRJ_Path = folder };
                context.AddToPROJECT(project);
                // The section and the lateral share the SECTION table and are told apart by
                // OBJ_Type, which is what GetSectionIds and GetLateralIds rely on.
                context.AddToSECTION(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Type = "SEC", PROJECT = project });
                context.AddToSECTION(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "L1", OBJ_Type = "LAT", PROJECT = project });
                // The job is default and of type TVI, so GetDefaultJob("TVI") finds it, while no
                // REI job exists yet.
                context.AddToJOB(new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "TV", JOB_Type = "TVI", JOB_IsDefault = true });
                context.SaveChanges();
            }
            return info;
        }

        [Fact]
        public void OpenedProjectKnowsItsRecordObjectsAndDefaultJobs()
        {
            ConnectionInfo info = NewProject(out string folder);
            var userDatabase = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false);

            WCProject project = WCProject.OpenUserDatabase(null, userDatabase);

            Assert.Equal("North", project.ThisProject.PRJ_Key);
            Assert.Equal(folder, project.ProjectPath);
            // The misc documents folder lies below the project folder.
            Assert.StartsWith(folder, project.Directory.MiscDocuPath);
            Guid sectionId = project.GetSectionIds().Single(), lateralId = project.GetLateralIds().Single();
            Assert.Equal("S1", userDatabase.Entity.SECTION.Single(s => s.OBJ_PK == sectionId).OBJ_Key);
            Assert.Equal("L1", userDatabase.Entity.SECTION.Single(s => s.OBJ_PK == lateralId).OBJ_Key);
            Assert.Equal("TV", project.GetDefaultJob("TVI").JOB_Key);
            Assert.Null(project.GetDefaultJob("REI"));

            // A project without a cleaning job gets one, once.
            JOB cleaning = project.GetOrCreateDefaultCleaningJob();
            Assert.Equal("REI", cleaning.JOB_Type);
            // Asking again returns the same key, so the first call stored the job where the second
            // call finds it.
            Assert.Equal(cleaning.JOB_PK, project.GetOrCreateDefaultCleaningJob().JOB_PK);
        }

        [Fact]
        public void AVideoSavedToAnObservationBecomesItsClip()
        {
            ConnectionInfo info = NewProject(out string folder);
            Guid observationPk = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                SECTION section = context.SECTION.Single(s => s.OBJ_Key == "S1");
                var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I1", SECTION = section };
                inspection.SECOBS.Add(new SECOBS { OBS_PK = observationPk, OBS_Distance = 2m, OBS_OpCode = "BAB" });
                context.SaveChanges();
            }
            var userDatabase = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false);
            WCProject project = WCProject.OpenUserDatabase(null, userDatabase);
            // The observation is read through the project's own UserDatabase, the one SaveNewVideo
            // works with.
            SECOBS observation = userDatabase.ExecuteFunc(c => c.SECOBS.Single(o => o.OBS_PK == observationPk));
            string clip = Path.Combine(folder, "Video", "Section", "clip.mp4");

            // SaveNewVideo returns the path it was given.
            Assert.Equal(clip, project.SaveNewVideo(observation, clip, "PI1"));

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // An observation without a clip gets the new file as its clip, whatever type was asked for.
                SECOBSMM media = context.SECOBSMM.Single(m => m.OMM_Observation_FK == observationPk);
                Assert.Equal("CLI", media.OMM_Type);
                Assert.Equal("clip.mp4", media.OMM_FilePath);
                // The stored path holds only the file name, and the file type is the extension
                // upper-cased without its dot, so clip.mp4 gives MP4.
                Assert.Equal("MP4", media.OMM_FileType);
            }
        }

        [Fact]
        public void APhotoTakesItsSlotOfTheObservation()
        {
            ConnectionInfo info = NewProject(out string folder);
            Guid observationPk = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I1", SECTION = context.SECTION.Single(s => s.OBJ_Key == "S1") };
                inspection.SECOBS.Add(new SECOBS { OBS_PK = observationPk, OBS_Distance = 2m, OBS_OpCode = "BAB" });
                context.SaveChanges();
            }
            var userDatabase = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false);
            WCProject project = WCProject.OpenUserDatabase(null, userDatabase);
            string pictures = Path.Combine(folder, "Picture");

            // As the object windows do: the observation attached to a context, the photo saved, the context saved.
            foreach (var photo in new[] { ("first.jpg", "PI1"), ("second.jpg", "PI1"), ("third.png", "PI2") })
                userDatabase.ExecuteAction(context =>
                {
                    SECOBS observation = context.SECOBS.Single(o => o.OBS_PK == observationPk);
                    Assert.Equal(Path.Combine(pictures, photo.Item1), project.SaveNewPhoto(observation, Path.Combine(pictures, photo.Item1), photo.Item2));
                    context.SaveChanges();
                });

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // Ordering by type puts PI1 before PI2, which gives a fixed order to compare
                // against.
                var media = context.SECOBSMM.Where(m => m.OMM_Observation_FK == observationPk).OrderBy(m => m.OMM_Type).ToList();
                Assert.Equal(new[] { "PI1", "PI2" }, media.Select(m => m.OMM_Type));
                // second.jpg replaced first.jpg in slot PI1, so a slot holds one photo and the
                // newest one wins; third.png took PI2.
                Assert.Equal(new[] { "second.jpg", "third.png" }, media.Select(m => m.OMM_FilePath));
                Assert.Equal(new[] { "JPG", "PNG" }, media.Select(m => m.OMM_FileType));
            }
        }

        [Fact]
        public void NewSectionsAndNodesTakeTheSortOrderAfterTheirOwnTable()
        {
            ConnectionInfo info = NewProject(out _);
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // L1 is given no sort order, so 4 is the highest value set in SECTION.
                context.SECTION.Single(s => s.OBJ_Key == "S1").OBJ_SortOrder = 4;
                context.AddToNODE(new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "MH-1", OBJ_Type = "NOD", OBJ_SortOrder = 9, PROJECT = context.PROJECT.Single() });
                context.SaveChanges();
            }
            WCProject project = WCProject.OpenUserDatabase(null, new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false));

            // Sections give 4 + 1 = 5 and nodes give 9 + 1 = 10; the node's 9 does not raise the
            // section's next value, because each looks only at its own table.
            Assert.Equal(5, project.GetNextSectionSortOrder());
            Assert.Equal(10, project.GetNextNodeSortOrder());
        }

        /// <summary>A project registered in the system database, its database in the DB folder of its project folder.</summary>
        private static Guid RegisterProject(ConnectionInfo system, string root, string name)
        {
            string folder = Path.Combine(root, name);
            // The user database lies in DB below the project folder, while the project record's
            // PRJ_Path is the project folder itself.
            ConnectionInfo user = NewDatabase(Path.Combine(folder, "DB"), "WCUSER", "Project.db3");
            using (var connector = new DataConnector(new DataConnector(user), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                context.AddToPROJECT(new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = name, PRJ_Path = folder });
                context.SaveChanges();
            }
            var pk = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(system), "WCSYS", true))
            using (var context = new WCSYSEntities(connector.ToString()))
            {
                context.AddToPROJDIR(new PROJDIR
                {
                    PDIR_PK = pk, PDIR_Key = name, PDIR_DatabaseType = "SQLITE",
                    PDIR_ServerOrPath = user.DataSource, PDIR_Database = user.DatabaseName, PDIR_Authentication = 0
                });
                context.SaveChanges();
            }
            return pk;
        }

        [Fact]
        public void RenamedProjectMovesItsFolderAndRenamesItsEntryAndRecordButNotOntoAnotherProject()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxprojects-" + Guid.NewGuid().ToString("N"));
            // The system database and both projects lie under one root, so a rename moves a folder
            // next to its sibling.
            ConnectionInfo system = NewDatabase(Path.Combine(root, "System"), "WCSYS", "WCSYS.db3");
            Guid north = RegisterProject(system, root, "North");
            Guid west = RegisterProject(system, root, "West");
            var systemDatabase = new SystemDatabase(new DataConnector(new DataConnector(system), "WCSYS", true), false);
            var helper = new WCProjectHelper(systemDatabase);

            // RenameProjectFull is given the entry found by key; it must move the North folder,
            // update the entry and rewrite the record inside the moved database.
            Assert.Equal(WCProjectHelper.RENAME_OK, helper.RenameProjectFull("South", systemDatabase.FindProjectDirByPK(north)));

            string south = Path.Combine(root, "South");
            Assert.False(Directory.Exists(Path.Combine(root, "North")));
            Assert.True(File.Exists(Path.Combine(south, "DB", "Project.db3")));
            PROJDIR entry = systemDatabase.FindProjectDirByPK(north).Data;
            Assert.Equal("South", entry.PDIR_Key);
            // The entry now points at DB below the new folder.
            Assert.Equal(Path.Combine(south, "DB"), entry.PDIR_ServerOrPath);
            // The moved database is opened by its new path, which also shows that the file moved
            // with the folder.
            var user = new ConnectionInfo(DatabaseType.SQLite) { DataSource = Path.Combine(south, "DB"), DatabaseName = "Project.db3" };
            using (var connector = new DataConnector(new DataConnector(user), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                PROJECT record = context.PROJECT.Single();
                Assert.Equal("South", record.PRJ_Key);
                Assert.Equal(south, record.PRJ_Path);
            }

            // Another project may not take the name, and nothing of it moves.
            Assert.Equal(WCProjectHelper.RENAME_NAME_IN_USE, helper.RenameProjectFull("South", systemDatabase.FindProjectDirByPK(west)));
            Assert.True(Directory.Exists(Path.Combine(root, "West")));
        }
    }
}
