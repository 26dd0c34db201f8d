/*
 * Resolves column data types to DbType through one static dictionary; instances hold nothing.
 */
using Valvaria.Project.Database;
using System.Collections.Generic;
using System.Data;

namespace Valvaria.Project.VxProjectBase.Helpers.Dapper;

// Mapping from Valvaria's own ColumnDataType to Dapper-compatible DbType
internal class DapperColumnTypeProvider
{
    public DapperColumnTypeProvider()
    {
    }

    /// <summary>
    /// Only these eight values are present, so indexing with any other ColumnDataType throws
    /// KeyNotFoundException and a new column type needs an entry here. The field is static and
    /// writable, so a change made by one caller is seen by every caller.
    /// </summary>
    public static Dictionary<ColumnDataType, System.Data.DbType> ColumnTypeToDbType = new()
    {
        { ColumnDataType.String, System.Data.DbType.String },
        { ColumnDataType.Long, System.Data.DbType.Int64 },
        { ColumnDataType.Integer, System.Data.DbType.Int32 },
        { ColumnDataType.Guid, System.Data.DbType.Guid },
        { ColumnDataType.Decimal, System.Data.DbType.Decimal },
        { ColumnDataType.DateTime, System.Data.DbType.DateTime },
        { ColumnDataType.Bool, System.Data.DbType.Boolean },
        { ColumnDataType.Binary, System.Data.DbType.Binary }
    };
}
