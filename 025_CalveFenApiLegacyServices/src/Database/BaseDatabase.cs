/*
 * Base type for the database operations. Each subclass turns a typed API request into a typed
 * response through Execute. Subclasses can call InitializeUniDataProviderEnvironment to load the
 * UniDataProvider database definitions into process-wide static state.
 */
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.UniDataProvider;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.FeatureInterfaces.Types;
using Microsoft.Extensions.Logging;

namespace CalveFen.Api.LegacyServices.Database
{
    internal abstract class BaseDatabase
    {
        protected readonly ILogger _logger;
        protected readonly IApiFileSystemProvider _fileSystemProvider;

        protected BaseDatabase() { }
        protected BaseDatabase(ILogger logger, IApiFileSystemProvider fileSystemProvider)
        {
            _logger = logger;
            _fileSystemProvider = fileSystemProvider;
        }

        public abstract TResponse Execute<TRequest, TResponse>(TRequest request)
            where TRequest : FeatureInterfaces.IApiRequest
            where TResponse : FeatureInterfaces.IApiResponse;

        protected void InitializeUniDataProviderEnvironment(VxFileReference uniDbDefinitionsFilePath)
        {
            // Loads only while the static definitions are still null, so the first file loaded
            // stays for the life of the process. An unresolved or missing file leaves them null
            // without raising an error.
            if(UniDataProvider.DatabaseDefinitions == null)
            {
                var uniDbDefinitionsFullFilePath = this._fileSystemProvider.GetFilePath(uniDbDefinitionsFilePath);
                if (System.IO.File.Exists(uniDbDefinitionsFullFilePath))
                {
                    UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(uniDbDefinitionsFullFilePath);
                }
            }
        }
    }
}
