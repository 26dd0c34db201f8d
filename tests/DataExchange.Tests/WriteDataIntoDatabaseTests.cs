using System;
using System.Data;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Database.RpcImplementation;
using TORLATIX.ValvaRia.DataExchange.Database;
using Xunit;
using Db = TORLATIX.ValvaRia.Database.Database;

namespace DataExchange.Tests
{
    /// <summary>
    /// The import wizard's last step: the exchange data set written into a new SQLite project database and its meta
    /// database, both made as the wizard makes them (ActionOnDatabase, Database.Create through the dispatcher that VX
    /// registers, which asks the API over RPC).
    /// </summary>
    [Collection(nameof(WriteDataIntoDatabaseTests))]
    public class WriteDataIntoDatabaseTests
    {
        /// <summary>Runs alone: it sets the program's statics (settings, system database, logged-in user) that other tests set too.</summary>
        [CollectionDefinition(nameof(WriteDataIntoDatabaseTests), DisableParallelization = true)]
        public class Alone { }

        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        static readonly SystemDatabase SystemDb;

        static WriteDataIntoDatabaseTests()
        {
            // the installed layout the API reads: the models in the program root, the schema definitions in the documents root
            string program = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = program;
            Copy(Path.Combine(Bin, "MetaResources"), Path.Combine(program, "MetaResources"));
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
            string documents = Path.Combine(Path.GetTempPath(), "vxdocs-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(Bin, "Schemas"), Path.Combine(documents, "Common", "Schemas"));
            TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath = documents;
            // VX's start: the RPC client, and Database.Create handed to the API (CallBackDispatcher.Init)
            RpcFeatures.SetDefaultRpcClient(() => new Database.Tests.InProcessRpcClient());
            Db.OnDispatcher += CreateThroughTheApi;
            // the program's open system database (a system database ships with the program: its schema made into SQLite)
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            var system = new ConnectionInfo(DatabaseType.SQLite) { DataSource = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxsys-" + Guid.NewGuid().ToString("N"))).FullName, DatabaseName = "WCSYS.db3" };
            UniDataProvider.CreateSQLiteDb(system.FullName, UniSchemaConverter.ConvertEFCSDLDefinition(
                Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCSYS.csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml")));
            var systemDb = SystemDb = new SystemDatabase(new DataConnector(new DataConnector(system), "WCSYS", true), false);
            // the user logged in (the project file keeps who made it)
            User user = systemDb.NewUser("INSPECTOR", new TORLATIX.Core.CryptoCoder().EncryptString("secret", null));
            UserGroup group = systemDb.NewUserGroup("Inspectors", 5);
            systemDb.Insert(group);
            user.SetUserGroup(group);
            systemDb.Insert(user);
            systemDb.Commit();
            Assert.True(TORLATIXCommon.Application.Login(user, "secret"));
        }

        static void Copy(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        static object CreateThroughTheApi(object sender, string type, int mode, params object[] args) =>
            type != "DATABASE.CREATE" || new RpcFeatures().TryCreateDatabase((WCSchemaType)args[0], (ConnectionInfo)args[1]) ? null : "not created";

        static DataTable Table(string name, params (string Column, object Value)[] cells)
        {
            var table = new DataTable(name);
            foreach (var cell in cells)
                table.Columns.Add(cell.Column, cell.Value.GetType());
            table.Rows.Add(cells.Select(c => c.Value).ToArray());
            return table;
        }

        static DataSet Set(params DataTable[] tables)
        {
            var set = new DataSet();
            set.Tables.AddRange(tables);
            return set;
        }

        /// <summary>New project and meta databases in a new folder, made by the wizard's database steps.</summary>
        static DbConnectionProperties NewDatabases(ConfigInfo config)
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vximport-" + Guid.NewGuid().ToString("N"))).FullName;
            var settings = new DbConnectionProperties
            {
                WcuserDbType = DatabaseType.SQLite, WcuserServer = folder, WcuserDatabase = "Project.db3", WcuserPath = folder,
                WcmetaDbType = DatabaseType.SQLite, WcmetaServer = folder, WcmetaDatabase = "Meta.db3", WcmetaPath = folder,
            };
            new ActionOnDatabase().RunCreateUserDatabase(config, settings);
            new ActionOnDatabase().RunCreateMetaDatabase(config, settings);
            return settings;
        }

        /// <summary>Runs the wizard's write step on the two data sets and answers its log.</summary>
        static string Write(DbConnectionProperties settings, ConfigInfo config, bool useExistingMeta, DataSet user, DataSet meta)
        {
            // the program's settings and open system database, as VX has them from its start (the project file takes
            // its auto naming and the system connection from them)
            TORLATIXCommon.Application.Environment.SystemDatabase = SystemDb;
            TORLATIX.Core.BaseConfig.Instance = new TORLATIX.Core.BaseConfig(null, "Program.config", settings.WcuserPath);
            string log = Path.Combine(settings.WcuserPath, Guid.NewGuid().ToString("N") + ".log");
            var logger = new ErrorLogger();
            logger.OpenWriter(log);
            new WriteDataIntoDatabase().Write(new FileName { ImportWcuserData = user, ImportWcmetaData = meta }, settings, logger, config, useExistingMeta);
            logger.Close();
            return File.ReadAllText(log);
        }

        static DataTable Project(DbConnectionProperties settings, Guid pk) =>
            Table("PROJECT", ("PRJ_PK", pk), ("PRJ_Key", "P1"), ("PRJ_Path", settings.WcuserPath));

        [Fact]
        public void TheImportWritesTheSectionItsInspectionAndItsObservationIntoTheProjectDatabase()
        {
            Guid project = Guid.NewGuid(), section = Guid.NewGuid(), inspection = Guid.NewGuid(), observation = Guid.NewGuid();
            var config = new ConfigInfo { ImportInspections = true };
            DbConnectionProperties settings = NewDatabases(config);

            string log = Write(settings, config, false, Set(
                Project(settings, project),
                // the export carries the computed columns too (the pipe's level from its line), which the import leaves
                Table("SECTION", ("OBJ_PK", section), ("OBJ_Key", "S-1"), ("OBJ_Project_FK", project), ("OBJ_Length", 42.5m),
                    ("OBJ_Shape_WKT", "LINESTRING Z (1 2 99, 4 6 98)"), ("V_OBJ_FromNodePipe_Z", 99m)),
                Table("SECINSP", ("INS_PK", inspection), ("INS_Key", "I-1"), ("INS_Section_FK", section)),
                Table("SECOBS", ("OBS_PK", observation), ("OBS_Inspection_FK", inspection), ("OBS_Distance", 12.34m), ("OBS_OpCode", "BAB"))), new DataSet());

            Assert.Equal("", config.ErrorMessage);
            Assert.Contains("Nr elements on SECOBS imported: 1", log);
            using (var userDb = new UserDatabase(new DataConnector(new DataConnector(settings.GetUserConnectorInfo()), "WCUSER", true), false))
            {
                var db = userDb.Entity;
                Assert.Equal("P1", db.PROJECT.Single().PRJ_Key);
                var sec = db.SECTION.Single();
                Assert.Equal(("S-1", project, 42.5m, 99m), (sec.OBJ_Key, sec.OBJ_Project_FK, sec.OBJ_Length, sec.V_OBJ_FromNodePipe_Z));
                Assert.Equal(section, db.SECINSP.Single(i => i.INS_Key == "I-1").INS_Section_FK);
                var obs = db.SECOBS.Single();
                Assert.Equal((inspection, 12.34m, "BAB"), (obs.OBS_Inspection_FK, obs.OBS_Distance, obs.OBS_OpCode));
            }
            Assert.True(File.Exists(Path.Combine(settings.WcuserPath, "project.vx")));
        }

        [Fact]
        public void WithTheExistingMetaDatabaseAParticipantAlreadyThereIsUpdatedNotAddedAgain()
        {
            var config = new ConfigInfo { ImportInspections = true };
            DbConnectionProperties settings = NewDatabases(config);
            Func<string, DataSet> participant = phone =>
                Set(Table("PARTICIPANT", ("P_Key", "K1"), ("P_Name1", "Kanal GmbH"), ("P_Address1", "Ring 1"), ("P_City", "Köln"), ("P_Type", "CON"), ("P_Phone", phone)));

            Write(settings, config, false, Set(Project(settings, Guid.NewGuid())), participant("111"));
            Write(settings, config, true, new DataSet(), participant("222"));

            Assert.Equal("", config.ErrorMessage);
            var meta = new ConnectionInfo(DatabaseType.SQLite) { DataSource = settings.WcmetaServer, DatabaseName = settings.WcmetaDatabase };
            using (var metaDb = new MetaDatabase(new DataConnector(new DataConnector(meta), "WCMETA", true), false))
                Assert.Equal("222", metaDb.Entity.PARTICIPANT.Single(p => p.P_Name1 == "Kanal GmbH").P_Phone);
        }
    }
}
