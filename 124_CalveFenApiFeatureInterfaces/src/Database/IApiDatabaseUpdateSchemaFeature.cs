using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Database;

/// <summary>
/// This interface defines the contract (methods and parameters) for the API feature to update an SQLite database.
/// </summary>
[ServiceContract]
public interface IApiDatabaseUpdateSchemaFeature
{
    /// <summary>
    /// This method updates the schema of an SQLite database.
    /// </summary>
    [OperationContract]
    Task<DatabaseUpdateSchemaResponse> UpdateSchemaAsync(DatabaseUpdateSchemaRequest request);
}
