using System.Data.Common;

namespace TORLATIX.Data
{
    public partial class DataConnector
    {
        /// <summary>The character that opens a quoted identifier in this engine's SQL ([ for SQL Server, CE and Access, ` for MySQL, " for the others).</summary>
        public string IdentifierDelimiterPrefix
        {
            get
            {
                switch (GetDatabaseType())
                {
                    case DatabaseType.MSSQL: case DatabaseType.SqlCe: case DatabaseType.MSACCESS: return "[";
                    case DatabaseType.MySql: return "`";
                    default: return "\"";
                }
            }
        }

        /// <summary>The character that closes a quoted identifier, the counterpart of <see cref="IdentifierDelimiterPrefix"/>.</summary>
        public string IdentifierDelimiterSuffix
        {
            get { return IdentifierDelimiterPrefix == "[" ? "]" : IdentifierDelimiterPrefix; }
        }

        /// <summary>A data adapter of this engine that selects with <paramref name="selectCommand"/>.</summary>
        public DbDataAdapter CreateDataAdapter(DbCommand selectCommand)
        {
            DbDataAdapter adapter = ProviderRegistration.GetFactory(GetDatabaseType()).CreateDataAdapter();
            adapter.SelectCommand = selectCommand;
            return adapter;
        }

        /// <summary>A command builder of this engine that makes the insert, update and delete commands of <paramref name="adapter"/> from its select command.</summary>
        public DbCommandBuilder CreateCommandBuilder(DbDataAdapter adapter)
        {
            DbCommandBuilder builder = ProviderRegistration.GetFactory(GetDatabaseType()).CreateCommandBuilder();
            builder.DataAdapter = adapter;
            return builder;
        }
    }
}
