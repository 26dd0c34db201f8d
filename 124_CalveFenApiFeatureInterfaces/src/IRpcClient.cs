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

}
