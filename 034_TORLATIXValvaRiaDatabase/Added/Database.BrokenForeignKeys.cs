using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace TORLATIX.ValvaRia.Database
{
    public abstract partial class Database
    {
        // Rows whose foreign key points at a removed parent. SQLite keeps such rows when its foreign
        // keys were not enforced (the project open and the undo delete clean them); the other engines
        // enforce their constraints, so they have none.

        /// <summary>
        /// The broken foreign keys of a project database: one (table, foreign key id) per child table
        /// and foreign key with rows that point nowhere (PRAGMA foreign_key_check).
        /// </summary>
        public static List<(string table, int foreignKeyId)> GetBrokenForeignKeys(DbConnection connection)
        {
            var result = new List<(string table, int foreignKeyId)>();
            if (!IsSQLite(connection))
                return result;
            bool opened = OpenIfClosed(connection);
            try
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "PRAGMA foreign_key_check;";
                    using (var reader = command.ExecuteReader())
                    {
                        // Each row: child table, rowid, parent table, foreign key id.
                        while (reader.Read())
                        {
                            var key = (reader.GetString(0), System.Convert.ToInt32(reader.GetValue(3)));
                            if (!result.Contains(key))
                                result.Add(key);
                        }
                    }
                }
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Deletes the rows of each (table, foreign key id) whose foreign key points nowhere. Deleting
        /// them can break the keys of their own children; the callers check again until none is left.
        /// </summary>
        public static void DeleteBrokenForeignKeys(List<(string table, int foreignKeyId)> brokenForeignKeys, DbConnection connection)
        {
            if (!IsSQLite(connection))
                return;
            bool opened = OpenIfClosed(connection);
            try
            {
                foreach (var (table, foreignKeyId) in brokenForeignKeys)
                {
                    string quoted = "\"" + table.Replace("\"", "\"\"") + "\"";
                    var rowIds = new List<long>();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = "PRAGMA foreign_key_check(" + quoted + ");";
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (!reader.IsDBNull(1) && System.Convert.ToInt32(reader.GetValue(3)) == foreignKeyId)
                                    rowIds.Add(reader.GetInt64(1));
                            }
                        }
                    }
                    foreach (long rowId in rowIds)
                    {
                        using (var delete = connection.CreateCommand())
                        {
                            delete.CommandText = "DELETE FROM " + quoted + " WHERE rowid = @rowId";
                            var parameter = delete.CreateParameter();
                            parameter.ParameterName = "@rowId";
                            parameter.Value = rowId;
                            delete.Parameters.Add(parameter);
                            delete.ExecuteNonQuery();
                        }
                    }
                }
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
        }

        private static bool IsSQLite(DbConnection connection)
            => connection != null && connection.GetType().Name.IndexOf("SQLite", System.StringComparison.OrdinalIgnoreCase) >= 0;

        private static bool OpenIfClosed(DbConnection connection)
        {
            if (connection.State == ConnectionState.Open)
                return false;
            connection.Open();
            return true;
        }
    }
}
