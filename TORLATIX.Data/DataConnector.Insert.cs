using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TORLATIX.Data
{
    public partial class DataConnector
    {
        /// <summary>
        /// An INSERT into <paramref name="tableName"/> for the fields found in the source (Index &gt;= 0), one parameter
        /// each: named by the bare column on Oracle (placeholder ":col", the table in the schema of <paramref name="owner"/>),
        /// "@col" on the other engines (<paramref name="owner"/> is not used there).
        /// </summary>
        public DbCommand CreateInsertCommand(string tableName, Dictionary<string, BaseReader.FieldProperty> fields, string owner)
        {
            bool oracle = GetDatabaseType() == DatabaseType.Oracle;
            List<BaseReader.FieldProperty> columns = fields.Values.Where(f => f.Index >= 0).ToList();
            string table = oracle && !string.IsNullOrEmpty(owner) ? owner + "." + tableName : tableName;
            DbCommand command = CreateDbCommand("INSERT INTO " + table + " (" + string.Join(", ", columns.Select(f => f.Name)) + ") VALUES (" +
                                                string.Join(", ", columns.Select(f => (oracle ? ":" : "@") + f.Name)) + ")");
            foreach (BaseReader.FieldProperty field in columns)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = oracle ? field.Name : "@" + field.Name;
                parameter.Value = DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }

    public partial class ConnectionInfo
    {
        /// <summary>The extension of a file database's file (".db3"), empty for a server database.</summary>
        public string FileBaseExtension
        {
            get { return IsFileDatabase ? Path.GetExtension(DatabaseName ?? "") : ""; }
        }

        /// <summary>Whether the database exists: a file database's file, or a server database that can be connected to.</summary>
        public bool Exists
        {
            get
            {
                if (IsFileDatabase) return FullName != null && File.Exists(FullName);
                using (var connector = new DataConnector(this))
                    return connector.TryConnect() == CheckStateType.Success;
            }
        }

        /// <summary>The connection without its password, one field a line, for the error logs.</summary>
        public string Dump(string newLine = "\r\n")
        {
            return "Database type      = " + DatabaseTypeText + newLine +
                   "Server or path     = " + ServerOrPath + newLine +
                   "Service            = " + Service + newLine +
                   "Database           = " + DatabaseName + newLine +
                   "User name          = " + UserName + newLine +
                   "Authentication     = " + Authentication + newLine +
                   "Encrypted          = " + Encrypted + newLine +
                   "Options            = " + Options + newLine +
                   "Readonly           = " + ReadOnly + newLine;
        }
    }

    /// <summary>Values read from one engine, given the type the target column is declared with (VXCOLUMN.VX_Type).</summary>
    public static class DataReader
    {
        /// <summary>
        /// <paramref name="value"/> as the .NET type of the VX column type <paramref name="vxType"/> (upper case): keys as
        /// Guid (from text or 16 bytes), flags as bool, counters as int or long, numbers as decimal or double, dates as
        /// DateTime; text and unknown types as they are. Null and DBNull give DBNull.
        /// </summary>
        public static object CastValueForColumn(object value, string vxType)
        {
            if (value == null || value == DBNull.Value) return DBNull.Value;
            switch (vxType)
            {
                case "GUID":
                case "REC_GUID":
                    if (value is Guid) return value;
                    if (value is byte[] bytes && bytes.Length == 16) return new Guid(bytes);
                    return new Guid(value.ToString());
                case "BIT":
                    if (value is string text) return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
                    return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                case "INT":
                case "INT32":
                case "SORT_TYPE":
                    return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case "INT64":
                case "BIGINT":
                case "LONG":
                    return Convert.ToInt64(value, CultureInfo.InvariantCulture);
                case "DECIMAL":
                case "DECIMAL_TYPE":
                case "SYS":
                case "SYS_TYPE":
                    return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                case "FLOAT":
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case "SMALLDATETIME":
                case "DATETIME":
                    return value is DateTime ? value : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                default:
                    return value;
            }
        }
    }
}
