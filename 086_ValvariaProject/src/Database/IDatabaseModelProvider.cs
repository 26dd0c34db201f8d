using System.Collections.Generic;
using System.Data.Common;
using Valvaria.Project.Connection;

namespace Valvaria.Project.Database
{
    /// <summary>
    /// Builds an in-memory instance of a database based on a physical database file and a table provider
    /// which is responsible for providing the list of tables
    /// </summary>
    public interface IDatabaseModelProvider
    {
        /// <summary>
        /// Create an in-memory model of a database on disk containing table, column and foreign key information
        /// </summary>
        /// <param name="databaseName">The name of the database being examined</param>
        /// <param name="databaseAddress">Database connection data</param>
        /// <param name="tableProvider">Provider for names of tables</param>
        /// <returns>Database table model</returns>
        DatabaseModel GetModelFromDatabase(string databaseName, IDatabaseAddress databaseAddress, IDatabaseModelTableProvider tableProvider);
    }
    /// <summary>
    /// Provide a list of tables for a given database
    /// </summary>
    public interface IDatabaseModelTableProvider
    {
        /// <summary>
        /// Table names to include in the model; the provider decides which tables belong to this
        /// database.
        /// </summary>
        IEnumerable<string> GetTables(IDatabaseAddress databaseAddress);
    }
}
