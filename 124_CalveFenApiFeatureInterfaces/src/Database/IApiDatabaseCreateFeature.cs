using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Database;

/// <summary>
/// This interface defines the contract (methods and parameters) for the API feature to create an SQLite database.
/// </summary>
[ServiceContract]
public interface IApiDatabaseCreateFeature
{
    /// <summary>
    /// This method creates an SQLite database at the specified path.
    /// </summary>
    [OperationContract]
    Task<DatabaseCreateResponse> CreateAsync(DatabaseCreateRequest request);
}
