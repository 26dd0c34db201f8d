/*
 * Sets up a temporary installed layout, starts the RPC server process once for every test class in
 * the collection, and creates new SQLite project databases through it. The constructor copies the
 * server, the models and the schemas, points the application root at the copy, and starts and
 * polls the server. It then installs the default RPC client. Dispose undoes these steps in reverse
 * order.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Threading;
using CalveFen.Rpc.ClientNet48;
using CalveFen.Rpc.Common;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database.RpcImplementation;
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
        /// <summary>
        /// This must match the name in each [Collection] attribute, or a class gets no fixture
        /// instance.
        /// </summary>
        public const string Collection = "RPC server";
        public readonly string Root = Path.Combine(Path.GetTempPath(), "vxupdate-" + Path.GetRandomFileName());
        readonly Process _server;

        public RpcServerFixture()
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            var repository = bin;
            // BaseDirectory ends with a separator, and GetDirectoryName on such a path returns the
            // same folder, so the separator is trimmed to actually climb. If no ancestor holds the
            // solution, GetDirectoryName eventually returns null and Path.Combine throws, so the
            // fixture fails.
            while (!File.Exists(Path.Combine(repository, "ValvaRia.sln")))
                repository = Path.GetDirectoryName(repository.TrimEnd('/', '\\'));
            var programRoot = Path.Combine(Root, "TORLATIX");
            Copy(Path.Combine(repository, "CalveFen.Rpc.Server", "bin", "Debug", "net10.0"), Path.Combine(programRoot, "RpcServer"));
            Copy(Path.Combine(bin, "MetaResources"), Path.Combine(programRoot, "MetaResources"));
            Copy(Path.Combine(bin, "Schemas"), Path.Combine(Root, "Documents", "Common", "Schemas"));
            // Names "Documents" as the data root, which is the folder the schemas were copied into
            // under Root.
            File.WriteAllText(Path.Combine(programRoot, "dataroot.vx"), "Documents");
            // Set before the server starts, so the program side resolves its paths inside the
            // copied layout.
            VXRootPathsProvider.ApplicationRootPath = programRoot;

            RpcServerState.NotifyServerStopped();
            _server = Process.Start(new ProcessStartInfo { FileName = Path.Combine(programRoot, "RpcServer", "CalveFen.Rpc.Server.exe"), CreateNoWindow = true });
            // Polls up to 300 times at 100 ms, about 30 seconds. If the server is still not
            // running, the constructor goes on without failing here.
            for (var i = 0; i < 300 && !RpcServerState.IsServerRunning(out _); i++)
                Thread.Sleep(100);
            // Installed only after the server is up, so RpcFeatures calls use the shared client.
            RpcFeatures.SetDefaultRpcClient(() => ValvaRiaRpcClient.Instance);
        }

        public void Dispose()
        {
            // The client is disposed before the server process is killed. The temporary tree is
            // then deleted recursively.
            ValvaRiaRpcClient.Instance.Dispose();
            _server.Kill();
            RpcServerState.NotifyServerStopped();
            Directory.Delete(Root, true);
        }

        static void Copy(string from, string to)
        {
            foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                // The path relative to the source assumes the source has no trailing separator.
                // For example, from "bin/Schemas" the file "bin/Schemas/a/b.xsd" becomes "a/b.xsd"
                // under the target.
                var target = Path.Combine(to, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // Copies without overwrite, which works because Root is always new.
                File.Copy(file, target);
            }
        }

        /// <summary>A new SQLite project database of the current schema, made as VX makes one (through the RPC features).</summary>
        public ConnectionInfo NewProjectDatabase(WCSchemaType schema = WCSchemaType.WCUSER)
        {
            // Each database gets its own random folder under Root, so the file name Project.db3
            // can repeat without clashing.
            var folder = Directory.CreateDirectory(Path.Combine(Root, Path.GetRandomFileName())).FullName;
            var info = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Project.db3" };
            Assert.True(new RpcFeatures().TryCreateDatabase(schema, info));
            return info;
        }

        /// <summary>
        /// Opens a separate SQLite connection for each call and returns the first column of the
        /// first row. SQLite returns COUNT as a long, which is why the tests compare with 1L.
        /// </summary>
        public static object Query(ConnectionInfo info, string sql)
        {
            using (var connection = new SQLiteConnection($"Data Source={info.FullName}"))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }
    }

    /// <summary>
    /// xUnit creates one RpcServerFixture for every class in this named collection and disposes it
    /// after the last one.
    /// </summary>
    [CollectionDefinition(RpcServerFixture.Collection)]
    public class RpcServerCollection : ICollectionFixture<RpcServerFixture> { }
}
