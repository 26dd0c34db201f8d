/*
 * DataConnector makes, opens and releases the connection to one database: a plain ADO.NET
 * connection built through the engine's ProviderRegistration factory, or an EntityConnection laid
 * over a plain connector's connection. Constructors fill the ConnectionInfo directly, or by
 * parsing an existing connection string in ReadInformation. The Connection property builds the
 * connection from that information on first use. Commands and schema reads go through Connector,
 * the plain side, which they open if needed and leave open. An entity connector holds the same
 * ConnectionInfo object as its plain connector, and m_ownsConnection decides whether Dispose
 * releases the connection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;

namespace TORLATIX.Data
{
    /// <summary>
    /// An open-able connection to one database. A plain connector wraps the engine's ADO.NET
    /// connection; an entity connector (made from a plain one and the name of a model such as
    /// WCUSER) wraps an <see cref="EntityConnection"/> over it, using the model's CSDL, SSDL and
    /// MSL files found in <see cref="MetaResourcePath"/>\&lt;engine&gt;\.
    /// </summary>
    public partial class DataConnector : IDisposable
    {
        /// <summary>
        /// Metadata workspaces keyed by the "|"-joined paths of a model's three files, filled only
        /// while UseMetadataWorkspace is set; the concurrent dictionary lets connectors on several
        /// threads share one entry.
        /// </summary>
        private static readonly ConcurrentDictionary<string, MetadataWorkspace> s_workspaces = new ConcurrentDictionary<string, MetadataWorkspace>();

        /// <summary>
        /// For an entity connector this is the same object as its plain connector's, so settings
        /// changed through either one reach both.
        /// </summary>
        private readonly ConnectionInfo m_information;
        /// <summary>The plain connector under an entity connector; null for a plain one.</summary>
        protected readonly DataConnector m_connector;
        /// <summary>
        /// Null marks a plain connector; taking over an EntityConnection sets "", which still makes
        /// EntityCapable true.
        /// </summary>
        private readonly string m_metaResourceName;
        /// <summary>
        /// Set by a constructor or built lazily by Connection; Dispose sets it back to null so a
        /// later use builds a new one.
        /// </summary>
        private DbConnection m_connection;
        /// <summary>
        /// False when the connection comes from outside (the DbConnection constructor or
        /// UseExistingConnection), so Dispose leaves it to its owner.
        /// </summary>
        private bool m_ownsConnection = true;

        /// <summary>
        /// Runs once, before the type is first used, so ProviderRegistration.Register has run
        /// before any connector asks it for a factory.
        /// </summary>
        static DataConnector()
        {
            ProviderRegistration.Register();
        }

        /// <summary>Folder of the entity models: &lt;MetaResourcePath&gt;\&lt;engine&gt;\&lt;model&gt;.csdl/.ssdl/.msl. Defaults to MetaResources in the program folder.</summary>
        public static string MetaResourcePath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MetaResources");

        /// <summary>Folder of the schema files (database definitions and index lists).</summary>
        public static string SchemaResourcePath { get; set; }

        /// <summary>When set, each model's metadata is loaded once and shared by the entity connectors.</summary>
        public static bool UseMetadataWorkspace { get; set; }

        public DataConnector(ConnectionInfo information)
        {
            // A null argument gives a default ConnectionInfo instead of an exception.
            m_information = information ?? new ConnectionInfo();
        }

        public DataConnector(DatabaseType databaseType, string connectionString)
        {
            m_information = new ConnectionInfo(databaseType);
            // The connection exists at once; ReadInformation then fills the info from the string,
            // so Information describes the same database.
            m_connection = CreateConnection(databaseType, connectionString);
            ReadInformation(m_information, m_connection);
        }

        public DataConnector(DatabaseType databaseType, string dataSource, string databaseName, string userName, string password, bool integratedSecurity, bool encrypted = false, string options = null)
        {
            // Nothing is connected here; the connection is built when Connection is first read.
            m_information = new ConnectionInfo(databaseType)
            {
                DataSource = dataSource,
                DatabaseName = databaseName,
                UserName = userName,
                Password = password,
                IntegratedSecurity = integratedSecurity,
                Encrypted = encrypted,
                Options = options
            };
        }

        /// <summary>Takes over an existing connection; an <see cref="EntityConnection"/> makes an entity connector over its store connection.</summary>
        public DataConnector(DbConnection connection)
        {
            // An EntityConnection is split into its store side, wrapped in a plain connector that
            // does not own it either, and the entity side kept as this connector's connection.
            var entityConnection = connection as EntityConnection;
            m_ownsConnection = false;
            if (entityConnection != null)
            {
                m_connector = new DataConnector(entityConnection.StoreConnection);
                m_information = m_connector.m_information;
                m_connection = entityConnection;
                // The empty model name makes EntityCapable true without any metadata files being
                // loaded, since the given EntityConnection is used as it is.
                m_metaResourceName = "";
            }
            else
            {
                // The engine is guessed from the connection's class name before ReadInformation,
                // which needs the type to know whether to split a file path.
                m_information = new ConnectionInfo(GetDatabaseType(connection));
                m_connection = connection;
                ReadInformation(m_information, connection);
            }
        }

        /// <summary>A second connector on the database of <paramref name="connector"/>; UseExistingConnection shares its open connection.</summary>
        public DataConnector(DataConnector connector, CreateMode mode)
        {
            m_information = new ConnectionInfo(connector.Information);
            // Both connectors then stand on the same plain connector; without
            // UseExistingConnection this one builds its own connection on first use.
            m_connector = connector.m_connector;
            m_metaResourceName = connector.m_metaResourceName;
            if (mode == CreateMode.UseExistingConnection)
            {
                // For an entity connector this shares the EntityConnection itself, which this
                // connector will not dispose.
                m_connection = connector.Connection;
                m_ownsConnection = false;
            }
        }

        /// <summary>An entity connector for the model <paramref name="metaResourceName"/> (WCUSER, WCSYS, WCMETA, WCCAT) over the database of <paramref name="connector"/>.</summary>
        public DataConnector(DataConnector connector, string metaResourceName, bool newConnection = false)
        {
            if (connector == null) throw new ArgumentNullException(nameof(connector));
            // A new connection gets a fresh plain connector on the same database; otherwise
            // Connector is taken, so passing an entity connector still stacks on its plain side
            // and not on another entity connection.
            m_connector = newConnection ? new DataConnector(new ConnectionInfo(connector.InformationEx)) : connector.Connector;
            m_information = m_connector.m_information;
            m_metaResourceName = metaResourceName;
        }

        /// <summary>The database this connector opens.</summary>
        public ConnectionInfo Information
        {
            get { return m_information; }
        }

        /// <summary>The database of the store (plain) connection.</summary>
        public ConnectionInfo InformationEx
        {
            // The connection settings of the plain side, which commands, checks and the engine
            // type all read.
            get { return m_connector != null ? m_connector.m_information : m_information; }
        }

        /// <summary>The plain connector under an entity connector; the connector itself otherwise.</summary>
        public DataConnector Connector
        {
            get { return m_connector ?? this; }
        }

        public bool EntityCapable
        {
            // True for any non-null model name, the empty one included.
            get { return m_metaResourceName != null; }
        }

        public string MetaResourceName
        {
            get { return m_metaResourceName; }
        }

        /// <summary>Clears the connection's read-only state, so the connector may write.</summary>
        public void MakeReadWrite()
        {
            // Clears both places ReadOnly reads: the flag and an Options value of exactly
            // "READONLY" (case ignored); any other Options text is kept.
            InformationEx.ReadOnly = false;
            if (string.Equals(InformationEx.Options, "READONLY", StringComparison.OrdinalIgnoreCase))
                InformationEx.Options = null;
        }

        public bool ReadOnly
        {
            get { return InformationEx.ReadOnly || string.Equals(InformationEx.Options, "READONLY", StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>The connection: an <see cref="EntityConnection"/> for an entity connector, the engine's connection otherwise. Made on first use, not opened.</summary>
        public DbConnection Connection
        {
            get
            {
                if (m_connection == null)
                {
                    // An entity connector gets an EntityConnection over its plain connector's
                    // connection; a plain one gets the engine's connection from
                    // ToConnectionString.
                    m_connection = EntityCapable ? CreateEntityConnection() : CreateConnection(m_information.DatabaseType, m_information.ToConnectionString());
                }
                return m_connection;
            }
        }

        public ConnectionState State
        {
            // Unlike Connection this builds nothing, so it answers Closed before first use.
            get { return m_connection == null ? ConnectionState.Closed : m_connection.State; }
        }

        public DatabaseType GetDatabaseType()
        {
            return InformationEx.DatabaseType;
        }

        public bool Open()
        {
            // Opening an open connection is skipped; the result tells whether it is open
            // afterwards.
            if (Connection.State != ConnectionState.Open) Connection.Open();
            return Connection.State == ConnectionState.Open;
        }

        public void Close()
        {
            // Closing keeps the connection object for reuse; only Dispose releases it.
            if (m_connection != null && m_connection.State != ConnectionState.Closed) m_connection.Close();
        }

        public void Dispose()
        {
            // A connection not owned is left to its owner; either way this connector is unchanged.
            if (m_connection != null && m_ownsConnection)
            {
                m_connection.Dispose();
                m_connection = null;
            }
        }

        /// <summary>Opens and closes the database once; a missing database file answers FileNotFound.</summary>
        public virtual CheckStateType TryConnect(bool showMessage = false, int timeout = 5, bool keepOpen = false, int retries = 0)
        {
            ConnectionInfo info = InformationEx;
            // A missing file is answered without trying to open anything, since a file engine
            // might otherwise make a new file.
            if (info.IsFileDatabase && (info.FullName == null || !File.Exists(info.FullName))) return CheckStateType.FileNotFound;
            for (int i = 0; ; i++)
            {
                try
                {
                    // A connection that was already open stays open, so a check never closes a
                    // caller's connection.
                    bool wasOpen = Connector.State == ConnectionState.Open;
                    Connector.Open();
                    if (!keepOpen && !wasOpen) Connector.Close();
                    return CheckStateType.Success;
                }
                catch (Exception)
                {
                    // Attempts follow at once, retries + 1 in all: retries 0 fails after one try,
                    // retries 2 after three.
                    if (i >= retries) return CheckStateType.Failed;
                }
            }
        }

        public DbCommand CreateDbCommand()
        {
            // Even an entity connector runs its commands on the plain store connection, opened
            // here and left open.
            DbConnection store = Connector.Connection;
            if (store.State != ConnectionState.Open) store.Open();
            return store.CreateCommand();
        }

        public DbCommand CreateDbCommand(string commandText)
        {
            DbCommand command = CreateDbCommand();
            command.CommandText = commandText;
            return command;
        }

        /// <summary>Runs a statement on the store connection; the number of rows, or -1 with the error in <paramref name="exception"/>.</summary>
        public int ExecuteCommand(string commandText, out Exception exception)
        {
            exception = null;
            try
            {
                using (DbCommand command = CreateDbCommand(commandText))
                {
                    // ExecuteNonQuery gives -1 for statements that change no rows, so callers
                    // should test exception rather than the count.
                    return command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                exception = ex;
                return -1;
            }
        }

        public object ExecuteScalar(string commandText, out Exception exception)
        {
            exception = null;
            try
            {
                using (DbCommand command = CreateDbCommand(commandText))
                {
                    object result = command.ExecuteScalar();
                    // DBNull turns into null, the same value as no row or an error, so callers
                    // tell an error only by exception.
                    return result == DBNull.Value ? null : result;
                }
            }
            catch (Exception ex)
            {
                exception = ex;
                return null;
            }
        }

        /// <summary>Runs a statement on the database of <paramref name="information"/> and closes the connection again.</summary>
        public static int ExecuteCommand(ConnectionInfo information, string commandText)
        {
            using (var connector = new DataConnector(information))
            {
                Exception ex;
                // The error is caught inside and thrown again here, after the connection is
                // closed.
                int result = connector.ExecuteCommand(commandText, out ex);
                connector.Close();
                if (ex != null) throw ex;
                return result;
            }
        }

        public DbDataReader CreateReader(string commandText)
        {
            // The caller reads and disposes the reader; the store connection stays open.
            return CreateDbCommand(commandText).ExecuteReader();
        }

        /// <summary>The names of the database's tables.</summary>
        public List<string> BrowseTables()
        {
            DbConnection store = Connector.Connection;
            if (store.State != ConnectionState.Open) store.Open();
            DataTable tables = store.GetSchema("Tables");
            var result = new List<string>();
            foreach (DataRow row in tables.Rows)
            {
                // Without a TABLE_TYPE column each row counts as a table; with one, any type
                // containing VIEW or SYSTEM is skipped, so "BASE TABLE" stays and "SYSTEM TABLE"
                // goes.
                string type = tables.Columns.Contains("TABLE_TYPE") ? Convert.ToString(row["TABLE_TYPE"]) : "TABLE";
                if (type.IndexOf("VIEW", StringComparison.OrdinalIgnoreCase) >= 0 || type.IndexOf("SYSTEM", StringComparison.OrdinalIgnoreCase) >= 0) continue;
                result.Add(Convert.ToString(row["TABLE_NAME"]));
            }
            return result;
        }

        /// <summary>Deletes a database: the file of a file database, or DROP DATABASE on a server.</summary>
        public static bool DropDatabase(DatabaseType databaseType, string dataSource, string databaseName, string userName, string password, ref Exception error)
        {
            try
            {
                var info = new ConnectionInfo(databaseType) { DataSource = dataSource, DatabaseName = databaseName, UserName = userName, Password = password };
                if (info.IsFileDatabase)
                {
                    // Pooled SQLite connections can hold the file open, so the pools are cleared
                    // before the delete; a file already missing still counts as a success.
                    System.Data.SQLite.SQLiteConnection.ClearAllPools();
                    if (File.Exists(info.FullName)) File.Delete(info.FullName);
                    return true;
                }
                // The statement runs from master, not from the database being dropped; the name is
                // bracket-quoted with ] doubled, so a]b becomes [a]]b].
                var master = new ConnectionInfo(info, "master");
                ExecuteCommand(master, "DROP DATABASE [" + databaseName.Replace("]", "]]") + "]");
                return true;
            }
            catch (Exception ex)
            {
                error = ex;
                return false;
            }
        }

        /// <summary>The entity connection string (metadata, provider and store connection string) for an entity connector, the store connection string otherwise.</summary>
        public override string ToString()
        {
            if (!EntityCapable) return m_information.ToConnectionString();
            // The model's three file paths are joined with "|" as the Metadata keyword takes them,
            // with the provider's invariant name and the plain connection string.
            var builder = new EntityConnectionStringBuilder
            {
                Metadata = string.Join("|", MetadataFiles(InformationEx.DatabaseType, m_metaResourceName)),
                Provider = ProviderRegistration.GetInvariantName(InformationEx.DatabaseType),
                ProviderConnectionString = InformationEx.ToConnectionString()
            };
            return builder.ConnectionString;
        }

        /// <summary>The CSDL, SSDL and MSL files of a model for an engine.</summary>
        public static string[] MetadataFiles(DatabaseType databaseType, string metaResourceName)
        {
            // With model WCUSER this gives &lt;MetaResourcePath&gt;\&lt;engine display
            // name&gt;\WCUSER.csdl, .ssdl and .msl; a null MetaResourcePath makes the folder
            // relative.
            string folder = Path.Combine(MetaResourcePath ?? "", Data.GetDbTypeDisplay(databaseType));
            return new[] { ".csdl", ".ssdl", ".msl" }.Select(ext => Path.Combine(folder, metaResourceName + ext)).ToArray();
        }

        private EntityConnection CreateEntityConnection()
        {
            // Both branches put the entity connection on the plain connector's connection with
            // ownership false, so disposing the entity side leaves the store connection alone.
            DbConnection store = m_connector.Connection;
            if (UseMetadataWorkspace)
            {
                string[] files = MetadataFiles(InformationEx.DatabaseType, m_metaResourceName);
                // Keyed by the file paths, so a changed MetaResourcePath or engine gets its own
                // workspace; the assembly is where the model's types are looked up.
                MetadataWorkspace workspace = s_workspaces.GetOrAdd(string.Join("|", files), key => new MetadataWorkspace(files, new[] { typeof(DataConnector).Assembly }));
                return new EntityConnection(workspace, store, false);
            }
            // A throwaway EntityConnection from the full string only loads the metadata; its own
            // store connection is disposed and the workspace reused over the shared store.
            var connection = new EntityConnection(ToString());
            connection.StoreConnection.Dispose();
            return new EntityConnection(connection.GetMetadataWorkspace(), store, false);
        }

        /// <summary>A new, closed ADO.NET connection of the engine.</summary>
        public static DbConnection CreateConnection(DatabaseType databaseType, string connectionString)
        {
            // The engine's factory makes the connection, which is returned closed.
            DbConnection connection = ProviderRegistration.GetFactory(databaseType).CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        public static DatabaseType GetDatabaseType(DbConnection connection)
        {
            string name = connection == null ? "" : connection.GetType().FullName;
            // Names are tested in this order by substring of the full class name and the first
            // match wins; anything else, a null connection included, is taken as MSSQL.
            if (name.IndexOf("SQLite", StringComparison.OrdinalIgnoreCase) >= 0) return DatabaseType.SQLite;
            if (name.IndexOf("SqlServerCe", StringComparison.OrdinalIgnoreCase) >= 0) return DatabaseType.SqlCe;
            if (name.IndexOf("Oracle", StringComparison.OrdinalIgnoreCase) >= 0) return DatabaseType.Oracle;
            if (name.IndexOf("OleDb", StringComparison.OrdinalIgnoreCase) >= 0) return DatabaseType.MSACCESS;
            if (name.IndexOf("Npgsql", StringComparison.OrdinalIgnoreCase) >= 0) return DatabaseType.Postgres;
            return DatabaseType.MSSQL;
        }

        private static void ReadInformation(ConnectionInfo info, DbConnection connection)
        {
            if (connection == null) return;
            // The builder's keys ignore case, and fields absent from the string keep the values
            // they had.
            var builder = new DbConnectionStringBuilder { ConnectionString = connection.ConnectionString };
            object value;
            if (info.IsFileDatabase)
            {
                // A file engine's Data Source is split into its folder and file name, for example
                // C:\db\a.db3 into C:\db and a.db3.
                if (builder.TryGetValue("Data Source", out value))
                {
                    string path = Convert.ToString(value);
                    info.DataSource = Path.GetDirectoryName(path);
                    info.DatabaseName = Path.GetFileName(path);
                }
            }
            else
            {
                // Data Source is read before Server and Initial Catalog before Database;
                // Integrated Security counts as set only for True or SSPI.
                if (builder.TryGetValue("Data Source", out value) || builder.TryGetValue("Server", out value)) info.DataSource = Convert.ToString(value);
                if (builder.TryGetValue("Initial Catalog", out value) || builder.TryGetValue("Database", out value)) info.DatabaseName = Convert.ToString(value);
                if (builder.TryGetValue("User ID", out value)) info.UserName = Convert.ToString(value);
                if (builder.TryGetValue("Password", out value)) info.Password = Convert.ToString(value);
                if (builder.TryGetValue("Integrated Security", out value)) info.IntegratedSecurity = string.Equals(Convert.ToString(value), "True", StringComparison.OrdinalIgnoreCase) || string.Equals(Convert.ToString(value), "SSPI", StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
