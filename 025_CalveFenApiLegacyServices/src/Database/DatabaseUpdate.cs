/*
 * Brings a database up to a master version by wrapping DatabaseUpdateSchema. Execute builds a
 * schema request from the update request and runs the schema updater's prerequisite check. It then
 * picks the version table from the CSDL file's name and reads the newest stored version. Only when
 * that version is older than the master version does it update the schema and then write the
 * master version. The response carries the version read, whether an update ran, and a message;
 * only failures are logged.
 */
using System;
using System.Data.Common;
using TORLATIX.Data;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Types;
using Microsoft.Extensions.Logging;
using DatabaseType = CalveFen.Api.FeatureInterfaces.Types.DatabaseType;

namespace CalveFen.Api.LegacyServices.Database
{
    /// <summary>
    /// Brings a database whose version row is older than the master version to the CSDL schema, then records the
    /// master version in its version table (USRVER, METAVER or SYSVER, by the schema's name).
    /// </summary>
    internal class DatabaseUpdate : BaseDatabase
    {
        /// <summary>
        /// The file system provider resolves the CSDL file's path for the table choice and is
        /// handed on to the schema updater.
        /// </summary>
        public DatabaseUpdate(ILogger logger, IApiFileSystemProvider fileSystemProvider) : base(logger, fileSystemProvider) { }

        public override TResponse Execute<TRequest, TResponse>(TRequest request)
        {
            var response = new DatabaseUpdateResponse();
            response.ApiCall.RequestId = request.ApiCall.Id;
            Exception exception = null;
            try
            {
                // A direct cast: a request of any other type throws InvalidCastException, which
                // the catch below turns into a failed response with that message.
                var updateRequest = (DatabaseUpdateRequest)(object)request;
                var schemaRequest = new DatabaseUpdateSchemaRequest
                {
                    ApiCall = updateRequest.ApiCall,
                    DbConnectionInfo = updateRequest.DbConnectionInfo,
                    SchemaCsdlFilePath = updateRequest.SchemaCsdlFile,
                    UniDataProviderConfig = updateRequest.UniDataProviderConfig
                };
                var schemaUpdate = new DatabaseUpdateSchema(_logger, _fileSystemProvider);
                // On a failed check the out exception holds the reason, nothing is opened or
                // changed, and the response reports failure.
                if (schemaUpdate.CheckPrerequisites(schemaRequest, out exception))
                {
                    var schemaName = System.IO.Path.GetFileNameWithoutExtension(_fileSystemProvider.GetFilePath(updateRequest.SchemaCsdlFile));
                    // The choice is by case-insensitive prefix of the file name without its
                    // extension: "WCMETA_A.csdl" gives METAVER, "wcsys1.csdl" gives SYSVER, and
                    // any other name gives USRVER.
                    var tableName = schemaName.StartsWith("WCMETA", StringComparison.OrdinalIgnoreCase) ? "METAVER"
                        : schemaName.StartsWith("WCSYS", StringComparison.OrdinalIgnoreCase) ? "SYSVER" : "USRVER";
                    // A SQLite connection maps to the SQLite driver, and every other database type
                    // is opened as SQL Server.
                    using (var connection = new DataConnector(updateRequest.DbConnectionInfo.DatabaseType == DatabaseType.SQLite ? TORLATIX.Data.DatabaseType.SQLite : TORLATIX.Data.DatabaseType.MSSQL, updateRequest.DbConnectionInfo.ToConnectionString()))
                    {
                        // Open reports failure by returning false, so it is turned into an
                        // exception here to end in a failed response.
                        if (!connection.Open())
                            throw new InvalidOperationException("Failed to open data connection for the database update");
                        response.PreviousVersion = ReadVersion(connection, tableName);
                        if (IsOlder(response.PreviousVersion, updateRequest.MasterVersion))
                        {
                            // The schema is changed before the version row is written, so if
                            // UpdateSchema throws, the old version stays and a later run tries the
                            // update again.
                            schemaUpdate.UpdateSchema(schemaRequest);
                            WriteVersion(connection, tableName, schemaName, updateRequest.MasterVersion, updateRequest.MasterVersionDate);
                            response.UpdatePerformed = true;
                        }
                        connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            response.ApiCall.IsSuccess = exception == null;
            // For example, a previous version of 1.2 and a master of 1.3 give "Database updated
            // from version 1.2 to 1.3."
            response.ApiCall.Message = exception == null
                ? (response.UpdatePerformed ? $"Database updated from version {response.PreviousVersion} to {((DatabaseUpdateRequest)(object)request).MasterVersion}." : "Database is up to date.")
                : exception.Message;
            if (exception != null)
                _logger?.LogError(exception, "Database update request with ID: {RequestId} failed. Error: {ErrorMessage}", request.ApiCall.Id, response.ApiCall.Message);
            return (TResponse)(object)response;
        }

        /// <summary>
        /// A missing or unreadable version counts as older than any master version.
        /// </summary>
        internal static bool IsOlder(string version, string masterVersion)
        {
            if (string.IsNullOrEmpty(version))
                return true;
            // When both strings parse as Version, they compare numerically, so "1.9" is older than
            // "1.10"; otherwise they compare by ordinal text, where "1.10" counts as older than
            // "1.9" and "abc" is not older than "1.0". A single number such as "3" does not parse
            // as Version and so takes the text route.
            return Version.TryParse(version, out var current) && Version.TryParse(masterVersion, out var master)
                ? current < master
                : string.CompareOrdinal(version, masterVersion) < 0;
        }

        private static string ReadVersion(DataConnector connection, string tableName)
        {
            using (DbCommand command = connection.CreateDbCommand())
            {
                // ExecuteScalar returns the first column of the first row, here the version with
                // the latest VER_Date. With no rows, or a non-string value such as DBNull, the
                // "as" cast gives null, which IsOlder treats as older.
                command.CommandText = $"SELECT VER_Version FROM {tableName} ORDER BY VER_Date DESC";
                return command.ExecuteScalar() as string;
            }
        }

        /// <summary>
        /// Updates the version and date on every existing row of the table. Only when no row was
        /// changed (an empty table) does it insert one new row, with fresh GUIDs for VER_PK and
        /// VER_GUID and the schema's name as VER_Type.
        /// </summary>
        private static void WriteVersion(DataConnector connection, string tableName, string schemaName, string version, DateTime date)
        {
            using (DbCommand command = connection.CreateDbCommand())
            {
                AddParameter(command, "@p0", version);
                // The date is stored as year-month-day text with zero-padded month and day, not as
                // a date value.
                AddParameter(command, "@p1", string.Format("{0:yyyy-MM-dd}", date));
                command.CommandText = $"UPDATE {tableName} SET VER_Version = @p0, VER_Date = @p1";
                if (command.ExecuteNonQuery() > 0)
                    return;
                // @p0 and @p1 stay on the command from the UPDATE and are reused by the INSERT;
                // only the three new values are added.
                AddParameter(command, "@p2", Guid.NewGuid().ToString());
                AddParameter(command, "@p3", schemaName);
                AddParameter(command, "@p4", Guid.NewGuid().ToString());
                command.CommandText = $"INSERT INTO {tableName} (VER_PK, VER_Version, VER_Date, VER_Type, VER_GUID) VALUES (@p2, @p0, @p1, @p3, @p4)";
                command.ExecuteNonQuery();
            }
        }

        private static void AddParameter(DbCommand command, string name, object value)
        {
            // CreateParameter gives the parameter type of the command's own driver, so the same
            // code serves SQLite and SQL Server.
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
