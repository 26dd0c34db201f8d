/*
 * Runs the RPC server as its own process inside a temporary copy of an installed folder layout,
 * then drives its database and project services through the client singleton. The layout is built
 * from build output found in the repository. Recorded server state is cleared before the server
 * starts, and the test waits until the server publishes its address. A database is then created
 * from a reduced schema, updated, version-updated, used for project registration and
 * initialization, and finally sent an invalid request. Results are read straight from the SQLite
 * file. A second test checks relative paths from the local file system provider.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Types;
using CalveFen.Rpc.ClientNet48;
using CalveFen.Rpc.Common;
using Xunit;

namespace CalveFen.Tests
{
    public class RpcServerTests
    {
        /// <summary>
        /// Copies every file under from to the same relative place under to, creating folders as
        /// needed. The +1 skips the separator after from, so from must not end in one. For example,
        /// from "/a/b" and file "/a/b/c/d.dll" give "c/d.dll". File.Copy throws if a target file
        /// already exists.
        /// </summary>
        static void CopyFolder(string from, string to)
        {
            foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(to, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }

        /// <summary>
        /// Polls every 100 ms up to 300 times, about 30 seconds, then returns one last evaluation,
        /// so a condition that turns true during the final sleep still passes.
        /// </summary>
        static bool WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 300 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        /// <summary>
        /// Opens a separate connection for each call and returns the first column of the first row.
        /// For COUNT(*) that value is a long, hence the 0L and 1L comparisons below.
        /// </summary>
        static object Query(string dbFile, string sql)
        {
            using (var connection = new SQLiteConnection($"Data Source={dbFile}"))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void DatabaseCallsThroughTheRpcClientReachTheLegacyServices()
        {
            // An installed layout: program root TORLATIX with the server and the schemas 015 ships,
            // documents root (dataroot.vx) with the UniDataProvider definitions.
            var repository = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up one parent at a time from the test output folder until it reaches the
            // folder holding the solution file. Trimming the trailing separator makes
            // GetDirectoryName return the parent and not the same folder.
            while (!File.Exists(Path.Combine(repository, "ValvaRia.sln")))
                repository = Path.GetDirectoryName(repository.TrimEnd('/', '\\'));
            // A random folder name keeps runs apart and lets the whole layout be deleted in one
            // call at the end.
            var root = Path.Combine(Path.GetTempPath(), "calvefen-rpc-" + Path.GetRandomFileName());
            var programRoot = Path.Combine(root, "TORLATIX");
            CopyFolder(Path.Combine(repository, "CalveFen.Rpc.Server", "bin", "Debug", "net10.0"), Path.Combine(programRoot, "RpcServer"));
            CopyFolder(Path.Combine(repository, "015_TORLATIXValvaRiaData", "MetaResources"), Path.Combine(programRoot, "MetaResources"));
            CopyFolder(Path.Combine(repository, "015_TORLATIXValvaRiaData", "Schemas"), Path.Combine(root, "Documents", "Common", "Schemas"));
            File.WriteAllText(Path.Combine(programRoot, "dataroot.vx"), "Documents");
            var csdl = Path.Combine(programRoot, "MetaResources", "SQLite", "WCUSER.csdl");
            // Writes a copy of the schema with every line naming OBJ_PLRSuffix removed. A database
            // created from it lacks that column, so the schema update later has something to add.
            File.WriteAllLines(Path.Combine(programRoot, "MetaResources", "SQLite", "WCUSER-old.csdl"), File.ReadAllLines(csdl).Where(l => !l.Contains("\"OBJ_PLRSuffix\"")));
            var dbFile = Path.Combine(root, "project.db3");

            // Started as ValvaRia VX starts it: the first CalveFen.Rpc.Server.exe under the program root.
            RpcServerState.NotifyServerStopped();
            // Clearing the recorded state first means the wait only passes once nothing is
            // recorded as running, and the later wait can only pass after the new process
            // publishes.
            Assert.True(WaitFor(() => !RpcServerState.IsServerRunning(out _)));
            // First throws if the copied build output holds no server executable.
            var exe = new DirectoryInfo(programRoot).GetFiles("CalveFen.Rpc.Server.exe", SearchOption.AllDirectories).First();
            var server = Process.Start(new ProcessStartInfo { FileName = exe.FullName, WindowStyle = ProcessWindowStyle.Hidden, CreateNoWindow = true });
            try
            {
                // The server publishes its address through RpcServerState, and only a loopback
                // HTTP address is accepted.
                Assert.True(WaitFor(() => RpcServerState.IsServerRunning(out _)), "the server did not publish its address");
                Assert.StartsWith("http://127.0.0.1:", RpcServerState.ApiUrl);
                var service = ValvaRiaRpcClient.Instance.GetDatabaseService();
                // Datasource is the layout folder and DatabaseName the file in it, so this names
                // the same file as dbFile.
                var db = new DataConnectionInfo { DatabaseType = DatabaseType.SQLite, Datasource = root, DatabaseName = "project.db3" };
                var config = new UniDataProviderConfig
                {
                    DbDefinitionsFile = VxFileReference.CreateAppDataFileRef(KnownAppDataPath.CommonSchemas, "UniDbDefinitions.xml"),
                    SchemaIndexesFile = VxFileReference.CreateAppDataFileRef(KnownAppDataPath.CommonSchemas, "UniSchemaIndexesWCX.xml"),
                };

                // Each call blocks on Result; a response carries ApiCall, whose Message is shown
                // when IsSuccess is false.
                var created = service.CreateAsync(new DatabaseCreateRequest
                {
                    DbConnectionInfo = db,
                    SchemaCsdlFile = VxFileReference.CreateProgramFileRef(KnownProgramPath.MetaResources, "SQLite", "WCUSER-old.csdl"),
                    UniDataProviderConfig = config,
                }).Result;
                Assert.True(created.ApiCall.IsSuccess, created.ApiCall.Message);
                Assert.Equal("WCUSER", Query(dbFile, "SELECT VER_Type FROM USRVER"));
                Assert.Equal(0L, Query(dbFile, "SELECT COUNT(*) FROM pragma_table_info('SECTION') WHERE name = 'OBJ_PLRSuffix'"));

                var updated = service.UpdateSchemaAsync(new DatabaseUpdateSchemaRequest
                {
                    DbConnectionInfo = db,
                    SchemaCsdlFilePath = VxFileReference.CreateProgramFileRef(KnownProgramPath.MetaResources, "SQLite", "WCUSER.csdl"),
                    UniDataProviderConfig = config,
                }).Result;
                Assert.True(updated.ApiCall.IsSuccess && updated.SchemaHasBeenUpdated, updated.ApiCall.Message);
                // After the update against the full schema the column exists exactly once.
                Assert.Equal(1L, Query(dbFile, "SELECT COUNT(*) FROM pragma_table_info('SECTION') WHERE name = 'OBJ_PLRSuffix'"));

                // The versioned update: a database of an older version row is brought to the master version, a current one is left alone.
                var update = new DatabaseUpdateRequest { DbConnectionInfo = db, SchemaCsdlFile = VxFileReference.CreateProgramFileRef(KnownProgramPath.MetaResources, "SQLite", "WCUSER.csdl"), UniDataProviderConfig = config, MasterVersion = "2023.16.0.0", MasterVersionDate = new DateTime(2026, 1, 1) };
                // The first call uses the master version the database already records and must do
                // nothing. Raising MasterVersion then makes the update run and report the earlier
                // version as PreviousVersion.
                var current = service.UpdateAsync(update).Result;
                Assert.True(current.ApiCall.IsSuccess && !current.UpdatePerformed, current.ApiCall.Message);
                update.MasterVersion = "2023.16.1.0";
                var versioned = service.UpdateAsync(update).Result;
                Assert.True(versioned.ApiCall.IsSuccess && versioned.UpdatePerformed, versioned.ApiCall.Message);
                Assert.Equal("2023.16.0.0", versioned.PreviousVersion);
                // The performed update writes the new master version into the USRVER row.
                Assert.Equal("2023.16.1.0", Query(dbFile, "SELECT VER_Version FROM USRVER"));

                // The project registry: a project registered as opened is listed until its deletion is registered.
                var projects = ValvaRiaRpcClient.Instance.GetProjectService();
                var id = Guid.NewGuid();
                projects.RegisterProjectOpenAsync(new CalveFen.Api.FeatureInterfaces.Project.ProjectRegisterOpenRequest { ProjectItem = new CalveFen.Api.FeatureInterfaces.Project.Model.ProjectItem { ProjectId = id, ProjectName = "P1", DbConnectionInfo = db } }).Wait();
                // The list request has no filter, so the project is picked out by its id among
                // whatever else is registered.
                Assert.Equal("P1", projects.GetProjectItemsAsync(new CalveFen.Api.FeatureInterfaces.Project.ProjectGetListRequest()).Result.ProjectItems.Single(t => t.ProjectId == id).ProjectName);
                projects.RegisterDeletionAsync(new CalveFen.Api.FeatureInterfaces.Project.ProjectRegisterDeletionRequest { ProjectIds = { id } }).Wait();
                Assert.DoesNotContain(projects.GetProjectItemsAsync(new CalveFen.Api.FeatureInterfaces.Project.ProjectGetListRequest()).Result.ProjectItems, t => t.ProjectId == id);

                // A new project (VX's new project wizard): its row goes into the project database, its origin is the database's.
                var initialized = projects.InitializeAsync(new CalveFen.Api.FeatureInterfaces.Project.ProjectInitializeRequest { DbConnectionInfo = db, ProjectName = "North", ProjectPath = Path.Combine(root, "North"), OwnerUserName = "Operator", ProjectionSystemEpsg = "2056" }).Result;
                Assert.True(initialized.ApiCall.IsSuccess, initialized.ApiCall.Message);
                // The origin id must equal VER_GUID of the database's version row. Both sides are
                // compared as text, so the stored value's type does not matter.
                Assert.Equal(Query(dbFile, "SELECT VER_GUID FROM USRVER").ToString(), initialized.ProjectOriginId.ToString());
                // SQLite's || joins the three columns, so one scalar query checks name, owner and
                // coordinate system together.
                Assert.Equal("North|Operator|2056", Query(dbFile, "SELECT PRJ_Key || '|' || PRJ_Owner || '|' || PRJ_CoordSys FROM PROJECT"));

                // A reference built from a bare file name must be refused, and the message must
                // begin with the null-or-empty path text.
                var refused = service.CreateAsync(new DatabaseCreateRequest { DbConnectionInfo = db, SchemaCsdlFile = VxFileReference.CreateProgramFileRef("none.csdl"), UniDataProviderConfig = config }).Result;
                Assert.False(refused.ApiCall.IsSuccess);
                Assert.StartsWith("Schema CSDL file path cannot be null or empty.", refused.ApiCall.Message);
            }
            finally
            {
                // The client is disposed before the server is killed, and the recorded state is
                // cleared afterwards, so no stale address is left for a later run.
                ValvaRiaRpcClient.Instance.Dispose();
                server.Kill();
                RpcServerState.NotifyServerStopped();
            }
            // Reached only when every assertion passed, since it sits after the finally block.
            Directory.Delete(root, true);
        }

        [Fact]
        public void FilesDirectlyInAFolderGivenWithATrailingSeparatorAreListedWithAnEmptyRelativePath()
        {
            // The folder is given with a trailing separator, and so is the Schemas subfolder
            // below. A file lying directly in that subfolder must come back with an empty relative
            // path and an absolute path equal to the plain combination.
            var root = Path.Combine(Path.GetTempPath(), "calvefen-files-" + Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Path.Combine(root, "Schemas"));
            File.WriteAllText(Path.Combine(root, "Schemas", "UniDbDefinitions.xml"), "<x/>");
            // Both root arguments are the separator-terminated folder.
            var provider = new CalveFen.Api.Common.WCv2ApiLocalFileSystemProvider(null, root, root);

            var file = provider.GetAppDataFiles("Schemas" + Path.DirectorySeparatorChar, "UniDbDefinitions.xml").Single();

            Assert.Equal(string.Empty, file.relativePath);
            Assert.Equal(Path.Combine(root, "Schemas", "UniDbDefinitions.xml"), file.absolutePath);
            Directory.Delete(root, true);
        }
    }
}
