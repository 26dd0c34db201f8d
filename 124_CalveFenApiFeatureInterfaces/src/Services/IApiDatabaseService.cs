using System.ServiceModel;
using CalveFen.Api.FeatureInterfaces.Database;

namespace CalveFen.Api.FeatureInterfaces.Services;

/// <summary>
/// The database service of the ValvaRia API application service: database creation, schema update and versioned update,
/// served over RPC and implemented by the legacy API services' DatabaseService.
/// </summary>
[ServiceContract]
public interface IApiDatabaseService : IApiDatabaseCreateFeature, IApiDatabaseUpdateSchemaFeature, IApiDatabaseUpdateFeature
{
}
