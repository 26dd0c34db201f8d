/*
 * Declares a disposable provider over a database file. It is set up from a connection string and
 * an import file name. It offers calls to check the connection, read one table, map each table to
 * its field names and run a batch of statements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers
{
    public interface IMdbAccessProvider : IDisposable
    {
        void InitProvider(string defaultAccessConnection, string importFileName);
        bool IsConnectionValid();
        DataTable ReadSingleTable(string tableName);


        Dictionary<string, List<string>> GetTablesAndFieldNames();
        int ExecuteNonQuery(IEnumerable<string> statements);
    }
}
