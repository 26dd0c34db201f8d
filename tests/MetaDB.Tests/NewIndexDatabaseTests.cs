/*
 * Creates a new SQLite index database through MetaDatabase.Create after ProgramStart has
 * registered the RPC client and callback dispatcher. It checks that the call returns null, that
 * the file exists, and that the database accepts an index column but holds no index rows.
 * ProgramStart's static constructor runs at most once per process, so every test calling Run
 * shares the same registration.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace MetaDB.Tests
{
    /// <summary>MetaDB's "New index database": the index database is created through the database callback dispatcher the program registers (VX's).</summary>
    public class NewIndexDatabaseTests
    {
        [Fact]
        public void NewIndexDatabaseIsCreatedThroughTheProgramsDispatcherAndTakesIndexColumns()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Definitions, root paths and current user are static and are set before any database
            // is created.
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(bin, "Schemas", "UniDbDefinitions.xml"));
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxmetadb-new-" + Guid.NewGuid().ToString("N"))).FullName;
            Directory.CreateDirectory(Path.Combine(folder, "Common", "Schemas"));
            // The schema files are copied under the documents root, where the data descriptor
            // reads them.
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "Schemas")))
                File.Copy(file, Path.Combine(folder, "Common", "Schemas", Path.GetFileName(file)));
            TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath = folder;
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = bin;
            TORLATIXCommon.Application.CurrentUser = new User("Operator");
            // Must run before MetaDatabase.Create, so the dispatcher is registered.
            ProgramStart.Run();
            // what menuItemFileNew_Click hands to MetaDatabase.Create for the chosen <folder>/New_Index_Database.db3
            var indexInfo = new ConnectionInfo { DatabaseType = DatabaseType.SQLite, ServerOrPath = folder, DatabaseName = "New_Index_Database.db3", Authentication = AuthenticationType.None };

            // A null result is the success case asserted next.
            object error = MetaDatabase.Create(4116, indexInfo, "");

            Assert.Null(error);
            Assert.True(File.Exists(Path.Combine(folder, "New_Index_Database.db3")));
            // Opens the new file through the WCMETA schema, as an index database.
            var index = new MetaDatabase(new DataConnector(new DataConnector(indexInfo), "WCMETA"));
            index.Insert(index.NewMetaColumn(DataDescriptor.Instance.GetTableId("SECTION"), "OBJ_Key", "MI_ObjectIdx1"));
            index.Commit();
            Assert.Single(index.ExecuteFunc(context => context.METACOL.ToArray()));
            // A new index has columns only once they are inserted, and no METAIDX rows until it is
            // indexed.
            Assert.Empty(index.ExecuteFunc(context => context.METAIDX.ToArray()));
        }
    }

    /// <summary>What MetaDB's Program.Start joins, once a process: the API services (here in this process) and the program's database callback dispatcher (VX's).</summary>
    internal static class ProgramStart
    {
        /// <summary>
        /// A static constructor runs once per process, on the first Run call, so repeated Run calls
        /// do not register the RPC client or dispatcher again.
        /// </summary>
        static ProgramStart()
        {
            TORLATIX.ValvaRia.Database.RpcImplementation.RpcFeatures.SetDefaultRpcClient(() => new Database.Tests.InProcessRpcClient());
            TORLATIX.App.ValvaRia.VX.CallBackDispatcher.Init();
        }

        /// <summary>
        /// Empty on purpose: calling Run only triggers the static constructor.
        /// </summary>
        internal static void Run()
        {
        }
    }
}
