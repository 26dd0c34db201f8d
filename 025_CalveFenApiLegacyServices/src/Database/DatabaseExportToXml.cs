/*
 * Reads the user tables of a database into one DataSet and writes it out as an XML data file and a
 * separate XML schema file. Execute checks that the request is a DatabaseExportToXmlRequest and
 * that its connection passes its prerequisite check, then runs ExportToXml. Any exception from
 * these steps becomes a failed response carrying its message, and the outcome is logged.
 * CreateConnection chooses the driver: an OleDb request becomes an Access connection built from
 * its path parts, and any other type goes through the legacy connection info.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using TORLATIX.Data;
using CalveFen.Api.FeatureInterfaces.Database;
using Microsoft.Extensions.Logging;
using DatabaseType = CalveFen.Api.FeatureInterfaces.Types.DatabaseType;

namespace CalveFen.Api.LegacyServices.Database
{
    /// <summary>
    /// Writes every table of a database (an Access file through OLE DB, or a SQLite or SQL Server database) into one
    /// XML data file and its XML schema file.
    /// </summary>
    internal class DatabaseExportToXml : BaseDatabase
    {
        /// <summary>
        /// No file system provider is passed, because the export takes both output file paths from
        /// the request as they are.
        /// </summary>
        public DatabaseExportToXml(ILogger logger) : base(logger, null) { }

        public override TResponse Execute<TRequest, TResponse>(TRequest request)
        {
            var response = new DatabaseExportToXmlResponse();
            response.ApiCall.RequestId = request.ApiCall.Id;
            Exception exception;
            if (request is DatabaseExportToXmlRequest exportRequest)
            {
                try
                {
                    // When the check returns false, its out exception holds the reason and the
                    // export is skipped; the code below then reports that reason as the failure.
                    if (exportRequest.Connection.CheckPrerequisites(false, out exception))
                    {
                        ExportToXml(exportRequest);
                    }
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
            }
            else
            {
                exception = new ArgumentException($"Invalid request type: {typeof(TRequest)}");
            }
            // Success means no exception was set by the type check, the prerequisite check or the
            // export itself.
            response.ApiCall.IsSuccess = exception == null;
            if (exception == null)
            {
                response.ApiCall.Message = "Database exported to XML successfully.";
                _logger?.LogInformation("Database export to XML request with ID: {RequestId} succeeded.", request.ApiCall.Id);
            }
            else
            {
                response.ApiCall.Message = exception.Message;
                _logger?.LogError(exception, "Database export to XML request with ID: {RequestId} failed. Error: {ErrorMessage}", request.ApiCall.Id, response.ApiCall.Message);
            }
            // The cast goes through object because TResponse is generic; a caller that asks for
            // any other response type gets an InvalidCastException here.
            return (TResponse)(object)response;
        }

        internal void ExportToXml(DatabaseExportToXmlRequest request)
        {
            // Holds one DataTable per exported table, each named after its source table, so the
            // XML files keep the source's table names.
            var data = new DataSet();
            using (var connection = CreateConnection(request))
            {
                connection.Open();
                // user tables only: the engines list their own (system, view) tables under other types
                foreach (DataRow table in connection.GetSchema("Tables").Rows)
                {
                    // Only rows whose TABLE_TYPE is "TABLE" (in any letter case) are exported;
                    // views and engine tables listed under other types are skipped.
                    if (!string.Equals(table["TABLE_TYPE"].ToString(), "TABLE", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    var name = table["TABLE_NAME"].ToString();
                    using (var command = connection.CreateCommand())
                    {
                        // The name is bracket-quoted with each closing bracket doubled, so a table
                        // named a]b is queried as [a]]b] and cannot end the identifier early.
                        command.CommandText = "SELECT * FROM [" + name.Replace("]", "]]") + "]";
                        // The timeout applies to each table's query separately, not to the export
                        // as a whole.
                        command.CommandTimeout = request.CommandTimeoutSeconds;
                        using (var reader = command.ExecuteReader())
                        {
                            // Load builds the new table's columns from the reader's schema and
                            // then copies every row into it.
                            data.Tables.Add(name).Load(reader);
                        }
                    }
                }
            }
            // The data file is written without its schema, which is why the schema goes to its own
            // file, needed to read the column types back.
            data.WriteXml(request.XmlFilePath);
            data.WriteXmlSchema(request.XmlSchemaFilePath);
        }

        private static DbConnection CreateConnection(DatabaseExportToXmlRequest request)
        {
            var info = request.Connection;
            // Path.Combine with an empty second part returns Datasource unchanged, so a full file
            // path in Datasource also works; with Datasource a folder and DatabaseName "a.mdb",
            // the file is that folder's a.mdb.
            if (info.DatabaseType == DatabaseType.OleDb)
            {
                // the Access file: Datasource is its path (or its folder, with DatabaseName the file)
                var access = new ConnectionInfo(TORLATIX.Data.DatabaseType.MSACCESS) { DatabaseName = Path.Combine(info.Datasource, info.DatabaseName ?? string.Empty) };
                return DataConnector.CreateConnection(access.DatabaseType, access.ToConnectionString());
            }
            // The driver type comes from the legacy form of the connection info, while the
            // connection string comes from the request's own info.
            return DataConnector.CreateConnection(info.ToLegacyConnectionInfo().DatabaseType, info.ToConnectionString());
        }
    }
}
