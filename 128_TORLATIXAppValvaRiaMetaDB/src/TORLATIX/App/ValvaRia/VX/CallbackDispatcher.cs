/*
 * Routes string-named commands from two static events to the database generator, initializer,
 * updater, cleaner, template and scoring code, and hands back a result object. Init subscribes
 * Dispatch to both events. Each call picks a branch from the dispatcher name's prefix and reads a
 * fixed positional layout from paramArray. A do loop lets one command hand over to another within
 * the same call, reusing the same locals. A static flag set at the start of each call decides
 * whether progress text from the worker objects is echoed to the debug console through
 * ShowProgress.
 */
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.WinApi;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.IO;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Static dispatcher: it holds no per-call state except the console flag below, which every
    /// call overwrites.
    /// </summary>
    public static class CallBackDispatcher
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX";
        /// <summary>
        /// Shared between Dispatch and ShowProgress, because progress callbacks cannot be given the
        /// mode. Dispatch sets it from the mode before any worker is created, and ShowProgress
        /// reads it later.
        /// </summary>
        private static bool SHOW_DOS_BOX = false;

        #region Init
        /// <summary>
        /// Attaches Dispatch to the Database and BaseConverter dispatcher events. The events are
        /// multicast delegates, so every extra call to Init adds one more subscription, and
        /// Dispatch then runs once per subscription on each raise.
        /// </summary>
        public static void Init()
        {
            // The handler is the Dispatch method itself, so whatever Dispatch returns is what the
            // raising code receives.
            TORLATIX.ValvaRia.Database.Database.OnDispatcher += new TORLATIX.Core.Core_OnDispatcher(Dispatch);
            TORLATIX.ValvaRia.Converter.BaseConverter.OnDispatcher += new TORLATIX.Core.Core_OnDispatcher(Dispatch);
        }
        #endregion

        #region Events
        /// <summary>
        /// Progress handler attached to every Generator, Initializer and DatabaseCleaner made by
        /// Dispatch. It writes only the text in foreColor on black, ignoring sender, style and
        /// option, and writes nothing unless the current call's mode carried the SHOW_DOS_BOX bit.
        /// </summary>
        private static void ShowProgress(object sender, string text, Color foreColor, FontStyle style, int option)
        {
            if (SHOW_DOS_BOX)
                ConsoleDebugger.WriteSpecial(text, foreColor, Color.Black);
        }
        #endregion

        #region Dispatch
        /// <summary>
        /// Executes one named command. The return is null when nothing failed and a newline-joined
        /// string of error messages when steps failed. It is a two-slot string array for a MASTER
        /// call in exact CHECK mode, or whatever DatabaseUpdater.Update returned. Any thrown
        /// exception is returned as the Exception object itself. Callers therefore have to test the
        /// runtime type of the result.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Nicht verwendete Parameter entfernen", Justification = "<Ausstehend>")]
        public static object Dispatch(object sender, string dispatcher, int mode, params object[] paramArray)
        {
            // Kept as object because the branches store strings, arrays or exceptions. Appending a
            // string to a null object yields just that string, so the first failure message starts
            // the text.
            object? result = null;
            string? text;
            string? templatefn = null;
            string? portal = null;
            // Evaluated on every call, so a call without the bit turns console output off again
            // for later progress events.
            SHOW_DOS_BOX = ((mode & (int)DispatcherModus.SHOW_DOS_BOX) != 0);
            if (SHOW_DOS_BOX)
                ConsoleDebugger.Open(false);
            // A null dispatcher makes the StartsWith call below throw inside this try, so the
            // NullReferenceException comes back as the result instead of propagating.
            try
            {
                // MASTER layout: [0] schema type, [1] database type, [2] text, optional [3] folder
                // and [4] options. With fewer than three entries nothing is done and null is
                // returned.
                if (dispatcher.StartsWith("MASTER."))
                {
                    if (paramArray.Length >= 3)
                    {
                        // The MASTER layout is schema type, database type and text, with folder
                        // and options as optional fourth and fifth entries.
                        WCSchemaType schemaType = (WCSchemaType)paramArray[0];
                        Data.DatabaseType databaseType = (Data.DatabaseType)paramArray[1];
                        text = (string?)paramArray[2];
                        string? folder = (paramArray.Length > 3 ? (string?)paramArray[3] : null);
                        // Unlike folder, options uses a non-nullable cast, but a null entry still
                        // casts to null.
                        string? options = (paramArray.Length > 4 ? (string)paramArray[4] : null);
                        // Each branch sets dispatcher to null, so this loop runs exactly once for
                        // MASTER names. Unknown MASTER names do nothing.
                        do
                        {
                            if (dispatcher == "MASTER.VERSION" || dispatcher == "MASTER.SCRIPTS")
                            {
                                // CHECK is compared with ==, not as a bit, so the array is only
                                // created when mode equals CHECK exactly. Slot 0 gets the master
                                // result and slot 1 the initializer result.
                                if (mode == (int)DispatcherModus.CHECK)
                                    result = new string?[2];
                                using Generator generator = new Generator();
                                // These five settings come from the application environment and
                                // are set identically for the initializer below and in
                                // DATABASE.CREATE and DATABASE.INIT.
                                generator.Options = options;
                                generator.ProtocolRoot = TORLATIXCommon.Application.Environment.ProtocolPath;
                                generator.ExternalMasterPath = TORLATIXCommon.Application.Environment.MasterPath;
                                generator.ScriptOutputPath = TORLATIXCommon.Application.Environment.ScriptPath;
                                generator.GlobalConnector = TORLATIXCommon.Application.Environment.SystemConnector;
                                generator.ShowProgress += ShowProgress;
                                // portal is passed by ref and may be filled here. The same
                                // variable is then handed to the initializer's LoadFromPriority,
                                // so the initializer starts from whatever the generator left in
                                // it.
                                MasterPriorityType masterPriority = generator.LoadFromPriority(MasterPriorityType.AUTO, ref portal);
                                if (mode == (int)DispatcherModus.CHECK)
                                    (result as string?[])![0] = (int)masterPriority + ";" + portal;
                                // OVERWRITE and AS_DATABASE are tested as bits and may both apply
                                // in one call. Their return values are discarded, so a failure
                                // here never shows up in the result.
                                if ((mode & (int)DispatcherModus.OVERWRITE) != 0)
                                    _ = generator.CreateAllSchemas(text);
                                if ((mode & (int)DispatcherModus.AS_DATABASE) != 0)
                                    _ = generator.CreateAllScripts(schemaType, databaseType, text, folder, null, null);
                                // Released explicitly before the initializer is created, so the
                                // two are not held at the same time.
                                generator.Dispose();
                                // For SQLite, and for any mode other than exact CHECK, slot 1
                                // stays null and no initializer is loaded.
                                if (mode == (int)DispatcherModus.CHECK && databaseType != Data.DatabaseType.SQLite)
                                {
                                    using Initializer initializer = new Initializer();
                                    initializer.Options = options;
                                    initializer.ProtocolRoot = TORLATIXCommon.Application.Environment.ProtocolPath;
                                    initializer.ExternalInitializerPath = TORLATIXCommon.Application.Environment.MasterPath;
                                    initializer.ScriptOutputPath = TORLATIXCommon.Application.Environment.ScriptPath;
                                    initializer.GlobalConnector = TORLATIXCommon.Application.Environment.SystemConnector;
                                    initializer.ShowProgress += ShowProgress;
                                    InitializerPriorityType initializerPriority = initializer.LoadFromPriority(InitializerPriorityType.AUTO, ref portal);
                                    if (mode == (int)DispatcherModus.CHECK)
                                        (result as string?[])![1] = (int)initializerPriority + ";" + portal;
                                    initializer.Dispose();
                                }
                                // Ends the do loop after one pass.
                                dispatcher = null;
                            }
                            else
                                dispatcher = null;
                        } while (!string.IsNullOrEmpty(dispatcher));
                    }
                }
                else if (dispatcher.StartsWith("DATABASE."))
                {
                    // DATABASE layout: [0] schema type, [1] ConnectionInfo, [2] text. The
                    // connection values are copied into locals so that DATABASE.INIT can change
                    // user, password and database name without touching info.
                    if (paramArray.Length >= 3)
                    {
                        WCSchemaType schemaType = (WCSchemaType)paramArray[0];
                        ConnectionInfo info = (ConnectionInfo)paramArray[1];
                        text = (string?)paramArray[2];
                        Data.DatabaseType databaseType = info.DatabaseType;
                        string? dataSource = info.DataSource;
                        string? databaseName = info.DatabaseName;
                        string? userName = info.UserName;
                        string? password = null;
                        // An empty or null stored password leaves password null. Otherwise the
                        // decrypted value is used for every connector built in this branch.
                        if (!string.IsNullOrEmpty(info.Password))
                            password = Core.Core.CryptoLib.DecryptString(info.Password, null);
                        string? oraPassword = info.OraPassword;
                        bool integratedSecurity = info.IntegratedSecurity;
                        bool encrypted = info.Encrypted;
                        string? options = info.Options;
                        // With no text given, the data source serves as the target folder for the
                        // VX file structure below.
                        if (string.IsNullOrEmpty(text))
                            text = dataSource;
                        // Oracle connections in this branch are always built with integrated
                        // security off, whatever info says.
                        if (databaseType == Data.DatabaseType.ORACLE)
                            integratedSecurity = false;
                        do
                        {
                            // CREATE builds the database, then its tables and constraints. Each
                            // failed step appends a message but does not stop the later steps.
                            if (dispatcher == "DATABASE.CREATE")
                            {
                                // The file structure step runs only for the VX schema when bit
                                // 4096 of mode is clear.
                                if (schemaType == WCSchemaType.VX && (mode & 4096) == 0)
                                {
                                    // A path ending in \DB, in any letter case, is replaced by its
                                    // parent, so "C:\Proj\DB" becomes "C:\Proj"; any other text is
                                    // used unchanged.
                                    string? folder = (text.EndsWith(@"\DB", StringComparison.OrdinalIgnoreCase) == true ? Path.GetDirectoryName(text) : text);
                                    V9FileStructure fileStructure = new V9FileStructure(folder); // eingerichtet in Master Database Creation
                                    if (!fileStructure.Create())
                                        result += $"Cannot create VX file structure on [{folder}]!\n";
                                    _ = ValvaRiaLib.CreateTransferFile(Path.Combine(fileStructure.MiscTransferPath, "Transfer.xml"));
                                }
                                using Generator generator = new Generator();
                                generator.Options = options;
                                generator.ProtocolRoot = TORLATIXCommon.Application.Environment.ProtocolPath;
                                generator.ExternalMasterPath = TORLATIXCommon.Application.Environment.MasterPath;
                                generator.ScriptOutputPath = TORLATIXCommon.Application.Environment.ScriptPath;
                                generator.GlobalConnector = TORLATIXCommon.Application.Environment.SystemConnector;
                                generator.ShowProgress += ShowProgress;
                                _ = generator.LoadFromPriority(MasterPriorityType.AUTO, ref portal);
                                using Data.DataConnector connector = new Data.DataConnector(databaseType, dataSource, "", userName, password, integratedSecurity, encrypted, options);
                                // Embedded and SQLite files go into the data source itself, while
                                // MSSQL and Oracle use the environment's data paths. Other
                                // database types leave ServerDataFolder unset.
                                if (databaseType == Data.DatabaseType.EMBEDDED || databaseType == Data.DatabaseType.SQLite)
                                    connector.InformationEx.ServerDataFolder = dataSource;
                                else if (databaseType == Data.DatabaseType.MSSQL)
                                    connector.InformationEx.ServerDataFolder = TORLATIXCommon.Application.Environment.MSSQLDataPath;
                                else if (databaseType == Data.DatabaseType.ORACLE)
                                    connector.InformationEx.ServerDataFolder = TORLATIXCommon.Application.Environment.ORACLEDataPath;
                                if (!generator.CreateDatabase(schemaType, databaseType, connector, databaseName))
                                    result += "Master generator cannot create database!\n";
                                // For Oracle the database name also becomes a user: "Plant1" gives
                                // user "PLANT1" with default password "plant1", unless an Oracle
                                // password is set in info. Tables and constraints are created
                                // under that user name.
                                if (databaseType == Data.DatabaseType.ORACLE)
                                {
                                    string dbName = databaseName!.ToUpperInvariant();
                                    string? newOraPassword = dbName.ToLowerInvariant();
                                    if (!string.IsNullOrEmpty(oraPassword))
                                        newOraPassword = oraPassword;
                                    if (!generator.CreateUser(databaseType, connector, dbName, newOraPassword))
                                        result += "Master generator cannot create ORACLE user!\n";
                                    // The password is set again on the user, and that call's
                                    // outcome is discarded.
                                    _ = connector.ChangeUserPassword(dbName, newOraPassword);
                                    if (!generator.CreateTable(schemaType, databaseType, connector, dbName))
                                        result += "Master generator cannot create tables!\n";
                                    if (!generator.CreateConstraint(schemaType, databaseType, connector, dbName))
                                        result += "Master generator cannot create constraints!\n";
                                }
                                else
                                {
                                    _ = connector.ChangeDatabase(databaseName);
                                    if (!generator.CreateTable(schemaType, databaseType, connector, databaseName))
                                        result += "Master generator cannot create tables!\n";
                                    if (!generator.CreateConstraint(schemaType, databaseType, connector, databaseName))
                                        result += "Master generator cannot create constraints!\n";
                                }
                                connector.Close();
                                // With the INIT or UPDATE bit set, the loop runs a second pass as
                                // DATABASE.INIT with the same locals, so creation and
                                // initialization happen in one call.
                                if ((mode & ((int)(DispatcherModus.INIT | DispatcherModus.UPDATE))) != 0)
                                    dispatcher = "DATABASE.INIT";
                                else
                                    dispatcher = null;
                            }
                            else if (dispatcher == "DATABASE.INIT")
                            {
                                // The initializer is set up the same way as the generator, then
                                // connects to the database and initializes or updates its
                                // contents.
                                using (Initializer initializer = new Initializer())
                                {
                                    initializer.Options = options;
                                    initializer.ProtocolRoot = TORLATIXCommon.Application.Environment.ProtocolPath;
                                    initializer.ExternalInitializerPath = TORLATIXCommon.Application.Environment.MasterPath;
                                    initializer.ScriptOutputPath = TORLATIXCommon.Application.Environment.ScriptPath;
                                    initializer.GlobalConnector = TORLATIXCommon.Application.Environment.SystemConnector;
                                    initializer.ShowProgress += ShowProgress;
                                    _ = initializer.LoadFromPriority(InitializerPriorityType.AUTO, ref portal);
                                    // Oracle connects without a database name. For a
                                    // multi-database setup, the user and password are derived
                                    // exactly as DATABASE.CREATE derived them, so the initializer
                                    // logs in as the user CREATE made.
                                    if (databaseType == Data.DatabaseType.ORACLE)
                                    {
                                        if (info.MultiDB)
                                        {
                                            userName = databaseName!.ToUpperInvariant();
                                            password = databaseName.ToLowerInvariant();
                                            if (!string.IsNullOrEmpty(oraPassword))
                                                password = oraPassword;
                                        }
                                        databaseName = null;
                                    }
                                    using Data.DataConnector connector = new Data.DataConnector(databaseType, dataSource, databaseName, userName, password, integratedSecurity, encrypted, options);
                                    // A connector that is not entity capable skips initialization
                                    // without adding any message.
                                    if (connector.EntityCapable)
                                    {
                                        // Polls up to 1000 times, calling DoEvents before each
                                        // attempt. A success on any attempt breaks out with the
                                        // counter still above zero. If all 1000 attempts fail, the
                                        // pre-decrement leaves it at exactly zero, and the offline
                                        // message is added.
                                        int aliveCounter = 1000;
                                        do
                                        {
                                            Core.Core.DoEvents();
                                            CheckStateType checkState = connector.TryConnect(false, 5, false, 0);
                                            if (checkState == CheckStateType.OK)
                                                break;
                                        } while (--aliveCounter > 0);
                                        if (aliveCounter <= 0)
                                            result += "Database not available or offline for initialization!\n";
                                        else if (databaseType == Data.DatabaseType.MSSQL || databaseType == Data.DatabaseType.EMBEDDED || databaseType == Data.DatabaseType.ORACLE || databaseType == Data.DatabaseType.SQLite)
                                            if (!initializer.Initialize(schemaType, connector, mode))
                                                result += "Master initializer cannot initialize or update database!\n";
                                    }
                                    connector.Close();
                                }
                                dispatcher = null;
                            }
                            else if (dispatcher == "DATABASE.UPDATE")
                            {
                                // UPDATE always adds the OUT_PROPOSAL bit to the caller's mode,
                                // while FASTUPDATE below passes the mode unchanged. Both replace
                                // the result with the updater's return value instead of appending
                                // to it.
                                result = DatabaseUpdater.Update(mode | (int)UpdaterModus.OUT_PROPOSAL, info, schemaType, out bool _);
                                dispatcher = null;
                            }
                            else if (dispatcher == "DATABASE.FASTUPDATE")
                            {
                                result = DatabaseUpdater.Update(mode, info, schemaType, out bool _);
                                dispatcher = null;
                            }
                            else if (dispatcher == "DATABASE.CLEAN")
                            {
                                // CLEAN removes data with the cleaner, using the system database
                                // from the environment and the decrypted credentials from info.
                                using (DatabaseCleaner dbCleaner = new DatabaseCleaner())
                                {
                                    dbCleaner.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
                                    dbCleaner.ShowProgress += ShowProgress;
                                    using Data.DataConnector connector = new Data.DataConnector(databaseType, dataSource, databaseName, userName, password, integratedSecurity, encrypted, options);
                                    if (connector.EntityCapable)
                                    {
                                        // The mode is compared with == against FORCE, so only that
                                        // exact value runs DeleteUndo; every other mode, including
                                        // FORCE combined with other bits, runs DeleteMarked.
                                        if (mode == (int)UpdaterModus.FORCE)
                                        {
                                            if (!dbCleaner.DeleteUndo(schemaType, connector))
                                                result += "Database cleaned with errors!\n";
                                        }
                                        else
                                        {
                                            if (!dbCleaner.DeleteMarked(schemaType, connector))
                                                result += "Database cleaned with errors!\n";
                                        }
                                    }
                                    connector.Close();
                                }
                                dispatcher = null;
                            }
                            else if (dispatcher == "DATABASE.COPYPROJECT")
                            {
                                // wird ausserhalb genutzt, da Datenbankkopie nicht der Vergangenheit angehört...
                                dispatcher = null;
                            }
                            else
                                dispatcher = null;
                        } while (!string.IsNullOrEmpty(dispatcher));
                    }
                    // Any non-null result from this branch, including a value from
                    // DatabaseUpdater.Update, gets the protocol path hint appended and thus
                    // becomes a string.
                    if (result != null)
                        result += "See error log file on [" + TORLATIXCommon.Application.Environment.ProtocolPath + "] for more information!";
                }
                else if (dispatcher.StartsWith("TEMPLATE."))
                {
                    // TEMPLATE layout: [0] schema type (read but unused), [1] ConnectionInfo, [2]
                    // a file name looked up in the sqlCE folder under ResourcesPath. A missing
                    // file returns a message naming the full path.
                    if (paramArray.Length >= 3)
                    {
                        _ = (WCSchemaType)paramArray[0];
                        ConnectionInfo info = (ConnectionInfo)paramArray[1];
                        templatefn = (string)paramArray[2];
                        string fileName = Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, "sqlCE", templatefn);
                        if (System.IO.File.Exists(fileName))
                        {
                            Data.DatabaseType databaseType = info.DatabaseType;
                            string? dataSource = info.DataSource;
                            string? databaseName = info.DatabaseName;
                            string? userName = info.UserName;
                            // The password is decrypted here, but the value is discarded and does
                            // not reach the template copy.
                            if (!string.IsNullOrEmpty(info.Password))
                                _ = Core.Core.CryptoLib.DecryptString(info.Password, null);
                            bool integratedSecurity = info.IntegratedSecurity;
                            bool encrypted = info.Encrypted;
                            string? options = info.Options;
                            do
                            {
                                // Only TEMPLATE.LOAD does work. Any other TEMPLATE name passes
                                // through the loop once and returns null.
                                if (dispatcher == "TEMPLATE.LOAD")
                                {
#pragma warning disable CA1416 // Plattformkompatibilität überprüfen
                                    // The template file is opened as an embedded database, split
                                    // into its folder and file name.
                                    Data.DataConnector connector = new Data.DataConnector(Data.DatabaseType.EMBEDDED, Path.GetDirectoryName(fileName), Path.GetFileName(fileName), null, null);
                                    try
                                    {
                                    // A second connector derived from the first, with "WCUSER",
                                    // backs the UserDatabase. The outer connector is closed in the
                                    // finally block even when distribution throws.
                                    using (UserDatabase userDB = new UserDatabase(new Data.DataConnector(connector, "WCUSER", true), false))
                                    {
#pragma warning restore CA1416 // Plattformkompatibilität überprüfen
                                        // A single checked entry carrying the target database name
                                        // is the only project handed to DistributeToUser.
                                        List<AdvancedItem> projektItems = new List<AdvancedItem>
                                        {
                                            new AdvancedItem(new string[] { databaseName! }, Guid.Empty, 0) { Checked = true }
                                        };
                                        TemplateCreator templateCreator = new TemplateCreator();
                                        // A false return sets the message, replacing any earlier
                                        // result.
                                        if (TORLATIXCommon.DistributeToUser(userDB, projektItems, info, null) == false)
                                            result = "Master template copied with errors!";
                                    }
                                    }
                                    finally
                                    {
                                    connector.Close();
                                    connector = null;
                                    }
                                }
                                dispatcher = null;
                            } while (!string.IsNullOrEmpty(dispatcher));
                        }
                        else
                            result = $"Master database [{fileName}] does not exist!";
                    }
                }
                else if (dispatcher.StartsWith("SCORING.") && paramArray != null && paramArray.Length > 1)
                {
                    UserDatabase userDB = (UserDatabase)paramArray[0];
                    Project project = userDB.CurrentProject();
                    if (BaseObjects.IsValid(project))
                    {
                        AutoScoring autoScoring = new AutoScoring(true);
                        if (paramArray.Length > 4 && paramArray[4] != null)
                        {
                            Core_ShowProgress progress = (Core_ShowProgress)paramArray[4];
                            // Adapts the scoring progress event to the caller's delegate, passing
                            // only the text in black regular style; showWhat and count are
                            // dropped.
                            autoScoring.OnProgress += (object _sender, string showWhat, string text, int count) => progress(_sender, text, Color.Black, FontStyle.Regular, 0);
                        }
                        string? key = null;
                        string? country = null;
                        object param = (paramArray.Length > 1 ? paramArray[1] : null);
                        if (param != null)
                        {
                            // The entry's ToString must parse as a Guid; otherwise the Guid
                            // constructor throws, and the outer catch returns that exception, so
                            // no scoring runs at all.
                            var cDir = TORLATIXCommon.Application.Environment.SystemDatabase.FindCatalogDirByPK(new Guid(param?.ToString() ?? ""));
                            if (BaseObjects.IsValid(cDir))
                            {
                                CatalogHelper helper = new CatalogHelper(cDir.Data.CDIR_Key + ".xml", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);
                                // The scoring key joins base, custom and object type with
                                // underscores in upper case, so "a", "b", "c" gives "A_B_C". The
                                // country key joins country and language the same way.
                                key = $"{cDir.Data.CDIR_BaseType}_{cDir.Data.CDIR_CustomType}_{cDir.Data.CDIR_ObjectType}".ToUpperInvariant();
                                country = $"{cDir.Data.CDIR_Country}_{cDir.Data.CDIR_Language}".ToUpperInvariant();
                            }
                        }
                        string? X_key = null;
                        string? X_country = null;
                        // Same lookup as above for the second catalog entry. A null or unknown
                        // entry leaves X_key null, and its scoring is then skipped.
                        object X_param = (paramArray.Length > 2 ? paramArray[2] : null);
                        if (X_param != null)
                        {
                            var cDir = TORLATIXCommon.Application.Environment.SystemDatabase.FindCatalogDirByPK(new Guid(X_param?.ToString() ?? ""));
                            if (BaseObjects.IsValid(cDir))
                            {
                                CatalogHelper helper = new CatalogHelper(cDir.Data.CDIR_Key + ".xml", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);
                                X_key = $"{cDir.Data.CDIR_BaseType}_{cDir.Data.CDIR_CustomType}_{cDir.Data.CDIR_ObjectType}".ToUpperInvariant();
                                X_country = $"{cDir.Data.CDIR_Country}_{cDir.Data.CDIR_Language}".ToUpperInvariant();
                            }
                        }
                        string? Y_key = null;
                        string? Y_country = null;
                        // Same lookup for the third catalog entry, giving the Y key and country.
                        object Y_param = (paramArray.Length > 3 ? paramArray[3] : null);
                        if (Y_param != null)
                        {
                            var cDir = TORLATIXCommon.Application.Environment.SystemDatabase.FindCatalogDirByPK(new Guid(Y_param?.ToString() ?? ""));
                            if (BaseObjects.IsValid(cDir))
                            {
                                CatalogHelper helper = new CatalogHelper(cDir.Data.CDIR_Key + ".xml", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);
                                Y_key = $"{cDir.Data.CDIR_BaseType}_{cDir.Data.CDIR_CustomType}_{cDir.Data.CDIR_ObjectType}".ToUpperInvariant();
                                Y_country = $"{cDir.Data.CDIR_Country}_{cDir.Data.CDIR_Language}".ToUpperInvariant();
                            }
                        }
                        // An empty key skips scoring silently. Only a failed Evaluate adds a
                        // message.
                        if (dispatcher == "SCORING.SEC")
                        {
                            if (!string.IsNullOrEmpty(key) && !autoScoring.Evaluate(project.Data, key, country, userDB))
                                result += $"Cannot score [{key}]!";
                        }
                        else if (dispatcher == "SCORING.NOD")
                        {
                            if (!string.IsNullOrEmpty(X_key) && !autoScoring.Evaluate(project.Data, X_key, X_country, userDB))
                                result += $"Cannot score [{X_key}]!";
                        }
                        else if (dispatcher == "SCORING.LAT")
                        {
                            if (!string.IsNullOrEmpty(Y_key) && !autoScoring.Evaluate(project.Data, Y_key, Y_country, userDB))
                                result += $"Cannot score [{Y_key}]!";
                        }
                        else if (dispatcher == "SCORING.ALL")
                        {
                            // ALL scores the three keys in order, ending each message with a
                            // newline; a failure on one key does not stop the others. Unknown
                            // SCORING names do nothing.
                            if (!string.IsNullOrEmpty(key) && !autoScoring.Evaluate(project.Data, key, country, userDB))
                                result += $"Cannot score [{key}]!\n";
                            if (!string.IsNullOrEmpty(X_key) && !autoScoring.Evaluate(project.Data, X_key, X_country, userDB))
                                result += $"Cannot score [{X_key}]!\n";
                            if (!string.IsNullOrEmpty(Y_key) && !autoScoring.Evaluate(project.Data, Y_key, Y_country, userDB))
                                result += $"Cannot score [{Y_key}]!\n";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception object becomes the return value, replacing any messages gathered
                // so far.
                result = ex;
            }
            // Runs after the catch as well, so a console opened for this call is closed even when
            // a step threw.
            if (SHOW_DOS_BOX)
                ConsoleDebugger.Close(false);
            // The null-forgiving operator only silences the compiler; null is still returned when
            // no step reported anything.
            return result!;
        }
        #endregion
    }
}
