using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;

namespace Valvaria.Project
{
    /// <summary>
    /// Handler (el. strategy) used to enable handling databases from a different vendor (Sql Server, SqLite, Sql Server Ce etc.) but without an inheritance. This allows separation of UI concerns and processing logic - the UI
    /// doesn't need to know or worry about database implementation details.
    /// </summary>
    public interface IDatabaseHandler
    {
        /// <summary>
        /// Gets the database carrier object, holding information about the connection data
        /// </summary>
        IDatabaseAddress Address { get; }
        
        /// <summary>
        /// Gets the database model (tables, columns, foreign key structure) of the attached database
        /// </summary>
        DatabaseModel Model { get; }

        /// <summary>
        /// Returns the database size - implementation is handler specific
        /// </summary>
        /// <returns>The database size in megabytes</returns>
        double GetDatabaseSizeInMegabytes();

        /// <summary>
        /// Returns database table record counts - implementation is handler specific
        /// </summary>
        /// <returns>Table record counts</returns>
        IReadOnlyList<TableRecordCountInfo> GetRecordsCount();

        /// <summary>
        /// Returns the database connection. The connection is disposable and is not cached so it is possible to create multiple connections during one operation.
        /// </summary>
        DbConnection CreateConnection();

        /// <summary>
        /// Executes given SQL command
        /// </summary>
        /// <param name="connection">Database connection</param>
        /// <param name="sql">SQL command to execute</param>
        /// <param name="parameters">SQL command parameters</param>
        /// <param name="parametersTypes">SQL command parameter types</param>
        Task ExecuteAsync(DbConnection connection, string sql, object parameters = null, object parametersTypes = null, CancellationToken token = default);

        /// <summary>
        /// Executes an SQL command and returns a data reader
        /// </summary>
        /// <param name="connection">Database connection</param>
        /// <param name="sql">SQL command to execute</param>
        /// <param name="parameters">SQL command parameters</param>
        /// <returns>Data readerincapsulating a streamed result</returns>
        Task<DbDataReader> ExecuteReaderAsync(DbConnection connection, string sql, object parameters = null, CancellationToken token = default);

        /// <summary>
        /// Synchronous query that maps each result row to T.
        /// </summary>
        IEnumerable<T> Query<T>(DbConnection connection, string sql, object parameters = null);
        Task<IEnumerable<T>> QueryAsync<T>(DbConnection connection, string sql, object parameters = null, CancellationToken token = default);

        /// <summary>
        /// Executes an SQL command and returns the first result. Invokes <see cref="IDatabaseHandler.Query{T}"/>
        /// and returns the fist result
        ///</summary>
        T ExecuteScalar<T>(DbConnection connection, string sql, object parameters = null);
        
        /// <summary>
        /// Executes an SQL command and returns the first result. Invokes <see cref="IDatabaseHandler.QueryAsync{T}"/> and returns the fist result
        ///</summary>
        Task<T> ExecuteScalarAsync<T>(DbConnection connection, string sql, object parameters = null,CancellationToken token = default);

        /// <summary>
        /// Checks database integrity - works only for local database types (SqLite, SqlCE)
        /// </summary>
        bool CheckDBIntegrity(out string message, object caller, bool throwError = true, CancellationToken token = default);
    }
}
