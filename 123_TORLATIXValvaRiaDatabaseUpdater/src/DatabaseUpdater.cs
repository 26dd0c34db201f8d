/*
 * Holds the shared folders, the system database and a progress handler used by schema updates, and
 * brings a database up to the current schema version. Most setters copy their value into
 * DatabaseInitializer, and some also into CheckForUpdate, so these settings must be assigned
 * through the properties and not the fields. Update first repairs a SQLite NODMES constraint if
 * needed, then asks RpcFeatures to run the update against the version from
 * GetCurrentSchemaVersion. Only when that call reports a specific update does it run the data
 * migrations for the schema type. GetSchema builds a UniSchema from the CSDL model file, and the
 * constraint repair uses it to recreate a SQLite file.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DatabaseUpdater.DataMigrations;
using TORLATIX.UniDataProvider.Schema.Index;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.RpcImplementation;
using System.IO;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;
using System.Data.Entity;
using TORLATIX.ValvaRia.Data.EFModelCreation;

// ReSharper disable once CheckNamespace
namespace TORLATIX.ValvaRia.DatabaseUpdater
{
    public static partial class DatabaseUpdater
    {
        /// <summary>
        /// Registry of data migrations, starting with the section-offset-to-node-offset migration;
        /// as a public static list, other code can extend it.
        /// </summary>
        public static List<IDataMigration> DataMigrationsList = new List<IDataMigration>()
        {
            new SectionOffsetToNodeOffsetMigration()
        };

        /// <summary>
        /// Version string and date per schema type, the same pair shape that Update reads from
        /// GetCurrentSchemaVersion.
        /// </summary>
        private static Dictionary<WCSchemaType, KeyValuePair<string, DateTime>> _storedVersions = new Dictionary<WCSchemaType, KeyValuePair<string, DateTime>>();

        /// <summary>
        /// Default folders; the matching properties replace them and pass the new value on to the
        /// initializer.
        /// </summary>
        private static string m_protocolRoot = @"C:\Users\Public\Documents\TORLATIX\Common\Protocols";
        private static string m_masterPath = @"C:\Users\Public\Documents\TORLATIX\Common\Master";
        private static string m_scriptPath = @"C:\Users\Public\Documents\TORLATIX\Common\Scripts";
        private static string m_schemaPath = @"C:\Users\Public\Documents\TORLATIX\Common\Schemas";
        private static string m_resourcesPath = @"C:\Users\Public\Documents\TORLATIX\Common\Resources";
        private static string m_updatePath = @"C:\Users\Public\Documents\TORLATIX\Common\Updates";
        /// <summary>
        /// Has no default and stays null until GlobalMeta is assigned.
        /// </summary>
        private static string m_globalMeta;

        private static SystemDatabase m_systemDatabase = null;
        private static Core_ShowProgress m_showProgressHandler = null;
        private static int m_processLine = 0;

        public static string ProtocolPath
        {
            get { return m_protocolRoot; }
            set
            {
                m_protocolRoot = value;

                // Keeps DatabaseInitializer on the same folder; writing the field directly would
                // leave the initializer on the old path.
                DatabaseInitializer.ProtocolPath = value;
            }
        }

        public static string MasterPath
        {
            get { return m_masterPath; }
            set
            {
                m_masterPath = value;

                DatabaseInitializer.MasterPath = value;
            }
        }

        public static string ScriptPath
        {
            get { return m_scriptPath; }
            set
            {
                m_scriptPath = value;

                DatabaseInitializer.ScriptPath = value;
            }
        }

        public static string SchemaPath
        {
            get { return m_schemaPath; }
            set
            {
                m_schemaPath = value;

                DatabaseInitializer.SchemaPath = value;
            }
        }

        public static string ResourcesPath
        {
            get { return m_resourcesPath; }
            set
            {
                m_resourcesPath = value;

                // Resources go to both CheckForUpdate and DatabaseInitializer, while the other
                // paths only reach the initializer.
                CheckForUpdate.ResourcesPath = value;

                DatabaseInitializer.ResourcesPath = value;
            }
        }

        public static string UpdatePath
        {
            get { return m_updatePath; }
            set
            {
                m_updatePath = value;

                DatabaseInitializer.UpdatePath = value;
            }
        }

        public static string GlobalMeta
        {
            get { return m_globalMeta; }
            set
            {
                m_globalMeta = value;

                // Global meta only reaches CheckForUpdate, not DatabaseInitializer.
                CheckForUpdate.GlobalMeta = value;
            }
        }

        public static SystemDatabase SystemDatabase
        {
            get { return m_systemDatabase; }
            set
            {
                m_systemDatabase = value;
                // Both helpers get the same instance, so the version checks and the initializer
                // work against one system database.
                CheckForUpdate.SystemDatabase = value;

                DatabaseInitializer.SystemDatabase = value;
            }
        }

        public static Core_ShowProgress ShowProgressHandler
        {
            get { return m_showProgressHandler; }
            set
            {
                m_showProgressHandler = value;

                DatabaseInitializer.ShowProgressHandler = value;
            }
        }

        public static int ProcessLine
        {
            get { return m_processLine; }
            set { m_processLine = value; }
        }

        /// <summary>
        /// The model path is MetaResourcePath, then the display name of the database type, then the
        /// model name of the schema type with ".csdl". Index definitions come from
        /// UniSchemaIndexesWCX.xml in SchemaPath.
        /// </summary>
        public static UniSchema GetSchema(DatabaseType databaseType, WCSchemaType schemaType)
        {
            // Type mappings are loaded lazily, only once; later calls reuse them even if
            // SchemaPath changes afterwards.
            if (UniDataProvider.UniDataProvider.DatabaseDefinitions == null)
            {
                UniDataProvider.UniDataProvider.DatabaseDefinitions = UniDataProvider.UniDbTypeMapping.UniDbDefinitions.CreateFromXml(Path.Combine(
                    SchemaPath, "UniDbDefinitions.xml"));
            }

            string uniSchemaIndexFileName = Path.Combine(SchemaPath, "UniSchemaIndexesWCX.xml");
            return UniSchemaConverter.ConvertEFCSDLDefinition(
                Path.Combine(DataConnector.MetaResourcePath, TORLATIX.Data.Data.GetDbTypeDisplay(databaseType), string.Format("{0}.csdl", schemaType.ToModelName())), uniSchemaIndexFileName);
        }

        /// <summary>
        /// Rebuilds a ValvaRiaUser SQLite file whose NODMES table carries the MES_BUILDING_FK
        /// constraint with an ON UPDATE or ON DELETE clause. The old file is moved to the sibling
        /// Trash\DB folder, and a new file is created from the current schema and filled from the
        /// old one.
        /// </summary>
        public static void CheckAndFixConstraintBug(ConnectionInfo connInfo, WCSchemaType schemaType)
        {
            // Returns at once unless the NODMES definition shows the constraint with an ON UPDATE
            // or ON DELETE clause.
            if (!CheckSQLiteConstraintBug(connInfo, schemaType)) return;

            string sqlFile = Path.Combine(connInfo.DataSource, connInfo.DatabaseName);
            FileInfo sqlFileInfo = new FileInfo(sqlFile);
            // Without a Trash\DB folder next to the database's folder, the repair is skipped and
            // the file stays where it is.
            if (!Directory.Exists(Path.Combine(sqlFileInfo.Directory.FullName, @"..\Trash\DB"))) return;
            // A read-only file, folder or drive root also skips the repair, because the file must
            // be copied out, deleted and recreated.
            if (sqlFileInfo.Attributes.HasFlag(FileAttributes.ReadOnly) || sqlFileInfo.Directory.Attributes.HasFlag(FileAttributes.ReadOnly) ||
                sqlFileInfo.Directory.Root.Attributes.HasFlag(FileAttributes.ReadOnly)) return;

            string fileName = null;
            // Picks the first free backup name: "<name>.save1", then ".save2" if that exists, and
            // so on up to ".save999".
            for (int i = 1; i < 1000; i++)
            {
                fileName = Path.Combine(sqlFileInfo.Directory.FullName, @"..\Trash\DB", sqlFileInfo.Name + ".save" + i);
                if (!File.Exists(fileName)) break;
            }

            try
            {
                // Copy-then-delete clears the original path so that CreateSQLiteDb can create a
                // fresh file there.
                File.Copy(sqlFile, fileName);
                File.Delete(sqlFile);

                var provider = UniDataProvider.UniDataProvider.OpenSQLiteDb(fileName);
                provider.GetUniSchema();

                // The new file at the original path gets the current schema from GetSchema, and
                // the rows of the moved file are then transferred into it.
                var tempDb = UniDataProvider.UniDataProvider.CreateSQLiteDb(sqlFile, GetSchema(DatabaseType.SQLite, schemaType));
                DatabaseConverter.TransferObjects(provider, tempDb);
            }
            catch (Exception ex)
            {
                // Failures are reported and not rethrown, so Update goes on to the schema update.
                ProgressNotification.ProgressException(null, new TORLATIXGeneralException("Failure during fix of constraint bug in SQLite. See inner exception", ex));
            }
        }

        private static bool CheckSQLiteConstraintBug(ConnectionInfo connInfo, WCSchemaType schemaType)
        {
            // Only the ValvaRiaUser schema on SQLite is inspected. Every other combination reports
            // no defect.
            if (schemaType != WCSchemaType.ValvaRiaUser || connInfo.DatabaseType != DatabaseType.SQLite) return false;

            // The stored CREATE statement is upper-cased and split into lines. Both the constraint
            // name and the clause must be on the same line to count. A missing NODMES table yields
            // an empty string and therefore false.
            bool result = false;
            using (var dataConnector = new DataConnector(connInfo))
            {
                var conn = dataConnector.Connection;
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT sql FROM sqlite_master WHERE name='NODMES'";
                    var text = Convert.ToString(cmd.ExecuteScalar() ?? string.Empty).ToUpper();
                    var lines = text.Split('\r', '\n').Where(t => !string.IsNullOrEmpty(t)).ToList();
                    foreach (var line in lines)
                    {
                        if (line.Contains("CONSTRAINT") && line.Contains("MES_BUILDING_FK"))
                        {
                            if (line.Contains(" ON UPDATE ") || line.Contains(" ON DELETE "))
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// Returns an empty string on success, or the message from TryDatabaseUpdate when that call
        /// fails. updatePerformed is true only when that call reports a specific update, and
        /// previousVersion is taken from it.
        /// </summary>
        public static string Update(ConnectionInfo connInfo, WCSchemaType schemaType, out bool updatePerformed, out string previousVersion)
        {
            updatePerformed = false;
            // Runs before the credentials are cleared, so the constraint check connects with
            // connInfo exactly as the caller passed it.
            CheckAndFixConstraintBug(connInfo, schemaType);

            // Under Windows authentication, any stored user name and password are removed from
            // connInfo before the update.
            if (connInfo.Authentication == AuthenticationType.WinNT)
            {
                connInfo.UserName = null;
                connInfo.Password = null;
            }

            KeyValuePair<string, DateTime> currentVersion = GetCurrentSchemaVersion(schemaType);
            
            if (!new RpcFeatures().TryDatabaseUpdate(schemaType, connInfo, currentVersion.Key, currentVersion.Value, out bool executeSpecificUpdate, out string exceptionMessage, out previousVersion))
            {
                return exceptionMessage;
            }
            updatePerformed = executeSpecificUpdate;

            if(updatePerformed )
            {
                var version = previousVersion ?? "0.0.0.0";
                using (var connector = new DataConnector(connInfo))
                {
                    connector.Connection.Open();

                    // ValvaRiaUser runs four steps in this order, the first on the open connection
                    // and the others with connInfo. WCMETA runs one step, and any other schema
                    // type runs none.
                    switch (schemaType)
                    {
                        case WCSchemaType.ValvaRiaUser:
                            UpdateToNewGeoConcept.Update(version, connector.Connection, isOracle: false);
                            new LocationToObjectMigration(version, connInfo, SystemDatabase).Run();
                            new UpdateUsrcolAfterNewGeoAndLocationMigration(version, connInfo).Run();
                            new FixRehabilitationPlanShowsDeletedSections(version, connInfo).Run();
                            break;
                        case WCSchemaType.WCMETA:
                            new ContactToParticipantMigration(connInfo).Run();
                            break;
                    }

                    connector.Connection.Close();
                }
            }

            return string.Empty;
        }

        private static string SqlLiteDatabaseUpdate(ConnectionInfo updateInfo, string result, string sqliteFileName)
        {
            // Blocks on the async version through Task.Run, so its awaits run on a pool thread and
            // do not need the caller's synchronization context.
            return Task.Run(async () => { return await SqlLiteDatabaseUpdateAsync(updateInfo , result, sqliteFileName); }).GetAwaiter().GetResult();
        }

        private static async Task<string> SqlLiteDatabaseUpdateAsync(ConnectionInfo updateInfo, string result, string sqliteFileName)
        {
            // Acts only on SQLite when a temp file name is given and result is still null;
            // otherwise the incoming result is returned unchanged.
            if (updateInfo.DatabaseType == DatabaseType.SQLite && !string.IsNullOrEmpty(sqliteFileName) &&
                result == null)
            {
                System.GC.Collect(); // LockUp other handles to temp SQLite-File (which is locked by existing handles)
                bool needsRetry = false;
                // Moves the live file to ".bak" and then moves the temp file into its place. Each
                // failed rename waits 50 ms and is only flagged, not repeated.
                if (!CoreLib.RenameFile(updateInfo.FullName, updateInfo.FullName + ".bak"))
                {
                    await Task.Delay(50);
                    needsRetry = true;
                }

                if (!CoreLib.RenameFile(sqliteFileName, updateInfo.FullName))
                {
                    await Task.Delay(50);
                    needsRetry = true;
                }

                if (needsRetry)
                {
                    // Because result is null on this path, the message alone becomes the returned
                    // result.
                    result = result + "Cannot update/rename SQLite database [" + updateInfo.FullName + "]! Database may be locked.";
                }
            }

            return result;
        }
    }
}
