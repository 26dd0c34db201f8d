using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace TORLATIX.Data
{
    public partial class DataConnector
    {
        /// <summary>Whether a database of that name exists beside this connector's: its file in the data source folder, or a server database that can be connected to (<see cref="ConnectionInfo.Exists"/>).</summary>
        public bool Exists(string databaseName)
        {
            return new ConnectionInfo(InformationEx, databaseName).Exists;
        }

        /// <summary>
        /// The file of a database beside this connector's: a file database's path, or the data file a SQL Server
        /// reports for it (read before the database is dropped); null when none, with the error of the lookup.
        /// </summary>
        public string FileLocation(string databaseName, out Exception error)
        {
            error = null;
            var info = new ConnectionInfo(InformationEx, databaseName);
            if (info.IsFileDatabase)
                return info.FullName;
            if (info.DatabaseType != DatabaseType.MSSQL)
                return null;
            try
            {
                using (var master = new DataConnector(new ConnectionInfo(info, "master")))
                using (DbCommand command = master.CreateDbCommand("SELECT physical_name FROM sys.master_files WHERE database_id = DB_ID(@name) AND type = 0"))
                {
                    DbParameter name = command.CreateParameter();
                    name.ParameterName = "@name";
                    name.Value = databaseName;
                    command.Parameters.Add(name);
                    return command.ExecuteScalar() as string;
                }
            }
            catch (Exception ex)
            {
                error = ex;
                return null;
            }
        }

        /// <summary>
        /// The number of records of all tables of the database (the engine's own tables aside), as a copy
        /// compares its source and its target.
        /// </summary>
        public long CountRecords()
        {
            var tables = new List<string>();
            if (GetDatabaseType() == DatabaseType.SQLite)
            {
                using (DbCommand command = CreateDbCommand("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'"))
                using (DbDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        tables.Add(reader.GetString(0));
            }
            else
            {
                DbConnection store = Connector.Connection;
                if (store.State != ConnectionState.Open) store.Open();
                foreach (DataRow row in store.GetSchema("Tables").Rows)
                {
                    string type = row.Table.Columns.Contains("TABLE_TYPE") ? Convert.ToString(row["TABLE_TYPE"]) : "TABLE";
                    if (type.IndexOf("TABLE", StringComparison.OrdinalIgnoreCase) >= 0 && type.IndexOf("SYSTEM", StringComparison.OrdinalIgnoreCase) < 0)
                        tables.Add(Convert.ToString(row["TABLE_NAME"]));
                }
            }

            long count = 0;
            foreach (string table in tables)
            {
                using (DbCommand command = CreateDbCommand("SELECT COUNT(*) FROM \"" + table.Replace("\"", "\"\"") + "\""))
                    count += Convert.ToInt64(command.ExecuteScalar());
            }
            return count;
        }
    }
}
