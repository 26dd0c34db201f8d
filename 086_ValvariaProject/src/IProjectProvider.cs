using System.Threading.Tasks;
using Valvaria.Merger.Logging;
using Valvaria.Project.Connection;
using Valvaria.Project.Model;

namespace Valvaria.Project
{
    /// <summary>
    /// An interface to a project with database connection type specific implementation
    /// </summary>
    public interface IProjectProvider
    {
        /// <summary>
        /// Provider typically handles one database's type in general (SqLite, SqlServer, etc.)
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Bulk copy implementation for this provider's database type.
        /// </summary>
        IBulkCopy BulkCopy { get; }

        /// <summary>
        /// Decides whether this provider is the one that handles the given address.
        /// </summary>
        bool CanHandle(IDatabaseAddress databaseAddress);
     
        /// <summary>
        /// Test the connection - whether the database is valid and its database structure is recognized by the
        /// UC Project.
        /// </summary>
        Task<ConnectionTestResult> TestConnectionAsync(IDatabaseAddress databaseAddress);
        /// <summary>
        /// Loads the project. Both database and a meta databases should exist.
        /// </summary>
        IValvariaProject Load(IDatabaseAddress userDatabaseAddress, IDatabaseAddress metaDatabaseAddress);

        /// <summary>
        /// Creates a new project with a database
        /// </summary>
        IValvariaProject Create(IDatabaseAddress databaseAddress,LogContext logContext);

        /// <summary>
        /// Creates a new temporary project with the given data
        /// </summary>
        IValvariaProject CreateTemporary(IDatabaseAddress databaseAddress, TemporaryDatabaseModel databaseModel, LogContext logContext);

        /// <summary>
        /// Truncates temporary data to limit deleted records space
        /// </summary>
        void RemoveTemporaryData(IDatabaseAddress databaseAddress, LogContext logContext);
    }
}
