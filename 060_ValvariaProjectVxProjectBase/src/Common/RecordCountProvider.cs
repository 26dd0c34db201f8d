/*
 * Counts rows per table over one connection: a configured query lists the table names, then a
 * second query, formatted with each name, counts that table. For a non-meta database, two more
 * scalar queries also run, with the sections template filled first with LAT and then with SEC.
 * Their results are cached as strings, which GetSectionsCount returns afterwards. So
 * GetSectionsCount gives null until GetRecordsCount has run with metaDb false, and each later call
 * of that kind overwrites the cache.
 */
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.VxProjectBase.Factories;
using System.Collections.Generic;
using System.Data.Common;

namespace Valvaria.Project.VxProjectBase.Common;

public class RecordCountProvider : IRecordCountProvider
{
    private readonly IValvariaDbConnectionFactory _dbConnectionFactory;
    private readonly string _displayTablesSql;
    private readonly string _getTableRecordCountSql;
    private readonly string _getSectionsCountSql;

    /// <summary>
    /// Cached by GetRecordsCount and left unchanged when metaDb is true.
    /// </summary>
    private string _sectionCount { get; set; }
    private string _lateralCount { get; set; }

    public RecordCountProvider(IValvariaDbConnectionFactory dbConnectionFactory, string displayTablesSql, string getTableRecordCountSql, string getSectionsCountSql)
    {
        _dbConnectionFactory = dbConnectionFactory;
        _displayTablesSql = displayTablesSql;
        _getTableRecordCountSql = getTableRecordCountSql;
        _getSectionsCountSql = getSectionsCountSql;
    }

    public IReadOnlyList<TableRecordCountInfo> GetRecordsCount(IDatabaseAddress databaseAddress, bool metaDb)
    {
        var tables = new List<TableRecordCountInfo>();

        using(var connection = _dbConnectionFactory.CreateConnection(databaseAddress))
        {
            connection.Open();

            // All names are read and the reader disposed before counting starts, so no per-table
            // command runs while a reader is still open on the connection.
            var tableNames = GetTableNames(connection);
            foreach(var tableName in tableNames)
                tables.Add(new TableRecordCountInfo(tableName, GetRecordCount(connection, tableName)));

            // Single db supports sections
            if(!metaDb)
            {
                using(var command = connection.CreateCommand())
                {
                    command.CommandText = string.Format(_getSectionsCountSql, "LAT");
                    // ExecuteScalar returns null when the query yields no row, and ToString on
                    // that null would throw.
                    _lateralCount = command.ExecuteScalar().ToString();

                    command.CommandText = string.Format(_getSectionsCountSql, "SEC");
                    _sectionCount = command.ExecuteScalar().ToString();
                }
            }
        }

        return tables;
    }

    /// <summary>
    /// Returns the SEC result by default and the LAT result when lateral is true.
    /// </summary>
    public string GetSectionsCount(bool lateral = false)
    {
        if(!lateral)
            return _sectionCount;
        else
            return _lateralCount;
    }

    private IReadOnlyList<string> GetTableNames(DbConnection connection)
    {
        var tableNames = new List<string>();

        using(var command = connection.CreateCommand())
        {
            command.CommandText = _displayTablesSql;
            using(var reader = command.ExecuteReader())
            {
                while(reader.Read())
                    tableNames.Add(reader.GetString(0));
            }
        }

        return tableNames;
    }

    private long GetRecordCount(DbConnection connection, string tableName)
    {
        using(var command = connection.CreateCommand())
        {
            command.CommandText = string.Format(_getTableRecordCountSql, tableName);
            try
            {
                // Any exception, or a scalar that is neither long nor int (a decimal or DBNull,
                // say), ends at the return 0 below, so one failing table does not stop the others
                // from being counted.
                var result = command.ExecuteScalar();
                if(result is long longValue)
                    return longValue;

                if(result is int intValue)
                    return intValue;
            }
            catch
            {
            }

            return 0;
        }
    }
}
