namespace TORLATIX.ValvaRia.Business
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Linq;
    using System.Runtime.Serialization;
    using TORLATIX.Core;
    using TORLATIX.Data;
    using TORLATIX.ValvaRia.Data.EF;


    /// <summary>
    /// Project directory (database) business object.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class ProjectDir : BaseObjects<ProjectDir, PROJDIR>
    {
        #region Column names
        /// <summary>Name of primary key column.</summary>
        public const string PDIR_PK = "PDIR_PK";
        /// <summary>Name of column containing foreign key for Mandator table.</summary>
        public const string PDIR_MANDATOR_FK = "PDIR_Mandator_FK";
        /// <summary>Name of column holding the project.</summary>
        public const string PDIR_KEY = "PDIR_Key";
        /// <summary>Name of column containing database type.</summary>
        public const string PDIR_TYPE = "PDIR_Type";
        /// <summary>Name of description column.</summary>
        public const string PDIR_DESCRIPTION = "PDIR_Description";
        /// <summary>Name of column for type of usage.</summary>
        public const string PDIR_USAGE = "PDIR_Usage";
        /// <summary>Name of column for project status flag.</summary>
        public const string PDIR_STATUS = "PDIR_Status";
        /// <summary>Name of column for global visibility flag.</summary>
        public const string PDIR_GLOBALVISIBLE = "PDIR_GlobalVisible";
        /// <summary>Name of column for web information visibility flag.</summary>
        public const string PDIR_WEBVISIBLE = "PDIR_WebVisible";
        /// <summary>Name of column for sidebar visibility flag.</summary>
        public const string PDIR_SHOWINSIDEBAR = "PDIR_ShowInSidebar";
        /// <summary>Name of column containing foreign key for WorkstationID.</summary>
        public const string PDIR_WORKSTATION_ID = "PDIR_Workstation_ID";
        /// <summary>Name of column containing database type.</summary>
        public const string PDIR_DATABASETYPE = "PDIR_DatabaseType";
        /// <summary>Name of column containing connection type.</summary>
        public const string PDIR_AUTHENTICATION = "PDIR_Authentication";
        /// <summary>Name of column containing database instance name.</summary>
        public const string PDIR_SERVERORPATH = "PDIR_ServerOrPath";
        /// <summary>Name of column containing Oracle database port number.</summary>
        public const string PDIR_PORT = "PDIR_Port";
        /// <summary>Name of column containing Oracle database service name.</summary>
        public const string PDIR_SERVICE = "PDIR_Service";
        /// <summary>Name of column containing database name.</summary>
        public const string PDIR_DATABASE = "PDIR_Database";
        /// <summary>Name of column containing optional database parameters.</summary>
        public const string PDIR_DATABASEOPTION = "PDIR_DatabaseOption";
        /// <summary>Name of column containing user name.</summary>
        public const string PDIR_USER = "PDIR_User";
        /// <summary>Name of column containing password.</summary>
        public const string PDIR_PASSWORD = "PDIR_Password";
        /// <summary>Name of column holding encryption flag for database connection data.</summary>
        public const string PDIR_ENCRYPTED = "PDIR_Encrypted";
        /// <summary>Name of column containing reference from hostdirectory table.</summary>
        public const string PDIR_HOSTDIR_REF = "PDIR_HostDir_REF";
        /// <summary>Name of column containing database type for alternate connection.</summary>
        public const string PDIR_ALTDATABASETYPE = "PDIR_AltDatabaseType";
        /// <summary>Name of column containing alternate authentication type.</summary>
        public const string PDIR_ALTAUTHENTICATION = "PDIR_AltAuthentication";
        /// <summary>Name of column containing alternate database instance name.</summary>
        public const string PDIR_ALTSERVERORPATH = "PDIR_AltServerOrPath";
        /// <summary>Name of column containing alternate Oracle database port number.</summary>
        public const string PDIR_ALTPORT = "PDIR_AltPort";
        /// <summary>Name of column containing alternate Oracle database service name.</summary>
        public const string PDIR_ALTSERVICE = "PDIR_AltService";
        /// <summary>Name of column containing alternate database name.</summary>
        public const string PDIR_ALTDATABASE = "PDIR_AltDatabase";
        /// <summary>Name of column containing optional alternate database parameters.</summary>
        public const string PDIR_ALTDATABASEOPTION = "PDIR_AltDatabaseOption";
        /// <summary>Name of column containing alternate user name.</summary>
        public const string PDIR_ALTUSER = "PDIR_AltUser";
        /// <summary>Name of column containing alternate password.</summary>
        public const string PDIR_ALTPASSWORD = "PDIR_AltPassword";
        /// <summary>Name of column holding encryption flag for alternate database connection data.</summary>
        public const string PDIR_ALTENCRYPTED = "PDIR_AltEncrypted";
        /// <summary>Name of column containing alternate reference from hostdirectory table.</summary>
        public const string PDIR_ALTHOSTDIR_REF = "PDIR_AltHostDir_REF";
        /// <summary>Name of GUID column referencing base or replicant database</summary>
        public const string PDIR_GUID_REF = "PDIR_GUID_REF";
        /// <summary>Name of ordinal id of replicant column.</summary>
        public const string PDIR_ORDINAL_ID = "PDIR_Ordinal_ID";
        /// <summary>Name of column containing creation date.</summary>
        public const string PDIR_CREATIONDATE = "PDIR_CreationDate";
        /// <summary>Name of column containing last modification date.</summary>
        public const string PDIR_LASTDATE = "PDIR_LastDate";
        /// <summary>Name of column containing information about who did create this entry.</summary>
        public const string PDIR_OWNER = "PDIR_Owner";
        /// <summary>Name of column containing flag to indicate if database is in use.</summary>
        public const string PDIR_LASTUSED = "PDIR_LastUsed";
        /// <summary>Name of column containing information about active user.</summary>
        public const string PDIR_LASTUSEDBY = "PDIR_LastUsedBy";
        /// <summary>Name of column containing information about last access.</summary>
        public const string PDIR_LASTPROCESS = "PDIR_LastProcess";
        /// <summary>Name of column containing information about last access.</summary>
        public const string PDIR_RECKEY1 = "PDIR_RecKey1";
        /// <summary>Name of column containing information about last access.</summary>
        public const string PDIR_RECKEY2 = "PDIR_RecKey2";
        /// <summary>Name of column containing information about last access.</summary>
        public const string PDIR_RECKEY3 = "PDIR_RecKey3";
        /// <summary>Name of column containing indicator for custom (re-)ordering.</summary>
        public const string PDIR_ORDERNUMBER = "PDIR_OrderNumber";
        /// <summary>Name of memo column.</summary>
        public const string PDIR_MEMO = "PDIR_Memo";
        /// <summary>Name of column containing sorting order.</summary>
        public const string PDIR_SORTORDER = "PDIR_SortOrder";
        /// <summary>Name of column for system flag.</summary>
        public const string PDIR_SYSDATA = "PDIR_SysData";
        /// <summary>Name of column for deleted flag.</summary>
        public const string PDIR_DELETED = "PDIR_Deleted";
        /// <summary>Name of column for database timestamp.</summary>
        public const string PDIR_TIMESTAMP = "PDIR_TimeStamp";
        /// <summary>Name of virtual column containing data source.</summary>
        public const string V_PDIR_DATASOURCE = "V_PDIR_DataSource";
        /// <summary>Name of virtual column containing data source for alternate database.</summary>
        public const string V_PDIR_ALTDATASOURCE = "V_PDIR_AltDataSource";
        /// <summary>Name of virtual column containing plan name.</summary>
        public const string V_PDIR_PLANNAME = "V_PDIR_PlanName";
        #endregion

        #region Options
        /// <summary>
        /// Option to disable directory entry.
        /// </summary>
        public const int DISABLE_DIR_ENTRY = 65536;        
        #endregion

        /// <summary>
        /// Gets a special (Empty) project directory entry object.
        /// </summary>
        /// <value>Blank project directory entry object.</value>
        [ReadOnly(true)]
        public static PROJDIR Empty
        {
            get
            {
                // A new placeholder is built on every read, so changes a caller makes to one copy
                // do not reach later lists that use Empty.
                return new PROJDIR { PDIR_PK = Guid.Empty, PDIR_Key = "<none>" };
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectDir"/> class.
        /// </summary>
        /// <param name="key">Key value for project.</param>
        /// <param name="type">Type of project database.</param>
        public ProjectDir(string key = "New Project Entry", string type = "UKN")
            : base(true)
        {
            // Builds a single-row business object for a new entry. The row gets a fresh Guid as
            // primary key plus the given key and type, which default to "New Project Entry" and
            // "UKN" when omitted. The primary key is set before CreateEntityKey runs, so that call
            // sees the new Guid.
            this.m_object = new PROJDIR[1];
            this.m_object[0] = new PROJDIR();
            this.m_object[0].PDIR_PK = Guid.NewGuid();
            this.m_object[0].PDIR_Key = key;
            this.m_object[0].PDIR_Type = type;
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        #region Static Methods

        /// <summary>
        /// Gets a list of project directory entries.
        /// </summary>
        /// <param name="ent">EDM context.</param>
        /// <param name="criteria">Optional filter criteria.</param>
        /// <param name="orderBy">Optional sort criteria.</param>
        /// <param name="skip">Optional number of entries to skip.</param>
        /// <param name="take">Optional number of entries to take.</param>
        /// <param name="emptyItem">Insert "empty" item at beginning of list.</param>
        /// <returns>Collection of PROJDIR.</returns>
        /// <remarks>Use a negative number for skip and/or take to disable paging.</remarks>
        public static PROJDIR[] PROJDIRSSpecial(WCSYSEntities ent, string criteria, string orderBy, int skip, int take, bool emptyItem = false)
        {
            // The placeholder is added after paging. With take = 10 the result can hold 11 items,
            // and skip never drops the placeholder.
            if (emptyItem)  //additional list containing "empty" item
            {
                return (new[] { Empty }).Concat(PROJDIRS(ent, criteria, orderBy, skip, take)).ToArray();
            }

            return PROJDIRS(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Gets a set of project directory entries for a user.
        /// </summary>
        /// <param name="ent">EDM context.</param>
        /// <param name="user">User object.</param>
        /// <param name="criteria">Optional filter criteria.</param>
        /// <param name="orderBy">Optional sort criteria.</param>
        /// <returns>Collection of project directory entries.</returns>
        public static PROJDIR[] PROJDIRSByUser(WCSYSEntities ent, User user, string criteria, string orderBy)
        {
            // Every matching entry is loaded first, and the rights filter runs in memory
            // afterwards. Criteria and orderBy therefore apply before the user check, and the
            // filter keeps the row order.
            var rows = PROJDIRS(ent, criteria, orderBy, 0, 0);
            // A user with UserLevel 9 receives every row unfiltered. Any other level sees only
            // entries they own, entries flagged globally visible, and entries linked to them
            // through a PROJUX row.
            if (user.UserLevel != 9)
            {
                // Links are matched on the user's primary key, written as a GUID literal inside
                // the criteria string.
                var puxs = ProjectUX.PROJUXS(ent, "T0.PUX_User_FK = GUID '" + user.PrimaryKey.ToString() + "'", null, 0, 0);
                // Ownership is matched on the user name, not the user key. A null
                // PDIR_GlobalVisible counts as not visible, because only true passes.
                return rows.Where(r => ((r.PDIR_Owner == user.UserName) || (r.PDIR_GlobalVisible == true) || puxs.Select(r2 => r2.PUX_ProjectDir_FK).Contains(r.PDIR_PK))).ToArray();
            }

            return rows;
        }

        /// <summary>
        /// Searches a project directory entry with a specific key.
        /// </summary>
        /// <param name="ent">EDM context.</param>
        /// <param name="key">Project name (key) to look for.</param>
        /// <returns>PROJDIR object matching the specified project name.</returns>
        public static PROJDIR FindByKey(WCSYSEntities ent, string key)
        {
            // A null or empty key returns null before any lookup.
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            // Entries tracked by this context are searched first, so an entry that was added or
            // changed but not yet saved is found, and its tracked key wins over the stored value.
            // Both searches ignore case, so "Alpha" and "ALPHA" count as the same key.
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(PROJDIR))))
            {
                var row = (PROJDIR)entry.Entity;
                if (key.Equals(row.PDIR_Key, StringComparison.OrdinalIgnoreCase))
                {
                    if (entry.State == EntityState.Deleted)
                    {
                        return null; // NO
                    }

                    return row; // YES
                }
            }

            // Reached only when no tracked entry matches. Returns the first stored row with this
            // key, or null.
            return ent.PROJDIR.FirstOrDefault(r => r.PDIR_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Searches a project directory entry with a specific key and type.
        /// </summary>
        /// <param name="ent">EDM context.</param>
        /// <param name="key">Project name (key) to look for.</param>
        /// <param name="type">Project type to look for.</param>
        /// <returns>PROJDIR object matching the specified project name and type..</returns>
        public static PROJDIR FindByKeyAndType(WCSYSEntities ent, string key, string type)
        {
            // Key and type are both required; if either is null or empty the result is null.
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(type))
            {
                return null;
            }

            // Same order as FindByKey: unsaved tracked entries first, then the database. Key and
            // type are both compared without regard to case.
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(PROJDIR))))
            {
                var row = (PROJDIR)entry.Entity;
                if (key.Equals(row.PDIR_Key, StringComparison.OrdinalIgnoreCase) && type.Equals(row.PDIR_Type, StringComparison.OrdinalIgnoreCase))
                {
                    if (entry.State == EntityState.Deleted)
                    {
                        return null;  // NO
                    }

                    return row; // YES
                }
            }

            return ent.PROJDIR.FirstOrDefault(r => r.PDIR_Key.Equals(key, StringComparison.OrdinalIgnoreCase) && r.PDIR_Type.Equals(type, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Searches a project directory entry with a specific server, instance and database.
        /// </summary>
        /// <param name="ent">EDM context.</param>
        /// <param name="serverOrPath">Project server instance to look for.</param>
        /// <param name="service">Project service to look for.</param>
        /// <param name="database">Project database to look for.</param>
        /// <returns>PROJDIR object matching the specified project server and database.</returns>
        public static PROJDIR FindByServerAndServiceAndDatabase(WCSYSEntities ent, string serverOrPath, string service, string database)
        {
            // Server and database are required; service is optional.
            if (string.IsNullOrEmpty(serverOrPath) || string.IsNullOrEmpty(database))
            {
                return null;
            }

            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(PROJDIR))))
            {
                var row = (PROJDIR)entry.Entity;
                // An empty service acts as a wildcard, both here and in the database query below.
                // Server "db1" with database "Main" then matches whatever service the entry holds.
                if (serverOrPath.Equals(row.PDIR_ServerOrPath, StringComparison.OrdinalIgnoreCase) && (string.IsNullOrEmpty(service) || service.Equals(row.PDIR_Service, StringComparison.OrdinalIgnoreCase)) && database.Equals(row.PDIR_Database, StringComparison.OrdinalIgnoreCase))
                {
                    if (entry.State == EntityState.Deleted)
                    {
                        return null;  // NO
                    }

                    return row; // YES
                }
            }

            // Without a service the stored lookup drops the service test, which matches the
            // tracked-entry rule above.
            if (string.IsNullOrEmpty(service))
            {
                return ent.PROJDIR.FirstOrDefault(r => r.PDIR_ServerOrPath.Equals(serverOrPath, StringComparison.OrdinalIgnoreCase) && r.PDIR_Database.Equals(database, StringComparison.OrdinalIgnoreCase));
            }

            return ent.PROJDIR.FirstOrDefault(r => r.PDIR_ServerOrPath.Equals(serverOrPath, StringComparison.OrdinalIgnoreCase) && r.PDIR_Service.Equals(service, StringComparison.OrdinalIgnoreCase) && r.PDIR_Database.Equals(database, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Searches a project directory entry with a specific reference to a base or replicant database.
        /// </summary>
        /// <param name="ent">EDM context.</param>
        /// <param name="guidRef">Reference to base or replicant database.</param>
        /// <returns>PROJDIR object matching the specified base or replicant database.</returns>
        public static PROJDIR FindByGUID_REF(WCSYSEntities ent, Guid guidRef)
        {
            // Negative skip and take turn paging off, so every entry carrying this reference is
            // loaded and only the first is returned. No sort order is given, so when there are
            // several matches, which one comes first is not fixed by this call.
            var projdirs = PROJDIRS(ent, "T0.PDIR_GUID_REF = GUID'" + guidRef.ToString() + "'", "", -1, -1);
            if (projdirs.Length > 0)
            {
                return projdirs[0];
            }

            return null;
        }

        /// <summary>
        /// Removes a business object entry from the EDM but leaves an undo point in history tables.
        /// </summary>
        /// <param name="ent">EDM context.</param>
        /// <param name="obj">Business object to remove.</param>
        /// <param name="undoPoint">Common undo history tag a whole set of records.</param>
        /// <param name="user">Name of user triggering the undo history entry.</param>
        /// <param name="workstation">Name of workstation used when creating undo history entry.</param>
        /// <param name="options">Option flags.</param>
        /// <param name="reference">Reference to me link to connect two undo points (default=<c>NULL</c>).</param>
        /// <returns>Current business object state.</returns>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Options 0 and 1 (and any negative value) go through DeleteUndo, which keeps an undo
            // point. Any larger value, such as DISABLE_DIR_ENTRY (65536), goes through
            // BaseObjects.Delete. The test compares the whole value, not single bits.
            if (options > 1)
            {
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }

            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        #endregion

        /// <summary>
        /// Sets the database connection data.
        /// </summary>
        /// <param name="dbType">Type of database e.g. SQL/Server.</param>
        /// <param name="serverOrPath">Connection server or path.</param>
        /// <param name="service">Service used by database.</param>
        /// <param name="database">Database name.</param>
        /// <param name="userName">Use username.</param>
        /// <param name="password">Database password.</param>
        /// <param name="authentication">Authentication type.</param>
        /// <param name="encrypted">Encrypt connection strings.</param>
        /// <param name="options">Special database options.</param>
        /// <param name="workstationID">Reference to workstation id.</param>
        public void SetConnection(string dbType, string serverOrPath, string service, string database, string userName, string password, int? authentication, bool? encrypted, string options, Guid? workstationID = null)
        {
            // Does nothing when this object is not valid. Every primary connection field is
            // overwritten on each call, so omitting workstationID clears a stored workstation
            // reference. The Alt columns and PDIR_Port are not written here.
            if (IsValid(this))
            {
                this.m_object[0].PDIR_DatabaseType = dbType;
                // A null authentication is stored as 0, which GetConnection reads back as the
                // AuthenticationType with value 0.
                this.m_object[0].PDIR_Authentication = CoreLib.ToInt(authentication, 0);
                // Unlike service, database and user, the server or path and the database type are
                // stored as given, without CoreLib.ToNull.
                this.m_object[0].PDIR_ServerOrPath = serverOrPath;
                this.m_object[0].PDIR_Service = CoreLib.ToNull(service);
                this.m_object[0].PDIR_Database = CoreLib.ToNull(database);
                this.m_object[0].PDIR_User = CoreLib.ToNull(userName);
                // Only a non-empty password is encrypted; null or empty is stored as null.
                // GetConnection turns a null column into "", so a round trip maps a null password
                // to "".
                if (!string.IsNullOrEmpty(password))
                {
                    this.m_object[0].PDIR_Password = ValvaRiaBusiness.CryptoLib.EncryptString(password, null);
                }
                else
                {
                    this.m_object[0].PDIR_Password = null;
                }

                // This flag records the caller's value only. The password above is encrypted
                // whether it is true or false.
                this.m_object[0].PDIR_Encrypted = CoreLib.ToBool(encrypted);
                this.m_object[0].PDIR_DatabaseOption = CoreLib.ToNull(options);
                this.m_object[0].PDIR_Workstation_ID = workstationID;
            }
        }

        /// <summary>
        /// Gets the database connection data.
        /// </summary>
        /// <returns>Consolidated connection data.</returns>
        public ConnectionInfo GetConnection()
        {
            // Returns null for an invalid object. PDIR_Port, the workstation ID and all Alt
            // columns are not copied into the result.
            if (IsValid(this))
            {
                var connection = new ConnectionInfo();
                connection.DatabaseTypeText = m_object[0].PDIR_DatabaseType;
                connection.Authentication = (AuthenticationType)CoreLib.ToInt(m_object[0].PDIR_Authentication, 0);
                connection.ServerOrPath = m_object[0].PDIR_ServerOrPath;
                connection.Service = m_object[0].PDIR_Service;
                connection.DatabaseName = m_object[0].PDIR_Database;
                connection.UserName = m_object[0].PDIR_User;
                // Decrypts with the same null second argument that SetConnection uses for
                // encryption. A null or empty column yields "" rather than null.
                if (!string.IsNullOrEmpty(m_object[0].PDIR_Password))
                {
                    connection.Password = ValvaRiaBusiness.CryptoLib.DecryptString(m_object[0].PDIR_Password, null);
                }
                else
                {
                    connection.Password = "";
                }

                connection.Encrypted = CoreLib.ToBool(m_object[0].PDIR_Encrypted);
                connection.Options = m_object[0].PDIR_DatabaseOption;
                return connection;
            }

            return null;
        }

        /// <summary>
        /// Reference the parent mandator (PDIR_Mandator_FK).
        /// </summary>
        /// <param name="obj">Reference the parent mandator.</param>
        public void SetMandator(Mandator obj)
        {
            // Nothing changes when this object is invalid. An invalid mandator clears the foreign
            // key instead of keeping the old link.
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    this.Data.PDIR_Mandator_FK = obj.PrimaryKey;
                }
                else
                {
                    this.Data.PDIR_Mandator_FK = null;
                }
            }
        }

        /// <summary>
        /// Returns the parent mandator (MND_PDIRFK).
        /// </summary>
        /// <returns>Parent mandator.</returns>
        public Mandator GetMandator()
        {
            // Returns null when no find callback is set, this object is invalid, no mandator is
            // linked, or the mandator found has its Deleted value set.
            if (OnFindCallBack != null && IsValid(this))
            {
                if (this.Data.PDIR_Mandator_FK.HasValue)
                {
                    var obj = OnFindCallBack(typeof(Mandator), this.Data.PDIR_Mandator_FK.Value);
                    if (!obj.Deleted.HasValue)
                    {
                        return (Mandator)obj;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets a set of user entries of same type.
        /// </summary>
        /// <param name="criteria">Optional filter criteria.</param>
        /// <param name="orderBy">Optional sort criteria.</param>
        /// <param name="skip">Optional number of entries to skip.</param>
        /// <param name="take">Optional number of entries to take.</param>
        /// <returns>Array of user objects.</returns>
        /// <remarks>Use a negative number for skip and/or take to disable paging.</remarks>
        public USER[] USERS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                // Link rows are always fetched unpaged, with a fixed 0, 0. The caller's skip and
                // take apply only to the user query below.
                var rows = (PROJUX[])OnSelectCallBack(typeof(ProjectUX), new object[] { "(T0.PUX_ProjectDir_FK = GUID '" + this.PrimaryKey.ToString() + "')", "", 0, 0 });
                if (rows.Length > 0)
                {
                    // When criteria is given it is opened as "(criteria) AND (", so the OR chain
                    // of user keys below binds as one group.
                    string newCriteria = string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND ("; 
                    foreach (var row in rows)
                    {
                        newCriteria += "(T0.USER_PK = GUID '" + row.PUX_User_FK.ToString() + "') OR ";
                    }

                    if (newCriteria != "")
                    {
                        // Cutting the last three characters removes the trailing "OR " and leaves
                        // one space. With criteria "X" and users a and b the result is "(X) AND
                        // ((T0.USER_PK = GUID 'a') OR (T0.USER_PK = GUID 'b') )". Without criteria
                        // it is "(T0.USER_PK = GUID 'a') OR (T0.USER_PK = GUID 'b') ".
                        newCriteria = newCriteria.Substring(0, newCriteria.Length - 3);
                    }

                    if (!string.IsNullOrEmpty(criteria))
                    {
                        newCriteria += ")";
                    }

                    return (USER[])OnSelectCallBack(typeof(User), new object[] { newCriteria, orderBy, skip, take });
                }
            }

            // Returns null, not an empty array, when no select callback is set or the project has
            // no linked users.
            return null;
        }

        /// <summary>
        /// Adds a user to the collection of the project.
        /// </summary>
        /// <param name="user">User object.</param>
        /// <returns>New ProjectUX object.</returns>
        public ProjectUX AddUser(User user)
        {
            // Returns null when no new-object callback is set or the user is invalid. The link is
            // built from this project's primary key and the user's primary key.
            if (OnNewCallBack != null && IsValid(user))
            {
                return (ProjectUX)OnNewCallBack(typeof(ProjectUX), new object[] { "", this.PrimaryKey, user.PrimaryKey, true });
            }

            return null;
        }

        #region Inheritance
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectDir"/> class.
        /// </summary>
        public ProjectDir()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectDir"/> class.
        /// </summary>
        /// <param name="obj">Data entity to construct business object from.</param>
        public ProjectDir(PROJDIR obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectDir"/> class.
        /// </summary>
        /// <param name="obj">Data entities to construct business object from.</param>
        public ProjectDir(PROJDIR[] obj)
            : base(obj)
        {
        }        

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectDir"/> class.
        /// </summary>
        /// <param name="err">Exception object to cache and return with IsValid() functionality.</param>
        public ProjectDir(Exception err)
            : base(err)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a set of project directory entries.
        /// </summary>
        /// <param name="ent">EDM context.</param>
        /// <param name="criteria">Optional filter criteria.</param>
        /// <param name="orderBy">Optional sort criteria.</param>
        /// <param name="skip">Optional number of entries to skip.</param>
        /// <param name="take">Optional number of entries to take.</param>
        /// <returns>Collection of PROJDIR.</returns>
        /// <remarks>Use a negative number for skip and/or take to disable paging.</remarks>
        public static PROJDIR[] PROJDIRS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Thin wrapper over GetObjects. A negative skip or take turns paging off.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        #region SortOrderBy
        /// <summary>
        /// Sorting order by values for PROJDIR tables.
        /// </summary>
        public static class SortOrderBy
        {
            /// <summary>
            /// [Default] Ascending to project sort order.
            /// </summary>
            public const string Default = "T0.PDIR_SortOrder";

            /// <summary>
            /// Ascending to name and type.
            /// </summary>
            public const string NameType = "T0.PDIR_Key, T0.PDIR_Type";

            /// <summary>
            /// Ascending to type and name.
            /// </summary>
            public const string TypeName = "T0.PDIR_Type, T0.PDIR_Key";
        }
        #endregion

        #endregion
    }
}
