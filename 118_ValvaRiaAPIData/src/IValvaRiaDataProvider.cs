using ValvaRia.API.Data.DataQuery;
using ValvaRia.API.Data.DataSet;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Data
{
    /// <summary>
    /// Identifies which kind of schema a database holds; Unknown is the default value.
    /// </summary>
    public enum DataSchemaTypes
    {
        Unknown,
        WCUser,
        WCMeta
    }

    /// <summary>
    /// Defines the interface for a Valvaria data provider.
    /// </summary>
    public interface IValvaRiaDataProvider
    {
        /// <summary>
        /// The connection string of the data provider.
        /// </summary>
        string ConnectionString { get; }
        
        /// <summary>
        /// Checks if the data provider can connect to the database.
        /// </summary>
        /// <returns>The result of the connection test.</returns>
        APICallResult<bool> IsConnectable();

        /// <summary>
        /// Gets the connection information for the data source.
        /// </summary>
        /// <returns>The connection info</returns>
        APICallResult<ValvaRiaDbConnectionInfo> GetConnectionInfo();

        /// <summary>
        /// The rows returned are of type T and are built for the given query's columns and filters.
        /// </summary>
        APICallResult<ValvaRiaDataSet<T>> ExecuteQuery<T>(ValvaRiaQuery query) where T : ValvaRiaDataRow;
        APICallResult<bool> Update<T>(T instance) where T : ValvaRiaDataRow;
        /// <summary>
        /// Can return null, so callers must check before using the clone.
        /// </summary>
        IValvaRiaDataProvider? CloneWithDifferentDatabaseName(string databaseName);
    }
}
