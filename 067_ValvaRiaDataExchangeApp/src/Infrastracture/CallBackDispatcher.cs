/*
 * Runs database maintenance requests that arrive as named callbacks: create, initialize, update,
 * fast-update, clean, or copy a project. Init hooks OnDatabaseAction onto Database.OnDispatcher,
 * and each request then passes a schema type, a ConnectionInfo and a database name in paramArray.
 * The handler loops over a dispatcher string, so one request can run several steps in a row.
 * Creating a database moves on to initializing it when the mode asks for it. Failure messages
 * build up in one result, which is null when no step reported a problem, a string when any did, or
 * the caught exception if one was thrown.
 */
using System;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Data;
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.TORLATIXCommon;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.ValvaRia.Master;
using DataExchangeLogger = TORLATIX.ValvaRia.DataExchange.Base.Infrastructure.DataExchangeLogger;

namespace ValvaRia.DataExchange.App.Infrastracture
{
    /// <summary>
    /// Static-only callback host; it holds no state between calls, and every request rebuilds its
    /// connectors from the ConnectionInfo it receives.
    /// </summary>
    class CallBackDispatcher
    {
        /// <summary>
        /// Must run before any code raises Database.OnDispatcher, or requests go unhandled; each
        /// call adds one more subscription, so calling it twice runs every request twice.
        /// </summary>
        public static void Init()
        {
            // define call-back dispatcher
            Database.OnDispatcher += OnDatabaseAction;
        }

        /// <summary>
        /// Returns null on success or when too few parameters are given, accumulated error text
        /// when a step failed, or the Exception object itself when anything throws, including a bad
        /// cast of a paramArray entry.
        /// </summary>
        private static object OnDatabaseAction(object sender, string dispatcher, int mode, object[] paramArray)
        {
            // Shared by the ACCESS branch, as the folder for the file structure, and by the
            // LoadFromPriority calls, which take it by ref.
            string outputInfo = null;
            object retVal = null;
            // Only written by DatabaseUpdater.Update; nothing here reads it afterwards.
            bool updated;
            // Fewer than three parameters returns null, the same value a request with no errors
            // returns, so a caller cannot tell the two apart.
            if (paramArray.Length < 3)
                return null;

            try
            {
                WCSchemaType schemaType = (WCSchemaType)paramArray[0];
                ConnectionInfo connectionInfo = (ConnectionInfo)paramArray[1];
                string databaseName = (string)paramArray[2];

                DatabaseType databaseType = connectionInfo.DatabaseType;
                string dataSource = connectionInfo.DataSource;
                string databaseNameEx = connectionInfo.DatabaseName;
                string username = connectionInfo.UserName;
                // The stored password is decrypted once here; an empty or missing one stays null
                // and reaches the connectors as null.
                string password = null;
                if (!string.IsNullOrEmpty(connectionInfo.Password))
                    password = TORLATIX.Core.Core.CryptoLib.DecryptString(connectionInfo.Password, null);
                string oraPassword = connectionInfo.OraPassword;
                bool integratedSecurity = connectionInfo.IntegratedSecurity;
                bool encrypted = connectionInfo.Encrypted;
                string options = connectionInfo.Options;

                // With no explicit name, the data source doubles as the database name, for example
                // a SQLite folder or file path.
                if (string.IsNullOrEmpty(databaseName))
                    databaseName = dataSource;
                if (databaseType == DatabaseType.ORACLE)       // ORACLE can not use integrated security
                    integratedSecurity = false;

                // Each case sets dispatcher to the next step or to null; the loop stops as soon as
                // it is null or empty, so only DATABASE.CREATE can chain to another step.
                do
                {
                    switch (dispatcher)
                    {
                        // call back: create database
                        case "DATABASE.CREATE":

                            // reset for ACCESS first
                            if (schemaType == WCSchemaType.ACCESS && (mode & TORLATIXGenMode.ValvaRia) == 0)
                            {
                                // A name ending in \DB means the parent folder is the target, so
                                // C:\Proj\DB gives C:\Proj, while C:\Proj is used as it is.
                                if (!databaseName.EndsWith("\\DB", StringComparison.OrdinalIgnoreCase))
                                    outputInfo = databaseName;
                                else
                                    outputInfo = Path.GetDirectoryName(databaseName);
                                // A failed Create only records a message; the transfer file and
                                // database creation still run afterwards.
                                V9FileStructure vxFile = new V9FileStructure(outputInfo);
                                if (!vxFile.Create())
                                    retVal += "Cannot create VX file structure on [" + outputInfo + "]!" + "\n";
                                
                                TORLATIX.ValvaRia.ValvaRiaLib.CreateTransferFile(Path.Combine(vxFile.MiscTransferPath, "Transfer.xml"));
                            }

                            // The generator is set up from the global environment paths and a
                            // fresh connector for the system database before LoadFromPriority
                            // loads the master scripts.
                            using (Generator generator = new Generator())
                            {
                                // initialize bundled scripts
                                generator.Options = options;
                                generator.ProtocolRoot = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProtocolPath;
                                generator.ExternalMasterPath = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.MasterPath;
                                generator.ScriptOutputPath = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ScriptPath;
                                generator.GlobalConnector = new DataConnector(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemConnector.Information);
                                generator.LoadFromPriority( MasterPriorityType.Default, ref outputInfo);

                                // The connector opens with an empty database name because the
                                // database does not exist yet; the non-Oracle branch switches to
                                // it only after CreateDatabase.
                                using (DataConnector connector = new DataConnector(databaseType, dataSource, "",
                                                                                    username, password, integratedSecurity, encrypted, options))
                                {
                                    // SQLite kinds use the data source itself as the server data
                                    // folder, while MSSQL and ORACLE take their data paths from
                                    // the environment; other types leave the folder unset.
                                    if (databaseType == DatabaseType.SQLite || databaseType == DatabaseType.SQLiteEx)
                                        connector.InformationEx.ServerDataFolder = (string)dataSource;
                                    else if (databaseType == DatabaseType.MSSQL)
                                        connector.InformationEx.ServerDataFolder = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.MSSQLDataPath;
                                    else if (databaseType == DatabaseType.ORACLE)
                                        connector.InformationEx.ServerDataFolder = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ORACLEDataPath;

                                    // create database
                                    if (!generator.CreateDatabase(schemaType, databaseType, connector, databaseName))
                                        retVal += "Master generator cannot create database!" + "\n";

                                    // create user or change database
                                    if (databaseType == DatabaseType.ORACLE)
                                    {
                                        // The Oracle account is named after the database, for
                                        // example proj1 becomes user PROJ1 with password proj1
                                        // unless a separate Oracle password is configured.
                                        string nuser = databaseName.ToUpperInvariant();
                                        string npass = nuser.ToLowerInvariant();
                                        if (!string.IsNullOrEmpty(oraPassword))
                                            npass = oraPassword;

                                        if (!generator.CreateUser(databaseType, connector, nuser, npass))
                                            retVal += "Master generator cannot create ORACLE user!" + "\n";
                                        // The password is set even when CreateUser reported
                                        // failure, so a user that already exists ends up with the
                                        // expected password.
                                        connector.ChangeUserPassword(nuser, npass);

                                        // create tables
                                        if (!generator.CreateTable(schemaType, databaseType, connector, nuser))
                                            retVal += "Master generator cannot create tables!" + "\n";
                                        // Constraints come after tables in both branches, so they
                                        // are applied to tables that already exist.
                                        if (!generator.CreateConstraint(schemaType, databaseType, connector, nuser))
                                            retVal += "Master generator cannot create constraints!" + "\n";
                                    }
                                    else
                                    {
                                        // On non-Oracle servers tables go into the new database,
                                        // so the connection must move there first; on Oracle the
                                        // user schema plays that role instead.
                                        connector.ChangeDatabase(databaseName);

                                        // create tables
                                        if (!generator.CreateTable(schemaType, databaseType, connector, databaseName))
                                            retVal += "Master generator cannot create tables!" + "\n";
                                        if (!generator.CreateConstraint(schemaType, databaseType, connector, databaseName))
                                            retVal += "Master generator cannot create constraints!" + "\n";
                                    }
                                    connector.Close();
                                }
                            }

                            // MASTER or USER in mode continues straight into DATABASE.INIT with
                            // the same parameters; otherwise the loop ends.
                            dispatcher = ((mode & (TORLATIXGenMode.MASTER | TORLATIXGenMode.USER)) != 0 ? "DATABASE.INIT" : null);
                            break;

                        // call back: initialize database
                        case "DATABASE.INIT":
                            // initialize extra scripts
                            using (Initializer initializer = new Initializer())
                            {
                                // The initializer is configured from the same environment paths as
                                // the generator, but it loads initializer scripts instead of
                                // master scripts.
                                initializer.Options = options;
                                initializer.ProtocolRoot = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProtocolPath;
                                initializer.ExternalInitializerPath = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.MasterPath;
                                initializer.ScriptOutputPath = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ScriptPath;
                                initializer.GlobalConnector = new DataConnector(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemConnector.Information);
                                initializer.LoadFromPriority(InitializerPriorityType.Default, ref outputInfo);

                                // For Oracle, a MultiDB setup logs in as the per-database account
                                // created above, using the same name and password rule. The
                                // database name is then cleared because the schema follows the
                                // login user.
                                if (databaseType == DatabaseType.ORACLE)
                                {
                                    // initialize to user schema database with same account
                                    if (connectionInfo.MultiDB)
                                    {
                                        username = databaseName.ToUpperInvariant();
                                        password = databaseName.ToLowerInvariant();
                                        if (!string.IsNullOrEmpty(oraPassword))
                                            password = oraPassword;
                                    }
                                    databaseName = null;
                                }

                                using (DataConnector connector = new DataConnector(databaseType, dataSource, databaseName,
                                                                        username, password, integratedSecurity, encrypted, options))
                                {
                                    if (connector.EntityCapable)
                                    {
                                        // Polls up to 1000 times with a 10 ms pause each, about
                                        // ten seconds of sleeping plus connect time. A break
                                        // leaves wait above zero, while running out of attempts
                                        // leaves it at zero.
                                        int wait = 1000;
                                        do
                                        {
                                            System.Threading.Thread.Sleep(10);
                                            if (connector.TryConnect() == CheckStateType.Open)
                                                break;
                                        } while (--wait > 0);
                                        // Only ACCESS, MSCE, ORACLE and SQLiteEx are initialized;
                                        // other types connect but run no initialization and report
                                        // no error.
                                        if (wait <= 0)
                                            retVal += "Database not available or offline for initialization!" + "\n";
                                        else if (databaseType == DatabaseType.ACCESS || databaseType == DatabaseType.MSCE || databaseType == DatabaseType.ORACLE || databaseType == DatabaseType.SQLiteEx)
                                        {
                                            if (!initializer.Initialize(schemaType, connector, mode))
                                                retVal += "Master initializer cannot initialize or update database!" + "\n";
                                        }
                                    }
                                    connector.Close();
                                }
                            }

                            dispatcher = null;
                            break;

                        // call back: update database
                        case "DATABASE.UPDATE":
                            // The decrypted password is written back into the caller's
                            // ConnectionInfo before the updater sees it, so that object keeps the
                            // plain value afterwards.
                            connectionInfo.Password = password;
                            // A plain update ignores the caller's mode and always runs as an
                            // unattended update check, while FASTUPDATE passes mode through
                            // unchanged.
                            object updateMessage = DatabaseUpdater.Update(TORLATIXGenMode.CheckUpdate | TORLATIXGenMode.Unattended, connectionInfo, schemaType, out updated);
                            if (!string.IsNullOrEmpty(Convert.ToString(updateMessage)))
                                retVal += updateMessage;
                            dispatcher = null;
                            break;

                        // call back: fast update database
                        case "DATABASE.FASTUPDATE":
                            connectionInfo.Password = password;
                            object fastUpdateMessage = DatabaseUpdater.Update(mode, connectionInfo, schemaType, out updated);
                            if (!string.IsNullOrEmpty(Convert.ToString(fastUpdateMessage)))
                                retVal += fastUpdateMessage;
                            dispatcher = null;
                            break;

                        // call back: clean marked database
                        case "DATABASE.CLEAN":
                            using (DatabaseCleaner cleaner = new DatabaseCleaner())
                            {
                                cleaner.SystemDatabase = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase;

                                using (DataConnector connector = new DataConnector(databaseType, dataSource, databaseName,
                                                                                    username, password, integratedSecurity, encrypted, options))
                                {
                                    if (connector.EntityCapable)
                                    {
                                        // Undo entries are deleted only when mode equals CleanUndo
                                        // exactly; any other value, including CleanUndo combined
                                        // with other bits, deletes marked records instead.
                                        if (mode == TORLATIXCleanMode.CleanUndo)
                                        {
                                            if (!cleaner.DeleteUndo(schemaType, connector))
                                                retVal += "Database cleaned with errors!" + "\n";
                                        }
                                        else if (!cleaner.DeleteMarked(schemaType, connector))
                                            retVal += "Database cleaned with errors!" + "\n";
                                    }
                                    connector.Close();
                                }
                            }
                            dispatcher = null;
                            break;

                        // call copy project
                        case "DATABASE.COPYPROJECT":
                            // Copying also needs a target ConnectionInfo at index 3 and a new
                            // project name at index 4; without them, or with an empty name, the
                            // request ends with no message.
                            if (paramArray.Length < 5)
                            {
                                dispatcher = null;
                                break;
                            }
                            ConnectionInfo targetConnectionInfo = (ConnectionInfo)paramArray[3];
                            string newProjectName = (string)paramArray[4];

                            if (string.IsNullOrEmpty(newProjectName))
                            {
                                dispatcher = null;
                                break;
                            }

                            // The source project uses the incoming connection for its user side
                            // and the target connection for its meta side. Passwords are copied as
                            // stored, not decrypted, and each key is the database file name
                            // without extension.
                            DbConnectionProperties originalConnectionProperty = new DbConnectionProperties
                                                                                    {
                                                                                        WcuserDbType = connectionInfo.DatabaseType,
                                                                                        WcuserAutentication = connectionInfo.Authentication,
                                                                                        WcuserDatabase = connectionInfo.DatabaseName,
                                                                                        WcuserServer = connectionInfo.DataSource,
                                                                                        WcuserUsername = connectionInfo.UserName,
                                                                                        WcuserPassword = connectionInfo.Password,
                                                                                        WcuserOptions = connectionInfo.Options,
                                                                                        WcuserKey = Path.GetFileNameWithoutExtension(connectionInfo.DatabaseName),
                                                                                        WcmetaDbType = targetConnectionInfo.DatabaseType,
                                                                                        WcmetaAutentication = targetConnectionInfo.Authentication,
                                                                                        WcmetaDatabase = targetConnectionInfo.DatabaseName,
                                                                                        WcmetaServer = targetConnectionInfo.DataSource,
                                                                                        WcmetaUsername = targetConnectionInfo.UserName,
                                                                                        WcmetaPassword = targetConnectionInfo.Password,
                                                                                        WcmetaOptions = targetConnectionInfo.Options,
                                                                                        WcmetaKey = Path.GetFileNameWithoutExtension(targetConnectionInfo.DatabaseName),
                                                                                    };

                            // The copy is written as two MSCE files in the folder named by
                            // databaseName, for example Alpha.sdf and Alpha_Meta.sdf for project
                            // Alpha.
                            DbConnectionProperties tagetConnectionProperty = new DbConnectionProperties
                                                                                {
                                                                                    WcuserDbType = DatabaseType.MSCE,
                                                                                    WcuserAutentication = AuthenticationType.None,
                                                                                    WcuserDatabase = $"{newProjectName}.sdf",
                                                                                    WcuserServer = databaseName,
                                                                                    WcuserKey = newProjectName,
                                                                                    WcmetaDbType = DatabaseType.MSCE,
                                                                                    WcmetaAutentication = AuthenticationType.None,
                                                                                    WcmetaDatabase = $"{newProjectName}_Meta.sdf",
                                                                                    WcmetaServer = databaseName,
                                                                                    WcmetaKey = newProjectName + "_Meta"
                                                                                };

                            // The project root is the parent of databaseName, so C:\Projects\Alpha
                            // gives C:\Projects. The copy only creates the database files and is
                            // not added to the project list.
                            DataExchangeCopyProjectConfig config = new DataExchangeCopyProjectConfig()
                                                        {
                                                            ProjectName = newProjectName,
                                                            ProjectRootCatalog = Path.GetDirectoryName(databaseName),
                                                            OriginalDatabaseConnection = originalConnectionProperty,
                                                            TargetDatabaseConnection = tagetConnectionProperty,
                                                            CopyMediaFiles = true,
                                                            CopyInspectionData = true,
                                                            LimitExportedData = LimitExportedData.AllBoundariesAtOnce | LimitExportedData.GeometryByBoundaries | LimitExportedData.MediaWithXY,
                                                            ExportQueriesDefinition = new TORLATIX.ValvaRia.Database.Filter.VxFilterExportQueriesDefinition(),
                                                            AttachToProjectList = false,
                                                            CreateDatabaseFileOnly = true
                                                        };

                            using (ErrorLogger logWriter = new ErrorLogger())
                            {
                                // The log name carries a timestamp down to the second, so only two
                                // copies of the same project within one second can collide; such
                                // an old file is deleted first.
                                string logFilePath = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProtocolPath, newProjectName + "_CopyProject_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log");
                                if (File.Exists(logFilePath))
                                    File.Delete(logFilePath);

                                // Program information is written only if the log opened, but the
                                // copy still runs when it did not.
                                if (logWriter.OpenWriter(logFilePath, true))
                                {
                                    logWriter.WriteProgramInfo(null);
                                }

                                DataExchangeHandlerFactory factory = new DataExchangeHandlerFactory();
                                var ctx = factory.GetImportContext("COPY_PROJECT", config);
                                var hnd = factory.GetImportHandler("COPY_PROJECT");
                                // The estimate runs before the logger is attached, so only
                                // HandleRequest writes to this log file.
                                hnd.EstimateRequest(ctx);
                                ctx.Logger = new DataExchangeLogger(logWriter);
                                hnd.HandleRequest(ctx);

                                logWriter.Close();


                                // The copy adds nothing to retVal, so a completed copy returns
                                // null unless an exception was thrown.
                                dispatcher = null;
                            }

                            

                            break;

                        default:
                            dispatcher = null;
                            break;
                    }

                } while (!string.IsNullOrEmpty(dispatcher));

                // The pointer to the protocol folder is appended only when some step recorded a
                // message.
                if (retVal != null)
                    retVal += "See error log file on [" + TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProtocolPath + "] for more information!";
            }
            catch (Exception e)
            {
                retVal = e;
            }
            return retVal;
        }
    }
}
