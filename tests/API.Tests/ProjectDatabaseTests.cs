/*
 * Builds SQLite project and meta database files by hand in fresh temp folders and checks the
 * project database API on them. It covers how a file is classified and which meta connection a
 * project row yields. It also covers how a missing or moved SQLite meta file is found beside the
 * project file and written back, and how failures surface. Every test creates its tables first,
 * then opens the file through ValvaRiaDataDbConProvider, whose connection info feeds
 * ValvaRiaAPIDataProjectDatabase.GetApi.
 */
using System;
using System.Data.SQLite;
using System.IO;
using ValvaRia.API.Data;
using ValvaRia.API.Data.DataModel;
using ValvaRia.API.Data.DbConProvider;
using ValvaRia.API.Data.ProjectDatabase;
using Xunit;

namespace API.Tests
{
    public class ProjectDatabaseTests
    {
        private static void Execute(string file, string sql, params object[] values)
        {
            using (var con = new SQLiteConnection("Data Source=" + file))
            using (var cmd = con.CreateCommand())
            {
                con.Open();
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The provider gets the connection string and a factory that turns it into a
        /// SQLiteConnection when it needs one.
        /// </summary>
        private static ValvaRiaDataDbConProvider Provider(string file)
            => new ValvaRiaDataDbConProvider("Data Source=" + file, cs => new SQLiteConnection(cs));

        [Fact]
        public void ProjectDatabase_FindsMovedMetaDatabaseAndUpdatesProjectRow()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "prj-" + Guid.NewGuid())).FullName;
            var projectFile = Path.Combine(dir, "Plant1.db3");
            var metaFile = Path.Combine(dir, "Plant1_Meta.db3");
            // With a USRVER table the file is expected to be classified as WCUser; the meta file
            // gets METAVER instead and is expected as WCMeta.
            Execute(projectFile, "CREATE TABLE USRVER (VER_PK GUID)");
            Execute(projectFile, "CREATE TABLE PROJECT (PRJ_PK GUID PRIMARY KEY, PRJ_Path TEXT, PRJ_MetaDatabaseType TEXT, PRJ_MetaAuthentication INT, PRJ_MetaServerOrPath TEXT, PRJ_MetaPort TEXT, PRJ_MetaService TEXT, PRJ_MetaDatabase TEXT, PRJ_MetaDatabaseOption TEXT, PRJ_MetaUser TEXT, PRJ_MetaPassword TEXT, PRJ_MetaEncrypted BIT, PRJ_Deleted DATETIME)");
            Execute(projectFile, "INSERT INTO PROJECT (PRJ_PK, PRJ_MetaDatabaseType, PRJ_MetaServerOrPath, PRJ_MetaDatabase) VALUES (@p0, 'SQLITE', '/old/place', 'Old_Meta.db3')", Guid.NewGuid());
            // A second, deleted row with no meta settings; the expected stale path comes from the
            // first row, so the deleted one is not the one read.
            Execute(projectFile, "INSERT INTO PROJECT (PRJ_PK, PRJ_Deleted) VALUES (@p0, @p1)", Guid.NewGuid(), DateTime.Now);
            Execute(metaFile, "CREATE TABLE METAVER (VER_PK GUID)");

            Assert.True(Provider(projectFile).GetConnectionInfo().IsSuccess(out var projectInfo));
            Assert.True(projectInfo.IsAccessible);
            Assert.Equal(DataSchemaTypes.WCUser, projectInfo.SchemaType);
            Assert.Equal(projectFile, projectInfo.Datasource);

            Assert.True(ValvaRiaAPIDataProjectDatabase.GetApi(projectInfo).IsSuccess(out var api));
            Assert.True(api.GetMetaConnectionInfo().IsSuccess(out var staleMeta));
            // The stored meta location is server-or-path joined with the database name, still the
            // old place.
            Assert.Equal(Path.Combine("/old/place", "Old_Meta.db3"), staleMeta.Datasource);

            // The search is expected to settle on Plant1_Meta.db3 beside Plant1.db3 and store it,
            // so the next GetMetaConnectionInfo returns the new path.
            Assert.True(api.TryToFindAndUpdateValidMetaConnectionInfo().IsSuccess(out var foundMeta));
            Assert.Equal(metaFile, foundMeta.Datasource);
            Assert.True(api.GetMetaConnectionInfo().IsSuccess(out var storedMeta));
            Assert.Equal(metaFile, storedMeta.Datasource);

            Assert.True(Provider(metaFile).GetConnectionInfo().IsSuccess(out var metaInfo));
            Assert.Equal(DataSchemaTypes.WCMeta, metaInfo.SchemaType);
            // GetApi refuses a file classified as a meta database.
            Assert.False(ValvaRiaAPIDataProjectDatabase.GetApi(metaInfo).IsSuccess(out _));
        }

        [Fact]
        public void ProjectDatabase_StoresFoundMetaDatabaseWhenNoneWasSet()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "prj-" + Guid.NewGuid())).FullName;
            var projectFile = Path.Combine(dir, "Plant2.db3");
            var metaFile = Path.Combine(dir, "Plant2_Meta.db3");
            Execute(projectFile, "CREATE TABLE USRVER (VER_PK GUID)");
            Execute(projectFile, "CREATE TABLE PROJECT (PRJ_PK GUID PRIMARY KEY, PRJ_Path TEXT, PRJ_MetaDatabaseType TEXT, PRJ_MetaAuthentication INT, PRJ_MetaServerOrPath TEXT, PRJ_MetaPort TEXT, PRJ_MetaService TEXT, PRJ_MetaDatabase TEXT, PRJ_MetaDatabaseOption TEXT, PRJ_MetaUser TEXT, PRJ_MetaPassword TEXT, PRJ_MetaEncrypted BIT, PRJ_Deleted DATETIME)");
            // Only the type is set, no path or name, and the search still finds and stores the
            // meta file.
            Execute(projectFile, "INSERT INTO PROJECT (PRJ_PK, PRJ_MetaDatabaseType) VALUES (@p0, 'SQLITE')", Guid.NewGuid());
            Execute(metaFile, "CREATE TABLE METAVER (VER_PK GUID)");

            Assert.True(Provider(projectFile).GetConnectionInfo().IsSuccess(out var projectInfo));
            Assert.True(ValvaRiaAPIDataProjectDatabase.GetApi(projectInfo).IsSuccess(out var api));
            Assert.True(api.TryToFindAndUpdateValidMetaConnectionInfo().IsSuccess(out var foundMeta));
            Assert.Equal(metaFile, foundMeta.Datasource);
            Assert.True(api.GetMetaConnectionInfo().IsSuccess(out var storedMeta));
            Assert.Equal(metaFile, storedMeta.Datasource);
        }

        [Fact]
        public void ProjectDatabase_GivesSqlServerMetaDataSourceWithPort()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "prj-" + Guid.NewGuid())).FullName;
            var projectFile = Path.Combine(dir, "Plant3.db3");
            Execute(projectFile, "CREATE TABLE USRVER (VER_PK GUID)");
            Execute(projectFile, "CREATE TABLE PROJECT (PRJ_PK GUID PRIMARY KEY, PRJ_Path TEXT, PRJ_MetaDatabaseType TEXT, PRJ_MetaAuthentication INT, PRJ_MetaServerOrPath TEXT, PRJ_MetaPort TEXT, PRJ_MetaService TEXT, PRJ_MetaDatabase TEXT, PRJ_MetaDatabaseOption TEXT, PRJ_MetaUser TEXT, PRJ_MetaPassword TEXT, PRJ_MetaEncrypted BIT, PRJ_Deleted DATETIME)");
            Execute(projectFile, "INSERT INTO PROJECT (PRJ_PK, PRJ_MetaDatabaseType, PRJ_MetaAuthentication, PRJ_MetaServerOrPath, PRJ_MetaPort, PRJ_MetaService, PRJ_MetaDatabase) VALUES (@p0, 'MSSQL', 1, 'srv', '1433', 'inst', 'Plant3_Meta')", Guid.NewGuid());

            Assert.True(Provider(projectFile).GetConnectionInfo().IsSuccess(out var projectInfo));
            Assert.True(ValvaRiaAPIDataProjectDatabase.GetApi(projectInfo).IsSuccess(out var api));
            Assert.True(api.GetMetaConnectionInfo().IsSuccess(out var meta));
            // Trace: server srv, service inst and port 1433 give srv\inst,1433, that is server,
            // backslash, instance, comma, port.
            Assert.Equal(@"srv\inst,1433", meta.Datasource);
            Assert.Equal("Plant3_Meta", meta.DatabaseName);
        }

        [Fact]
        public void ProjectDatabase_ReportsMissingMetaSettingsAsFailure()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "prj-" + Guid.NewGuid())).FullName;
            var projectFile = Path.Combine(dir, "Plant4.db3");
            // No PROJECT table at all: GetApi still succeeds, but asking for the meta connection
            // fails.
            Execute(projectFile, "CREATE TABLE USRVER (VER_PK GUID)");

            Assert.True(Provider(projectFile).GetConnectionInfo().IsSuccess(out var projectInfo));
            Assert.True(ValvaRiaAPIDataProjectDatabase.GetApi(projectInfo).IsSuccess(out var api));
            Assert.False(api.GetMetaConnectionInfo().IsSuccess(out _));
        }

        [Fact]
        public void DbConProvider_ReportsUnreachableDatabase()
        {
            // The directory does not exist and SQLite does not create directories, so opening
            // fails.
            var file = Path.Combine(Path.GetTempPath(), "no-such-dir-" + Guid.NewGuid(), "x.db3");
            Assert.False(Provider(file).IsConnectable().IsSuccess(out _));
            var result = Provider(file).GetConnectionInfo();
            Assert.False(result.IsSuccess(out _));
            // The failure carries the SQLiteException as the inner exception of its Exception.
            Assert.IsType<SQLiteException>(result.Exception.InnerException);
        }
    }
}
