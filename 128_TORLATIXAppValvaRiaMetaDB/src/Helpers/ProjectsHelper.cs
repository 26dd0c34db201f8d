/*
 * Finds project databases under a folder. ProjectsFromPath walks every project.vx file below it,
 * reads each file's project id and user-database connection, and yields a connector only for
 * databases that pass the checks. IsValidProjectDatabase checks where the database file sits, and
 * IsProjectIdValid opens the database and compares its stored project key with the file's id.
 * GetDataConnector runs the schema updater before it builds the connector. ProjectsFromPath is an
 * iterator, so all of this work, schema updates included, runs lazily as the caller enumerates.
 */
using TORLATIX.Core.Logs;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.DatabaseUpdater;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace TORLATIX.App.ValvaRia.MetaDB.Helpers
{
    class ProjectsHelper
    {

        private static readonly ILogger _logger = Logger.Get<ProjectsHelper>(VXComponent.MetaDB);

        public static IEnumerable<DataConnector> ProjectsFromPath(string path)
        {
            // A missing folder yields an empty sequence rather than throwing.
            if (!Directory.Exists(path))
                yield break;

            var rootDir = new DirectoryInfo(path);

            // Only ids of accepted projects are recorded here, so a later project.vx that repeats
            // an id whose first copy failed validation is still tried.
            var projectIds = new List<Guid>();
            foreach (var projFile in rootDir.EnumerateFiles("project.vx", SearchOption.AllDirectories))
            {
                var connInfo = GetConnectionInfoFromProjectVx(projFile.FullName, out var projectId);

                // A file without a project section gives null connection info and is skipped
                // without any warning.
                if (connInfo == null)
                    continue;

                if (projectIds.Contains(projectId) || projectId == Guid.Empty)
                {
                    // duplicate entriy or strange project id found
                    _logger.Warning($"project.vx with invalid data or duplicate project id found: \"{projFile.FullName}\"");
                    continue;
                }

                if (IsValidProjectDatabase(projFile.Directory, connInfo, projectId, out DataConnector dataConn))
                {
                    _logger.Info($"Project database connection registered in \"{projFile.FullName}\" is valid.");
                    projectIds.Add(projectId);
                    // An accepted database has already been run through the schema updater by this
                    // point.
                    yield return dataConn;
                    continue;
                }

                _logger.Warning($"Project database connection registered in \"{projFile.FullName}\" is invalid. Wrong path or project id mismatch");
            }
        }

        /// <summary>
        /// Checks if the given connection info is a valid project database for the given project file. It checks if the database exists in the specified directory and if the project id in the database matches the project id from the project.vx file.
        /// </summary>
        /// <param name="projectDirectoryRoot"></param>
        /// <param name="connInfo"></param>
        /// <param name="projectId"></param>
        /// <param name="dataConn"></param>
        /// <returns></returns>
        private static bool IsValidProjectDatabase(DirectoryInfo projectDirectoryRoot, ConnectionInfo connInfo, Guid projectId, out DataConnector dataConn)
        {
            // The out value stays null on every false return.
            dataConn = null;

            if (connInfo == null || projectId == Guid.Empty)
                return false;

            // project root dir is the data-directory where the database has to be located
            if (new FileInfo(Path.Combine(connInfo.DataSource ?? string.Empty, connInfo.DatabaseName ?? string.Empty))
                is FileInfo dbInfo &&
                dbInfo.Exists == true &&
                dbInfo.Directory?.Parent?.FullName?.Equals(projectDirectoryRoot.FullName, StringComparison.OrdinalIgnoreCase) != false)
            {
                // Reached only when the file at DataSource joined with DatabaseName exists and its
                // folder's parent is the project.vx folder, for example project/data/db with
                // project.vx in project. When that parent cannot be resolved, the null comparison
                // is not false, so the location check passes.
                if (IsProjectIdValid(connInfo, projectId))
                {
                    dataConn = GetDataConnector(connInfo);
                    return true;
                }
            }

            return false;
        }

        public static DataConnector GetDataConnector(ConnectionInfo connInfo)
        {

            EnsureDatabaseUpdated(connInfo);

            return new DataConnector(connInfo);
        }

        private static void EnsureDatabaseUpdated(ConnectionInfo connInfo)
        {
            // Brings the user database to the WCUSER schema; both out results are discarded.
            DatabaseUpdater.Update(connInfo, WCSchemaType.WCUSER, out _, out _);
        }

        private static bool IsProjectIdValid(ConnectionInfo connInfo, Guid projectId)
        {
            var result = false;

            using (var conn = new DataConnector(connInfo))
            {
                try
                {
                    conn.Open();
                    using (var cmd = conn.Connection.CreateCommand())
                    {
                        cmd.CommandText = "SELECT PRJ_PK FROM PROJECT";

                        // ExecuteScalar reads the first column of the first row; a null, DBNull or
                        // non-Guid value turns into null through the as cast and compares unequal.
                        result = (cmd.ExecuteScalar() as Guid?) == projectId;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while opening or querying is logged and leaves the result false.
                    _logger.Exception(ex, "DataSource: " + conn?.Connection?.DataSource+ ", Database: " +  conn?.Connection?.Database);
                }
                finally
                {
                    if (conn.State != ConnectionState.Closed)
                        conn.Close();
                }
            }

            return result;
        }


        private static ConnectionInfo GetConnectionInfoFromProjectVx(string projectVxFile, out Guid projectId)
        {
            var wcFile = WCFile.LoadFromFile(projectVxFile);
            // Without a project section the id becomes Guid.Empty and the connection null, which
            // the caller rejects.
            projectId = wcFile.WCProject?.Id ?? Guid.Empty;
            return wcFile.WCProject?.GetConnectionInfoWCUSER();
        }
    }
}
