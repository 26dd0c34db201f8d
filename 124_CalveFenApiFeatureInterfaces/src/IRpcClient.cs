using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Services;

namespace CalveFen.Api.FeatureInterfaces;

/// <summary>
/// Interface for a simple RPC (Remote Procedure Call) client.
/// </summary>
public interface IRpcClient
{
    /// <summary>
    /// Gets the database service interface for making requests to the ValvaRia API application service via RPC.
    /// </summary>
    IApiDatabaseService GetDatabaseService();

    /// <summary>
    /// Gets the project service interface (project registry and new project setup) via RPC.
    /// </summary>
    IApiProjectService GetProjectService();

    /// <summary>
    /// Gets a client of any service contract over the same connection; false with the reason when there is none.
    /// </summary>
    Boolean TryGetServiceClient<T>(out T? client, out Exception? exception) where T : class;

}
