/*
 * Declares a disposable SQLite access contract that is initialised from an import file name and
 * then checks the connection, reads tables, lists the schema or runs statements.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers.Sqlite
{
    public interface ISqliteProvider : IDisposable
    {
        void InitProvider(string importFileName);
        bool IsConnectionValid();
        DataTable ReadSingleTable(string tableName);
        /// <summary>
        /// Maps each table name to a list of its field names.
        /// </summary>
        Dictionary<string, List<string>> GetTablesAndFieldNames();
        int ExecuteNonQuery(IEnumerable<string> statements);
    }
}
