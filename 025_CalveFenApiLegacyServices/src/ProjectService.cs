/*
 * Keeps a registry of projects as an XML-serialized List<ProjectItem> in one file, always read
 * whole and rewritten whole under a single static lock. Listing filters by the deleted flag and
 * repository, deletion only sets the flag, and registering an open replaces any entry with the
 * same project id. InitializeAsync creates the project folder and copies logo files into it. It
 * then reads origin GUIDs from the project and meta databases' version tables, using new ones when
 * none is found, and writes the PROJECT row. Initialization failures end in a failed response,
 * while the registry methods let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Microsoft.Extensions.Logging;
using TORLATIX.Data;
using CalveFen.Api.FeatureInterfaces.Types;
using DatabaseType = CalveFen.Api.FeatureInterfaces.Types.DatabaseType;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Project.Model;

namespace CalveFen.Api.LegacyServices
{
    /// <summary>
    /// The project service: keeps the registry of the projects the program opens (Common/Config/ProjectRegistry.xml
    /// in the documents root) and sets up the folder of a new project.
    /// </summary>
    public class ProjectService : IApiProjectService
    {
        /// <summary>
        /// Static, so every instance in the process shares it; because a C# lock is re-entrant,
        /// ChangeRegistry can call ReadRegistry while holding it without blocking itself.
        /// </summary>
        private static readonly object RegistryLock = new object();
        private readonly ILogger _logger;

        public ProjectService(ILogger<ProjectService> logger)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <inheritdoc />
        public Task<ProjectGetListResponse> GetProjectItemsAsync(ProjectGetListRequest request)
        {
            // With IncludeDeleted false and Repository null, the result is every entry not marked
            // deleted, from any repository.
            var items = ReadRegistry().Where(t => (request.IncludeDeleted || !t.IsDeleted) && (request.Repository == null || t.Repository == request.Repository));
            var response = new ProjectGetListResponse { ProjectItems = items.ToList() };
            // These methods are not async, so an exception from reading the registry (such as
            // malformed XML) is thrown directly to the caller rather than stored in the returned
            // task.
            response.ApiCall.IsSuccess = true;
            response.ApiCall.RequestId = request.ApiCall.Id;
            return Task.FromResult(response);
        }

        /// <inheritdoc />
        public Task RegisterDeletionAsync(ProjectRegisterDeletionRequest request)
        {
            // Ids not found in the registry are ignored, and the file is rewritten even when
            // nothing matched.
            ChangeRegistry(items => items.Where(t => request.ProjectIds.Contains(t.ProjectId)).ToList().ForEach(t => t.IsDeleted = true));
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task RegisterProjectOpenAsync(ProjectRegisterOpenRequest request)
        {
            if (request?.ProjectItem == null)
                throw new ArgumentNullException(nameof(request));
            ChangeRegistry(items =>
            {
                // Removing before adding keeps at most one entry per project id and moves the
                // registered item to the end of the list.
                items.RemoveAll(t => t.ProjectId == request.ProjectItem.ProjectId);
                items.Add(request.ProjectItem);
            });
            _logger.LogDebug("Registered project {ProjectName} ({ProjectId})", request.ProjectItem.ProjectName, request.ProjectItem.ProjectId);
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task<ProjectInitializeResponse> InitializeAsync(ProjectInitializeRequest request)
        {
            var response = new ProjectInitializeResponse();
            response.ApiCall.RequestId = request.ApiCall.Id;
            try
            {
                if (string.IsNullOrEmpty(request.ProjectPath))
                    throw new ArgumentException("Project path cannot be null or empty.", nameof(request));
                // CreateDirectory does nothing if the folder already exists, so running this on an
                // existing project folder is allowed.
                Directory.CreateDirectory(request.ProjectPath);
                if (!string.IsNullOrEmpty(request.LogoSourcePath) && Directory.Exists(request.LogoSourcePath))
                {
                    var logoFolder = Directory.CreateDirectory(Path.Combine(request.ProjectPath, "Logo")).FullName;
                    // Only the top-level files of the logo source are copied, overwriting files of
                    // the same name; subfolders are not copied.
                    foreach (var file in Directory.GetFiles(request.LogoSourcePath))
                        File.Copy(file, Path.Combine(logoFolder, Path.GetFileName(file)), true);
                }
                // The origin ids are the version rows' GUIDs of the databases created before.
                response.ProjectOriginId = ReadOrigin(request.DbConnectionInfo, "USRVER") ?? Guid.NewGuid();
                // A null connection info, no row, or a DBNull value gives null, and a new GUID is
                // used instead.
                response.MetaOriginId = ReadOrigin(request.MetaDbConnectionInfo, "METAVER") ?? Guid.NewGuid();
                // Without a project database, no PROJECT row is written, though the origin ids are
                // still returned.
                if (request.DbConnectionInfo != null)
                    InsertProject(request, response.MetaOriginId);
                response.ApiCall.IsSuccess = true;
            }
            catch (Exception ex)
            {
                // IsSuccess is set only after every step has completed, so a caught exception
                // leaves the response unsuccessful with its message.
                response.ApiCall.Message = ex.Message;
                _logger.LogError(ex, "Project initialization of {ProjectName} failed.", request.ProjectName);
            }
            return Task.FromResult(response);
        }

        private static DataConnector Connect(DataConnectionInfo info)
        {
            // A SQLite type maps to the SQLite driver, and every other type to SQL Server.
            return new DataConnector(info.DatabaseType == DatabaseType.SQLite ? TORLATIX.Data.DatabaseType.SQLite : TORLATIX.Data.DatabaseType.MSSQL, info.ToConnectionString());
        }

        private static Guid? ReadOrigin(DataConnectionInfo info, string versionTable)
        {
            if (info == null)
                return null;
            using (var connection = Connect(info))
            {
                connection.Open();
                var guid = connection.ExecuteScalar($"SELECT VER_GUID FROM {versionTable}", out Exception exception);
                // Guid.Parse throws FormatException on text that is not a GUID, which makes
                // InitializeAsync fail.
                return guid == null || guid is DBNull ? (Guid?)null : Guid.Parse(guid.ToString());
            }
        }

        /// <summary>
        /// Writes the new project's row (name, owner, folder, standard's country and language,
        /// coordinate system and where its meta database stands) into the project database.
        /// </summary>
        private static void InsertProject(ProjectInitializeRequest request, Guid metaOriginId)
        {
            var meta = request.MetaDbConnectionInfo;
            // The dictionary gives both the column list and the values; the SQL built below relies
            // on the columns and the @p numbers coming out in the same order. Enumerating the same
            // dictionary twice with no change in between keeps that order, so no entry may be
            // added or removed between the two loops. A WKT text T is stored as "WKT:T", and an
            // empty one as null.
            var values = new Dictionary<string, object>
            {
                { "PRJ_PK", Guid.NewGuid().ToString() },
                { "PRJ_Key", request.ProjectName },
                { "PRJ_Owner", request.OwnerUserName },
                { "PRJ_Path", request.ProjectPath },
                { "PRJ_Country", request.Standard?.Country },
                { "PRJ_Language", request.Standard?.Language },
                { "PRJ_SystemCoordinate", string.IsNullOrEmpty(request.ProjectionSystemWkt) ? null : "WKT:" + request.ProjectionSystemWkt },
                { "PRJ_CoordSys", request.ProjectionSystemEpsg },
                { "PRJ_Date", DateTime.Now },
                { "PRJ_MetaOrigin_REF", metaOriginId.ToString() },
                { "PRJ_MetaDatabaseType", meta == null ? null : TORLATIX.Data.Data.GetDbTypeDisplay(meta.DatabaseType == DatabaseType.SQLite ? TORLATIX.Data.DatabaseType.SQLite : TORLATIX.Data.DatabaseType.MSSQL) },
                { "PRJ_MetaServerOrPath", meta?.Datasource },
                { "PRJ_MetaDatabase", meta?.DatabaseName },
                { "PRJ_MetaUser", meta?.UserName },
                { "PRJ_MetaAuthentication", (int)(meta != null && meta.UseIntegratedSecurity ? AuthenticationType.Integrated : AuthenticationType.None) },
                { "PRJ_MetaEncrypted", false },
            };
            using (var connection = Connect(request.DbConnectionInfo))
            {
                connection.Open();
                using (DbCommand command = connection.CreateDbCommand())
                {
                    int i = 0;
                    foreach (var value in values)
                    {
                        var parameter = command.CreateParameter();
                        parameter.ParameterName = "@p" + i++;
                        // A null value is sent as DBNull.Value, because a parameter whose Value is
                        // null is treated as not supplied rather than as SQL NULL.
                        parameter.Value = value.Value ?? DBNull.Value;
                        command.Parameters.Add(parameter);
                    }
                    // With the 16 entries above, the statement lists the 16 column names and the
                    // values @p0 through @p15, so the nth column receives @pn.
                    command.CommandText = $"INSERT INTO PROJECT ({string.Join(", ", values.Keys)}) VALUES ({string.Join(", ", values.Keys.Select((k, n) => "@p" + n))})";
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The path is built again on every access, from the documents root at that moment.
        /// </summary>
        private static string RegistryFile => Path.Combine(TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath, "Common", "Config", "ProjectRegistry.xml");

        private static List<ProjectItem> ReadRegistry()
        {
            lock (RegistryLock)
            {
                // A missing file reads as an empty list, so the first change to the registry
                // creates the file.
                if (!File.Exists(RegistryFile))
                    return new List<ProjectItem>();
                using (var stream = File.OpenRead(RegistryFile))
                    return (List<ProjectItem>)new XmlSerializer(typeof(List<ProjectItem>)).Deserialize(stream);
            }
        }

        private static void ChangeRegistry(Action<List<ProjectItem>> change)
        {
            lock (RegistryLock)
            {
                var items = ReadRegistry();
                change(items);
                // The Common/Config folders are created if needed; File.Create then truncates any
                // existing file, and the whole list is written again.
                Directory.CreateDirectory(Path.GetDirectoryName(RegistryFile));
                using (var stream = File.Create(RegistryFile))
                    new XmlSerializer(typeof(List<ProjectItem>)).Serialize(stream, items);
            }
        }
    }
}
