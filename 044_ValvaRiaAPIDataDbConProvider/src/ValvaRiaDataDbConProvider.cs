/*
 * Implements IValvaRiaDataProvider over any ADO.NET provider. Each call creates a fresh
 * DbConnection from the stored connection string through the supplied factory and disposes it when
 * the call returns. Every data call first passes TryToConnect, whose open-and-close result is
 * cached per instance, and then hands the connection to DataQueryHelper. Failures come back as an
 * APICallResult with success false and the exception wrapped by ValvaRiaAPIException.New, rather
 * than being thrown.
 */
using System;
using System.Data.Common;
using System.IO;
using ValvaRia.API.Data.DataQuery;
using ValvaRia.API.Data.DataSet;
using ValvaRia.API.Data.DbConProvider.Helpers;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Data.DbConProvider
{
    public class ValvaRiaDataDbConProvider : IValvaRiaDataProvider
    {
        /// <summary>
        /// createDbConnection decides the concrete provider and receives the connection string each
        /// time a connection is needed.
        /// </summary>
        public ValvaRiaDataDbConProvider(string connectionString, Func<string, DbConnection> createDbConnection)
        {
            ConnectionString = connectionString;
            ConnectionCreator = createDbConnection;
        }

        public string ConnectionString { get; private set; }

        public Func<string, DbConnection> ConnectionCreator { get; private set; }

        public APICallResult<ValvaRiaDbConnectionInfo> GetConnectionInfo()
        {
            //start - open a connection and see if ValvaRia relevant tables exist
            using var connection = ConnectionCreator(ConnectionString);
            // TryToConnect leaves the connection closed, so the helper's DbConManager reopens it
            // and closes it again when done.
            if (!TryToConnect(connection, out var exception))
                return new APICallResult<ValvaRiaDbConnectionInfo>(false, ValvaRiaAPIException.New(exception));

            if (!DataQueryHelper.TryGetSchemaType(connection, out var schemaType, out exception))
                return new APICallResult<ValvaRiaDbConnectionInfo>(false, ValvaRiaAPIException.New(exception));

            // exception is null here because TryGetSchemaType succeeded, so LastException starts
            // empty.
            var info = new ValvaRiaDbConnectionInfo(this) {
                SchemaType = schemaType,
                LastException = exception,
                IsAccessible = true,
            };

            info.SetConnectionString(ConnectionString);

            return new APICallResult<ValvaRiaDbConnectionInfo>(true, info);
        }

        public APICallResult<ValvaRiaDataSet<T>> ExecuteQuery<T>(ValvaRiaQuery query)
            where T : ValvaRiaDataRow
        {
            //start - open a connection and execute the query
            using var connection = ConnectionCreator(ConnectionString);
            if (!TryToConnect(connection, out var exception))
                return new APICallResult<ValvaRiaDataSet<T>>(false, ValvaRiaAPIException.New(exception));

            if (!DataQueryHelper.TryExecuteQuery<T>(connection, query, out var dataSet, out exception))
                return new APICallResult<ValvaRiaDataSet<T>>(false, ValvaRiaAPIException.New(exception));

            return new APICallResult<ValvaRiaDataSet<T>>(true, dataSet);
        }

        public APICallResult<bool> Update<T>(T instance) where T : ValvaRiaDataRow
        {
            //start - open a connection and update the row
            using var connection = ConnectionCreator(ConnectionString);
            if (!TryToConnect(connection, out var exception))
                return new APICallResult<bool>(false, ValvaRiaAPIException.New(exception));

            if (!DataQueryHelper.Update(connection, instance, out exception))
                return new APICallResult<bool>(false, ValvaRiaAPIException.New(exception));

            return new APICallResult<bool>(true, true);
        }

        /// <summary>
        /// Builds a provider for another database on the same server by replacing the catalog key,
        /// trying "Initial Catalog", then "Database", then "Data Source".
        /// </summary>
        public IValvaRiaDataProvider? CloneWithDifferentDatabaseName(string databaseName)
        {
            // DbConnectionStringBuilder parses the keys, and TryGetValue matches key names
            // ignoring case.
            var connection = new DbConnectionStringBuilder() { ConnectionString = ConnectionString };

            var isModified = true;
            var propName = "Initial Catalog";

            if (!connection.TryGetValue(propName, out var val))
            {
                propName = "Database";
                if (!connection.TryGetValue(propName, out val))
                {
                    propName = "Data Source";
                    if (connection.TryGetValue(propName, out val))
                    {
                        // For a file-based data source the new name is placed in the same folder,
                        // so a value of dir/a.db with databaseName b.db becomes dir/b.db.
                        databaseName = Path.Combine(Path.GetDirectoryName(Convert.ToString(val))!, databaseName);
                    }
                }
            }

            if (isModified)
            {
                // If none of the three keys exists, propName is left as "Data Source" and the bare
                // database name is added under it.
                connection[propName] = databaseName;
                // The clone shares the connection factory but starts with its own empty
                // connectability cache.
                return new ValvaRiaDataDbConProvider(connection.ToString()!, ConnectionCreator);
            }

            return null;
        }

        public APICallResult<bool> IsConnectable()
        {
            //start - open a connection and see if it works
            using var connection = ConnectionCreator(ConnectionString);
            if (!TryToConnect(connection, out var exception))
                return new APICallResult<bool>(false, ValvaRiaAPIException.New(exception));

            return new APICallResult<bool>(true, true);
        }

        /// <summary>
        /// Null until the first TryToConnect. After that the stored result is returned for the life
        /// of this instance, so a server that later goes down or comes back is not noticed.
        /// </summary>
        bool? _isConnectable;

        bool TryToConnect(DbConnection con, out Exception? exception)
        {
            exception = null;
            // Cached answers never carry an exception, so a cached failure passes null to
            // ValvaRiaAPIException.New.
            if (_isConnectable.HasValue) return _isConnectable.Value;

            try
            {
                // This only proves the connection can open; it is closed again before any work is
                // done on it.
                con.Open();
                con.Close();

                _isConnectable = true;
            }
            catch (Exception ex)
            {
                exception = ex;
                _isConnectable = false;
            }

            return _isConnectable.Value;
        }
    }
}
