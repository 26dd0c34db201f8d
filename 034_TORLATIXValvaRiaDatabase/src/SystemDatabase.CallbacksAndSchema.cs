/*
 * Routes generic callbacks from business objects to typed queries and primary-key lookups on this
 * system database. It also checks logins, runs schema creation and maintenance for the LOG schema
 * type, and records a project's connection in the project directory. SelectCB and FindCB choose a
 * typed method by comparing the requested entity type. InstallCallBacks hooks SelectCB, FindCB,
 * NewCB and DeleteCB onto an object, so that object's later selects, finds, creations and deletes
 * call back into this instance. SetProjectDir finds, restores or creates a ProjectDir row, fills
 * it from the project and the connection, then updates and commits it.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;

using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
namespace TORLATIX.ValvaRia.Database
{
    using App = TORLATIX.Core.Core.Application;
	/// <summary>
	/// Datenbankklasse
	/// </summary>
    public partial class SystemDatabase : Database, IDisposable
    {
        #region support
        /// <summary>
        /// Dispatches on exact type equality, so a subclass of a listed type falls through to null.
        /// For most types, items must hold two strings followed by two ints, cast in that order.
        /// Fewer items or other types throw at the cast rather than returning null.
        /// </summary>
        private EntityObject[] SelectCB(Type T, params object[] items)
        {
            if (T.Equals(typeof(Mandator)))
                return MANDATORS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(ProjectDir)))
                return PROJDIRS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(HostDir)))
                return HOSTDIRS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(MetaDir)))
                return METADIRS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(CatalogDir)))
                return CATDIRS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(TableDir)))
                return TABLEDIRS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(UserGroup)))
                return UGROUPS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(User)))
                return USERS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(_Program)))
                return PROGRAMS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(ProgView)))
                return PROGVIEWS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(_Type)))
                return TYPES((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(CryptoRule)))
                return CRS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(Initialize)))
                return INIS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(Language)))
                return LANGS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(SysDAT)))
            return SYSDATS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(SysTemplate)))
            return SYSTPLS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            
            if (T.Equals(typeof(SysVariant)))
                return SYSVARS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(SysCTX)))
                return SYSCTXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(SysClass)))
            {
                // The type of the second item decides the argument layout. A UserDatabase there
                // means the items are (Guid, UserDatabase, string, string) and working classes are
                // read. Otherwise the usual two strings and two ints apply.
                if (items[1] is UserDatabase)
                    return GetWorkingClasses((Guid)items[0], (UserDatabase)items[1], (string)items[2], (string)items[3]);
                else
                    return SYSCLASSS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }

            if (T.Equals(typeof(SysSymbol)))
            {
                // As for SysClass, but the working form takes three items: (Guid, UserDatabase,
                // string).
                if (items[1] is UserDatabase)
                    return GetWorkingSymbols((Guid)items[0], (UserDatabase)items[1], (string)items[2]);
                else
                    return SYSSYMBOLS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }

            if (T.Equals(typeof(SysColumn)))
            {
                // Here the test is on the third item, giving (Guid, Guid?, UserDatabase, bool).
                // The Guid? cast accepts a null second item.
                if (items[2] is UserDatabase)
                    return GetWorkingTemplate((Guid)items[0], (Guid?)items[1], (UserDatabase)items[2], (bool)items[3]);
                else
                    return SYSCOLS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }

            if (T.Equals(typeof(SysListItem)))
            {
                // The working form is (string, UserDatabase, Guid?), with the database in second
                // place.
                if (items[1] is UserDatabase)
                    return GetWorkingList((string)items[0], (UserDatabase)items[1], (Guid?)items[2]);
                else
                    return SYSLISTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }

            if (T.Equals(typeof(SysTrash)))
                return SYSTRASHS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(SysVers)))
                return SYSVERS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(VxConfig)))
                return VXCFGS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(VxDataType)))
                return VXDTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(VxTable)))
                return VXTABLES((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(VxColumn)))
                return VXCOLUMNS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(VxConstraint)))
                return VXCONSTRAINTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            if (T.Equals(typeof(VxVersion)))
                return VXVERSIONS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);

            // Types not matched above get null, including the UX types that FindCB does handle.
            return null;
        }
        /// <summary>
        /// Maps a type and primary key to the matching ByPK lookup. Unlike SelectCB it covers the
        /// ProjectUX, HostUX, MetaUX and CatalogUX types, but not the Vx types. Unmatched types
        /// return null.
        /// </summary>
        private BaseObjects FindCB(Type T, Guid pk)
        {
            if (T.Equals(typeof(Mandator)))
                return FindMandatorByPK(pk);

            if (T.Equals(typeof(ProjectDir)))
                return FindProjectDirByPK(pk);

            if (T.Equals(typeof(ProjectUX)))
                return FindProjectUXByPK(pk);

            if (T.Equals(typeof(HostDir)))
                return FindHostDirByPK(pk);

            if (T.Equals(typeof(HostUX)))
                return FindHostUXByPK(pk);

            if (T.Equals(typeof(MetaDir)))
                return FindMetaDirByPK(pk);

            if (T.Equals(typeof(MetaUX)))
                return FindMetaUXByPK(pk);

            if (T.Equals(typeof(CatalogDir)))
                return FindCatalogDirByPK(pk);

            if (T.Equals(typeof(CatalogUX)))
                return FindCatalogUXByPK(pk);

            if (T.Equals(typeof(TableDir)))
                return FindTableDirByPK(pk);

            if (T.Equals(typeof(UserGroup)))
                return FindUserGroupByPK(pk);

            if (T.Equals(typeof(User)))
                return FindUserByPK(pk);

            if (T.Equals(typeof(_Program)))
                return FindProgramByPK(pk);

            if (T.Equals(typeof(ProgView)))
                return FindProgViewByPK(pk);

            if (T.Equals(typeof(_Type)))
                return FindTypeByPK(pk);

            if (T.Equals(typeof(CryptoRule)))
                return FindCryptoRuleByPK(pk);

            if (T.Equals(typeof(Initialize)))
                return FindInitializeByPK(pk);

            if (T.Equals(typeof(Language)))
                return FindLanguageByPK(pk);

            if (T.Equals(typeof(SysDAT)))
            return FindSysDATByPK(pk);

            if (T.Equals(typeof(SysTemplate)))
            return FindSysTemplateByPK(pk);
            
            if (T.Equals(typeof(SysVariant)))
                return FindSysVariantByPK(pk);

            if (T.Equals(typeof(SysClass)))
                return FindSysClassByPK(pk);

            if (T.Equals(typeof(SysSymbol)))
                return FindSysSymbolByPK(pk);

            if (T.Equals(typeof(SysColumn)))
                return FindSysColumnByPK(pk);

            if (T.Equals(typeof(SysListItem)))
                return FindSysListItemByPK(pk);

            // SysTrash is served by FindSystemTrashByPK; its name does not follow the type name.
            if (T.Equals(typeof(SysTrash)))
                return FindSystemTrashByPK(pk);

            if (T.Equals(typeof(SysVers)))
                return FindSysVersByPK(pk);

            return null;
        }
        /// <summary>
        /// T is not read. Attach receives obj by reference and may swap the instance, so the caller
        /// gets whatever object Attach left in obj.
        /// </summary>
        private BaseObjects AttachCB(Type T, BaseObjects obj, string reference)
        {
            Attach(ref obj, reference);
            return obj;
        }
        private bool DeleteCB(BaseObjects obj, int options, Guid? reference)
        {
            // Rewires the handlers first so that any callbacks raised during Delete reach this
            // database instance.
            InstallCallBacks(obj);
            return Delete(obj, options, reference);
        }
        private void InstallCallBacks(BaseObjects obj)
        {
            if (obj != null)
            {
                // Each handler is removed before it is added. Delegates made from the same method
                // and target compare equal, so repeated calls leave one registration per event
                // instead of stacking copies that would fire more than once. A null obj is
                // skipped.
                obj.OnSelectCallBack -= new BaseObjects_OnSelect(SelectCB);
                obj.OnFindCallBack -= new BaseObjects_OnFind(FindCB);
                obj.OnNewCallBack -= new BaseObjects_OnNew(NewCB);
                obj.OnDeleteCallBack -= new BaseObjects_OnDelete(DeleteCB);
                obj.OnSelectCallBack += new BaseObjects_OnSelect(SelectCB);
                obj.OnFindCallBack += new BaseObjects_OnFind(FindCB);
                obj.OnNewCallBack += new BaseObjects_OnNew(NewCB);
                obj.OnDeleteCallBack += new BaseObjects_OnDelete(DeleteCB);
            }
        }
        /// <summary>
        /// Acts only when CurrentState.Executed is false. It then raises OnError with the current
        /// and prior state, or calls GenerateError with code 4 and both states dumped with CRLF
        /// separators if no handler is attached. The return value is true on every path, so the
        /// outcome shows only through those two calls.
        /// </summary>
        private bool DetectError(string method, params object[] paramArray)
        {
            if (CurrentState.Executed == false)
            {
                if (OnError != null)
                    OnError(this, method, CurrentState, PriorState);
                else
                GenerateError(method, 4, null, new object[] { CurrentState.Dump("\r\n"), PriorState.Dump("\r\n") });
            }
            return true;
        }
        /// <summary>
        /// Returns true for a valid object. For one that is invalid and deleted, the OnDeleted
        /// handler is notified. Without a handler, GenerateError receives the object state, the
        /// current state and the object's dump. An invalid object that is not marked deleted
        /// returns false.
        /// </summary>
        private bool DetectDeleted(string method, BaseObjects obj)
        {
                    if (BaseObjects.IsValid(obj))
                        return true;
                    else
                        if (BaseObjects.IsDeleted(obj))
                        {
                            // object removed since last contact.
                            if (OnDeleted != null)
                            {
                                OnDeleted(this, method, obj.ObjectState, CurrentState, obj);
                                // A handler can make the object usable again by clearing Deleted.
                                // Only then does the method report true.
                                if (!obj.Deleted.HasValue) return true;
                            }
                            else
                                 GenerateError(method, 4, null, new object[] { obj.ObjectState.Dump("\r\n"), CurrentState.Dump("\r\n"), obj.Dump("\r\n") });
                        }
            return false;
        }
        public bool UserLogin(string userName, string userPassword)
        {
            // The user is looked up by key, and an invalid result returns false without checking
            // the password.
            User usr = FindUserByKey(userName);
            if (BaseObjects.IsValid(usr))
            {
                // String != is an ordinal, case-sensitive comparison. A mismatch throws with a
                // translated message instead of returning false.
                if (usr.Data.USER_Password != userPassword)
                    throw new Exception(Translation.Msg(CLASS_NAME, "MsgInvalidPassord", "Invalid password!"));
                return true;
            }
            else return false;
        }
        #endregion
		#region create/clean/init/update

        /// <summary>
        /// Schemta der Datenbank erzeugen.        
        /// </summary>
        public static new object Create(int mode, ConnectionInfo creationInfo, string systemRoot)
        {
            // These overloads hide the base members with new and pass WCSchemaType.LOG, so this
            // class always works on that schema type.
            return Create(mode, WCSchemaType.LOG, creationInfo, systemRoot);
        }
        public static new object CleanDatabase(int mode, ConnectionInfo deletionInfo)
        {
            return CleanDatabase(mode, WCSchemaType.LOG, deletionInfo);
        }
        public new object Init()
        {
            // Init, UpdateSchema and UpdateData each pass a fixed mode constant and the
            // connector's InformationEx to the matching static Database method.
            return Database.Init(16, WCSchemaType.LOG, Connector.Connector.InformationEx);
        }
        public new object UpdateSchema()
        {
            return  Database.UpdateSchema(4, WCSchemaType.LOG, Connector.Connector.InformationEx);
        }
        public new object UpdateData()
        {
            return Database.UpdateData(32, WCSchemaType.LOG, Connector.Connector.InformationEx);
        }
        public new object UpdateSchema(string currentVersion)
        {
            // With a known current version, FastUpdateSchema is used instead of UpdateSchema.
            return Database.FastUpdateSchema(4, WCSchemaType.LOG, Connector.Connector.InformationEx, currentVersion);
        }
        #endregion  
		#region pdir

        /// <summary>
        /// Funktion:Beim Anmelden/Abmelden Datenbank-Info (Last-In-Dir) ablegen.
        /// </summary>
        public ProjectDir SetProjectDir(Project project, bool globalVisible, bool webVisible, ConnectionInfo connInfo, Guid? userOrigin, string lastProcess, Guid? mandator = null, string key1 = null, string key2 = null, string key3 = null, string orderNumber = null)
        {
            // Without a userOrigin, nothing is read or written and null is returned.
            if (userOrigin.HasValue)
                {
                    // These locals pass ServerOrPath, Service and DatabaseName, in that order, to
                    // the fallback lookup by connection.
                    string server = connInfo.ServerOrPath;
                    string database = connInfo.Service;
                    string user = connInfo.DatabaseName;
                    // The project's primary key is tried first. The connection triple is tried
                    // only when no row matches that key.
                    ProjectDir projectDir = FindProjectDirByPK(project.PrimaryKey);
                    if (!BaseObjects.IsFound(projectDir)) projectDir = FindProjectDirByServerAndServiceAndDatabase(server, database, user);
                    // A row marked deleted is restored and reused, so a project that returns does
                    // not get a second directory entry.
                    if (BaseObjects.IsDeleted(projectDir)) UndoDelete(projectDir);
                    if (!BaseObjects.IsFound(projectDir))
                    {
                        // The new row takes the project's primary key, so later calls find it on
                        // the first lookup. It is inserted and committed at once, which means the
                        // Update further down acts on a stored row.
                        projectDir = NewProjectDir(project.Data.PRJ_Key, project.Data.PRJ_Type, false);
                        projectDir.PrimaryKey = project.PrimaryKey;
                        projectDir.Data.PDIR_ServerOrPath = connInfo.ServerOrPath;
                        projectDir.Data.PDIR_Service = connInfo.Service;
                        projectDir.Data.PDIR_Database = connInfo.DatabaseName;
                        projectDir.Data.PDIR_CreationDate = project.Data.PRJ_Date;
                        Insert(projectDir, 1);
                        Commit(true, false);
                    }
                    // Guid.Empty is treated like null and stored as no mandator.
                    if (mandator != null && mandator != Guid.Empty)
                        projectDir.Data.PDIR_Mandator_FK = mandator;
                    else
                        projectDir.Data.PDIR_Mandator_FK = null;
                    projectDir.Data.PDIR_Key = project.Data.PRJ_Key;
                    projectDir.Data.PDIR_Type = project.Data.PRJ_Type;
                    // The project's description, cut to 100 characters, replaces the stored one.
                    // If the project has none, the existing text is kept.
                    if (!String.IsNullOrEmpty(project.Data.PRJ_Description))
						projectDir.Data.PDIR_Description = CoreLib.MaxStringR(project.Data.PRJ_Description, 100);
	                // If no description exists either way, the connection's string form is used,
	                // also cut to 100 characters.
	                if (string.IsNullOrEmpty(projectDir.Data.PDIR_Description))
                        projectDir.Data.PDIR_Description = CoreLib.MaxStringR(connInfo.ToString(), 100);
                    projectDir.Data.PDIR_GlobalVisible = globalVisible;
					projectDir.Data.PDIR_WebVisible = webVisible;
					projectDir.Data.PDIR_Usage = project.Data.PRJ_Usage;
                    projectDir.Data.PDIR_Status = project.Data.PRJ_Status;
                    projectDir.Data.PDIR_Workstation_ID = App.WorkstationID;
                    projectDir.Data.PDIR_DatabaseType = connInfo.DatabaseTypeText;
                    projectDir.Data.PDIR_ServerOrPath = connInfo.ServerOrPath;
                    projectDir.Data.PDIR_Service = connInfo.Service;
                    projectDir.Data.PDIR_Database = connInfo.DatabaseName;
                    projectDir.Data.PDIR_User = connInfo.UserName;
                    // The password is written only in encrypted form, never as the plain
                    // connection value.
                    projectDir.Data.PDIR_Password = ValvaRiaDatabase.CryptoLib.EncryptString(connInfo.Password, null);
                    projectDir.Data.PDIR_Authentication = (int)connInfo.Authentication;
                    projectDir.Data.PDIR_Encrypted = connInfo.Encrypted;
                    projectDir.Data.PDIR_DatabaseOption = connInfo.Options;
                    projectDir.Data.PDIR_GUID_REF = userOrigin;
                    projectDir.Data.PDIR_Owner = project.Data.PRJ_Owner;
                    // This is local time, not UTC.
                    projectDir.Data.PDIR_LastUsed = DateTime.Now;
                    projectDir.Data.PDIR_LastUsedBy = App.UserName;
                    projectDir.Data.PDIR_LastProcess = lastProcess;
                    projectDir.Data.PDIR_RecKey1 = key1;
                    projectDir.Data.PDIR_RecKey2 = key2;
                    projectDir.Data.PDIR_RecKey3 = key3;
                    projectDir.Data.PDIR_OrderNumber = orderNumber;
                    // The memo goes through plain text so it can be cut to 1000 characters, then
                    // is converted back to rich text. An empty result leaves any stored memo
                    // unchanged.
                    string s = CoreLib.ToString(CoreLib.ToPlainText(project.Data.PRJ_Memo), 1000);
                    if (!string.IsNullOrEmpty(s)) projectDir.Data.PDIR_Memo = CoreLib.ToRichText(s);
                    // The ordinal is seeded from the sort order only while it is null, so later
                    // changes to the sort order do not move it.
                    if (projectDir.Data.PDIR_Ordinal_ID == null)
                        projectDir.Data.PDIR_Ordinal_ID = projectDir.Data.PDIR_SortOrder;
                    Update(projectDir, 1);
                    // The row is returned only when the commit reports more than zero affected
                    // rows. Otherwise null comes back, although the in-memory fields were already
                    // changed.
                    if (Commit(true, false) > 0) return projectDir;
                }
            return null;
        }
        #endregion
    }
}
