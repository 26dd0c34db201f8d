using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Database;

/// <summary>
/// This interface defines the contract for the API feature to update a database to the master version of its schema.
/// </summary>
[ServiceContract]
public interface IApiDatabaseUpdateFeature
{
    /// <summary>
    /// This method updates a database of an older version to the master version and records that version.
    /// </summary>
    [OperationContract]
    Task<DatabaseUpdateResponse> UpdateAsync(DatabaseUpdateRequest request);
}
