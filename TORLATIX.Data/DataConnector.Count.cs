using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace TORLATIX.Data
{
    public partial class DataConnector
    {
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
