/*
 * Wraps METADIR rows as business objects: named entries that hold connection settings for an
 * external database, with columns for a second, alternate set. Static lookups read through a
 * WCSYSEntities context. The key and server lookups first scan entries the context already tracks,
 * so pending adds and deletes in that context win over the stored rows. Instance methods work on
 * m_object[0] and do nothing, or return null, unless IsValid passes. Related mandators, users and
 * MetaUX link rows are reached only through the OnFindCallBack, OnSelectCallBack and OnNewCallBack
 * delegates; when a delegate is unset, the method that needs it returns null.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper for METADIR rows; the entity itself is reached through m_object[0] or Data.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class MetaDir : BaseObjects<MetaDir, METADIR>
    {
        #region Constants

        /// <summary>
        /// Column-name strings matching the METADIR entity properties of the same spelling.
        /// </summary>
        public const string MDIR_PK = "MDIR_PK";
        public const string MDIR_MANDATOR_FK = "MDIR_Mandator_FK";
        public const string MDIR_KEY = "MDIR_Key";
        public const string MDIR_TYPE = "MDIR_Type";
        public const string MDIR_DESCRIPTION = "MDIR_Description";
        public const string MDIR_GLOBALVISIBLE = "MDIR_GlobalVisible";
        public const string MDIR_WEBVISIBLE = "MDIR_WebVisible";
        public const string MDIR_SHOWINSIDEBAR = "MDIR_ShowInSidebar";
        public const string MDIR_USAGE = "MDIR_Usage";
        public const string MDIR_STATUS = "MDIR_Status";
        public const string MDIR_WORKSTATION_ID = "MDIR_Workstation_ID";
        // External Database
        public const string MDIR_DATABASETYPE = "MDIR_DatabaseType";
        public const string MDIR_AUTHENTICATION = "MDIR_Authentication";
        public const string MDIR_SERVERORPATH = "MDIR_ServerOrPath";
        public const string MDIR_PORT = "MDIR_Port";
        public const string MDIR_SERVICE = "MDIR_Service";
        public const string MDIR_DATABASE = "MDIR_Database";
        public const string MDIR_DATABASEOPTION = "MDIR_DatabaseOption";
        public const string MDIR_USER = "MDIR_User";
        public const string MDIR_PASSWORD = "MDIR_Password";
        public const string MDIR_ENCRYPTED = "MDIR_Encrypted";
        public const string MDIR_HOSTDIR_REF = "MDIR_HostDir_REF";
        public const string MDIR_ALTDATABASETYPE = "MDIR_AltDatabaseType";
        public const string MDIR_ALTAUTHENTICATION = "MDIR_AltAuthentication";
        public const string MDIR_ALTSERVERORPATH = "MDIR_AltServerOrPath";
        public const string MDIR_ALTPORT = "MDIR_AltPort";
        public const string MDIR_ALTSERVICE = "MDIR_AltService";
        public const string MDIR_ALTDATABASE = "MDIR_AltDatabase";
        public const string MDIR_ALTDATABASEOPTION = "MDIR_AltDatabaseOption";
        public const string MDIR_ALTUSER = "MDIR_AltUser";
        public const string MDIR_ALTPASSWORD = "MDIR_AltPassword";
        public const string MDIR_ALTENCRYPTED = "MDIR_AltEncrypted";
        public const string MDIR_ALTHOSTDIR_REF = "MDIR_AltHostDir_REF";
        public const string MDIR_GUID_REF = "MDIR_GUID_REF";
        public const string MDIR_ORDINAL_ID = "MDIR_Ordinal_ID";
        public const string MDIR_CREATIONDATE = "MDIR_CreationDate";
        public const string MDIR_LASTDATE = "MDIR_LastDate";
        public const string MDIR_OWNER = "MDIR_Owner";
        public const string MDIR_LASTUSED = "MDIR_LastUsed";
        public const string MDIR_LASTUSEDBY = "MDIR_LastUsedBy";
        public const string MIDR_LASTPROCESS = "MIDR_LastProcess";
        public const string MDIR_SORTORDER = "MDIR_SortOrder";
        public const string MDIR_SYSDATA = "MDIR_SysData";
        public const string MDIR_DELETED = "MDIR_Deleted";
        public const string MDIR_TIMESTAMP = "MDIR_TimeStamp";

        public const string V_MDIR_DATASOURCE = "V_MDIR_DataSource";
        public const string V_MDIR_ALTDATASOURCE = "V_MDIR_AltDataSource";

        #endregion Constants
        #region Constructor

        [ReadOnly(true)]
        public static METADIR Empty
        {
            get
            {
                return new METADIR() { MDIR_PK = System.Guid.Empty, MDIR_Key = "<none>" };
            }
        }

        /// <summary>
        /// Creates one fresh METADIR row with a new Guid primary key and the given key and type,
        /// then creates its entity key and sets a new ObjectState.
        /// </summary>
        public MetaDir(string key = "New Meta Entry", string type = "UKN") : base(true)
        {
            m_object = new METADIR[1];
            m_object[0] = new METADIR();
            // The primary key is assigned before CreateEntityKey runs, so the entity key is built
            // from a row that already has its key.
            m_object[0].MDIR_PK = System.Guid.NewGuid();
            m_object[0].MDIR_Key = key;
            m_object[0].MDIR_Type = type;
            this.CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        #endregion
        #region Static Query Methods

        /// <summary>
        /// Passes straight through to the base GetObjects; criteria and orderBy are query text that
        /// uses the T0 alias, as SortOrderBy shows.
        /// </summary>
        public static METADIR[] METADIRS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        public static METADIR[] METADIRSSpecial(WCSYSEntities ent, string criteria, string orderBy, int skip, int take, bool emptyItem = false)
        {
            if (emptyItem)
            {
                return Enumerable.Repeat<METADIR>(Empty, 1).Concat(METADIRS(ent, criteria, orderBy, skip, take).AsEnumerable<METADIR>()).ToArray();
            }
            return METADIRS(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Loads every row matching criteria and then filters in memory. Users at level 9 get all
        /// rows unfiltered.
        /// </summary>
        public static METADIR[] METADIRSByUser(WCSYSEntities ent, User user, string criteria, string orderBy)
        {
            METAUX[] muxs;
            METADIR[] metadirs = METADIRS(ent, criteria, orderBy, 0, 0);
            if (user.UserLevel != 9)
            {
                // Fetches this user's MetaUX link rows by matching the user's primary key as a
                // GUID literal in the criteria text.
                muxs = MetaUX.METAUXS(ent, "T0.MUX_User_FK = GUID '" + user.PrimaryKey.ToString() + "'", null, 0, 0);
                // A row is kept if the user owns it, if it is globally visible, or if one of the
                // user's link rows points at it. Example: a row owned by someone else, not global,
                // but linked to the user is kept.
                return metadirs.Where(r1 => (r1.MDIR_Owner == user.UserName) || (r1.MDIR_GlobalVisible == true) || muxs.Select(r2 => r2.MUX_MetaDir_FK).Contains(r1.MDIR_PK)).ToArray<METADIR>();
            }
            return metadirs;
        }

        /// <summary>
        /// Returns null for a null or empty key. Keys are compared without regard to case, and the
        /// first tracked match ends the search.
        /// </summary>
        public static METADIR FindByKey(WCSYSEntities ent, string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            METADIR metadir;
            // Scans METADIR entries the context tracks in any of the four states before querying
            // the store, so rows added but not yet saved are found too.
            foreach (ObjectStateEntry osentry in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(METADIR))))
            {
                metadir = (METADIR)osentry.Entity;
                if (key.Equals(metadir.MDIR_Key, StringComparison.OrdinalIgnoreCase))
                {
                    // A match that is pending delete returns null at once, so the store query
                    // below cannot return that row again.
                    if (osentry.State == System.Data.Entity.EntityState.Deleted)
                    {
                        return null;
                    }
                    return metadir;
                }
            }
            return ent.METADIR.FirstOrDefault(r => r.MDIR_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
        }

        // If service is null or empty then don't use it in query
        // If database is null query returns null
        public static METADIR FindByServerAndServiceAndDatabase(WCSYSEntities ent, string serverOrPath, string service, string database)
        {
            // An empty serverOrPath is also rejected, the same as an empty database.
            if (string.IsNullOrEmpty(serverOrPath) || string.IsNullOrEmpty(database))
            {
                return null;
            }
            METADIR metadir;
            // Tracked entries are checked first, as in FindByKey, and server, service and database
            // are compared without regard to case.
            foreach (ObjectStateEntry osentry in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(METADIR))))
            {
                metadir = (METADIR)osentry.Entity;
                if (serverOrPath.Equals(metadir.MDIR_ServerOrPath, StringComparison.OrdinalIgnoreCase))
                {
                    // Example: with service "" a tracked row with server "S1" and database "D1"
                    // matches whatever its service is; with service "X" the row's service must
                    // also equal "X".
                    if ((string.IsNullOrEmpty(service) || service.Equals(metadir.MDIR_Service, StringComparison.OrdinalIgnoreCase)) && database.Equals(metadir.MDIR_Database, StringComparison.OrdinalIgnoreCase))
                    {
                        if (osentry.State == System.Data.Entity.EntityState.Deleted)
                        {
                            return null;
                        }
                        return metadir;
                    }
                }
            }
            // The store query is chosen by the same rule: the service column is compared only when
            // a service was given.
            if (string.IsNullOrEmpty(service))
            {
                return ent.METADIR.FirstOrDefault(r => r.MDIR_ServerOrPath.Equals(serverOrPath, StringComparison.OrdinalIgnoreCase) && r.MDIR_Database.Equals(database, StringComparison.OrdinalIgnoreCase));
            }
            return ent.METADIR.FirstOrDefault(r => r.MDIR_ServerOrPath.Equals(serverOrPath, StringComparison.OrdinalIgnoreCase) && r.MDIR_Service.Equals(service, StringComparison.OrdinalIgnoreCase) && r.MDIR_Database.Equals(database, StringComparison.OrdinalIgnoreCase));
        }

        #endregion Static Query Methods
        #region Object Method

        /// <summary>
        /// Removes or collects garbages from database depending on options
        /// </summary>
        public static new ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, System.DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Options above 1 go to BaseObjects.Delete, and anything else goes to DeleteUndo:
            // options 0 or 1 use DeleteUndo, while 2 uses Delete.
            if (options > 1)
            {
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
            {
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            }
        }

        #endregion
        #region Object Methods
        /// <summary>
        /// Ready-made orderBy texts that use the same T0 alias as the criteria strings.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0.MDIR_SortOrder";
            public const string NameType = "T0.MDIR_Key, T0.MDIR_Type";
            public const string TypeName = "T0.MDIR_Type, T0.MDIR_Key";
        }

        /// <summary>
        /// Writes only the primary connection columns; the Alt columns are left untouched. A null
        /// authentication is stored as 0.
        /// </summary>
        public void SetConnection(string dbType, string serverOrPath, string service, string database, string userName, string password, int? authentication, Boolean? encrypted, string options, Guid? workstationID = null)
        {
            if (IsValid(this))
            {
                m_object[0].MDIR_DatabaseType = dbType;
                m_object[0].MDIR_Authentication = CoreLib.ToInt(authentication, 0);
                m_object[0].MDIR_ServerOrPath = serverOrPath;
                m_object[0].MDIR_Service = CoreLib.ToNull(service);
                m_object[0].MDIR_Database = CoreLib.ToNull(database);
                m_object[0].MDIR_User = CoreLib.ToNull(userName);
                // A null or empty password clears the stored value. Any other password is stored
                // only in encrypted form.
                if (!string.IsNullOrEmpty(password))
                {
                    // GetConnection decrypts with the same null second argument, so the two calls
                    // must stay paired for stored passwords to read back.
                    m_object[0].MDIR_Password = ValvaRiaBusiness.CryptoLib.EncryptString(password, null);
                }
                else
                {
                    m_object[0].MDIR_Password = null;
                }
                m_object[0].MDIR_Encrypted = CoreLib.ToBool(encrypted);
                m_object[0].MDIR_DatabaseOption = options;
                m_object[0].MDIR_Workstation_ID = workstationID;
            }
        }

        /// <summary>
        /// Builds a ConnectionInfo from the primary columns, or returns null when the wrapper is
        /// not valid.
        /// </summary>
        public ConnectionInfo GetConnection()
        {
            if (IsValid(this))
            {
                ConnectionInfo connection = new ConnectionInfo();
                connection.DatabaseTypeText = m_object[0].MDIR_DatabaseType;
                // The stored integer is cast to AuthenticationType; a missing value becomes 0
                // first.
                connection.Authentication = (AuthenticationType)CoreLib.ToInt(m_object[0].MDIR_Authentication, 0);
                connection.ServerOrPath = m_object[0].MDIR_ServerOrPath;
                connection.Service = m_object[0].MDIR_Service;
                connection.DatabaseName = m_object[0].MDIR_Database;
                connection.UserName = m_object[0].MDIR_User;
                if (!string.IsNullOrEmpty(m_object[0].MDIR_Password))
                {
                    connection.Password = ValvaRiaBusiness.CryptoLib.DecryptString(m_object[0].MDIR_Password, null);
                }
                else
                {
                    // A missing password comes back as an empty string, not null.
                    connection.Password = "";
                }
                connection.Encrypted = CoreLib.ToBool(m_object[0].MDIR_Encrypted);
                connection.Options = m_object[0].MDIR_DatabaseOption;
                return connection;
            }
            return null;
        }

        /// <summary>
        /// A valid mandator sets the foreign key to its primary key. An invalid one clears the key.
        /// Nothing is written when this object is not valid.
        /// </summary>
        public void SetMandator(Mandator obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.MDIR_Mandator_FK = obj.PrimaryKey;
                }
                else
                {
                    Data.MDIR_Mandator_FK = null;
                }
            }
        }

        /// <summary>
        /// Resolves the mandator through OnFindCallBack. Returns null when there is no callback, no
        /// foreign key, or when the found object has a non-null Deleted value.
        /// </summary>
        public Mandator GetMandator()
        {
            if (this.OnFindCallBack != null && MetaDir.IsValid(this))
            {
                if (this.Data.MDIR_Mandator_FK != null)
                {
                    BaseObjects found = this.OnFindCallBack.Invoke(typeof(Mandator), this.Data.MDIR_Mandator_FK.Value);
                    if (found.Deleted == null)
                    {
                        return (Mandator)found;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Selects this entry's link rows and then the users they point at, both through
        /// OnSelectCallBack. Returns null when there is no callback or no link rows.
        /// </summary>
        public USER[] USERS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                METAUX[] muxs = (METAUX[])this.OnSelectCallBack.Invoke(typeof(MetaUX), "(T0.MUX_MetaDir_FK = GUID '" + this.PrimaryKey.ToString() + "')", "", 0, 0);
                if (muxs.Length > 0)
                {
                    // Example with criteria "X" and links a and b: the filter becomes "(X) AND
                    // ((T0.USER_PK = GUID 'a') OR (T0.USER_PK = GUID 'b') )". Without criteria,
                    // only the OR chain is used.
                    string where = string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";
                    foreach (METAUX mux in muxs)
                    {
                        where += "(T0.USER_PK = GUID '" + mux.MUX_User_FK.ToString() + "') OR ";
                    }
                    // Cutting 3 characters removes the trailing "OR " and leaves one space before
                    // any closing parenthesis.
                    if (where != "")
                    {
                        where = where.Substring(0, where.Length - 3);
                    }
                    if (!string.IsNullOrEmpty(criteria))
                    {
                        where += ")";
                    }
                    return (USER[])OnSelectCallBack.Invoke(typeof(User), where, orderBy, skip, take);
                }
            }
            return null;
        }

        /// <summary>
        /// Asks OnNewCallBack to create a MetaUX link between this entry and the user. Returns null
        /// when there is no callback or the user is not valid.
        /// </summary>
        public MetaUX AddUser(User user)
        {
            if (OnNewCallBack != null && BaseObjects.IsValid(user))
            {
                return (MetaUX)OnNewCallBack.Invoke(typeof(MetaUX), "", this.PrimaryKey, user.PrimaryKey, true);
            }
            return null; 
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Wrapping constructors that hand nothing, one row, several rows, or an exception to the
        /// base class.
        /// </summary>
        public MetaDir() : base() { }

        public MetaDir(METADIR obj) : base(obj) { }

        public MetaDir(METADIR[] obj) : base(obj) { }

        public MetaDir(Exception err) : base(err) { }

        #endregion
    }
}
