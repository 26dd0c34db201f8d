using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia;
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
        private static string Bin => Path.GetDirectoryName(typeof(ProjectTests).Assembly.Location);

        static ProjectTests()
        {
            // The program's install layout (...\TORLATIX\<program folder>); the texts are looked up from there.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "ValvaRiaTests_Install", "TORLATIX");
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
        }

        /// <summary>A new SQLite project database with a project, a section, a lateral and a television job.</summary>
        private static ConnectionInfo NewProject(out string folder)
        {
            folder = Path.Combine(Path.GetTempPath(), "vxproject-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            UniSchema schema = UniSchemaConverter.ConvertEFCSDLDefinition(Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCUSER.csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "Project.db3"), schema);
            var info = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Project.db3" };
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "North", PRJ_Path = folder };
                context.AddToPROJECT(project);
                context.AddToSECTION(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Type = "SEC", PROJECT = project });
                context.AddToSECTION(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "L1", OBJ_Type = "LAT", PROJECT = project });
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
            Assert.StartsWith(folder, project.Directory.MiscDocuPath);
            Guid sectionId = project.GetSectionIds().Single(), lateralId = project.GetLateralIds().Single();
            Assert.Equal("S1", userDatabase.Entity.SECTION.Single(s => s.OBJ_PK == sectionId).OBJ_Key);
            Assert.Equal("L1", userDatabase.Entity.SECTION.Single(s => s.OBJ_PK == lateralId).OBJ_Key);
            Assert.Equal("TV", project.GetDefaultJob("TVI").JOB_Key);
            Assert.Null(project.GetDefaultJob("REI"));

            // A project without a cleaning job gets one, once.
            JOB cleaning = project.GetOrCreateDefaultCleaningJob();
            Assert.Equal("REI", cleaning.JOB_Type);
            Assert.Equal(cleaning.JOB_PK, project.GetOrCreateDefaultCleaningJob().JOB_PK);
        }
    }
}
