/*
 * Builds SQL Server connection strings and connections, creates databases by connecting to the
 * server's master database, and lists the instances the network announces. Connection strings come
 * from a ConnectionInfo of the MSSQL engine, and CreateDatabase builds its own through the same
 * method, so both share one format.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;

namespace TORLATIX.Data.MSSQL
{
    /// <summary>SQL Server: connection strings, connections and the creation of databases.</summary>
    public static partial class ConnectionProvider
    {
        public static string CreateConnectionString(string server, string databaseName, string userName, string password, bool integratedSecurity = false)
        {
            return new ConnectionInfo(DatabaseType.MSSQL) { DataSource = server, DatabaseName = databaseName, UserName = userName, Password = password, IntegratedSecurity = integratedSecurity }.ToConnectionString();
        }

        public static DbConnection CreateConnection(string connectionString)
        {
            return new SqlConnection(connectionString);
        }

        /// <summary>CREATE DATABASE on <paramref name="server"/>, with its files in <paramref name="dataFolder"/> when one is given; false with the error in <paramref name="exception"/>.</summary>
        public static bool CreateDatabase(string server, string databaseName, string dataFolder, string userName, string password, ref Exception exception)
        {
            try
            {
                // A null or empty user name asks for integrated security instead of a user name
                // and password.
                bool integrated = string.IsNullOrEmpty(userName);
                // CREATE DATABASE runs against master, since the new database does not exist yet
                // and cannot be connected to.
                using (var connection = new SqlConnection(CreateConnectionString(server, "master", userName, password, integrated)))
                {
                    connection.Open();
                    using (SqlCommand command = connection.CreateCommand())
                    {
                        // The name is bracket-quoted with each "]" doubled, so a name such as a]b
                        // becomes [a]]b] and cannot close the identifier early.
                        string name = "[" + databaseName.Replace("]", "]]") + "]";
                        command.CommandText = "CREATE DATABASE " + name;
                        if (!string.IsNullOrEmpty(dataFolder))
                        {
                            // Example: dataFolder C:\Data and databaseName Proj give the files
                            // C:\Data\Proj.mdf and C:\Data\Proj_log.ldf. Single quotes are doubled
                            // because the path and the logical names sit inside N'...' literals.
                            string file = System.IO.Path.Combine(dataFolder, databaseName).Replace("'", "''");
                            command.CommandText += " ON (NAME = N'" + databaseName.Replace("'", "''") + "', FILENAME = N'" + file + ".mdf') LOG ON (NAME = N'" + databaseName.Replace("'", "''") + "_log', FILENAME = N'" + file + "_log.ldf')";
                        }
                        command.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // exception is written only on failure, so on success the caller's value stays as
                // it was. A null databaseName also ends here, through the Replace call.
                exception = ex;
                return false;
            }
        }
    }

    /// <summary>Lists the SQL Server instances the network announces.</summary>
    public static partial class ServerBrowser
    {
        public static List<string> BrowseServers()
        {
            var result = new List<string>();
            DataTable table = SqlDataSourceEnumerator.Instance.GetDataSources();
            foreach (DataRow row in table.Rows)
            {
                string instance = Convert.ToString(row["InstanceName"]);
                // The default instance has an empty InstanceName and is listed by its server name
                // alone. A named instance is listed as server\instance, for example
                // PC1\SQLEXPRESS.
                result.Add(string.IsNullOrEmpty(instance) ? Convert.ToString(row["ServerName"]) : row["ServerName"] + "\\" + instance);
            }
            return result;
        }
    }
}
