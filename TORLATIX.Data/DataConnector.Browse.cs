using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;

namespace TORLATIX.Data
{
    /// <summary>A database found on a server (or in the folder of a file engine).</summary>
    public class BrowserInfo
    {
        public BrowserInfo(string databaseName)
        {
            DatabaseName = databaseName;
        }

        public string DatabaseName { get; private set; }

        public override string ToString()
        {
            return DatabaseName;
        }
    }

    /// <summary>The connector as the UI connectors (a progress window while connecting) extend it.</summary>
    public interface IConnector
    {
        CheckStateType TryConnect(bool showMessage = false, int timeout = 5, bool keepOpen = false, int retries = 0);
    }

    /// <summary>
    /// The check of a connector's database in the form the connection dialogs show it: whether it is
    /// reached and read, and what the server reports (version, data folder).
    /// </summary>
    public class ConnectorProvider
    {
        private readonly DataConnector m_owner;
        private volatile int m_checkState = (int)CheckStateType.NotChecked;

        internal ConnectorProvider(DataConnector owner)
        {
            m_owner = owner;
        }

        public ConnectionInfo Information
        {
            get { return m_owner.InformationEx; }
        }

        /// <summary>Seconds a command of the check may take (0: the engine's default).</summary>
        public int ProviderTimeout { get; set; }

        /// <summary>The result of the last check (NotChecked while one runs in the background).</summary>
        public CheckStateType CheckState
        {
            get { return (CheckStateType)m_checkState; }
        }

        /// <summary>Opens the database, reads from it and keeps what the server reports in <see cref="Information"/>.</summary>
        public CheckStateType CheckConnection()
        {
            m_checkState = (int)CheckStateType.NotChecked;
            ConnectionInfo info = Information;
            info.ServerError = null;
            info.Workstation = Environment.MachineName;
            if (info.IsFileDatabase && (info.FullName == null || !File.Exists(info.FullName)))
            {
                m_checkState = (int)CheckStateType.FileNotFound;
                return CheckState;
            }
            DbConnection connection = m_owner.Connector.Connection;
            bool wasOpen = connection.State == ConnectionState.Open;
            try
            {
                if (!wasOpen) connection.Open();
                info.ServerVersion = connection.ServerVersion;
                info.ServerDataFolder = info.IsFileDatabase ? info.ServerOrPath : null;
                try
                {
                    using (DbCommand command = connection.CreateCommand())
                    {
                        command.CommandText = "SELECT 1";
                        if (ProviderTimeout > 0) command.CommandTimeout = ProviderTimeout;
                        command.ExecuteScalar();
                    }
                    m_checkState = (int)CheckStateType.Success;
                }
                catch (Exception e)
                {
                    info.ServerError = e;
                    m_checkState = (int)CheckStateType.Can_Connect_But_NoRead;
                }
            }
            catch (Exception e)
            {
                info.ServerError = e;
                m_checkState = (int)CheckStateType.Failed;
            }
            finally
            {
                if (!wasOpen) connection.Close();
            }
            return CheckState;
        }
    }

    public partial class DataConnector
    {
        private static readonly Dictionary<DatabaseType, string[]> s_fileExtensions = new Dictionary<DatabaseType, string[]>
        {
            { DatabaseType.SQLite, new[] { ".db3", ".sqlite", ".db" } },
            { DatabaseType.SqlCe, new[] { ".sdf" } },
            { DatabaseType.MSACCESS, new[] { ".mdb", ".accdb" } },
        };

        private ConnectorProvider m_providerInstance;

        /// <summary>The connection check of a plain connector (null under an entity connector, whose plain connector has it).</summary>
        protected ConnectorProvider m_provider
        {
            get { return m_connector == null ? Provider : null; }
        }

        /// <summary>The connection check of this connector's database.</summary>
        public ConnectorProvider Provider
        {
            get { return m_providerInstance ?? (m_providerInstance = new ConnectorProvider(Connector)); }
        }

        /// <summary>
        /// The databases of the connected server (a file engine: the database files of the folder
        /// <see cref="ConnectionInfo.ServerOrPath"/>); null when none can be listed.
        /// </summary>
        public List<BrowserInfo> BrowseDatabases()
        {
            ConnectionInfo info = InformationEx;
            try
            {
                string[] extensions;
                if (s_fileExtensions.TryGetValue(info.DatabaseType, out extensions))
                {
                    return Directory.EnumerateFiles(info.ServerOrPath)
                        .Where(file => extensions.Contains(Path.GetExtension(file), StringComparer.OrdinalIgnoreCase))
                        .Select(file => new BrowserInfo(Path.GetFileName(file))).ToList();
                }
                DbConnection store = Connector.Connection;
                bool wasOpen = store.State == ConnectionState.Open;
                if (!wasOpen) store.Open();
                try
                {
                    DataTable databases = store.GetSchema("Databases");
                    DataColumn name = databases.Columns.Cast<DataColumn>().FirstOrDefault(c => c.ColumnName.IndexOf("name", StringComparison.OrdinalIgnoreCase) >= 0) ?? databases.Columns[0];
                    return databases.Rows.Cast<DataRow>().Select(row => new BrowserInfo(Convert.ToString(row[name]))).ToList();
                }
                finally
                {
                    if (!wasOpen) store.Close();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
