/*
 * Holds the program's shared static state and the start-up and account routines that use it. A
 * workstation id is read from the command line or a file under the data root, or made fresh. The
 * program id comes from the entry assembly's GuidAttribute and is registered as a program row in
 * the system database. Template rows (variants, columns, lists, symbols, classes) are copied from
 * a source user database into each checked destination database. The nested Application,
 * CommandLine and Environment classes pass most values through to the core library. They also keep
 * the current user, the open databases with their connectors, and every folder path, and most
 * paths are built from DataRoot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

using TORLATIX.Core;

using TORLATIX.Data;

using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Permissions;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// Static holder for the program-wide helpers and the nested Application, CommandLine and
    /// Environment classes. Its routines read TORLATIXCommon.Application.Environment, so that
    /// environment's roots and system database must be set before they run.
    /// </summary>
    public static class TORLATIXCommon
    {
        #region WorkstationID
        /// <summary>
        /// Finds a workstation GUID, trying three sources in order. First is the core command
        /// line's VisibilityMode, used if it parses as a GUID. Next is the first line of
        /// DataRoot\Common\workstation.id. Last, a new GUID is made and written to that file where
        /// possible. A file with "not a guid" in it is handled like a missing file: a new id is
        /// created and written over it.
        /// </summary>
        public static Guid? WorkstationID()
        {
            // The path is built by string concatenation, so DataRoot must already be set, or the
            // path becomes relative ("\Common\workstation.id").
            string fileName = System.IO.Path.Combine(TORLATIXCommon.Application.Environment.DataRoot + "\\Common", "workstation.id");

            // A GUID passed this way takes priority over the file, and the file is then neither
            // read nor written.
            string id = TORLATIX.Core.Core.CommandLine.VisibilityMode; //Check visibility mode
            if (!TORLATIX.Core.CoreLib.IsGuid(id))
            {
                // Only the first line of the file is read. Any trailing text or a second line is
                // ignored.
                if (File.Exists(fileName))
                {
                    StreamReader sr = File.OpenText(fileName);
                    id = sr.ReadLine();
                    sr.Close();
                }

                // This is reached when the file is missing, or when its first line is empty or not
                // a GUID.
                if (!TORLATIX.Core.CoreLib.IsGuid(id))
                {
                    try
                    {
                        // Test if we can create a file or if it already exist in the shared folder, on an application server for example
                        FileInfo wsInfo = new FileInfo(fileName);
                        // With a read-only shared folder, for example on an application server,
                        // nothing is written. The GUID is valid for this run only, so each start
                        // gets a different id.
                        if (wsInfo.Directory.Exists && wsInfo.Directory.Attributes.HasFlag(FileAttributes.ReadOnly))
                        {
                            //Generate GUID on the fly
                            id = Guid.NewGuid().ToString();
                        }
                        else
                        {
                            // CreateText replaces any existing file, so an invalid id stored there
                            // is overwritten by the new one. Later runs then read this value back
                            // and keep the same id.
                            StreamWriter sw = File.CreateText(fileName);
                            id = Guid.NewGuid().ToString();
                            sw.WriteLine(id);
                            sw.Close();
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        //Generate GUID on the fly
                        id = Guid.NewGuid().ToString();
                    }
                }
            }
            // Every path that reaches this line has put a GUID string in id, so the result is a
            // non-null value even though the return type is nullable.
            return Guid.Parse(id);

        }
        #endregion WorkstationID



        #region ProgramID
        /// <summary>
        /// Reads the GuidAttribute of the process entry assembly, not of this library. Returns null
        /// when the executable declares no such attribute. The value is what Application.ProgramID
        /// is expected to hold for RegisterProgram.
        /// </summary>
        public static Guid? ProgramID()
        {
            object[] aattribs = System.Reflection.Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute), true);
            // When several attributes are found, only the first is used.
            if (aattribs.Length > 0 == true)
            {
                return new System.Guid(((GuidAttribute)aattribs[0]).Value.ToString());
            }
            return null;
        }
        #endregion



        #region RegisterProgram
        /// <summary>
        /// Makes sure the system database has a program row keyed by Application.ProgramID. It
        /// inserts the row with the given ordinal, or it updates the stored key name. It returns
        /// true straight away, with no database work, when no program id is set. It returns false
        /// only when the commit did not execute, and in that case it first rolls back.
        /// </summary>
        public static bool RegisterProgram(string programName, int ordinalID)
        {
            if (TORLATIXCommon.Application.ProgramID != null)
            {
                _Program program;

                program = TORLATIXCommon.Application.Environment.SystemDatabase.FindProgramByPK((Guid)TORLATIXCommon.Application.ProgramID);
                // If the row is not found, a new object is created with the name. The IsNew branch
                // below then gives it the program id as its primary key.
                if (!program.IsFound())
                {
                    program = TORLATIXCommon.Application.Environment.SystemDatabase.NewProgram(programName);
                }
                // ordinalID is written only when the row is inserted. For an existing row the
                // ordinal stays unchanged and only PROG_Key is refreshed to programName.
                if (program.IsNew())
                {
                    program.PrimaryKey = (Guid)TORLATIXCommon.Application.ProgramID;
                    program.Data.PROG_Ordinal_REF = ordinalID;
                    TORLATIXCommon.Application.Environment.SystemDatabase.Insert(program);
                }
                else
                {
                    program.Data.PROG_Key = programName;
                    TORLATIXCommon.Application.Environment.SystemDatabase.Update(program);
                }
                // The commit covers the single insert or update above. The result is checked
                // through CurrentState rather than an exception.
                TORLATIXCommon.Application.Environment.SystemDatabase.Commit();
                if (!TORLATIXCommon.Application.Environment.SystemDatabase.CurrentState.Executed)
                {
                    TORLATIXCommon.Application.Environment.SystemDatabase.Rollback();
                    return false;
                }
            }

            return true;
        }
        #endregion RegisterProgram

        #region DistributeTemplateElements
        /// <summary>
        /// Copies a template's user rows from srcDb into every checked destination in dstItems. The
        /// rows are variants, columns, list items, symbols and classes. It returns false if any
        /// destination's delete step or commit fails, but it still goes on with the remaining
        /// destinations. Unchecked items are skipped, and an empty list returns true.
        /// </summary>
        public static bool DistributeToUser(UserDatabase srcDb, List<AdvancedItem> dstItems, ConnectionInfo masterInfo, SysTemplate sysTemplate = null)
        {
            Exception e;

            bool retval = true;

            // The source tables are read once, before the loop, and the same arrays are reused for
            // each destination.
            srcDb.USRTPLS();
            USRVAR[] srcVars = srcDb.USRVARS();
            USRCOL[] srcCols = srcDb.USRCOLS();
            USRLIST[] srcLists = srcDb.USRLISTS();
            USRSYMBOL[] srcSyms = srcDb.USRSYMBOLS();
            USRCLASS[] srcClasses = srcDb.USRCLASSS();

            ProjectDir projDir = null;
            ConnectionInfo dstInfo = null;
            DataConnector conn = null;

            foreach (AdvancedItem dstItem in dstItems)
            {
                if (dstItem.Checked)
                {
                    // A destination whose value is Guid.Empty is the master database given by
                    // masterInfo. Its ProjectDir is built in memory from the connection fields
                    // instead of being looked up in the system database.
                    if ((Guid)dstItem.Value == Guid.Empty)
                    {
                        if (ConnectionInfo.IsValid(masterInfo))
                        {
                            // This ProjectDir is not saved. It exists only to hand masterInfo's
                            // server, database, credentials and options to GetConnection below.
                            projDir = new ProjectDir("WCUSER", "UKN");

                            projDir.Data.PDIR_DatabaseType = masterInfo.DatabaseTypeText;
                            projDir.Data.PDIR_Authentication = (int)masterInfo.Authentication;
                            projDir.Data.PDIR_ServerOrPath = masterInfo.ServerOrPath;
                            projDir.Data.PDIR_Database = masterInfo.DatabaseName;
                            projDir.Data.PDIR_User = masterInfo.UserName;
                            projDir.Data.PDIR_Password = masterInfo.Password;
                            projDir.Data.PDIR_DatabaseOption = masterInfo.Options;
                        }
                    }
                    else
                    {
                        // Other values are project directory primary keys, converted to a Guid
                        // through their string form.
                        projDir = TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(new Guid(dstItem.Value?.ToString()));
                    }
                    // Destinations whose project directory or connection is not valid are skipped
                    // silently and do not change retval.
                    if (projDir.IsValid())
                    {
                        dstInfo = projDir.GetConnection();
                        if (ConnectionInfo.IsValid(dstInfo))
                        {
                            conn = new DataConnector(dstInfo);
                            conn.Open();
                            // When a system template is given, the destination's existing rows for
                            // that template are deleted before the copy. Each DELETE runs only if
                            // the one before it left e null. USRLIST is not part of this cleanup.
                            if (sysTemplate.IsValid())
                            {
                                conn.ExecuteCommand($"DELETE FROM USRVAR WHERE VAR_Template_REF = '{sysTemplate.PrimaryKey}'", out e);
                                if (e == null) conn.ExecuteCommand($"DELETE FROM USRCOL WHERE COL_Template_FK = '{sysTemplate.PrimaryKey}'", out e);
                                if (e == null) conn.ExecuteCommand($"DELETE FROM USRSYMBOL WHERE SYM_Template_FK = '{sysTemplate.PrimaryKey}'", out e);
                                if (e == null) conn.ExecuteCommand($"DELETE FROM USRCLASS WHERE CLASS_Template_FK = '{sysTemplate.PrimaryKey}'", out e);
                                // After a failed delete, the destination is closed, marked as
                                // failed and skipped. Rows already deleted by the earlier
                                // statements are not restored here.
                                if (e != null)
                                {
                                    conn.Close();
                                    retval = false;
                                    continue;
                                }
                            }
                            // The connection opened for the deletes is closed. The UserDatabase
                            // below gets its own DataConnector, built from conn with "WCUSER".
                            conn.Close();

                            var dstDb = new UserDatabase(new DataConnector(conn, "WCUSER"), false);
                            // MetaAllowed is turned off on the destination database before any row
                            // is searched for, inserted or updated.
                            dstDb.MetaAllowed = false;
                            // For each source variant the rule is the same. A match by primary key
                            // is updated from the source. A match only by description and/or key
                            // is left alone. No match means a clone is inserted. The same
                            // three-way rule is used below for columns, lists, symbols and
                            // classes.
                            foreach (var variant in srcVars)
                            {
                                var usrVar = dstDb.FindUserVariantByPK(variant.VAR_PK);
                                if (!usrVar.IsFound())
                                {
                                    usrVar = dstDb.FindUserVariantByDescriptionAndOrKey(variant.VAR_Description, variant.VAR_Key);
                                    if (usrVar.IsFound())
                                    {
                                        // A row that already exists under a different primary key
                                        // but the same description or key is kept as it is.
                                        // Inserting would create a second entry with the same
                                        // identity.
                                        continue;
                                    }
                                }
                                UserVariant srcVar = srcDb.Cast(variant);
                                if (!usrVar.IsFound())
                                {
                                    // The source object is detached from srcDb before cloning, so
                                    // the copy inserted into dstDb is not tied to the source
                                    // database.
                                    srcDb.Detach(srcVar);
                                    usrVar = srcVar.Clone("VAR_");
                                    // The clone is marked insertable and set to bypass sort
                                    // ordering, so it is inserted as a copy of the source row,
                                    // prefix-filtered by "VAR_".
                                    usrVar.Insertable = true;
                                    usrVar.BypassSortOrder = true;
                                    dstDb.Insert(usrVar);
                                }
                                else
                                {
                                    // An existing row found by primary key is overwritten with the
                                    // source's "VAR_" fields and queued as an update in dstDb.
                                    usrVar.UpdateFrom<BaseObjects>(srcVar, "VAR_");
                                    dstDb.Update(usrVar);
                                }
                            }

                            // Columns go through the same lookup. The fallback match is on
                            // template, program view and bound table and column. COL_ProgView_FK
                            // is cast to a non-null Guid for that search.
                            foreach (var column in srcCols)
                            {
                                var usrCol = dstDb.FindUserColumnByPK(column.COL_PK);
                                if (!usrCol.IsFound())
                                {
                                    usrCol = dstDb.FindUserColumnByTemplateAndProgViewAndBinding(column.COL_Template_FK, (Guid)column.COL_ProgView_FK, column.COL_Bound_TableDir_REF, column.COL_Bound_Column);
                                    if (usrCol.IsFound())
                                    {
                                        continue;
                                    }
                                }
                                UserColumn srcCol = srcDb.Cast(column);
                                if (!usrCol.IsFound())
                                {
                                    srcDb.Detach(srcCol);
                                    usrCol = srcCol.Clone("COL_");
                                    usrCol.Insertable = true;
                                    usrCol.BypassSortOrder = true;
                                    dstDb.Insert(usrCol);
                                }
                                else
                                {
                                    usrCol.UpdateFrom<BaseObjects>(srcCol, "COL_");
                                    dstDb.Update(usrCol);
                                }
                            }

                            // List items fall back to a match on name, variant reference and the
                            // trimmed item and caption texts. Extra surrounding spaces in the
                            // source therefore still match a trimmed destination row.
                            foreach (var list in srcLists)
                            {
                                var usrList = dstDb.FindUserListItemByPK(list.LIST_PK);
                                if (!usrList.IsFound())
                                {
                                    usrList = dstDb.FindUserListItemByNameAndVariantAndItemAndOrCaption(list.LIST_Name, list.LIST_Variant_REF, list.LIST_Item?.Trim(), list.LIST_Caption?.Trim());
                                    if (usrList.IsFound())
                                    {
                                        continue;
                                    }
                                }
                                UserListItem srcList = srcDb.Cast(list);
                                if (!usrList.IsFound())
                                {
                                    srcDb.Detach(srcList);
                                    usrList = srcList.Clone("LIST_");
                                    usrList.Insertable = true;
                                    usrList.BypassSortOrder = true;
                                    dstDb.Insert(usrList);
                                }
                                else
                                {
                                    usrList.UpdateFrom<BaseObjects>(srcList, "LIST_");
                                    dstDb.Update(usrList);
                                }
                            }

                            // Symbols fall back to a match on template, icon id and type.
                            foreach (var symbol in srcSyms)
                            {
                                var usrSym = dstDb.FindUserSymbolByPK(symbol.SYM_PK);
                                if (!usrSym.IsFound())
                                {
                                    usrSym = dstDb.FindUserSymbolByTemplateAndIconIDAndOrType(symbol.SYM_Template_FK, symbol.SYM_Icon_ID, symbol.SYM_Type);
                                    if (usrSym.IsFound())
                                    {
                                        continue;
                                    }
                                }
                                UserSymbol srcSym = srcDb.Cast(symbol);
                                if (!usrSym.IsFound())
                                {
                                    srcDb.Detach(srcSym);
                                    usrSym = srcSym.Clone("SYM_");
                                    usrSym.Insertable = true;
                                    usrSym.BypassSortOrder = true;
                                    dstDb.Insert(usrSym);
                                }
                                else
                                {
                                    usrSym.UpdateFrom<BaseObjects>(srcSym, "SYM_");
                                    dstDb.Update(usrSym);
                                }
                            }

                            // Classes fall back to a match on template, key, type and starting
                            // number.
                            foreach (var klasse in srcClasses)
                            {
                                var usrClass = dstDb.FindUserClassByPK(klasse.CLASS_PK);
                                if (!usrClass.IsFound())
                                {
                                    usrClass = dstDb.FindUserClassByTemplateAndKeyAndOrTypeAndOrNumber(klasse.CLASS_Template_FK, klasse.CLASS_Key, klasse.CLASS_Type, klasse.CLASS_NumberFrom);
                                    if (usrClass.IsFound())
                                    {
                                        continue;
                                    }
                                }
                                UserClass srcClass = srcDb.Cast(klasse);
                                if (!usrClass.IsFound())
                                {
                                    srcDb.Detach(srcClass);
                                    usrClass = srcClass.Clone("CLASS_");
                                    usrClass.Insertable = true;
                                    usrClass.BypassSortOrder = true;
                                    dstDb.Insert(usrClass);
                                }
                                else
                                {
                                    usrClass.UpdateFrom<BaseObjects>(srcClass, "CLASS_");
                                    dstDb.Update(usrClass);
                                }
                            }
                            // All inserts and updates for one destination are committed together.
                            // A failure rolls back that destination only. Destinations committed
                            // earlier keep their changes.
                            dstDb.Commit();
                            if (!dstDb.CurrentState.Executed)
                            {
                                retval = false;
                                dstDb.Rollback();

                            }
                            else
                            {
                                // After a successful commit the destination's queued changes are
                                // cleared before the next item.
                                dstDb.Clear();
                            }
                        }
                    }
                }
            }

            // retval starts as true and is only ever set to false, so one failed destination makes
            // the whole call return false.
            return retval;
        }
        #endregion

        #region CommandLine
        /// <summary>
        /// Static pass-through to the core command-line settings, so callers in this assembly read
        /// and set flags through TORLATIXCommon. Process hands the raw arguments to the core
        /// parser, and most properties read and write the core values directly.
        /// </summary>
        public static class CommandLine
        {
            //Methods
            public static string Process(string[] args)
            {
                return TORLATIX.Core.Core.CommandLine.Process(args);
            }

            public static bool LocalOnly
            {
                get { return TORLATIX.Core.Core.CommandLine.LocalOnly; }
                set { TORLATIX.Core.Core.CommandLine.LocalOnly = value; }
            }

            //Properties
            public static bool AutoLogin
            {
                get { return TORLATIX.Core.Core.CommandLine.AutoLogin; }
                set { TORLATIX.Core.Core.CommandLine.AutoLogin = value; }
            }

            public static bool SingleSystem
            {
                get { return TORLATIX.Core.Core.CommandLine.SingleSystem; }
                set { TORLATIX.Core.Core.CommandLine.SingleSystem = value; }
            }

            public static bool SingleCatalog
            {
                get { return TORLATIX.Core.Core.CommandLine.SingleCatalog; }
                set { TORLATIX.Core.Core.CommandLine.SingleCatalog = value; }
            }

            /// <summary>
            /// SingleMeta is the one flag kept in this class. It is not filled by Process and is
            /// false until something assigns it.
            /// </summary>
            private static bool m_singleMeta;

            public static bool SingleMeta
            {
                get => m_singleMeta;
                set => m_singleMeta = value;
            }

            //Properties
            public static bool AutoUpdate
            {
                get { return TORLATIX.Core.Core.CommandLine.AutoUpdate; }
                set { TORLATIX.Core.Core.CommandLine.AutoUpdate = value; }
            }

            public static string AutoUpdateOption
            {
                get { return TORLATIX.Core.Core.CommandLine.AutoUpdateOption; }
                set { TORLATIX.Core.Core.CommandLine.AutoUpdateOption = value; }
            }

            public static bool MaintMode
            {
                get { return TORLATIX.Core.Core.CommandLine.MaintMode; }
                set { TORLATIX.Core.Core.CommandLine.MaintMode = value; }
            }

            public static bool MaintScripts
            {
                get { return TORLATIX.Core.Core.CommandLine.MaintScripts; }
                set { TORLATIX.Core.Core.CommandLine.MaintScripts = value; }
            }

            public static string MaintScriptsOption
            {
                get { return TORLATIX.Core.Core.CommandLine.MaintScriptsOption; }
                set { TORLATIX.Core.Core.CommandLine.MaintScriptsOption = value; }
            }

            public static bool ConvertMode
            {
                get { return TORLATIX.Core.Core.CommandLine.ConvertMode; }
                set { TORLATIX.Core.Core.CommandLine.ConvertMode = value; }
            }

            public static string ConvertOption
            {
                get { return TORLATIX.Core.Core.CommandLine.ConvertOption; }
                set { TORLATIX.Core.Core.CommandLine.ConvertOption = value; }
            }

            public static bool MaintScan
            {
                get { return TORLATIX.Core.Core.CommandLine.MaintScan; }
                set { TORLATIX.Core.Core.CommandLine.MaintScan = value; }
            }

            public static bool MaintTest
            {
                get { return TORLATIX.Core.Core.CommandLine.MaintTest; }
                set { TORLATIX.Core.Core.CommandLine.MaintTest = value; }
            }

            public static bool MaintData
            {
                get { return TORLATIX.Core.Core.CommandLine.MaintData; }
                set { TORLATIX.Core.Core.CommandLine.MaintData = value; }
            }

            /// <summary>
            /// The generation-mode and directory properties below only read from the core. Their
            /// setters are empty, so assigning them leaves the core values unchanged.
            /// </summary>
            public static bool SysGenMode
            {
                get { return TORLATIX.Core.Core.CommandLine.SysGenMode; }
                set { }
            }

            public static string SysDataDir
            {
                get { return TORLATIX.Core.Core.CommandLine.SysDataDir; }
                set { }
            }

            public static bool CatGenMode
            {
                get { return TORLATIX.Core.Core.CommandLine.CatGenMode; }
                set { }
            }

            public static string CatDataDir
            {
                get { return TORLATIX.Core.Core.CommandLine.CatDataDir; }
                set { }
            }

            public static bool TplGenMode
            {
                get { return TORLATIX.Core.Core.CommandLine.TplGenMode; }
                set { }
            }

            public static string TplDataDir
            {
                get { return TORLATIX.Core.Core.CommandLine.TplDataDir; }
                set { }
            }

            /// <summary>
            /// WCCatPath, WCSysPath and the Protouch properties are read-only views of values set
            /// by the core parser.
            /// </summary>
            public static string WCCatPath
            {
                get { return TORLATIX.Core.Core.CommandLine.WCCatPath; }
            }

            public static string WCSysPath
            {
                get { return TORLATIX.Core.Core.CommandLine.WCSysPath; }
            }

            public static bool CreateProtouchEnvironmentFileMode
            {
                get { return TORLATIX.Core.Core.CommandLine.CreateProtouchEnvironmentFileMode; }
            }

            /// <summary>A run that only generates (catalogs, templates, the Protouch environment file) and opens no main window.</summary>
            public static bool NoWindow => CatGenMode || TplGenMode || CreateProtouchEnvironmentFileMode;

            public static string ProtouchEnvironmentFilePath
            {
                get { return TORLATIX.Core.Core.CommandLine.ProtouchEnvironmentFilePath; }
            }

            public static bool NoVersion
            {
                get { return TORLATIX.Core.Core.CommandLine.NoVersion; }
                set { }
            }

            public static bool NoLegend
            {
                get { return TORLATIX.Core.Core.CommandLine.NoLegend; }
                set { }
            }

            public static string OutputDir
            {
                get { return TORLATIX.Core.Core.CommandLine.OutputDir; }
                set { }
            }


        }
        #endregion

        /// <summary>
        /// Static application context. Name, version, ids, country, language and similar values are
        /// stored in the core Application. The environment, configuration, current user, cached
        /// program row and document limit are kept here.
        /// </summary>
        public static class Application
        {

            #region methods
            /// <summary>
            /// Checks an already loaded user against a plain-text password and makes the user the
            /// current user. It throws for an invalid user object. It returns false for a wrong
            /// password, or for a non-admin whose group or account is not active.
            /// </summary>
            public static bool Login(User user, string userPassword)
            {
                const string functionName = nameof(Login);
                const string functionOwner = nameof(Application);

                TORLATIX.Core.Logging.FunctionEntry(ValvaRiaDatabase.AssemblyInfo[0] + ".Common." + functionOwner, functionName);

                // The stored USER_Password is decrypted and compared to the input with ordinal
                // string equality, so case and whitespace must match exactly.
                if (user.IsValid())
                {
                    //Check password
                    if (ValvaRiaDatabase.CryptoLib.DecryptString(user.Data.USER_Password) != userPassword)
                    {
                        return false;
                    }
                    
                    //User group checks
                    UserGroup userGroup = user.GetUserGroup();
                    // Admins pass even when their group or account is inactive. Everyone else
                    // needs both an active group and an active account.
                    if (user.IsAdmin() || (userGroup.IsGroupActive() && user.IsUserAccountActive()))
                    {
                        CurrentUser = user;
                        // UserGroup is cleared first, so a user without a valid group never keeps
                        // a group from an earlier login.
                        CurrentUser.UserGroup = null;
                        if (userGroup.IsValid())
                        {
                            CurrentUser.UserGroup = userGroup;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // An invalid user is reported as an exception, not as a false return.
                    throw ValvaRiaDatabase.GenerateError("Common." + nameof(Application), nameof(Login), ResCommon.errInvalidParameter);
                }


                TORLATIX.Core.Logging.FunctionExit(ValvaRiaDatabase.AssemblyInfo[0] + ".Common." + functionOwner, functionName);

                return true;
            }

            /// <summary>
            /// Drops the user, meta, global meta and system databases and closes each one's
            /// connector. It then clears the current user, which also clears the core user name. It
            /// always returns true.
            /// </summary>
            public static bool Logout()
            {
                const string functionName = nameof(Logout);
                string functionOwner = typeof(Application).ToString();

                TORLATIX.Core.Logging.FunctionEntry(functionOwner, functionName);

                //dispose of user database handle
                if (Environment.UserDatabase != null)
                {
                    // Each database reference is dropped first. Its connector is closed only when
                    // that database was set, so a connector with no database stays open and
                    // referenced.
                    Environment.UserDatabase = null;
                    if (Environment.UserConnector != null)
                    {
                        Environment.UserConnector.Close();
                        Environment.UserConnector = null;
                    }
                }

                //dispose of meta database handle
                if (Environment.MetaDatabase != null)
                {
                    Environment.MetaDatabase = null;
                    if (Environment.MetaConnector != null)
                    {
                        Environment.MetaConnector.Close();
                        Environment.MetaConnector = null;
                    }
                }

                //dispose of global meta database handle
                if (Environment.GlobalMetaDatabase != null)
                {
                    Environment.GlobalMetaDatabase = null;
                    if (Environment.GlobalMetaConnector != null)
                    {
                        Environment.GlobalMetaConnector.Close();
                        Environment.GlobalMetaConnector = null;
                    }
                }

                //dispose of system database handle
                if (Environment.SystemDatabase != null)
                {
                    Environment.SystemDatabase = null;
                    if (Environment.SystemConnector != null)
                    {
                        Environment.SystemConnector.Close();
                        Environment.SystemConnector = null;
                    }
                }

                // This goes through the CurrentUser setter, which also sets the core
                // Application.UserName to null.
                CurrentUser = null;

                TORLATIX.Core.Logging.FunctionExit(functionOwner, functionName);
                return true;
            }

            /// <summary>
            /// Returns the version of the first loaded schema entry whose VER_Type equals type,
            /// with case-sensitive matching.
            /// </summary>
            public static string CurrentSchemaVersion(string type)
            {
                return ValvaRiaData.SCHEMAS.SCHEMAList.Where((r) => r.VER_Type == type).FirstOrDefault().VER_Version;
            }


            #endregion

            #region properties
            /// <summary>
            /// These properties forward to the core Application, so values set here are seen by any
            /// code that uses the core directly.
            /// </summary>
            public static string Copyright { get => TORLATIX.Core.Core.Application.Copyright; set => TORLATIX.Core.Core.Application.Copyright = value; }

            public static string Name { get => TORLATIX.Core.Core.Application.Name; set => TORLATIX.Core.Core.Application.Name = value; }

            public static string ShortName { get => TORLATIX.Core.Core.Application.ShortName; set => TORLATIX.Core.Core.Application.ShortName = value; }

            public static string Version { get => TORLATIX.Core.Core.Application.Version; set => TORLATIX.Core.Core.Application.Version = value; }

            public static string Directory { get => TORLATIX.Core.Core.Application.Directory; set => TORLATIX.Core.Core.Application.Directory = value; }

            public static string Title { get => TORLATIX.Core.Core.Application.Title; set => TORLATIX.Core.Core.Application.Title = value; }

            /// <summary>
            /// This is the stored program id that RegisterProgram and Program use. It is separate
            /// from the ProgramID() method above, which reads the assembly attribute.
            /// </summary>
            public static Guid? ProgramID { get => TORLATIX.Core.Core.Application.ProgramID; set => TORLATIX.Core.Core.Application.ProgramID = value; }

            public static Guid? WorkstationID { get => TORLATIX.Core.Core.Application.WorkstationID; set => TORLATIX.Core.Core.Application.WorkstationID = value; }

            public static string WorkstationName { get => TORLATIX.Core.Core.Application.WorkstationName; set => TORLATIX.Core.Core.Application.WorkstationName = value; }

            public static string CountryType { get => TORLATIX.Core.Core.Application.CountryType; set => TORLATIX.Core.Core.Application.CountryType = value; }

            public static string LanguageType { get => TORLATIX.Core.Core.Application.LanguageType; set => TORLATIX.Core.Core.Application.LanguageType = value; }

            public static bool CitrixMode { get => TORLATIX.Core.Core.Application.CitrixMode; set => TORLATIX.Core.Core.Application.CitrixMode = value; }

            /// <summary>
            /// MaxDocuments is kept in this class, starts at 5, and is hidden from property
            /// browsers.
            /// </summary>
            [Browsable(false)]
            public static int MaxDocuments { get => m_MaxDocuments; set { m_MaxDocuments = value; } }

            [Browsable(false)]
            public static TORLATIXCommon.Environment Environment
            {
                get { return m_environment; }
                set { m_environment = value; }

            }

            /// <summary>
            /// Holds the ProgramConfig instance assigned at start-up. It starts as null.
            /// </summary>
            public static ProgramConfig Configuration
            {
                get { return m_programConfig; }
                set { m_programConfig = value; }
            }

            /// <summary>
            /// GlobalConfig is a static of ProgramConfig, so it can be read and set without a
            /// Configuration instance.
            /// </summary>
            public static SystemDatabase GlobalConfig
            {
                get { return ProgramConfig.GlobalConfig; }
                set { ProgramConfig.GlobalConfig = value; }
            }

            /// <summary>
            /// Setting the current user also copies its UserName into the core Application, or null
            /// when cleared. This keeps both layers in step.
            /// </summary>
            public static User CurrentUser
            {
                get
                {
                    return m_currentUser;
                }
                set
                {
                    m_currentUser = value;
                    if (m_currentUser == null)
                    {
                        TORLATIX.Core.Core.Application.UserName = null;
                    }
                    else
                    {
                        TORLATIX.Core.Core.Application.UserName = m_currentUser.UserName;
                    }
                }
            }

            private static _Program m_program = null;
            private static int m_MaxDocuments = 5;

            /// <value>The program.</value>
            public static _Program Program
            {
                // Lazy lookup of the program row. It queries the system database by the core
                // ProgramID only when the cached value is not valid, so a failed lookup is tried
                // again on the next read.
                get
                {
                    if(!m_program.IsValid())
                    {
                        try
                        {
                            // A null ProgramID or a missing system database throws here. The catch
                            // turns any such failure into a null result.
                            m_program = Environment.SystemDatabase.FindProgramByPK(Core.Core.Application.ProgramID.Value);
                        }
                        catch
                        {
                            m_program = null;
                        }
                    }
                    return m_program;
                }
                set
                {
                    m_program = value;
                }

            }
            #endregion

            /// <summary>
            /// A single Environment instance is created when the class first loads, so
            /// Application.Environment is not null unless something assigns null.
            /// </summary>
            private static TORLATIXCommon.Environment m_environment = new TORLATIXCommon.Environment();
            private static ProgramConfig m_programConfig = null;
            private static User m_currentUser = null;

            [ReadOnly(true)]
            [Obsolete("This property is obsolete. Use the 'CurrentUser.PrimaryKey' property instead!")]
            public static Guid UserID
            {
                get
                {
                    return m_currentUser.PrimaryKey;
                }
            }
        }

        /// <summary>
        /// Holds the program, data and project roots, the open databases and their connectors, and
        /// every folder and file location the program uses. Each Set method turns a folder name
        /// into a full path and creates the directory. Most are combined with DataRoot, and
        /// ModulePath and MetaResourcesPath with ProgramRoot, so the matching root must be set
        /// before calling them.
        /// </summary>
        public class Environment
        {
            #region Constructor
            public Environment()
            {
            }

            /// <summary>
            /// Copies the three roots and the folder paths listed below into the new instance.
            /// Database and connector references are not copied, so the copy starts with no
            /// databases.
            /// </summary>
            public Environment(Environment env)
            {
                DataRoot = env.DataRoot;
                ProgramRoot = env.ProgramRoot;
                ProjectRoot = env.ProjectRoot;

                BackupPath = env.BackupPath;
                CatalogPath = env.CatalogPath;
                MemoPath = env.MemoPath;
                MasterPath = env.MasterPath;
                ConfigPath = env.ConfigPath;
                ModulePath = env.ModulePath;
                MetaPath = env.MetaPath;
                SchemaPath = env.SchemaPath;
                ScriptPath = env.ScriptPath;
                UpdatePath = env.UpdatePath;
                MetaResourcesPath = env.MetaResourcesPath;
                ReportsPath = env.ReportsPath;
                ResourcesPath = env.ResourcesPath;
                DataExchangePath = env.DataExchangePath;
                ExportPath = env.ExportPath;
                ImportPath = env.ImportPath;
                CommandPath = env.CommandPath;
                ProtocolPath = env.ProtocolPath;
                ImagesPath = env.ImagesPath;
                LogoPath = env.LogoPath;
                MappingPath = env.MappingPath;
                MediaDistributionPath = env.MediaDistributionPath;
            }
            #endregion

            #region Properties
            private string m_programRoot;
            public string ProgramRoot
            {
                get
                {
                    return m_programRoot;
                }

                set
                {
                    m_programRoot = value;
                }
            }

            /// <summary>
            /// The three root setters store the folder exactly as given, with no combining, and
            /// create it if needed.
            /// </summary>
            public void SetProgramRoot(string folder)
            {
                ProgramRoot = folder;
                TORLATIX.Core.CoreLib.CreateDirectory(ProgramRoot, true);
            }

            private string m_dataRoot;
            public string DataRoot
            {
                get { return m_dataRoot; }
                set { m_dataRoot = value; }
            }

            public void SetDataRoot(string folder)
            {
                DataRoot = folder;
                TORLATIX.Core.CoreLib.CreateDirectory(DataRoot, true);
            }


            private string m_projectRoot;
            public string ProjectRoot
            {
                get { return m_projectRoot; }
                set { m_projectRoot = value; }
            }

            public void SetProjectRoot(string folder)
            {
                ProjectRoot = folder;
                TORLATIX.Core.CoreLib.CreateDirectory(ProjectRoot, true);
            }

            //Connectors & databases
            private DataConnector m_sysConnector;
            public DataConnector SystemConnector
            {
                get { return m_sysConnector; }
                set { m_sysConnector = value; }
            }

            private SystemDatabase m_sysDatabase;
            public SystemDatabase SystemDatabase
            {
                get { return m_sysDatabase; }
                set { m_sysDatabase = value; }
            }

            private DataConnector m_userConnector;
            public DataConnector UserConnector
            {
                get { return m_userConnector; }
                set { m_userConnector = value; }
            }

            private UserDatabase m_userDatabase;
            public UserDatabase UserDatabase
            {
                get { return m_userDatabase; }
                set { m_userDatabase = value; }
            }

            private DataConnector m_metaConnector;
            public DataConnector MetaConnector
            {
                get { return m_metaConnector; }
                set { m_metaConnector = value; }
            }

            private MetaDatabase m_metaDatabase;
            public MetaDatabase MetaDatabase
            {
                get { return m_metaDatabase; }
                set { m_metaDatabase = value; }
            }

            private DataConnector m_globalMetaConnector;
            public DataConnector GlobalMetaConnector
            {
                get { return m_globalMetaConnector; }
                set { m_globalMetaConnector = value; }
            }

            private MetaDatabase m_globalMetaDatabase;
            public MetaDatabase GlobalMetaDatabase
            {
                get { return m_globalMetaDatabase; }
                set { m_globalMetaDatabase = value; }
            }

            //User Selectable Paths
            private string m_backupPath;
            public string BackupPath
            {
                get { return m_backupPath; }
                set { m_backupPath = value; }
            }

            /// <summary>
            /// Example: with DataRoot "D:\Data" and folder "Backup" the path becomes
            /// "D:\Data\Backup". If folder is already rooted, Path.Combine returns it unchanged.
            /// </summary>
            public void SetBackupPath(string folder)
            {
                BackupPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(BackupPath, true);
            }

            private string m_catalogPath;
            public string CatalogPath
            {
                get { return m_catalogPath; }
                set { m_catalogPath = value; }
            }

            public void SetCatalogPath(string folder)
            {
                CatalogPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(CatalogPath, true);
            }

            private string m_autoBackupPath;
            public string AutoBackupPath
            {
                get { return m_autoBackupPath; }
                set { m_autoBackupPath = value; }
            }

            /// <summary>
            /// Unlike BackupPath, AutoBackupPath is taken as a full path and is not combined with
            /// DataRoot.
            /// </summary>
            public void SetAutoBackupPath(string folder)
            {
                AutoBackupPath = folder;
                TORLATIX.Core.CoreLib.CreateDirectory(AutoBackupPath, true);
            }

            private string m_metaPath;
            public string MetaPath
            {
                get { return m_metaPath; }
                set { m_metaPath = value; }
            }

            public void SetMetaPath(string folder)
            {
                MetaPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(MetaPath, true);
            }

            private string m_masterPath;
            public string MasterPath
            {
                get { return m_masterPath; }
                set { m_masterPath = value; }
            }

            public void SetMasterPath(string folder)
            {
                MasterPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(MasterPath, true);
            }

            private string m_memoPath;
            public string MemoPath
            {
                get { return m_memoPath; }
                set { m_memoPath = value; }
            }

            public void SetMemoPath(string folder)
            {
                MemoPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(MemoPath, true);
            }

            private string m_modulePath;
            public string ModulePath
            {
                get { return m_modulePath; }
                set { m_modulePath = value; }
            }

            /// <summary>
            /// Module and meta resource folders live under ProgramRoot rather than DataRoot.
            /// </summary>
            public void SetModulePath(string folder)
            {
                ModulePath = System.IO.Path.Combine(m_programRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(ModulePath, true);
            }



            private string m_metaResourcesPath;
            public string MetaResourcesPath
            {
                get { return m_metaResourcesPath; }
                // Setting this also updates the static DataConnector.MetaResourcePath, so the most
                // recently set environment decides what every connector uses.
                set { m_metaResourcesPath = value; DataConnector.MetaResourcePath = value; }
            }

            public void SetMetaResourcesPath(string folder)
            {
                MetaResourcesPath = System.IO.Path.Combine(m_programRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(MetaResourcesPath, true);
            }

            private string m_reportsPath;
            public string ReportsPath
            {
                get { return m_reportsPath; }
                set { m_reportsPath = value; }
            }

            public void SetReportsPath(string folder)
            {
                ReportsPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(ReportsPath, true);
            }

            private string m_resourcesPath;
            public string ResourcesPath
            {
                get { return m_resourcesPath; }
                set { m_resourcesPath = value; }
            }

            public void SetResourcesPath(string folder)
            {
                ResourcesPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(ResourcesPath, true);
            }

            private string m_schemaPath;
            public string SchemaPath
            {
                get { return m_schemaPath; }
                // Like MetaResourcesPath, this also sets a static,
                // DataConnector.SchemaResourcePath, which all connectors share.
                set { m_schemaPath = value; DataConnector.SchemaResourcePath = value; }
            }

            public void SetSchemaPath(string folder)
            {
                SchemaPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(SchemaPath, true);
            }


            private string m_scriptPath;
            public string ScriptPath
            {
                get { return m_scriptPath; }
                set { m_scriptPath = value; }
            }

            public void SetScriptPath(string folder)
            {
                ScriptPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(ScriptPath, true);
            }


            private string m_configPath;
            public string ConfigPath
            {
                get { return m_configPath; }
                // Also sets the static BaseConfig.ConfigResourcePath, so config files are found in
                // the most recently set ConfigPath.
                set { m_configPath = value; BaseConfig.ConfigResourcePath = value; }
            }

            public void SetConfigPath(string folder)
            {
                ConfigPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(ConfigPath, true);
            }
            /// <summary>The licence features' descriptions (names, aliases, groups by feature id), kept with the program's resources.</summary>
            public string LicenseFeaturesAdditonalInfoPath
            {
                get { return System.IO.Path.Combine(ResourcesPath ?? "", "LicenseFeaturesAdditionalInfo.xml"); }
            }

            /// <summary>The shared data folder under DataRoot (DataRoot\Common, where the workstation id is kept too).</summary>
            public string DataPath
            {
                get { return System.IO.Path.Combine(DataRoot ?? "", "Common"); }
            }
            /// <summary>
            /// These config-file paths are built from the global Application.Environment's
            /// ConfigPath, not from this instance, so on a copied environment they still point to
            /// the global configuration folder.
            /// </summary>
            public string UserTemplatesConfigPath
            {
                get
                {
                    return System.IO.Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, "CatalogsTemplatesConfig.ini");
                }
            }
            public string UserStandardsConfigPath
            {
                get
                {
                    return System.IO.Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, "NewProjectStandards.ini");
                }
            }

            public string ImportByShapeMappingFile
            {
                get
                {
                    return Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, "ImportByShapeMappingFile.xml");
                }
            }
            #region DataExchangePath
            private string m_DataExchangePath;
            public string DataExchangePath
            {
                get { return m_DataExchangePath; }
                set { m_DataExchangePath = value; }
            }

            public void SetDataExchangePath(string folder)
            {
                DataExchangePath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(DataExchangePath, true);
            }
            #endregion

            private string m_exportPath;
            public string ExportPath
            {
                get { return m_exportPath; }
                set { m_exportPath = value; }
            }

            public void SetExportPath(string folder)
            {
                ExportPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(ExportPath, true);
            }

            private string m_importPath;
            public string ImportPath
            {
                get { return m_importPath; }
                set { m_importPath = value; }
            }

            public void SetImportPath(string folder)
            {
                ImportPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(ImportPath, true);
            }

            private string m_updatePath;
            public string UpdatePath
            {
                get { return m_updatePath; }
                set { m_updatePath = value; }
            }

            public void SetUpdatePath(string folder)
            {
                UpdatePath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(UpdatePath, true);
            }


            private string m_commandPath;
            public string CommandPath
            {
                get { return m_commandPath; }
                set { m_commandPath = value; }
            }

            public void SetCommandPath(string folder)
            {
                CommandPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(CommandPath, true);
            }

            private string m_protocolPath;
            public string ProtocolPath
            {
                get { return m_protocolPath; }
                set { m_protocolPath = value; }
            }

            public void SetProtocolPath(string folder)
            {
                ProtocolPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(ProtocolPath, true);
            }

            private string m_imagesPath;
            public string ImagesPath
            {
                get { return m_imagesPath; }
                set { m_imagesPath = value; }
            }

            public void SetImagesPath(string folder)
            {
                ImagesPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(ImagesPath, true);
            }

            private string m_logoPath;
            public string LogoPath
            {
                get { return m_logoPath; }
                set { m_logoPath = value; }
            }

            public void SetLogoPath(string folder)
            {
                LogoPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(LogoPath, true);
            }

            private string m_mappingPath;
            public string MappingPath
            {
                get { return m_mappingPath; }
                set { m_mappingPath = value; }
            }

            public void SetMappingPath(string folder)
            {
                MappingPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(MappingPath, true);
            }

            private string m_mediadistributionPath;
            public string MediaDistributionPath
            {
                get { return m_mediadistributionPath; }
                set { m_mediadistributionPath = value; }
            }

            public void SetMediaDistributionPath(string folder)
            {
                MediaDistributionPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(MediaDistributionPath, true);
            }

            /// <summary>
            /// ServiceHostPath follows the DataRoot pattern, but the copy constructor does not copy
            /// it.
            /// </summary>
            private string m_serviceHostPath;
            public string ServiceHostPath
            {
                get { return m_serviceHostPath; }
                set { m_serviceHostPath = value; }
            }

            public void SetServiceHostPath(string folder)
            {
                ServiceHostPath = System.IO.Path.Combine(m_dataRoot, folder);
                TORLATIX.Core.CoreLib.CreateDirectory(ServiceHostPath, true);
            }

            private string m_mssqlDataPath;
            public string MSSQLDataPath
            {
                get { return m_mssqlDataPath; }
                set { m_mssqlDataPath = value; }
            }
            /// <summary>
            /// The database data folders are stored as given, with no combining, like the roots.
            /// </summary>
            public void SetMSSQLDataPath(string folder)
            {
                MSSQLDataPath = folder;
                TORLATIX.Core.CoreLib.CreateDirectory(MSSQLDataPath, true);
            }


            private string m_oracleDataPath;
            public string ORACLEDataPath
            {
                get { return m_oracleDataPath; }
                set { m_oracleDataPath = value; }
            }
            public void SetORACLEDataPath(string folder)
            {
                ORACLEDataPath = folder;
                TORLATIX.Core.CoreLib.CreateDirectory(ORACLEDataPath, true);
            }

            /// <summary>
            /// An empty string means the path has not been worked out yet. The first non-empty
            /// result is cached, so later changes to app settings or ProgramRoot have no effect on
            /// this instance.
            /// </summary>
            private string m_peldeVexFullPath = string.Empty;
            public string PeldeVexFullPath
            {
                get
                {
                    if (m_peldeVexFullPath != string.Empty)
                    {
                        return m_peldeVexFullPath;
                    }
                    //Try default app.config
                    FileInfo peldeVexFullPathInfo = new FileInfo((ConfigurationManager.AppSettings["ValvaRiaMapPath"] ?? Path.Combine(ProgramRoot, "PeldeVex\\PeldeVex.exe")));
                    // The configured "ValvaRiaMapPath" setting, or the default under ProgramRoot,
                    // is used only if that file exists, and then as its full name. Example: a
                    // configured path to a missing file falls back to
                    // ProgramRoot\PeldeVex\PeldeVex.exe.
                    if (peldeVexFullPathInfo.Exists)
                    {
                        m_peldeVexFullPath = peldeVexFullPathInfo.FullName;
                        return m_peldeVexFullPath;
                    }
                    else
                    {
                        // The default path is returned and cached even when the file does not
                        // exist, so callers still need to check before starting it.
                        m_peldeVexFullPath = Path.Combine(ProgramRoot, "PeldeVex\\PeldeVex.exe");
                        return m_peldeVexFullPath;
                    }
                }
            }

            private string _valvaRiaDrawVxFullPath = string.Empty;
            /// <summary>
            /// Resolved the same way as PeldeVexFullPath, using the "ValvaRiaDrawPath" setting and
            /// the ValvaRiaDraw\ValvaRia.Draw.exe default, with the same cache sentinel.
            /// </summary>
            public string ValvaRiaDrawVxFullPath
            {
                get
                {
                    if (_valvaRiaDrawVxFullPath != string.Empty)
                    {
                        return _valvaRiaDrawVxFullPath;
                    }
                    //Try default app.config
                    FileInfo valvaRiaDrawVxFullPathInfo = new FileInfo((ConfigurationManager.AppSettings["ValvaRiaDrawPath"] ?? Path.Combine(ProgramRoot, "ValvaRiaDraw\\ValvaRia.Draw.exe")));
                    if (valvaRiaDrawVxFullPathInfo.Exists)
                    {
                        _valvaRiaDrawVxFullPath = valvaRiaDrawVxFullPathInfo.FullName;
                        return _valvaRiaDrawVxFullPath;
                    }
                    else
                    {
                        _valvaRiaDrawVxFullPath = Path.Combine(ProgramRoot, "ValvaRiaDraw\\ValvaRia.Draw.exe");
                        return _valvaRiaDrawVxFullPath;
                    }
                }
            }

            private string m_alnoLorFullPath = string.Empty;
            /// <summary>
            /// Resolved like the other tool paths, from the "AlnoLorPath" setting with
            /// AlnoLor\AlnoLorVX.exe under ProgramRoot as the fallback.
            /// </summary>
            public string AlnoLorFullPath
            {
                get
                {
                    if (m_alnoLorFullPath != string.Empty)
                    {
                        return m_alnoLorFullPath;
                    }
                    //Try default app.config
                    FileInfo alnoLorFullPathInfo = new FileInfo((ConfigurationManager.AppSettings["AlnoLorPath"] ?? Path.Combine(ProgramRoot, "AlnoLor\\AlnoLorVX.exe")));
                    if (alnoLorFullPathInfo.Exists)
                    {
                        m_alnoLorFullPath = alnoLorFullPathInfo.FullName;
                        return m_alnoLorFullPath;
                    }
                    else
                    {
                        m_alnoLorFullPath = Path.Combine(ProgramRoot, "AlnoLor\\AlnoLorVX.exe");
                        return m_alnoLorFullPath;
                    }
                }
            }

            private string m_photoAssistantFullPath = string.Empty;
            /// <summary>
            /// Resolved from the "PhotoAssistantPath" setting with the same rules. The assignment
            /// and the return are combined on one line.
            /// </summary>
            public string PhotoAssistantFullPath
            {
                get
                {
                    if (m_photoAssistantFullPath != string.Empty)
                    {
                        return m_photoAssistantFullPath;
                    }
                    //Try default app.config
                    FileInfo photoAssistantFullPathInfo = new FileInfo((ConfigurationManager.AppSettings["PhotoAssistantPath"] ?? Path.Combine(ProgramRoot, @"PhotoAssistant\TORLATIX.PhotoAssistant.exe")));
                    if (photoAssistantFullPathInfo.Exists)
                    {
                        return m_photoAssistantFullPath = photoAssistantFullPathInfo.FullName;
                    }
                    else
                    {
                        m_photoAssistantFullPath = Path.Combine(ProgramRoot, @"PhotoAssistant\TORLATIX.PhotoAssistant.exe");
                        return m_photoAssistantFullPath;
                    }
                }
            }


            /// <summary>
            /// The screen-settings files are joined to ConfigPath with a literal backslash rather
            /// than Path.Combine. If ConfigPath is null the result is just "\ScreenSettings.xml".
            /// </summary>
            public String ScreenSettingsPath
            {
                get
                {
                    return ConfigPath + "\\ScreenSettings.xml";
                }
            }

            public String ReportDesignerScreenSettingsPath
            {
                get
                {
                    return ConfigPath + "\\ReportDesignerScreenSettings.xml";
                }
            }

            public String PrintingReviewScreenSettingsPath
            {
                get
                {
                    return ConfigPath + "\\PrintingReviewScreenSettings.xml";
                }
            }

            public String RehabCatalogEditorScreenSettingsPath
            {
                get
                {
                    return ConfigPath + "\\RehabCatalogEditorScreenSettings.xml";
                }
            }

            public String CatalogEditorScreenSettingsPath
            {
                get
                {
                    return ConfigPath + "\\CatalogEditorScreenSettings.xml";
                }
            }
            public string SectionColorSettingsPath
            {
                get
                {
                    return ConfigPath + "\\SectionColorSettings.xml";
                }
            }

            public string WorkOrderSettingsPath
            {
                get
                {
                    return ConfigPath + "\\WorkOrderSettings.xml";
                }
            }

            public string WorkProcessInfoPath
            {
                get
                {
                    return ConfigPath + "\\WorkProcessInfo.xml";
                }
            }
            #endregion

        }
    }

}
