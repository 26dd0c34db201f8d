using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

using TORLATIX.Core.Logs;
using TORLATIX.Data;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Model;

using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Project.Model;
using CalveFen.Api.FeatureInterfaces.Types;

namespace TORLATIX.ValvaRia.Database.RpcImplementation
{
    /// <summary>
    /// Provides API methods to communicate with the server.
    /// </summary>
    public class RpcFeatures
    {
        static Func<IRpcClient> _defaultRpcClientFactory;
        private readonly IRpcClient _rpcClient;

        public static void SetDefaultRpcClient(Func<IRpcClient> rpcClientFactory)
        {
            _defaultRpcClientFactory = rpcClientFactory;
            // Resolving the project service once here makes a bad factory fail at setup time
            // instead of on the first real call.
            new RpcFeatures()._rpcClient.GetProjectService();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RpcFeatures"/> class using the default RPC client.
        /// The default must be initialized first by calling the `SetDefaultRpcClient` static method.
        /// </summary>
        public RpcFeatures()
        {
            // The logged message names the setup step, while the thrown exception carries a
            // user-facing text.
            if (_defaultRpcClientFactory == null)
            {
                var message = "Default RPC client is not set. Please set it using SetDefaultRpcClient method or use the constructor that accepts an IRpcClient instance.";
                var exception = new InvalidOperationException("RPC Server installation is corrupted. Please contact support.");
                Logger.Get<RpcFeatures>().Exception(exception, message);
                throw exception;
            }
            // Each instance invokes the factory, so every RpcFeatures gets its own client from it.
            _rpcClient = _defaultRpcClientFactory.Invoke();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RpcFeatures"/> class.
        /// </summary>
        /// <param name="rpcClient">The RPC client instance.</param>
        public RpcFeatures(IRpcClient rpcClient)
        {
            if (rpcClient == null)
            {
                var ex = new ArgumentNullException(nameof(rpcClient), "RPC client instance cannot be null.");
                Logger.Get<RpcFeatures>().Exception(ex, "");
                throw ex;
            }

            _rpcClient = rpcClient;
        }

        /// <summary>
        /// Gets a service client for the specified interface type.
        /// </summary>
        /// <typeparam name="T">The interface type.</typeparam>
        /// <param name="client">Output client instance.</param>
        /// <param name="exception">Output exception if retrieval fails.</param>
        /// <returns>True if the client was retrieved successfully; otherwise, false.</returns>
        public bool TryGetServiceClient<T>(out T client, out Exception exception) where T : class
        {
            // Failure is logged here and returned as false; the exception goes back to the caller
            // through the out parameter.
            if (!_rpcClient.TryGetServiceClient(out client, out exception))
            {
                Logger.Get<RpcFeatures>().Exception(exception, $"Failed to get service client for {typeof(T).Name}.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tries to create database for the WC or WCSYS.
        /// </summary>
        /// <param name="schemaType">Type of the schema WCSYS or WC.</param>
        /// <param name="databaseInfo">The database information containing database type, data source, database name, and credentials.</param>
        /// <returns>True if successful; otherwise, false.</returns>
        public bool TryCreateDatabase(WCSchemaType schemaType, ConnectionInfo databaseInfo)
        {
            // The request is made up of the schema file for the schema and database type, the
            // converted connection and the shared UniDataProvider files.
            var createTask = _rpcClient.GetDatabaseService().CreateAsync(new DatabaseCreateRequest
            {
                SchemaCsdlFile = GetEFSchemaCsdlApiFile(schemaType, databaseInfo.DatabaseType),
                DbConnectionInfo = databaseInfo.ToApiConnectionInfo(),
                UniDataProviderConfig = GetUniDataProviderConfig()
            });

            // This blocks the calling thread until the service answers; a faulted task surfaces
            // here as an AggregateException.
            createTask.Wait();
            // Only the ApiCall success flag is returned, and any message in the response is not
            // passed on.
            return createTask.Result.ApiCall.IsSuccess;
        }

        /// <summary>
        /// Tries to update the database schema if it differs from the new database.
        /// The database does not contain final schema.
        /// </summary>
        /// <param name="schemaType">Type of the schema WCSYS or WC.</param>
        /// <param name="databaseInfo">The database information.</param>
        /// <returns>True if successful; otherwise, false.</returns>
        public bool TryDatabaseUpdateSchema(WCSchemaType schemaType, ConnectionInfo databaseInfo)
        {
            // This uses the same schema file and provider config as creation, so the service
            // compares the database with that schema.
            var updateCoreTables = _rpcClient.GetDatabaseService().UpdateSchemaAsync(new DatabaseUpdateSchemaRequest
            {
                DbConnectionInfo = databaseInfo.ToApiConnectionInfo(),
                SchemaCsdlFilePath = GetEFSchemaCsdlApiFile(schemaType, databaseInfo.DatabaseType),
                UniDataProviderConfig = GetUniDataProviderConfig()
            });

            updateCoreTables.Wait();
            return updateCoreTables.Result.ApiCall.IsSuccess;
        }

        /// <summary>
        /// Tries to update the database to the latest schema version.
        /// </summary>
        /// <param name="schemaType">Type of the schema WCSYS or WC.</param>
        /// <param name="databaseInfo">The database information.</param>
        /// <param name="masterVersion">The master version.</param>
        /// <param name="masterVersionDate">The master version date.</param>
        /// <param name="updatePerformed">Whether an update was performed.</param>
        /// <param name="errorMessage">The error message if any.</param>
        /// <param name="previousVersion">The previous version.</param>
        /// <returns>True if successful; otherwise, false.</returns>
        public bool TryDatabaseUpdate(WCSchemaType schemaType, ConnectionInfo databaseInfo, string masterVersion, DateTime masterVersionDate, out bool updatePerformed, out string errorMessage, out string previousVersion)
        {
            var updateDataMdDataTask = _rpcClient.GetDatabaseService().UpdateAsync(new DatabaseUpdateRequest
            {
                DbConnectionInfo = databaseInfo.ToApiConnectionInfo(),
                SchemaCsdlFile = GetEFSchemaCsdlApiFile(schemaType, databaseInfo.DatabaseType),
                UniDataProviderConfig = GetUniDataProviderConfig(),
                MasterVersion = masterVersion,
                MasterVersionDate = masterVersionDate
            });

            updateDataMdDataTask.Wait();
            // The out values are read only after the wait, so they all come from one completed
            // response.
            updatePerformed = updateDataMdDataTask.Result.UpdatePerformed;
            // The message is passed on whether or not the call succeeded.
            errorMessage = updateDataMdDataTask.Result.ApiCall.Message;
            previousVersion = updateDataMdDataTask.Result.PreviousVersion;
            return updateDataMdDataTask.Result.ApiCall.IsSuccess;
        }

        #region Helper access methods

        static UniDataProviderConfig GetUniDataProviderConfig()
        {
            // Both definition files come from the CommonSchemas app data folder and are
            // rebuilt on every call.
            var uniDbDefFile = VxFileReference.CreateAppDataFileRef(KnownAppDataPath.CommonSchemas, ["UniDbDefinitions.xml"]);
            var uniSchemaIndexes = VxFileReference.CreateAppDataFileRef(KnownAppDataPath.CommonSchemas, ["UniSchemaIndexesWCX.xml"]);

            return new UniDataProviderConfig
            {
                DbDefinitionsFile = uniDbDefFile,
                SchemaIndexesFile = uniSchemaIndexes
            };
        }

        static VxFileReference GetEFSchemaCsdlApiFile(WCSchemaType schemaType, TORLATIX.Data.DatabaseType dbType)
        {
            var dbTypeFilePart = TORLATIX.Data.Data.GetDbTypeDisplay(dbType);
            var exportFileName = schemaType.ToModelName();
            // The path is MetaResources/<database type>/<model>.csdl, e.g. SQLite with WCSYS gives
            // MetaResources/SQLite/WCSYS.csdl (the one names, not an alias's ToString).
            return VxFileReference.CreateProgramFileRef(KnownProgramPath.MetaResources, dbTypeFilePart, $"{exportFileName}.csdl");
        }
        #endregion

        /// <summary>
        /// Gets the list of project items from the repository server.
        /// </summary>
        /// <param name="includeDeleted">Whether to include deleted projects.</param>
        /// <param name="repository">Optional repository filter.</param>
        /// <returns>List of project items.</returns>
        public async Task<List<ProjectItem>> GetProjectItems(bool? includeDeleted = null, string repository = null)
        {
            var response = await _rpcClient.GetProjectService().GetProjectItemsAsync(new ProjectGetListRequest
            {
                IncludeDeleted = includeDeleted ?? false,
                Repository = repository
            });
            return response.ProjectItems;
        }

        /// <summary>
        /// Registers the deletion of projects on the repository server.
        /// </summary>
        /// <param name="ids">The project IDs to mark as deleted.</param>
        public async Task RegisterProjectDeletion(IEnumerable<Guid> ids)
        {
            await _rpcClient.GetProjectService().RegisterDeletionAsync(new ProjectRegisterDeletionRequest
            {
                ProjectIds = [.. ids]
            });
        }

        /// <summary>
        /// Registers the opening of projects on the repository server.
        /// </summary>
        /// <param name="projects">The project items to register.</param>
        public async Task InitialRegisterProjects(List<(PROJDIR projectDir, PROJECT project)> projects, string repository)
        {
            if (projects == null)
            {
                var exception = new ArgumentNullException(nameof(projects), "Projects list cannot be null.");
                Logger.Get<RpcFeatures>().Exception(exception, "");
                throw exception;
            }

            foreach (var proj in projects)
            {
                // Two separate ConnectionInfo objects are built, so renaming the meta database
                // does not change the user one.
                var projWC = proj.projectDir.ToConnectionInfo();
                var projMeta = proj.projectDir.ToConnectionInfo();
                // The meta connection reuses the project directory's server settings and differs
                // only in database name.
                projMeta.DatabaseName = proj.project.PRJ_MetaDatabase;

                // Projects are registered one after another, and the first failure stops the rest.
                await RegisterProjectOpen(proj.projectDir,
                                            proj.project,
                                            repository,
                                            projWC,
                                            projMeta);
            }
        }

        /// <summary>
        /// Registers the opening of a project on the repository server.
        /// </summary>
        /// <param name="project">The project to register.</param>
        public async Task RegisterProjectOpen(PROJDIR projectDir, PROJECT project, string repository, ConnectionInfo connInfoWcUser, ConnectionInfo connInfoWcMeta,
                                              string standardName = null, string country = null, string language = null)
        {
            string region = null;
            // The region is set only when both values are given, e.g. "CH" and "de" give "CH_de".
            if (country != null && language != null)
            {
                region = country + "_" + language;
            }
            var projectItem = new ProjectItem
            {
                ProjectId = project.PRJ_PK,
                ProjectName = project.PRJ_Key,
                RootPath = project.PRJ_Path,
                DbConnectionInfo = connInfoWcUser?.ToApiConnectionInfo(),
                MetaDbConnectionInfo = connInfoWcMeta?.ToApiConnectionInfo(),
                Repository = repository,
                StandardName = standardName,
                StandardRegion = region
            };

            // A null projectDir leaves ProjDirMetadata unset; the project is still registered.
            if (projectDir != null)
            {
                // Names starting with "V_" are left out, and only the remaining PROJDIR schema
                // properties are sent.
                var editableModelPropNames = DataDescriptor.SchemaWCSYS.GetSchemaObject(nameof(PROJDIR)).SchemaProperties.Where(t => !t.Name.StartsWith("V_")).Select(t => t.Name).ToList();
                var values = new Dictionary<string, object>();
                foreach (var prop in editableModelPropNames)
                {
                    var val = projectDir.GetValue(prop);
                    // Blank strings count as missing, so only meaningful values reach the
                    // metadata.
                    if (val is string strVal && string.IsNullOrWhiteSpace(strVal))
                    {
                        val = null;
                    }
                    if (val != null)
                    {
                        values[prop] = val;
                    }
                }

                // The values are sent as UTF-8 JSON encoded in Base64, keyed by property name.
                projectItem.ProjDirMetadata = Convert.ToBase64String(JsonSerializer.SerializeToUtf8Bytes(values));
            }

            var task = _rpcClient.GetProjectService().RegisterProjectOpenAsync(
                new ProjectRegisterOpenRequest
                {
                    ProjectItem = projectItem
                });
            await task;
        }

        /// <summary>
        /// Initialize project storage folders and/or files.
        /// </summary>
        /// <param name="request">The project initialization request.</param>
        public ProjectInitializeResponse InitializeProject(ProjectInitializeRequest request)
        {
            var task = _rpcClient.GetProjectService().InitializeAsync(request);
            task.Wait();
            // Failure is turned into an exception, with a fallback text when the service gives no
            // message.
            if (!task.Result.ApiCall.IsSuccess)
            {
                throw new InvalidOperationException(task.Result.ApiCall.Message ?? "Project initialization failed.");
            }
            return task.Result;
        }

    }
}
