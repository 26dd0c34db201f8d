using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using CalveFen.Api.Common;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.FeatureInterfaces.Services;

namespace CalveFen.Api.LegacyServices
{
    /// <summary>
    /// Wires the legacy database services into a DI container; the file system provider is always
    /// added, even if one is already registered.
    /// </summary>
    public static class LegacyApiServicesExtensions
    {
        /// <summary>
        /// Registers the legacy API services with the provided IServiceCollection.
        /// </summary>
        /// <param name="services">The IServiceCollection to register the API services with.</param>
        /// <returns>The IServiceCollection with the API services registered.</returns>
        public static IServiceCollection AddValvaRiaLegacyApiServices(this IServiceCollection services)
        {
            // Register the local file system provider
            services.AddSingleton<IApiFileSystemProvider>(provider => new WCv2ApiLocalFileSystemProvider(
                provider.GetRequiredService<Microsoft.Extensions.Logging.ILogger<WCv2ApiLocalFileSystemProvider>>(),
                TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath,
                TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath
            ));

            // Register the DatabaseService
            AddSingletonIfNotExists<IApiDatabaseService, DatabaseService>(services);
            AddSingletonIfNotExists<FeatureInterfaces.Project.IApiProjectService, ProjectService>(services);
            AddSingletonIfNotExists<IApiDatabaseReaderService, DatabaseReaderService>(services);

            return services;
        }

        private static IServiceCollection AddSingletonIfNotExists<TService, TImplementation>(this IServiceCollection services)
            where TService : class
            where TImplementation : class, TService
        {
            // Skips registration when any descriptor for TService exists, so a host that
            // registered its own IApiDatabaseService before this call keeps it.
            if (!services.Any(descriptor => descriptor.ServiceType == typeof(TService)))
            {
                services.AddSingleton<TService, TImplementation>();
            }
            return services;
        }
    }
}
