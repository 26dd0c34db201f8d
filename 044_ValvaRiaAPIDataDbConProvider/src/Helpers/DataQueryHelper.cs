/*
 * Runs reads and updates against a DbConnection for ValvaRia data rows. Every public operation
 * goes through TryExecuteOnConnection, which wraps a DbConManager so the connection is opened only
 * if it was closed and closed again afterwards. That wrapper also turns any exception into a false
 * result plus an out exception. Queries select the query's columns from the key column's table
 * with no WHERE clause, then filter the rows in memory with IsFilterMatch. Updates build
 * CommandParameter objects from the row's property values, look up column DbTypes through a static
 * cache, and send one parameterized UPDATE.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvaRia.API.Data.DataQuery;
using ValvaRia.API.Data.DataSet;

namespace ValvaRia.API.Data.DbConProvider.Helpers
{
    class DataQueryHelper
    {
        /// <summary>
        /// Caches column DbTypes under upper-case "TABLE.FIELD" keys; being static, entries live
        /// for the whole process and are shared by every call and connection.
        /// </summary>
        static readonly Dictionary<string, DbType> _knownFieldTypes = new Dictionary<string, DbType>();

        /// <summary>
        /// Runs the action between StartUsing and FinishUsing and reports success. FinishUsing is
        /// called on both paths, so a connection this call opened is closed even when the action
        /// throws. The exception is returned through the out parameter rather than thrown.
        /// </summary>
        internal static bool TryExecuteOnConnection(DbConnection connection, Action<DbConManager> action, out Exception? exception)
        {
            exception = null;
            var manager = new DbConManager(connection);

            try
            {
                manager.StartUsing();
                action(manager);
                manager.FinishUsing();
                return true;
            }
            catch (Exception exc)
            {
                exception = exc;
                manager.FinishUsing();
                return false;
            }
        }

        /// <summary>
        /// Same as the overload above, but passes the action's return value out; on failure result
        /// stays default(T).
        /// </summary>
        internal static bool TryExecuteOnConnection<T>(DbConnection connection, Func<DbConManager, T> action, out T result, out Exception? exception)
        {
            result = default(T)!;
            exception = null;
            var manager = new DbConManager(connection);

            try
            {
                manager.StartUsing();
                result = action(manager);
                manager.FinishUsing();
                return true;
            }
            catch (Exception exc)
            {
                exception = exc;
                manager.FinishUsing();
                return false;
            }
        }

        internal static bool TableExists(DbConManager conManager, string tableName)
        {
            // Only the third restriction, the table name, is set; the null entries apply no
            // filter, so a match in any catalog, schema or table type counts.
            var tables = conManager.Connection.GetSchema("Tables", new[] { null, null, tableName, null });
            return tables.Rows.Count > 0;
        }

        public static bool TryGetSchemaType(DbConnection connection, out DataSchemaTypes schemaType, out Exception? exception) => TryExecuteOnConnection(connection,
            conManager =>
            {
                // Flags are ORed: if both tables exist the result is WCUser | WCMeta, and if
                // neither does it stays Unknown.
                var schemaType = DataSchemaTypes.Unknown;

                if (TableExists(conManager, "USRVER"))
                    schemaType |= DataSchemaTypes.WCUser;

                if (TableExists(conManager, "METAVER"))
                    schemaType |= DataSchemaTypes.WCMeta;

                return schemaType;
            }, out schemaType, out exception);

        /// <summary>
        /// Yields each row as an object array in column order, with DBNull columns left as null.
        /// Enumeration is lazy, so the reader runs only while the caller iterates, and the
        /// connection must stay open until then.
        /// </summary>
        private static IEnumerable<object[]> ReadData(DbCommand cmd)
        {
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    var record = new object[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        if (!reader.IsDBNull(i))
                            record[i] = reader.GetValue(i);
                    }
                    yield return record;
                }

                reader.Close();
            }
        }

        static DbCommand CreateCommand(DbConnection connection, ValvaRiaQuery query)
        {
            var mainTableName = query.KeyColumn.ObjectName;
            var cols = query.GetAllColumns().Select(t => t.PropertyName).ToList();
            // With columns Id and Name and key table T this gives "SELECT [Id],[Name] FROM [T]";
            // with no columns it selects every column. No WHERE is added, so every row of the
            // table is read.
            var sqlFromText = cols.Count == 0 ? $"SELECT * FROM [{mainTableName}]" : $"SELECT {string.Join(",", cols.Select(col => $"[{col}]"))} FROM [{mainTableName}]";

            var cmd = connection.CreateCommand();
            cmd.CommandText = sqlFromText;

            return cmd;
        }

        public static bool TryExecuteQuery<T>(DbConnection connection, ValvaRiaQuery query, out ValvaRiaDataSet<T> dataSet, out Exception? exception) where T : ValvaRiaDataRow
        {
            // dataSet is handed out before the query runs, so on failure the caller still gets
            // this set with whatever rows were added before the exception.
            var dSet = new ValvaRiaDataSet<T>(query.KeyColumn, query.GetAllColumns());

            dataSet = dSet;
            exception = null;

            return TryExecuteOnConnection(connection, conManager =>
            {
                using (var cmd = CreateCommand(conManager.Connection, query))
                {
                    // ReadData is lazy; the foreach below drives the reader while the command and
                    // the open connection are still in scope.
                    var dRows = ReadData(cmd);

                    foreach (var record in dRows)
                    {
                        var newRow = dSet.NewRow(record);
                        // Filtering happens here in memory, after each row has been built from its
                        // record.
                        if (query.IsFilterMatch(newRow))
                            dSet.AddNewRow(newRow);
                    }
                }
            }, out exception);
        }

        public static bool Update<T>(DbConnection connection, T instance, out Exception? exception) where T : ValvaRiaDataRow
        {
            exception = null;
            var primaryKeyValue = instance.GetPrimaryKeyValue();
            var propValues = instance.GetPropertyValues().ToList();

            var commandParameters = new List<CommandParameter>();
            for (int index = 0; index < propValues.Count; index++)
            {
                var propVal = propValues[index];
                var forUpdate = false;
                var forQuery = false;

                string paramName;
                // The primary key column is matched ignoring case and goes to the WHERE clause;
                // every other property goes to SET. Names carry the loop index, so for properties
                // Id (key), Name and Age the parameters are @pKey0, @p1 and @p2.
                if (propVal.Key.Equals(instance.PrimaryKeyColumn.PropertyName, StringComparison.OrdinalIgnoreCase))
                {
                    paramName = $"@pKey{index}";
                    forQuery = true;
                }
                else
                {
                    paramName = $"@p{index}";
                    forUpdate = true;
                }

                commandParameters.Add(new CommandParameter()
                {
                    TableName = instance.PrimaryKeyColumn.ObjectName,
                    FieldName = propVal.Key,
                    ParameterName = paramName,
                    Value = propVal.Value,
                    ForUpdate = forUpdate,
                    ForQuery = forQuery,
                });
            }

            // Continuing that example, SET becomes "[Name]=@p1,[Age]=@p2" and WHERE becomes
            // "[Id]=@pKey0"; a null value is written inline as "=null" instead of a parameter
            // name.
            var sqlFieldUpdates = string.Join(",", commandParameters.Where(t => t.ForUpdate).Select(t => t.GetSqlText()));
            var sqlWhere = string.Join(" AND ", commandParameters.Where(t => t.ForQuery).Select(t => t.GetSqlText()));

            return TryExecuteOnConnection(connection, conManager =>
            {
                // Runs before the command is built, so each CommandParameter has its
                // ParameterDataType set when AddOrUpdateParameters copies it into a DbParameter.
                AppendFieldDbTypes(conManager.Connection, commandParameters);

                using (var cmd = conManager.Connection.CreateCommand())
                {
                    cmd.CommandText = $"UPDATE [{instance.PrimaryKeyColumn.ObjectName}] SET {sqlFieldUpdates} WHERE {sqlWhere}";
                    AddOrUpdateParameters(cmd, commandParameters);
                    cmd.ExecuteNonQuery();
                }
            }, out exception);
        }

        /// <summary>
        /// Adds a DbParameter only for a non-null value, because GetSqlText writes null inline. An
        /// existing parameter with the same name is removed when the new value is null and
        /// otherwise left as it is.
        /// </summary>
        static void AddOrUpdateParameters(DbCommand cmd, List<CommandParameter> commandParameters)
        {
            foreach (var commandParameter in commandParameters)
            {
                var dbParameter = cmd.Parameters.Cast<DbParameter>().FirstOrDefault(t => t.ParameterName == commandParameter.ParameterName);
                if (dbParameter == null)
                {
                    if (commandParameter.Value is not null)
                    {
                        dbParameter = cmd.CreateParameter();
                        dbParameter.ParameterName = commandParameter.ParameterName;
                        dbParameter.Value = commandParameter.Value;
                        dbParameter.DbType = commandParameter.ParameterDataType;
                        cmd.Parameters.Add(dbParameter);
                    }
                }
                else
                {
                    if (commandParameter.Value is null)
                        cmd.Parameters.Remove(dbParameter);
                }
            }
        }

        static void AppendFieldDbTypes(DbConnection con, List<CommandParameter> fields)
        {
            // All fields are taken to belong to the first field's table; an empty list or a
            // missing table name leaves every ParameterDataType unchanged.
            var tableName = fields.FirstOrDefault()?.TableName;
            if (string.IsNullOrEmpty(tableName))
                return;

            // The database is queried only when at least one field is not cached yet, and then all
            // listed fields are selected together.
            if (!fields.All(t => _knownFieldTypes.ContainsKey($"{t.TableName}.{t.FieldName}".ToUpper())))
            {
                var sqlText = string.Join(",", fields.Select(t => $"[{t.FieldName}]"));
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = $"SELECT {sqlText} FROM [{tableName}]";

                    // Only the result's column metadata is read, so this works even when the table
                    // has no rows.
                    using (var dbRec = cmd.ExecuteReader(CommandBehavior.SingleRow))
                    {
                        for (int index = 0; index < dbRec.FieldCount; index++)
                        {
                            var fieldName = dbRec.GetName(index);
                            // The key uses the column name the reader reports, upper-cased so the
                            // lookup below matches regardless of case.
                            var key = $"{tableName}.{fieldName}".ToUpper();

                            if (!_knownFieldTypes.TryGetValue(key, out var dbType))
                            {
                                dbType = TranslateToDbType(dbRec.GetFieldType(index));
                                _knownFieldTypes.Add(key, dbType);
                            }
                        }
                    }
                }
            }

            foreach (var field in fields)
            {
                var key = $"{field.TableName}.{field.FieldName}".ToUpper();
                // Fields with no cached entry keep their current ParameterDataType.
                if (_knownFieldTypes.TryGetValue(key, out var dbType))
                {
                    field.ParameterDataType = dbType;
                }
            }
        }

        /// <summary>
        /// Maps a CLR field type to a DbType: DateTime becomes DateTime2, and any type not listed
        /// here, such as TimeSpan, falls back to String.
        /// </summary>
        static DbType TranslateToDbType(Type type)
        {
            if (type == typeof(Guid)) return DbType.Guid;
            if (type == typeof(DateTime)) return DbType.DateTime2;
            if (type == typeof(string)) return DbType.String;
            if (type == typeof(decimal)) return DbType.Decimal;
            if (type == typeof(bool)) return DbType.Boolean;
            if (type == typeof(Int16)) return DbType.Int16;
            if (type == typeof(Int32)) return DbType.Int32;
            if (type == typeof(Int64)) return DbType.Int64;
            if (type == typeof(UInt16)) return DbType.UInt16;
            if (type == typeof(UInt32)) return DbType.UInt32;
            if (type == typeof(UInt64)) return DbType.UInt64;
            // byte[] maps to Binary, a single byte to Byte.
            if (type == typeof(byte)) return DbType.Byte;
            if (type == typeof(byte[])) return DbType.Binary;
            if (type == typeof(Single)) return DbType.Single;
            if (type == typeof(double)) return DbType.Double;

            return DbType.String;
        }
    }
}
