/*
 * Gives the tests an IRpcClient whose service calls go to the legacy API services, resolved from a
 * dependency-injection container inside the test process.
 */
using System;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.LegacyServices;
using Microsoft.Extensions.DependencyInjection;

namespace Database.Tests
{
    /// <summary>The RPC client's calls handed to the API services the RPC server hosts, in this process (no wire).</summary>
    sealed class InProcessRpcClient : IRpcClient
    {
        /// <summary>
        /// The provider is built once for each client, so every call on the same client resolves
        /// from the same container.
        /// </summary>
        readonly IServiceProvider services = new ServiceCollection().AddLogging().AddValvaRiaLegacyApiServices().BuildServiceProvider();

        public IApiDatabaseService GetDatabaseService() => services.GetRequiredService<IApiDatabaseService>();

        public IApiProjectService GetProjectService() => services.GetRequiredService<IApiProjectService>();

        /// <summary>
        /// Returns false with an InvalidOperationException naming the type when T is not
        /// registered. When it is registered, it returns true and the exception is null.
        /// </summary>
        public bool TryGetServiceClient<T>(out T client, out Exception exception) where T : class
        {
            client = services.GetService<T>();
            exception = client == null ? new InvalidOperationException(typeof(T).Name + " is not served") : null;
            return client != null;
        }
    }
}
