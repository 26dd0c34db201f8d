using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Project;

/// <summary>
/// The project service of the ValvaRia API application service: the registry of the projects the program opens,
/// and the setup of a new project's storage.
/// </summary>
[ServiceContract]
public interface IApiProjectService
{
    [OperationContract]
    Task<ProjectGetListResponse> GetProjectItemsAsync(ProjectGetListRequest request);

    [OperationContract]
    Task RegisterDeletionAsync(ProjectRegisterDeletionRequest request);

    [OperationContract]
    Task RegisterProjectOpenAsync(ProjectRegisterOpenRequest request);

    [OperationContract]
    Task<ProjectInitializeResponse> InitializeAsync(ProjectInitializeRequest request);
}
