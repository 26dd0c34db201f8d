using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataService;
using Xunit;

namespace DataService.Tests
{
    public class UserServiceTests
    {
        static string Bin => AppDomain.CurrentDomain.BaseDirectory;

        static UserServiceTests()
        {
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
        }

        /// <summary>A new SQLite project database made from the WCUSER model, the way the updater builds its schema.</summary>
        static ConnectionInfo NewProject()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxservice-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            UniSchema uniSchema = ConvertedSchemas.Of(Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCUSER.csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "Project.db3"), uniSchema);
            return new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Project.db3" };
        }

        /// <summary>
        /// The user service as its instance provider makes it for repository 1, the project database: a project and a
        /// section made and inserted through the service's operations land in the database, and its query answers from it.
        /// </summary>
        [Fact]
        public void AProjectAndSectionInsertedThroughTheUserServiceAreWrittenToTheProjectDatabase()
        {
            ConnectionInfo info = NewProject();
            DataSources.EntityRepository = new List<VXDataRepository> { new VXDataRepository(1, "SQLite", info.DataSource, info.DatabaseName) };
            var service = new UserService(1);

            Project project = service.NewProject1("P1", "UKN", true);
            Assert.True(service.InsertProject(project).Executed);
            Guid projectPk = project.PrimaryKey;
            Section section = service.NewSection3(projectPk, "S1", "UKN", true);
            section.Data.OBJ_Project_FK = projectPk;
            Assert.True(service.InsertSection(section).Executed);

            Section found = service.SECTIONS("T0.OBJ_Project_FK = GUID '" + projectPk + "'", "T0.OBJ_Key", 0, 0);
            Assert.Equal(new[] { "S1" }, found.DataSet.Select(s => s.OBJ_Key).ToArray());

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                SECTION stored = ent.SECTION.Single();
                Assert.Equal("S1", stored.OBJ_Key);
                Assert.Equal("P1", ent.PROJECT.Single(p => p.PRJ_PK == projectPk).PRJ_Key);
                Assert.Equal(projectPk, stored.OBJ_Project_FK);
            }
        }

        /// <summary>A session that holds the lock commits only with its own lock guid; another guid is told the session is busy.</summary>
        [Fact]
        public void CommitUnderALockNeedsTheLocksGuid()
        {
            ConnectionInfo info = NewProject();
            DataSources.EntityRepository = new List<VXDataRepository> { new VXDataRepository(1, "SQLite", info.DataSource, info.DatabaseName) };
            UserService.KeepAlive = true;
            try
            {
                var service = new UserService(1);
                Guid lockGuid = Guid.NewGuid();
                Assert.Equal(1, service.Lock(lockGuid).Records);
                Assert.Equal(-1, service.Lock(Guid.NewGuid()).Records);
                Assert.True(service.InsertProject(service.NewProject1("P1", "UKN", false)).Executed);

                ObjectState busy = service.Commit(0, "", Guid.NewGuid());
                Assert.True(busy.BusyException);
                Assert.False(busy.Executed);
                ObjectState committed = service.Commit(0, "", lockGuid);
                Assert.True(committed.Executed);
                Assert.Equal(1, committed.Records);
            }
            finally
            {
                UserService.KeepAlive = false;
            }

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                Assert.Equal("P1", ent.PROJECT.Single().PRJ_Key);
            }
        }

        /// <summary>A project with a section S1, inserted through the service and saved.</summary>
        static Section ProjectWithSection(UserService service)
        {
            Project project = service.NewProject1("P1", "UKN", false);
            Assert.True(service.InsertProject(project).Executed);
            Section section = service.NewSection3(project.PrimaryKey, "S1", "UKN", false);
            section.Data.OBJ_Project_FK = project.PrimaryKey;
            Assert.True(service.InsertSection(section).Executed);
            return section;
        }

        /// <summary>A second section carrying the primary key of one already stored, as a second insert of the same record.</summary>
        static Section SameKeyAs(UserService service, Section section)
        {
            Section copy = service.NewSection2(new SECTION { OBJ_PK = section.PrimaryKey, OBJ_Key = "S2", OBJ_Type = "UKN", OBJ_Project_FK = section.Data.OBJ_Project_FK });
            copy.Insertable = true;
            return copy;
        }

        /// <summary>
        /// Without keep-alive every write is saved at once: an insert the database refuses comes back as a failed
        /// state, and the next insert of the session is written as usual.
        /// </summary>
        [Fact]
        public void AnInsertTheDatabaseRefusesIsReportedAndTheNextInsertIsWritten()
        {
            ConnectionInfo info = NewProject();
            DataSources.EntityRepository = new List<VXDataRepository> { new VXDataRepository(1, "SQLite", info.DataSource, info.DatabaseName) };
            var service = new UserService(1);
            Section section = ProjectWithSection(service);

            Assert.False(service.InsertSection(SameKeyAs(service, section)).Executed);
            Section next = service.NewSection3(section.Data.OBJ_Project_FK.Value, "S3", "UKN", false);
            next.Data.OBJ_Project_FK = section.Data.OBJ_Project_FK;
            Assert.True(service.InsertSection(next).Executed);

            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
            {
                Assert.Equal(new[] { "S1", "S3" }, ent.SECTION.Select(s => s.OBJ_Key).OrderBy(k => k).ToArray());
            }
        }

        /// <summary>A commit the SQLite database refuses is answered with a failed state, not an exception.</summary>
        [Fact]
        public void ACommitTheDatabaseRefusesIsReportedAsAFailedState()
        {
            ConnectionInfo info = NewProject();
            DataSources.EntityRepository = new List<VXDataRepository> { new VXDataRepository(1, "SQLite", info.DataSource, info.DatabaseName) };
            var service = new UserService(1);
            Section section = ProjectWithSection(service);
            UserService.KeepAlive = true;
            try
            {
                Assert.True(service.InsertSection(SameKeyAs(service, section)).Executed);

                Assert.False(service.Commit(0, "", null).Executed);
            }
            finally
            {
                UserService.KeepAlive = false;
            }
        }

        /// <summary>The project database as it stands on disk, read afresh.</summary>
        static T Stored<T>(ConnectionInfo info, Func<WCUSEREntities, T> read)
        {
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var ent = new WCUSEREntities(connector.ToString()))
                return read(ent);
        }

        /// <summary>A history entry made for a project that has none yet is stored under that project.</summary>
        [Fact]
        public void ANewProjectHistoryEntryIsStoredUnderItsProject()
        {
            ConnectionInfo info = NewProject();
            DataSources.EntityRepository = new List<VXDataRepository> { new VXDataRepository(1, "SQLite", info.DataSource, info.DatabaseName) };
            var service = new UserService(1);
            Project project = service.NewProject1("P1", "UKN", false);
            Assert.True(service.InsertProject(project).Executed);

            Assert.True(service.InsertProjectHistory(service.NewProjectHistory3(project.PrimaryKey, "Cleaned", "UKN", "UKN", null, true)).Executed);

            Assert.Equal(project.PrimaryKey, Stored(info, ent => ent.PROJHIST.Single().H_Project_FK));
        }

        /// <summary>A statistic made for an observation that has none of its type yet is stored under that observation.</summary>
        [Fact]
        public void ANewNodeObservationStatisticIsStoredUnderItsObservation()
        {
            ConnectionInfo info = NewProject();
            DataSources.EntityRepository = new List<VXDataRepository> { new VXDataRepository(1, "SQLite", info.DataSource, info.DatabaseName) };
            var service = new UserService(1);
            Guid observation = Guid.NewGuid();

            Assert.True(service.InsertNodeObsStat(service.NewNodeObsStat3(observation, "OBS", true)).Executed);

            Assert.Equal(observation, Stored(info, ent => ent.NODOBSSTAT.Single().OS_Observation_FK));
        }

        /// <summary>A user field value made for a section that has none yet is stored for that section.</summary>
        [Fact]
        public void ANewSectionUserFieldValueIsStoredForItsSection()
        {
            ConnectionInfo info = NewProject();
            DataSources.EntityRepository = new List<VXDataRepository> { new VXDataRepository(1, "SQLite", info.DataSource, info.DatabaseName) };
            var service = new UserService(1);
            Section section = ProjectWithSection(service);

            Assert.True(service.InsertSecUdv(service.NewSecUdv3(section.PrimaryKey, Guid.NewGuid(), "4.5", true)).Executed);

            Assert.Equal(section.PrimaryKey, Stored(info, ent => ent.SECUDV.Single().UDV_Record_REF));
        }

        /// <summary>A variant made for a template is stored under that template.</summary>
        [Fact]
        public void ANewUserVariantIsStoredUnderItsTemplate()
        {
            ConnectionInfo info = NewProject();
            DataSources.EntityRepository = new List<VXDataRepository> { new VXDataRepository(1, "SQLite", info.DataSource, info.DatabaseName) };
            var service = new UserService(1);
            Guid template = Guid.NewGuid();

            Assert.True(service.InsertUserVariant(service.NewUserVariant3(template, "Variant", "V1", false)).Executed);

            Assert.Equal(template, Stored(info, ent => ent.USRVAR.Single().VAR_Template_REF));
        }

        /// <summary>A crypto rule made for a table's column is linked to that table.</summary>
        [Fact]
        public void ANewCryptoRuleIsLinkedToItsTable()
        {
            Guid tableDir = Guid.NewGuid();

            Assert.Equal(tableDir, new SystemService().NewCryptoRule3(tableDir, "OBJ_Key", "1000000000", false).Data.CR_TableDir_FK);
        }
    }
}
