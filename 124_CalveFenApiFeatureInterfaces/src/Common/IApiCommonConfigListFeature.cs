using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Common;

/// <summary>
/// This interface defines the contract (methods and parameters) for the API feature to list configuration files.
/// </summary>
[ServiceContract]
public interface IApiCommonConfigListFeature
{
    /// <summary>
    /// This method retrieves a list of configuration files based on the provided criteria.
    /// </summary>
    [OperationContract]
    Task<CommonConfigListResponse> ListAsync(CommonConfigListRequest request);
}
