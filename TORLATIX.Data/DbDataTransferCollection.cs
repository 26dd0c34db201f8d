using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace TORLATIX.Data
{
    /// <summary>
    /// Rows for one table, written in one go by <see cref="DataConnector.Proceed"/>: the field names are set once, and
    /// each item holds its values in that order.
    /// </summary>
    public class DbDataTransferCollection : List<DbDataTransferCollection.DbDataTransferItem>
    {
        /// <summary>One row: its values in the order of the collection's fields.</summary>
        public class DbDataTransferItem
        {
            public DbDataTransferItem(object[] values)
            {
                Values = values ?? new object[0];
            }

            public object[] Values { get; private set; }
        }

        public DbDataTransferCollection(string tableName)
        {
            TableName = tableName;
        }

        public string TableName { get; private set; }

        public string[] Fields { get; private set; } = new string[0];

        public void SetFields(string[] fieldNames)
        {
            Fields = fieldNames ?? new string[0];
        }
    }

    public partial class DataConnector
    {
        /// <summary>
        /// Inserts the rows of <paramref name="rows"/> into its table, one parameter a field, in one transaction; false
        /// (nothing written) when a row fails.
        /// </summary>
        public bool Proceed(DbDataTransferCollection rows)
        {
            if (rows == null || rows.Fields.Length == 0) return false;
            string prefix = GetDatabaseType() == DatabaseType.Oracle ? ":" : "@";
            string sql = "INSERT INTO " + rows.TableName + " (" + string.Join(", ", rows.Fields) + ") VALUES (" +
                         string.Join(", ", rows.Fields.Select((f, i) => prefix + "p" + i)) + ")";
            DbTransaction transaction = null;
            try
            {
                using (DbCommand command = CreateDbCommand(sql))
                {
                    transaction = command.Connection.BeginTransaction();
                    command.Transaction = transaction;
                    for (int i = 0; i < rows.Fields.Length; i++)
                    {
                        DbParameter parameter = command.CreateParameter();
                        parameter.ParameterName = prefix + "p" + i;
                        command.Parameters.Add(parameter);
                    }
                    foreach (DbDataTransferCollection.DbDataTransferItem row in rows)
                    {
                        for (int i = 0; i < rows.Fields.Length; i++)
                            command.Parameters[i].Value = i < row.Values.Length && row.Values[i] != null ? row.Values[i] : DBNull.Value;
                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
                return true;
            }
            catch (Exception)
            {
                try { transaction?.Rollback(); } catch (Exception) { }
                return false;
            }
        }
    }
}
