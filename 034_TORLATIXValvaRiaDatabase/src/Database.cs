/*
 * Abstract base for concrete database objects. Subclasses supply the CRUD, attach/detach, count
 * and copy operations, while this base holds the DataConnector, a read-only flag, the error-dialog
 * flag and the current and prior ObjectState. Schema jobs (create, clean, init, update, fast
 * update) do not run here: they are forwarded as named commands to a static Core_OnDispatcher,
 * which must be assigned before any of them is called. CopyTo and CopyFrom hand a source and a
 * destination connector to a DatabaseTransfer, and ReOrder renumbers rows and writes each one back
 * through another Database's Update. Static helpers check an SQLite file's integrity and read
 * string length limits from Entity Framework metadata.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;

using TORLATIX.Core;
using TORLATIX.Data;
using System.ComponentModel;
using System.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Mapping;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Database
{
    #region Connected Database

    /// <summary>
    /// Abstract class serves as reference for concrete database objects
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    public abstract partial class Database
    {
        #region Constants
        /// <summary>
        /// Source name passed to Translation.Msg and ExceptionHandling.CreateException in
        /// CheckDbIntegrity, as the key for its messages and its logged exception.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Database.UserDatabase";
        /// <summary>
        /// Service Type flags
        /// </summary>
        public const int SERVICE_TYPE_DB = 0x00;
        /// <summary>
        /// SERVICE_TYPE_DB is zero, so it cannot be detected with a bitwise AND; the two service
        /// types are told apart by value.
        /// </summary>
        public const int SERVICE_TYPE_WEB = 0x01;

        /// <summary>Options of Insert: commit the new object at once (the default of every Insert).</summary>
        public const int COMMIT = 1;

        /// <summary>
        /// Create Action flags -> used as bit wise operation
        /// </summary>
        public const int CREATE_DEFAULT = 0x0014;
        /// <summary>
        /// The create, update and init flags share one integer bit space. CREATE_DEFAULT 0x0014 is
        /// CREATE_DB (0x0004) ORed with INIT_DEFAULT (0x0010), so the default sets neither the XSD
        /// bit nor the SQL-script bit.
        /// </summary>
        public const int CREATE_XSD = 0x0001;      // Create XSD-File
        public const int CREATE_SQL = 0x0002;      // Create SQL-Script
        public const int CREATE_DB = 0x0004;      // Create Database 

        /// <summary>
        /// Update Action flags -> used as bit wise operation
        /// </summary>
        public const int UPDATE_DEFAULT = 0x0004;
        /// <summary>
        /// UPDATE_DEFAULT has the same value, 0x0004, as CREATE_DB, so a mode value alone does not
        /// tell the two apart.
        /// </summary>
        public const int UPDATE_NO_VER_CHECK = 0x0008;

        /// <summary>
        /// Init Data flags -> used as bit wise operation
        /// </summary>
        public const int INIT_DEFAULT = 0x0010;
        public const int INIT_FULL = 0x0020;
        public const int INIT_SYS_ONLY = 0x0040;

        /// <summary>
        /// 0x1000 and 0x2000 lie above every other flag here, so they can be ORed onto any create,
        /// update or init mode without colliding with its bits.
        /// </summary>
        public const int NO_FOLDER_CREATION = 0x1000;
        public const int NO_FAST_UPDATE = 0x2000;
        #endregion

        /// <summary>
        /// Both fields are assigned by the two-argument constructor. The parameterless one leaves
        /// the connector null, a case that UnderlayingName and Display handle by returning null.
        /// </summary>
        protected bool m_readOnly;
        protected DataConnector m_connector;

        // some variable to help keeping track of values during data transition
        private ObjectState m_priorState;

        // db errors
        protected bool m_bypassErrDialog;

        #region Abstract CRUD Methods 
        /// <summary>
        /// Compare VersionNo
        /// </summary>
        public abstract int VersionComparison();

        /// <summary>
        /// Insert
        /// </summary>
        public abstract BaseObjects Insert(BaseObjects obj, int options = 1);

        /// <summary>
        /// Update
        /// </summary>
        public abstract bool Update(BaseObjects obj, int options = 1);

        /// <summary>
        /// Delete
        /// </summary>
        public abstract bool Delete(BaseObjects obj, int options = 1, Guid? reference = null);

        /// <summary>
        /// UndoDelete
        /// </summary>
        public abstract BaseObjects UndoDelete(BaseObjects obj);

        public abstract int Count(Type T, string criteria);

        public abstract void Attach(ref BaseObjects obj, string[] referenceNames);

        public abstract void Attach(ref BaseObjects obj, int loadingLevel);

        /// <summary>Attach with one reference name (the form the databases' callbacks use).</summary>
        public void Attach(ref BaseObjects obj, string referenceName)
        {
            // Wraps the single name in a one-element array and forwards it to the abstract array
            // overload, so subclasses implement only that one.
            Attach(ref obj, new string[] { referenceName });
        }

        public abstract void Detach(BaseObjects obj);

        public abstract int CopyTo(DataConnector dstConnector, SystemDatabase systemDatabase);

        public abstract int CopyFrom(DataConnector srcConnector, SystemDatabase systemDatabase);
        #endregion

        #region Constructors
        public Database()
        {
        }

        public Database(DataConnector connector, bool readOnly = false)
        {
            m_connector = connector;
            m_readOnly = readOnly;
        }
        #endregion Constructors

        /// <summary>
        /// optional property
        /// </summary>
        public NasSynchronizer NasSync { get; set; }

        /// <summary>
        /// Commit
        /// </summary>
        public virtual int Commit(bool ignoreFailure = false, bool ignoreTimeStamp = false)
        {
            // not implemented
            return 0;
        }

        /// <summary>
        /// Rollback
        /// </summary>
        public virtual bool Rollback(string tracePoint = null)
        {
            // not implemented
            return false;
        }

        /// <summary>
        /// Count all modified objects
        /// </summary>
        /// <returns></returns>
        public virtual int Count()
        {
            // not implemented
            return 0;
        }

        /// <summary>
        /// Clear
        /// </summary>
        public virtual int Clear()
        {
            // not implemented
            return 0;
        }

        public virtual int MaxSortOrder(Type T)
        {
            // not implemented
            return 0;
        }

        public virtual int GetMaxLength(string entityName, string propertyName)
        {
            return 0;
        }
        #region Static Members

        #region CallBack Handler
        /// <summary>
        /// Dispatcher
        /// </summary>
        protected static event Core_OnDispatcher m_onDispatcher;
        /// <summary>
        /// Static, so one dispatcher is shared by all Database instances. The setter replaces the
        /// whole invocation list, and each static command below checks it for null before invoking.
        /// </summary>
        public static Core_OnDispatcher OnDispatcher
        {
            get { return m_onDispatcher; }
            set { m_onDispatcher = value; }
        }
        /// <summary>
        /// Returns either an error text or whatever the dispatcher returns, both typed object, so
        /// callers must check for a string. The argument array is always schemaType, databaseInfo
        /// and a third entry, which here is the database root.
        /// </summary>
        public static object Create(int mode, WCSchemaType schemaType, ConnectionInfo databaseInfo, string databaseRoot)
        {
            if (!ConnectionInfo.IsValid(databaseInfo))
                return "Invalid Connection Information";

            if (OnDispatcher == null)
                return "Callback Dispatcher not initialized!";

            return OnDispatcher(null, "DATABASE.CREATE", mode, new object[] { schemaType, databaseInfo, databaseRoot });
        }
        /// <summary>
        /// Sends "DATABASE.CLEAN" with an empty string as the third argument.
        /// </summary>
        public static object CleanDatabase(int mode, WCSchemaType schemaType, ConnectionInfo databaseInfo)
        {
            if (!ConnectionInfo.IsValid(databaseInfo))
                return "Invalid Connection Information";

            if (OnDispatcher == null)
                return "Callback Dispatcher not initialized!";

            return OnDispatcher(null, "DATABASE.CLEAN", mode, new object[] { schemaType, databaseInfo, "" });
        }
        public static object Init(int mode, WCSchemaType schemaType, ConnectionInfo databaseInfo)
        {
            if (!ConnectionInfo.IsValid(databaseInfo))
                return "Invalid Connection Information";

            if (OnDispatcher == null)
                return "Callback Dispatcher not initialized!";

            return OnDispatcher(null, "DATABASE.INIT", mode, new object[] { schemaType, databaseInfo, "" });
        }
        public static object UpdateSchema(int mode, WCSchemaType schemaType, ConnectionInfo databaseInfo)
        {
            if (!ConnectionInfo.IsValid(databaseInfo))
                return "Invalid Connection Information";

            if (OnDispatcher == null)
                return "Callback Dispatcher not initialized!";

            return OnDispatcher(null, "DATABASE.UPDATE", mode, new object[] { schemaType, databaseInfo, "" });
        }
        /// <summary>
        /// Sends the same "DATABASE.INIT" command and arguments as Init, so for the same mode both
        /// calls dispatch identically.
        /// </summary>
        public static object UpdateData(int mode, WCSchemaType schemaType, ConnectionInfo databaseInfo)
        {
            if (!ConnectionInfo.IsValid(databaseInfo))
                return "Invalid Connection Information";

            if (OnDispatcher == null)
                return "Callback Dispatcher not initialized!";

            return OnDispatcher(null, "DATABASE.INIT", mode, new object[] { schemaType, databaseInfo, "" });
        }
        /// <summary>
        /// Differs from the other commands in carrying currentVersion as the third array entry,
        /// where the others pass a database root or an empty string.
        /// </summary>
        public static object FastUpdateSchema(int mode, WCSchemaType schemaType, ConnectionInfo databaseInfo, string currentVersion)
        {
            if (!ConnectionInfo.IsValid(databaseInfo))
                return "Invalid Connection Information";

            if (OnDispatcher == null)
                return "Callback Dispatcher not initialized!";

            return OnDispatcher(null, "DATABASE.FASTUPDATE", mode, new object[] { schemaType, databaseInfo, currentVersion });
        }
        #endregion

        #endregion

        /// <summary>
        /// Runs SQLite's foreign-key check (optional) and integrity check on a fresh connection.
        /// The result is true when everything passes, and false with message filled in when a check
        /// fails or reports problems.
        /// </summary>
        public static bool CheckDbIntegrity(ConnectionInfo connectionInfo, object caller, out string message, bool throwError = true, bool checkForeignKeys = true)
        {
            message = string.Empty;
            // Any database type other than SQLite counts as intact without opening a connection,
            // and message stays empty.
            if (connectionInfo.DatabaseType != DatabaseType.SQLite)
                return true;
            using (var connector = new DataConnector(connectionInfo))
            {
                var conn = connector.Connection;
                // Open is called before the try, so a failure to open propagates to the caller
                // instead of being reported below.
                conn.Open();
                try
                {
                    if (checkForeignKeys)
                    {
                        using (var dbCommand = conn.CreateCommand())
                        {
                            dbCommand.CommandText = "PRAGMA foreign_key_check;";
                            using (var reader = dbCommand.ExecuteReader())
                            {
                                var stBuild = new StringBuilder();
                                while (reader.Read())
                                {
                                    stBuild.AppendLine($"Table: {reader.GetValue(0)} RowId: {reader.GetValue(1)}, Parent: {reader.GetValue(2)}, FKId: {reader.GetValue(3)}");
                                }
                                if (stBuild.Length > 0)
                                {
                                    message = Translation.Msg(CLASS_NAME, "BorkenConstrains ", "Broken constraints found");
                                    message += "\n" + stBuild.ToString();
                                    if (stBuild.Length > 0)
                                    {
                                        message = Translation.Msg(CLASS_NAME, "BorkenConstrains", "Broken constraints found");
                                        message += "\n" + stBuild.ToString();
                                        if (throwError)
                                        {
                                            // This throw is inside the try, so the catch below
                                            // receives it, reports it through ProgressNotification
                                            // and returns false; throwError selects that reporting
                                            // path rather than letting the exception reach the
                                            // caller.
                                            throw new Exception(message);
                                        }
                                        // With throwError false, the method returns false at once,
                                        // leaving the text in message and skipping both the
                                        // integrity check and the progress report.
                                        return false;
                                    }
                                }
                                reader.Close();
                            }
                        }
                    }
                    using (var dbCommand = conn.CreateCommand())
                    {
                        dbCommand.CommandText = "PRAGMA integrity_check;";
                        using (var reader = dbCommand.ExecuteReader())
                        {
                            reader.Read();
                            if (reader.GetString(0).ToLower() != "ok")
                            {
                                message = Translation.Msg(CLASS_NAME, "integrityCheckFailed ", "Integrity check Failed");
                                if (throwError)
                                {
                                    throw new Exception(message);
                                }
                                return false;
                            }
                            reader.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception thrown inside the try ends here: it is wrapped with a log text
                    // holding the original exception and a user dialog text, passed to
                    // ProgressNotification.ProgressException with the caller, and answered with
                    // false.
                    TORLATIXGeneralException exception = ExceptionHandling.CreateException(CLASS_NAME, "CheckDbIntegrity"
                                      , 0, Translation.Msg(CLASS_NAME, "DbIntegrityCheckFailedLogMessage", "Database integrity check failed\n{0}", ex));
                    exception.DialogMessage = Translation.Msg(CLASS_NAME, "DbIntegrityCheckFailedDialogMessage", "Database integrity is lost.\nYou can still work on this project but application can throw error on some action.\nPlease contact support to fix database.");
                    ProgressNotification.ProgressException(caller, exception);

                    return false;
                }
                // Reached only when every enabled check passes; the using block disposes the
                // connector on every path.
                conn.Close();
            }
            return true;
        }
        #region Functions (methods that delegate funtionality to the object context)

        /// <summary>
        /// Searches the conceptual model (CSpace) of the context for a String-typed property with
        /// this entity and property name and returns its MaxLength facet as an int. Count() and
        /// First() each enumerate the lazy query. The result is 0 when nothing matches, for example
        /// an unknown entity or a non-string property.
        /// </summary>
        public static int EntityFieldLength(ObjectContext context, string entityName, string propertyName)
        {
            ReadOnlyCollection<GlobalItem> entities =
                context.MetadataWorkspace.GetItems(System.Data.Entity.Core.Metadata.Edm.DataSpace.CSpace);

            var entityTypes =
            entities.Where(m => m.BuiltInTypeKind == BuiltInTypeKind.EntityType)
            .SelectMany(meta =>
                (meta as EntityType).Properties.Where(p =>
                    p.DeclaringType.Name == entityName
                     && p.Name == propertyName
                     && p.TypeUsage.EdmType.Name == "String"),
                    (meta, p) => p.TypeUsage.Facets["MaxLength"].Value);

            if (entityTypes.Count() > 0)
                return Convert.ToInt32(entityTypes.First());

            return 0;
        }

        /// <summary>
        /// Reflects over the context's public properties whose type is ObjectSet&lt;&gt;, setting
        /// each set's MergeOption to NoTracking when disable is true and to AppendOnly otherwise. A
        /// null context does nothing.
        /// </summary>
        protected static void ChangeTracking(ObjectContext entity, bool disable)
        {
            if (entity != null)
            {
                foreach (var property in
                    entity.GetType()
                          .GetProperties()
                          .Where(r => r.PropertyType.IsGenericType &&
                              (r.PropertyType.GetGenericTypeDefinition() == typeof(ObjectSet<>))))
                {
                    ((ObjectQuery)property.GetValue(entity,
                              BindingFlags.GetProperty,
                             null, null, null))
                             .MergeOption =
                    disable ? MergeOption.NoTracking
                           : MergeOption.AppendOnly;
                }
            }
        }

        /// <summary>
        /// Writes 1, 2, 3, … into orderProperty in enumeration order and saves each row through
        /// transportBase with options 1 (COMMIT). For example, three rows get 1, 2 and 3 and cause
        /// three Update calls. A null list does nothing.
        /// </summary>
        protected void ReOrder<T>(IEnumerable<T> rowList, string orderProperty, Type transportType, Database transportBase)
        {
            if (rowList != null)
            {
                PropertyInfo pi = null;
                int value = 1;
                foreach (var row in rowList)
                {
                    // The PropertyInfo is taken from the first row's runtime type and reused for
                    // every row. A name that this type lacks leaves pi null, so the SetValue call
                    // throws.
                    if (pi == null)
                        pi = row.GetType().GetProperty(orderProperty);

                    pi.SetValue(row, value++, null);
                    // transportType needs a constructor taking the row as its only argument; the
                    // wrapper, not the row, is what Update receives.
                    BaseObjects tco = (BaseObjects)Activator.CreateInstance(transportType, new object[] { row });

                    transportBase.Update(tco, 1);
                }
            }
        }
        #endregion

        #region DataTransfer

        /// <summary>
        /// Copies from this database's inner connector (m_connector.Connector) to the destination.
        /// For the destination, the inner Connector is preferred and the passed connector itself is
        /// the fallback when the inner one is null. The returned count is whatever
        /// DatabaseTransfer.Copy reports.
        /// </summary>
        protected int CopyTo(DataConnector dstConnector, SystemDatabase systemDatabase, string schema)
        {
            int y = 0;
            DatabaseTransfer d = new DatabaseTransfer(systemDatabase, schema);

            d.SrcConnector = m_connector.Connector;

            if (dstConnector.Connector != null)
                d.DstConnector = dstConnector.Connector;
            else
                d.DstConnector = dstConnector;

            y = d.Copy();
            d.Close();
            return y;
        }

        /// <summary>
        /// Mirror of CopyTo: the inner-or-self choice applies to the source, and this database's
        /// inner connector is the destination.
        /// </summary>
        protected int CopyFrom(DataConnector srcConnector, SystemDatabase systemDatabase, string schema)
        {
            int y = 0;
            DatabaseTransfer d = new DatabaseTransfer(systemDatabase, schema);

            if (srcConnector.Connector != null)
                d.SrcConnector = srcConnector.Connector;
            else
                d.SrcConnector = srcConnector;

            d.DstConnector = m_connector.Connector;

            y = d.Copy();
            d.Close();
            return y;
        }

        #endregion

        [BrowsableAttribute(false)]
        [ReadOnlyAttribute(true)]
        public DataConnector Connector
        {
            get { return m_connector; }
        }

        /// <summary>
        /// Null without a connector. For SqlCe, the directory and extension are stripped: a
        /// DatabaseName of "C:\data\proj.sdf" gives "proj"; other types return DatabaseName
        /// unchanged.
        /// </summary>
        public string UnderlayingName
        {
            get
            {
                if (m_connector == null)
                    return null;

                if (m_connector.GetDatabaseType() == DatabaseType.SqlCe)
                    return Path.GetFileNameWithoutExtension(m_connector.InformationEx.DatabaseName);

                return m_connector.InformationEx.DatabaseName;
            }
        }

        /// <summary>
        /// Yields "type text: data source\ndorvolio", with both parts joined by Path.Combine. Returns
        /// null without a connector or its information.
        /// </summary>
        public virtual string Display
        {
            get
            {
                // Path.Combine joins DataSource and DatabaseName, so with DataSource "srv" and
                // DatabaseName "proj" the part after the colon is "srv\proj" on Windows; a rooted
                // DatabaseName replaces DataSource entirely.
                if (m_connector != null && m_connector.InformationEx != null)
                    return
                        m_connector.InformationEx.DatabaseTypeText + ": " +
                        Path.Combine(m_connector.InformationEx.DataSource, m_connector.InformationEx.DatabaseName);
                return null;
            }
        }

        #region Object Change Handling

        // Important, when new events are necessary, they must be set up here
        #region m_onError event
        protected event Database_OnError m_onError;
        /// <summary>
        /// The getter returns the combined delegate of the event, and assigning replaces every
        /// subscribed handler rather than adding one; OnDeleted below behaves the same.
        /// </summary>
        [BrowsableAttribute(false)]
        public virtual Database_OnError OnError
        {
            get { return m_onError; }
            set { m_onError = value; }
        }
        #endregion
        #region m_onDeleted event
        // events on change
        protected event Database_OnDeleted m_onDeleted;
        [BrowsableAttribute(false)]
        public virtual Database_OnDeleted OnDeleted
        {
            get { return m_onDeleted; }
            set { m_onDeleted = value; }
        }
        #endregion
        // most recent state
        ObjectState m_currentState = new ObjectState();

        /// <summary>
        /// When the current state changes, the old state is saved and persists to allow undo operation
        /// </summary>
        [BrowsableAttribute(false)]
        public virtual ObjectState CurrentState
        {
            get
            {
                return m_currentState;
            }
            set
            {
                // Only one level is kept: each assignment moves the old current state into
                // m_priorState, so two assignments in a row discard the oldest state.
                // m_currentState starts as a new ObjectState, not null.
                m_priorState = m_currentState;
                m_currentState = value;
            }
        }

        #endregion

        [BrowsableAttribute(false)]
        public virtual ObjectState PriorState
        {
            get
            {
                return m_priorState;
            }
            set
            {
                // Overwrites the prior state directly without touching CurrentState.
                m_priorState = value;
            }
        }

        /// <summary>
        /// Computed on every read as DateTime.Now.Date, the local midnight of the current day, not
        /// a stored save time.
        /// </summary>
        [ReadOnlyAttribute(true)]
        [BrowsableAttribute(false)]
        public DateTime UndoPoint
        {
            // last save point
            get { return DateTime.Now.Date; }
        }

        /// <summary>
        /// Wraps m_bypassErrDialog, which is also protected so subclasses can reach it without the
        /// property.
        /// </summary>
        public bool BypassErrDialog
        {
            get { return m_bypassErrDialog; }
            set { m_bypassErrDialog = value; }
        }

    }
    #endregion
}
