using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using CalveFen.Rpc.ClientNet48;
using CalveFen.Rpc.Common;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.RpcImplementation;
using TORLATIX.ValvaRia.DatabaseUpdater;
using Xunit;

namespace DatabaseUpdater.Tests
{
    /// <summary>
    /// The RPC server started once from an installed layout (program root with the server and the models,
    /// documents root with the UniDataProvider definitions), as ValvaRia VX starts it, and the RPC features
    /// given the RPC client; the client stays for the whole run, as in the program.
    /// </summary>
    public sealed class RpcServerFixture : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "vxupdate-" + Path.GetRandomFileName());
        readonly Process _server;

        public RpcServerFixture()
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            var repository = bin;
            while (!File.Exists(Path.Combine(repository, "ValvaRia.sln")))
                repository = Path.GetDirectoryName(repository.TrimEnd('/', '\\'));
            var programRoot = Path.Combine(Root, "TORLATIX");
            Copy(Path.Combine(repository, "CalveFen.Rpc.Server", "bin", "Debug", "net10.0"), Path.Combine(programRoot, "RpcServer"));
            Copy(Path.Combine(bin, "MetaResources"), Path.Combine(programRoot, "MetaResources"));
            Copy(Path.Combine(bin, "Schemas"), Path.Combine(Root, "Documents", "Common", "Schemas"));
            File.WriteAllText(Path.Combine(programRoot, "dataroot.vx"), "Documents");
            VXRootPathsProvider.ApplicationRootPath = programRoot;

            RpcServerState.NotifyServerStopped();
            _server = Process.Start(new ProcessStartInfo { FileName = Path.Combine(programRoot, "RpcServer", "CalveFen.Rpc.Server.exe"), CreateNoWindow = true });
            for (var i = 0; i < 300 && !RpcServerState.IsServerRunning(out _); i++)
                Thread.Sleep(100);
            RpcFeatures.SetDefaultRpcClient(() => ValvaRiaRpcClient.Instance);
        }

        public void Dispose()
        {
            ValvaRiaRpcClient.Instance.Dispose();
            _server.Kill();
            RpcServerState.NotifyServerStopped();
            Directory.Delete(Root, true);
        }

        static void Copy(string from, string to)
        {
            foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(to, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }
    }

    /// <summary>The schema update as ValvaRia VX runs it on a SQLite project database it opens.</summary>
    public class DatabaseUpdaterTests : IClassFixture<RpcServerFixture>
    {
        readonly RpcServerFixture _rpc;

        public DatabaseUpdaterTests(RpcServerFixture rpc) => _rpc = rpc;

        ConnectionInfo NewProjectDatabase()
        {
            var folder = Directory.CreateDirectory(Path.Combine(_rpc.Root, Path.GetRandomFileName())).FullName;
            var info = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Project.db3" };
            Assert.True(new RpcFeatures().TryCreateDatabase(WCSchemaType.WCUSER, info));
            return info;
        }

        static object Query(ConnectionInfo info, string sql)
        {
            using (var connection = new SQLiteConnection($"Data Source={info.FullName}"))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// A project database of the version before: its sections lack a column the current model has and its
        /// version row says 7.9. Opening it updates the schema, keeps the rows, records the current version, runs
        /// the migrations of the update and then the data migrations the old version still needs.
        /// </summary>
        [Fact]
        public void AnOlderProjectDatabaseIsBroughtToTheCurrentSchema()
        {
            var info = NewProjectDatabase();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Offset = 1.5m, PROJECT = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" } };
                section.SECINSP.Add(new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I1", INS_InspectionDir = 1 });
                context.AddToSECTION(section);
                context.SaveChanges();
            }
            // one version back
            Query(info, "ALTER TABLE SECTION DROP COLUMN OBJ_FromHorizontalOffset");
            Query(info, "UPDATE USRVER SET VER_Version = '7.9.0.0'");

            Assert.True(CheckForUpdate.CheckForUpdateWCUSER(new DataConnector(info), null, out var previousVersion));

            Assert.Equal("7.9.0.0", previousVersion);
            Assert.Equal(ValvaRiaData.SCHEMAS.SCHEMAList.Single(v => v.VER_Type == "WCUSER").VER_Version, Query(info, "SELECT VER_Version FROM USRVER"));
            Assert.Equal(1L, Query(info, "SELECT COUNT(*) FROM pragma_table_info('SECTION') WHERE name = 'OBJ_FromHorizontalOffset'"));
            Assert.Equal("S1", Query(info, "SELECT OBJ_Key FROM SECTION"));
            Assert.Equal(1L, Query(info, "SELECT COUNT(*) FROM USRLOG WHERE L_Key = 'USRCOL/AfterNewGeoAndLocationMigration'"));

            // behind the update, as the project is opened: the data migrations that the old version needs
            using (var database = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
            {
                foreach (var migration in TORLATIX.ValvaRia.DatabaseUpdater.DatabaseUpdater.DataMigrationsList.Where(m => m.ShouldRun(new Version(previousVersion))))
                    migration.Run(database);
            }
            Assert.Equal(1.5m, Convert.ToDecimal(Query(info, "SELECT OBJ_FromHorizontalOffset FROM SECTION")));
        }

        /// <summary>A database of the current version is left as it is; a database that is not there gives the error.</summary>
        [Fact]
        public void ACurrentDatabaseIsLeftAsItIsAndAMissingOneReportsTheError()
        {
            var info = NewProjectDatabase();

            var error = TORLATIX.ValvaRia.DatabaseUpdater.DatabaseUpdater.Update(info, WCSchemaType.WCUSER, out bool updated, out string previous);

            Assert.Equal(string.Empty, error);
            Assert.False(updated);
            Assert.Equal(ValvaRiaData.SCHEMAS.SCHEMAList.Single(v => v.VER_Type == "WCUSER").VER_Version, previous);
            Assert.Equal(0L, Query(info, "SELECT COUNT(*) FROM USRLOG"));

            Assert.False(CheckForUpdate.CheckForUpdateWCUSER(new DataConnector(new ConnectionInfo(info, "Missing.db3")), null, out _));
        }
    }
}
