/*
 * Routes named requests raised by the Database and BaseConverter dispatcher events to master
 * generation, database creation, initialization, update and cleaning, template copying and
 * automatic scoring. Init hooks Dispatch onto both events; each Dispatch call reads its mode bits,
 * picks a branch by the upper-cased dispatcher name, and unpacks its positional parameters.
 * Dispatch returns null when nothing was reported, a message string or a version array otherwise,
 * or the caught exception if any step throws. The SHOW_DOS_BOX flag is shared static state: each
 * call resets it, and ShowProgress reads it while the generator, initializer or cleaner is
 * running.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.WinApi;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.Master;
using TORLATIX.ValvaRia.Scoring;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.ValvaRia.Converter;

namespace TORLATIX.App.ValvaRia.VX {
    /// <summary>
    /// Static entry point with no instances; all state lives in the SHOW_DOS_BOX field.
    /// </summary>
    public static class CallBackDispatcher {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX";

        /// <summary>
        /// Set from bit 0x8000 of the mode at the start of every Dispatch call, so the value always
        /// belongs to the most recent call, and ShowProgress writes output only while it is true.
        /// </summary>
        private static Boolean SHOW_DOS_BOX;

        /// <summary>
        /// Must run before either event is raised, or the requests go nowhere. Calling it twice
        /// adds a second subscription to each event, so every raise would then run Dispatch twice.
        /// </summary>
        public static void Init() {
            Database.OnDispatcher+=Dispatch;
            BaseConverter.OnDispatcher+=Dispatch;
        }

        /// <summary>
        /// Progress sink attached to the generator, initializer and cleaner. It ignores the sender,
        /// font style and option and writes the text to the debug console, on a black background,
        /// only when the current call enabled it.
        /// </summary>
        private static void ShowProgress(object sender, string text, Color foreColor, FontStyle style, int option) {
            if (SHOW_DOS_BOX) {
                ConsoleDebugger.WriteSpecial(text, foreColor, Color.Black);
            }
        }

        /// <summary>
        /// Unknown dispatcher names and too-short parameter arrays fall through with data still
        /// null, so a null return means either success or nothing done. Only mode bit 0x8000 is
        /// read for every name; the other bits are read per branch. A null dispatcher makes
        /// ToUpperInvariant throw, and that exception is caught and returned like any other.
        /// </summary>
        public static Object Dispatch(Object sender, String dispatcher, Int32 mode, params Object[] paramArray) {
            Object data;

            // For example, a mode of 0x8003 opens the debug console and leaves the low bits 3 for
            // the branch to use.
            SHOW_DOS_BOX=(mode&0x8000)!=0;
            if (SHOW_DOS_BOX) {
                ConsoleDebugger.Open(false, "Start debugging...");
            }

            // Stays null unless a branch stores a result or an error text. The DATABASE branches
            // build it up with += on an object: string concatenation treats the starting null as
            // empty, so the messages simply accumulate.
            data=null;
            try {
                // The name is matched case-insensitively. The nested switches upper-case it again,
                // so any spelling of a listed name reaches the same sub-case.
                switch(dispatcher.ToUpperInvariant()) {
                    case "MASTER":
                    case "MASTER.VERSION":
                    // Expects [0] schema type, [1] database type and [2] output path, plus an
                    // optional [3] language and [4] options XML. The casts throw if the types
                    // differ, and the exception is returned through the catch.
                    case "MASTER.SCRIPTS": {
                        String path, language, optionsXML;

                        if (paramArray.Length<3) {
                            break;
                        }

                        WCSchemaType schemaType=(WCSchemaType)paramArray[0];
                        DatabaseType databaseType=(DatabaseType)paramArray[1];
                        path=(String)paramArray[2];
                        language = paramArray.Length > 3 ? (String)paramArray[3] : null;
                        optionsXML = paramArray.Length > 4 ? (String)paramArray[4] : null;

                        // Mode 0 is a pure query. It returns a two-element array, and because bits
                        // 1 and 2 are then clear, no schemas or scripts are written.
                        if (mode==0) {
                            data=new String[2];
                        }
                        // The generator loads its master definition from the application
                        // environment paths before anything is generated. The version comes back
                        // through the out parameter.
                        using (Generator generator=new Generator()) {
                            String version;
                            MasterPriorityType result;

                            generator.Options=optionsXML;
                            generator.ProtocolRoot=TORLATIXCommon.Application.Environment.ProtocolPath;
                            generator.ExternalMasterPath=TORLATIXCommon.Application.Environment.MasterPath;
                            generator.ScriptOutputPath=TORLATIXCommon.Application.Environment.ScriptPath;
                            generator.GlobalConnector=TORLATIXCommon.Application.Environment.SystemConnector;
                            generator.ShowProgress+=ShowProgress;
                            result=generator.LoadFromPriority(MasterPriorityType.Any, out version);
                            if (mode==0) {
                                (data as String[])[0]=((Int32)result).ToString()+";"+version;
                            }
                            // The bits work independently: mode 1 writes schemas only, mode 2
                            // writes scripts only, and mode 3 writes both into the same path.
                            if ((mode&1)!=0) {
                                generator.CreateAllSchemas(path);
                            }
                            if ((mode&2)!=0) {
                                generator.CreateAllScripts(schemaType, databaseType, path, language, null, null);
                            }
                            generator.Dispose();
                        }
                        if (mode==0) {
                            // For FireBird the initializer is never loaded, so element 1 of the
                            // returned array stays null.
                            if (databaseType!=DatabaseType.FireBird) {
                                using (Initializer initializer=new Initializer()) {
                                    String version;
                                    InitializerPriorityType result;

                                    initializer.Options=optionsXML;
                                    initializer.ProtocolRoot=TORLATIXCommon.Application.Environment.ProtocolPath;
                                    initializer.ExternalInitializerPath=TORLATIXCommon.Application.Environment.MasterPath;
                                    initializer.ScriptOutputPath=TORLATIXCommon.Application.Environment.ScriptPath;
                                    initializer.GlobalConnector=TORLATIXCommon.Application.Environment.SystemConnector;
                                    initializer.ShowProgress+=ShowProgress;
                                    result=initializer.LoadFromPriority(InitializerPriorityType.Any, out version);
                                    (data as String[])[1]=((Int32)result).ToString()+";"+version;
                                    initializer.Dispose();
                                }
                            }
                        }
                    }
                    break;

                    case "DATABASE":
                    case "DATABASE.CREATE":
                    case "DATABASE.INIT":
                    case "DATABASE.UPDATE":
                    case "DATABASE.FASTUPDATE":
                    case "DATABASE.CLEAN":
                    // All these names share the same parameters: [0] schema type, [1]
                    // ConnectionInfo and [2] path. The connection fields are copied into locals so
                    // that the Oracle handling further down can change the user, password and
                    // database name without touching the ConnectionInfo.
                    case "DATABASE.COPYPROJECT": {
                        String version;
                        WCSchemaType schemaType;
                        ConnectionInfo connectionInfo;
                        String path, password, oraPassword;
                        String dataSource, databaseName, userName;
                        Boolean integratedSecurity, encrypted;
                        DatabaseType databaseType;
                        String optionsXML;

                        if (paramArray.Length<3) {
                            break;
                        }

                        schemaType=(WCSchemaType)paramArray[0];
                        connectionInfo=(ConnectionInfo)paramArray[1];
                        path=(String)paramArray[2];

                        databaseType=connectionInfo.DatabaseType;
                        dataSource=connectionInfo.DataSource;
                        databaseName=connectionInfo.DatabaseName;
                        userName=connectionInfo.UserName;
                        password=null;
                        // A stored password is held encrypted and is decrypted here. If none is
                        // stored, password stays null and is passed through as null.
                        if (!String.IsNullOrEmpty(connectionInfo.Password)) {
                            password=Core.Core.CryptoLib.DecryptString(connectionInfo.Password, null);
                        }
                        oraPassword=connectionInfo.OraPassword;
                        integratedSecurity=connectionInfo.IntegratedSecurity;
                        encrypted=connectionInfo.Encrypted;
                        optionsXML=connectionInfo.Options;

                        // If no path is given, the data source is used as the location for the
                        // file structure.
                        if (String.IsNullOrEmpty(path)) {
                            path=dataSource;
                        }
                        // Oracle connections always use the supplied credentials, whatever
                        // IntegratedSecurity says.
                        if (databaseType==DatabaseType.Oracle) {
                            integratedSecurity=false;
                        }

                        switch(dispatcher.ToUpperInvariant()) {
                            case "DATABASE":
                            case "DATABASE.CREATE": {
                                // The file structure is built only when the schema type is exactly
                                // Templates combined with System and bit 0x1000 is clear. Any
                                // other flag combination, or that bit being set, skips it.
                                if ((schemaType==(WCSchemaType.Templates|WCSchemaType.System)) &&
                                    ((mode&0x1000)==0)) {
                                    String v9Root;

                                    // A path that ends in \DB is trimmed to its parent directory.
                                    // For example, X\DB becomes X, while X\Data stays as it is.
                                    v9Root = path.EndsWith("\\DB", StringComparison.OrdinalIgnoreCase)? Path.GetDirectoryName(path): path;

                                    V9FileStructure structure=new V9FileStructure(v9Root);
                                    // If creating the structure fails, a message is recorded but
                                    // the transfer file and the database are still attempted.
                                    if (!structure.Create()) {
                                        data+="Cannot create VX file structure on ["+v9Root+"]!\n";
                                    }
                                    ValvaRiaLib.CreateTransferFile(Path.Combine(structure.MiscTransferPath, "Transfer.xml"));
                                }
                                using (Generator generator=new Generator()) {
                                    MasterPriorityType result;

                                    generator.Options=optionsXML;
                                    generator.ProtocolRoot=TORLATIXCommon.Application.Environment.ProtocolPath;
                                    generator.ExternalMasterPath=TORLATIXCommon.Application.Environment.MasterPath;
                                    generator.ScriptOutputPath=TORLATIXCommon.Application.Environment.ScriptPath;
                                    generator.GlobalConnector=TORLATIXCommon.Application.Environment.SystemConnector;
                                    generator.ShowProgress+=ShowProgress;
                                    result=generator.LoadFromPriority(MasterPriorityType.Any, out version);
                                    // Opens the connection with an empty database name, because
                                    // the target database does not exist yet. The server data
                                    // folder is the data source itself for the file-based SQLite
                                    // and FireBird types, and an environment path for MSSql and
                                    // Oracle.
                                    using (DataConnector dataConnector=new DataConnector(databaseType, dataSource, "", userName, password, integratedSecurity, encrypted, optionsXML)) {
                                        if (databaseType==DatabaseType.SQLite ||
                                            databaseType==DatabaseType.FireBird) {
                                            dataConnector.InformationEx.ServerDataFolder=dataSource;
                                        } else if (databaseType==DatabaseType.MSSql) {
                                            dataConnector.InformationEx.ServerDataFolder=TORLATIXCommon.Application.Environment.MSSQLDataPath;
                                        } else if (databaseType==DatabaseType.Oracle) {
                                            dataConnector.InformationEx.ServerDataFolder=TORLATIXCommon.Application.Environment.ORACLEDataPath;
                                        }
                                        if (!generator.CreateDatabase(schemaType, databaseType, dataConnector, databaseName)) {
                                            data+="Master generator cannot create database!\n";
                                        }
                                        // On Oracle, tables and constraints are owned by a user
                                        // named after the database. For the name Proj, the user is
                                        // PROJ with the password proj, unless an OraPassword is
                                        // supplied; in that case it replaces the lower-case
                                        // default.
                                        if (databaseType==DatabaseType.Oracle) {
                                            String user, password2;

                                            user=databaseName.ToUpperInvariant();
                                            password2=user.ToLowerInvariant();
                                            if (!String.IsNullOrEmpty(oraPassword)) {
                                                password2=oraPassword;
                                            }
                                            if (!generator.CreateUser(databaseType, dataConnector, user, password2)) {
                                                data+="Master generator cannot create ORACLE user!\n";
                                            }
                                            // The password is set again even when CreateUser
                                            // reports a failure, and the tables and constraints
                                            // are then created under that user's name.
                                            dataConnector.ChangeUserPassword(user, password2);
                                            if (!generator.CreateTable(schemaType, databaseType, dataConnector, user)) {
                                                data+="Master generator cannot create tables!\n";
                                            }
                                            if (!generator.CreateConstraint(schemaType, databaseType, dataConnector, user)) {
                                                data+="Master generator cannot create constraints!\n";
                                            }
                                        } else {
                                            // On other database types the connection switches to
                                            // the new database before its tables and constraints
                                            // are created under the database name.
                                            dataConnector.ChangeDatabase(databaseName);
                                            if (!generator.CreateTable(schemaType, databaseType, dataConnector, databaseName)) {
                                                data+="Master generator cannot create tables!\n";
                                            }
                                            if (!generator.CreateConstraint(schemaType, databaseType, dataConnector, databaseName)) {
                                                data+="Master generator cannot create constraints!\n";
                                            }
                                        }
                                        dataConnector.Close();
                                    }
                                    generator.Dispose();
                                }
                                // If either bit 0x10 or bit 0x20 is set, creation goes straight on
                                // into initialization using the same locals. Otherwise the branch
                                // ends here.
                                if ((mode&0x30)!=0) {
                                    dispatcher="DATABASE.INIT";
                                } else {
                                    break;
                                }
                                goto case "DATABASE.INIT";
                            }

                            // Reached by name or chained from creation. The full mode, including
                            // any bits 0x10, 0x20 or 0x8000, is passed on to the initializer.
                            case "DATABASE.INIT": {
                                using (Initializer initializer=new Initializer()) {
                                    InitializerPriorityType result;

                                    initializer.Options=optionsXML;
                                    initializer.ProtocolRoot=TORLATIXCommon.Application.Environment.ProtocolPath;
                                    initializer.ExternalInitializerPath=TORLATIXCommon.Application.Environment.MasterPath;
                                    initializer.ScriptOutputPath=TORLATIXCommon.Application.Environment.ScriptPath;
                                    initializer.GlobalConnector=TORLATIXCommon.Application.Environment.SystemConnector;
                                    initializer.ShowProgress+=ShowProgress;
                                    result=initializer.LoadFromPriority(InitializerPriorityType.Any, out version);
                                    // On Oracle the database name is cleared in every case. With
                                    // MultiDB, the login becomes the per-database user derived the
                                    // same way as in creation: the upper-cased name as user, the
                                    // lower-cased name or the OraPassword as password.
                                    if (databaseType==DatabaseType.Oracle) {
                                        if (connectionInfo.MultiDB) {
                                            userName=databaseName.ToUpperInvariant();
                                            password=databaseName.ToLowerInvariant();
                                            if (!String.IsNullOrEmpty(oraPassword)) {
                                                password=oraPassword;
                                            }
                                        }
                                        databaseName=null;
                                    }
                                    using (DataConnector dataConnector=new DataConnector(databaseType, dataSource, databaseName, userName, password, integratedSecurity, encrypted, optionsXML)) {
                                        // Connectors that are not EntityCapable are closed without
                                        // initialization and without any message.
                                        if (dataConnector.EntityCapable) {
                                            Int32 count;

                                            // Polls up to 1000 times, pumping events before each
                                            // attempt. A success on the first try leaves count at
                                            // 1000, and a success on the 1000th try leaves 1. If
                                            // all 1000 attempts fail, the pre-decrement reaches 0
                                            // and the offline message is recorded.
                                            count=1000;
                                            do {
                                                Core.Core.DoEvents();
                                            } while ((dataConnector.TryConnect(false)!=CheckStateType.Working) && (--count>0));
                                            if (count<=0) {
                                                data+="Database not available or offline for initialization!\n";
                                            } else {
                                                // Only these four database types are initialized.
                                                // Any other type passes silently.
                                                switch(databaseType) {
                                                    case DatabaseType.MSSql:
                                                    case DatabaseType.FireBird:
                                                    case DatabaseType.Oracle:
                                                    case DatabaseType.SQLite:
                                                        if (!initializer.Initialize(schemaType, dataConnector, mode)) {
                                                            data+="Master initializer cannot initialize or update database!\n";
                                                        }
                                                        break;

                                                    default:
                                                        break;
                                                }
                                            }
                                        }
                                        dataConnector.Close();
                                    }
                                    initializer.Dispose();
                                }
                            }
                            break;

                            case "DATABASE.UPDATE": {
                                // The full update always has bit 0x2000 added to the caller's
                                // mode, while the fast update below passes the mode unchanged.
                                // Either way, the updater's return value becomes the result.
                                data=TORLATIX.ValvaRia.DatabaseUpdater.DatabaseUpdater.Update(mode|0x2000, connectionInfo, schemaType, out Boolean restartEnforced);
                            }
                            break;

                            case "DATABASE.FASTUPDATE": {
                                data=TORLATIX.ValvaRia.DatabaseUpdater.DatabaseUpdater.Update(mode, connectionInfo, schemaType, out Boolean restartEnforced);
                            }
                            break;

                            case "DATABASE.CLEAN": {
                                using (DatabaseCleaner databaseCleaner=new DatabaseCleaner()) {
                                    databaseCleaner.SystemDatabase=TORLATIXCommon.Application.Environment.SystemDatabase;
                                    databaseCleaner.ShowProgress+=ShowProgress;
                                    using (DataConnector dataConnector=new DataConnector(databaseType, dataSource, databaseName, userName, password, integratedSecurity, encrypted, optionsXML)) {
                                        if (dataConnector.EntityCapable) {
                                            // A mode of exactly 1 deletes undo data. Every other
                                            // mode, including combinations that contain bit 1,
                                            // deletes marked records instead.
                                            if (mode==1) {
                                                if (!databaseCleaner.DeleteUndo(schemaType, dataConnector)) {
                                                    data+="Database cleaned with errors!\n";
                                                }
                                            } else {
                                                if (!databaseCleaner.DeleteMarked(schemaType, dataConnector)) {
                                                    data+="Database cleaned with errors!\n";
                                                }
                                            }
                                        }
                                        dataConnector.Close();
                                    }
                                    databaseCleaner.Dispose();
                                }
                            }
                            break;

                            default:
                                break;
                        }
                        // Any non-null result, whether an error text or an updater return value,
                        // gets a pointer to the protocol folder appended. Because
                        // object-plus-string concatenation is used, a non-string result is turned
                        // into its text first.
                        if (data!=null) {
                            data+="See error log file on ["+TORLATIXCommon.Application.Environment.ProtocolPath+"] for more information!";
                        }
                    }
                    break;

                    case "TEMPLATE":
                    // Expects [0] schema type, [1] ConnectionInfo of the target and [2] a file
                    // name that is looked up under Resources\sqlCE. If that file is missing, only
                    // the "does not exist" message is returned.
                    case "TEMPLATE.LOAD": {
                        String path, dataSource, databaseName, userName, password;
                        DatabaseType databaseType;
                        Boolean integratedSecurity, encrypted;
                        String optionsXML;

                        if (paramArray.Length<3) {
                            break;
                        }

                        WCSchemaType sourceSchemaType=(WCSchemaType)paramArray[0];
                        ConnectionInfo sourceConnectionInfo=(ConnectionInfo)paramArray[1];
                        String sourcePath=(String)paramArray[2];
                        path=Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, "sqlCE", sourcePath);
                        if (File.Exists(path)) {
                            databaseType=sourceConnectionInfo.DatabaseType;
                            dataSource=sourceConnectionInfo.DataSource;
                            databaseName=sourceConnectionInfo.DatabaseName;
                            userName=sourceConnectionInfo.UserName;
                            password=null;
                            if (!String.IsNullOrEmpty(sourceConnectionInfo.Password)) {
                                password=Core.Core.CryptoLib.DecryptString(sourceConnectionInfo.Password, null);
                            }
                            integratedSecurity=sourceConnectionInfo.IntegratedSecurity;
                            encrypted=sourceConnectionInfo.Encrypted;
                            optionsXML=sourceConnectionInfo.Options;

                            if (databaseType==DatabaseType.Oracle) {
                                integratedSecurity=false;
                            }

                            switch(dispatcher.ToUpperInvariant()) {
                                case "TEMPLATE":
                                case "TEMPLATE.LOAD": {
                                    // The template file is opened as a SQLite database, split into
                                    // folder and file name. A second connector is built on top of
                                    // it with WCUSER, and that is what the UserDatabase reads
                                    // from.
                                    DataConnector dataConnectorSource=new DataConnector(DatabaseType.SQLite, Path.GetDirectoryName(path), Path.GetFileName(path), null, null, false, false, null);
                                    using (UserDatabase userDatabase=new UserDatabase(new DataConnector(dataConnectorSource, "WCUSER", true), false)) {
                                        List<AdvancedItem> items;
                                        AdvancedItem item;

                                        items=new List<AdvancedItem>();
                                        // Builds one checked item holding the target database name
                                        // under an empty Guid, so the distribution runs for that
                                        // single entry.
                                        item=new AdvancedItem(new String[] { databaseName }, Guid.Empty);
                                        item.Checked=true;
                                        items.Add(item);
                                        if (!TORLATIXCommon.DistributeToUser(userDatabase, items, sourceConnectionInfo)) {
                                            // Unlike the DATABASE branches, this overwrites data
                                            // with a single message instead of appending.
                                            data="Master template copied with errors!";
                                        }
                                    }
                                    dataConnectorSource.Close();
                                    dataConnectorSource=null;
                                }
                                break;

                                default:
                                    break;
                            }
                        } else {
                            data="Master database ["+path+"] does not exist!";
                        }
                    }
                    break;

                    case "SCORING":
                    case "SCORING.SEC":
                    case "SCORING.NOD":
                    case "SCORING.LAT":
                    // Expects [0] a UserDatabase and optional catalog keys at [1] security, [2]
                    // nodes and [3] lateral, plus [4] a progress callback. At least two elements
                    // are required. The plain SCORING name loads everything but scores nothing.
                    case "SCORING.ALL": {
                        UserDatabase userDatabase;

                        if ((paramArray==null) ||
                            (paramArray.Length<=1)) {
                            break;
                        }

                        userDatabase=(UserDatabase)paramArray[0];
                        Project project=userDatabase.CurrentProject();
                        // Without a valid current project nothing is scored and the result stays
                        // null.
                        if (BaseObjects.IsValid(project)) {
                            AutoScoring autoScoring=new AutoScoring(true);
                            if ((paramArray.Length>4) &&
                                (paramArray[4]!=null)) {
                                Core_ShowProgress progress=(Core_ShowProgress)paramArray[4];
                                // Adapts the scorer's progress event to the callback: only the
                                // text is forwarded, always in black, regular font, with option 0.
                                autoScoring.OnProgress+=delegate(object _sender, string showWhat, string text, int count) {
                                    progress(_sender, text, Color.Black, FontStyle.Regular, 0);
                                };
                            }

                            String catalogSec=null, languageSec=null;
                            Object  catalogSecKey=paramArray.Length>1?paramArray[1]:null;
                            if (catalogSecKey!=null) {
                                // The key's text must parse as a Guid. Any other text makes the
                                // Guid constructor throw, and the catch returns that exception. A
                                // key that matches no catalog leaves the code and language null,
                                // so that kind is skipped.
                                CatalogDir catalogDir=TORLATIXCommon.Application.Environment.SystemDatabase.FindCatalogDirByPK(new Guid(catalogSecKey!=null?catalogSecKey.ToString():""));
                                if (BaseObjects.IsValid(catalogDir)) {
                                    CatalogHelper catalog=new CatalogHelper(catalogDir.Data.CDIR_Key+".xml", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);
                                    // The catalog code joins base, custom and object type with
                                    // underscores, and the language joins country and language.
                                    // Both are upper-cased, so country de and language de give
                                    // DE_DE.
                                    catalogSec=(catalogDir.Data.CDIR_BaseType+"_"+catalogDir.Data.CDIR_CustomType+"_"+catalogDir.Data.CDIR_ObjectType).ToUpperInvariant();
                                    languageSec=(catalogDir.Data.CDIR_Country+"_"+catalogDir.Data.CDIR_Language).ToUpperInvariant();
                                }
                            }

                            // Same lookup as for the security catalog, this time taken from
                            // element 2.
                            String catalogNod=null, languageNod=null;
                            Object  catalogNodKey=paramArray.Length>2?paramArray[2]:null;
                            if (catalogNodKey!=null) {
                                CatalogDir catalogDir=TORLATIXCommon.Application.Environment.SystemDatabase.FindCatalogDirByPK(new Guid(catalogNodKey!=null?catalogNodKey.ToString():""));
                                if (BaseObjects.IsValid(catalogDir)) {
                                    CatalogHelper catalog=new CatalogHelper(catalogDir.Data.CDIR_Key+".xml", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);
                                    catalogNod=(catalogDir.Data.CDIR_BaseType+"_"+catalogDir.Data.CDIR_CustomType+"_"+catalogDir.Data.CDIR_ObjectType).ToUpperInvariant();
                                    languageNod=(catalogDir.Data.CDIR_Country+"_"+catalogDir.Data.CDIR_Language).ToUpperInvariant();
                                }
                            }

                            // Same lookup again, taken from element 3.
                            String catalogLat=null, languageLat=null;
                            Object  catalogLatKey=paramArray.Length>3?paramArray[3]:null;
                            if (catalogLatKey!=null) {
                                CatalogDir catalogDir=TORLATIXCommon.Application.Environment.SystemDatabase.FindCatalogDirByPK(new Guid(catalogLatKey!=null?catalogLatKey.ToString():""));
                                if (BaseObjects.IsValid(catalogDir)) {
                                    CatalogHelper catalog=new CatalogHelper(catalogDir.Data.CDIR_Key+".xml", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);
                                    catalogLat=(catalogDir.Data.CDIR_BaseType+"_"+catalogDir.Data.CDIR_CustomType+"_"+catalogDir.Data.CDIR_ObjectType).ToUpperInvariant();
                                    languageLat=(catalogDir.Data.CDIR_Country+"_"+catalogDir.Data.CDIR_Language).ToUpperInvariant();
                                }
                            }

                            switch(dispatcher.ToUpperInvariant()) {
                                default:
                                    break;

                                // A single-kind request overwrites data with one message on
                                // failure and does nothing if that catalog was not resolved.
                                case "SCORING.SEC":
                                    if (!String.IsNullOrEmpty(catalogSec)) {
                                        if (!autoScoring.Evaluate(project.Data, catalogSec, languageSec, userDatabase)) {
                                            data="Cannot score ["+catalogSec+"]!";
                                        }
                                    }
                                    break;

                                case "SCORING.NOD":
                                    if (!String.IsNullOrEmpty(catalogNod)) {
                                        if (!autoScoring.Evaluate(project.Data, catalogNod, languageNod, userDatabase)) {
                                            data="Cannot score ["+catalogNod+"]!";
                                        }
                                    }
                                    break;

                                case "SCORING.LAT":
                                    if (!String.IsNullOrEmpty(catalogLat)) {
                                        if (!autoScoring.Evaluate(project.Data, catalogLat, languageLat, userDatabase)) {
                                            data="Cannot score ["+catalogLat+"]!";
                                        }
                                    }
                                    break;

                                // Scores each resolved catalog in turn. Failures are concatenated,
                                // one per line, so that one failing catalog does not stop the
                                // others.
                                case "SCORING.ALL":
                                    if (!String.IsNullOrEmpty(catalogSec)) {
                                        if (!autoScoring.Evaluate(project.Data, catalogSec, languageSec, userDatabase)) {
                                            data=data+"Cannot score ["+catalogSec+"]!\n";
                                        }
                                    }
                                    if (!String.IsNullOrEmpty(catalogNod)) {
                                        if (!autoScoring.Evaluate(project.Data, catalogNod, languageNod, userDatabase)) {
                                            data=data+"Cannot score ["+catalogNod+"]!\n";
                                        }
                                    }
                                    if (!String.IsNullOrEmpty(catalogLat)) {
                                        if (!autoScoring.Evaluate(project.Data, catalogLat, languageLat, userDatabase)) {
                                            data=data+"Cannot score ["+catalogLat+"]!\n";
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    break;

                    default:
                        break;
                }
            } catch(Exception exception) {
                data=exception;
            }

            // Closes the console on both the normal and the exception path, because the catch
            // above never rethrows.
            if (SHOW_DOS_BOX) {
                ConsoleDebugger.Close(false);
            }

            return data;
        }
    }
}
