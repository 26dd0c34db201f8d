using System;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace Database.Tests
{
    public class DatabaseTests
    {
        static string Bin => AppDomain.CurrentDomain.BaseDirectory;

        static DatabaseTests()
        {
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
        }

        /// <summary>A new SQLite database of the schema shipped in MetaResources, made the way the API's database service creates one.</summary>
        static ConnectionInfo NewDatabase(string schema, string file)
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxdb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            UniSchema uniSchema = UniSchemaConverter.ConvertEFCSDLDefinition(Path.Combine(DataConnector.MetaResourcePath, "SQLite", schema + ".csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, file), uniSchema);
            return new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = file };
        }

        [Fact]
        public void AUserOfTheSystemDatabaseLogsInWithItsPasswordOnly()
        {
            ConnectionInfo info = NewDatabase("WCSYS", "WCSYS.DB3");
            using (var system = new SystemDatabase(new DataConnector(new DataConnector(info), "WCSYS")))
            {
                UserGroup group = system.NewUserGroup("Inspectors", 5);
                system.Insert(group);
                User user = system.NewUser("INSPECTOR", new CryptoCoder().EncryptString("secret", null));
                user.SetUserGroup(group);
                system.Insert(user);
                system.Commit();
            }

            using (var system = new SystemDatabase(new DataConnector(new DataConnector(info), "WCSYS")))
            {
                User user = system.FindUserByKey("INSPECTOR");
                Assert.False(TORLATIXCommon.Application.Login(user, "wrong"));
                Assert.True(TORLATIXCommon.Application.Login(user, "secret"));
                Assert.Equal("INSPECTOR", TORLATIXCommon.Application.CurrentUser.Data.USER_Key);
                Assert.Equal("Inspectors", TORLATIXCommon.Application.CurrentUser.UserGroup.Data.UG_Key);
            }
        }

        [Fact]
        public void ANewProjectDatabaseIsOpenedAndHoldsTheSectionsAddedThroughIt()
        {
            ConnectionInfo info = NewDatabase("WCUSER", "Project.db3");
            using (var project = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER")))
            {
                project.SetProject(null, "P1", "VX", "DE", "de", 7, 0, info.DataSource, "Test project", null, "tester", null, null, null);
                foreach (string key in new[] { "S1", "S2" })
                    project.Insert(project.NewSection(key));
                project.Commit();
            }

            using (var project = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER")))
            {
                Assert.Equal("P1", project.CurrentProject().Data.PRJ_Key);
                Assert.True(project.FindSectionByKey("S2").Found);
                Assert.False(project.FindSectionByKey("S3").Found);
            }
        }
    }
}
