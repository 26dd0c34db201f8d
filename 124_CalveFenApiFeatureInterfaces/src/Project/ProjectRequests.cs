/*
 * Data contracts for the project service's four calls: every request carries an ApiCall header
 * with its payload, and every response carries an ApiCall result with its data. Listing pairs
 * ProjectGetListRequest with ProjectGetListResponse, and initialization pairs
 * ProjectInitializeRequest with ProjectInitializeResponse. Deletion and open registration have
 * only a request, because their service methods return a bare Task. Members are numbered from 1
 * upward in declaration order, so a new member takes the next free number.
 */
using CalveFen.Api.FeatureInterfaces.Project.Model;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Project;

/// <summary>
/// Asks for the registered projects, of one repository or of all.
/// </summary>
[ApiDataContract]
public sealed class ProjectGetListRequest : IApiRequest
{
    /// <summary>
    /// The header is created with the request, so a freshly built request never has a null ApiCall.
    /// </summary>
    [ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new();
    [ApiDataMember(2)] public Boolean IncludeDeleted { get; set; }
    /// <summary>
    /// Compared with ProjectItem.Repository, the repository a project was registered under.
    /// </summary>
    [ApiDataMember(3)] public String? Repository { get; set; }
}

[ApiDataContract]
public sealed class ProjectGetListResponse : IApiResponse
{
    [ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new();
    /// <summary>
    /// Starts as an empty list, so a response with no projects holds an empty list rather than
    /// null.
    /// </summary>
    [ApiDataMember(2)] public List<ProjectItem> ProjectItems { get; set; } = new();
}

/// <summary>
/// Marks projects as deleted.
/// </summary>
[ApiDataContract]
public sealed class ProjectRegisterDeletionRequest : IApiRequest
{
    [ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new();
    /// <summary>
    /// ProjectItem.ProjectId values, so one request can flag several projects.
    /// </summary>
    [ApiDataMember(2)] public List<Guid> ProjectIds { get; set; } = new();
}

/// <summary>
/// Registers (or refreshes) a project that was opened.
/// </summary>
[ApiDataContract]
public sealed class ProjectRegisterOpenRequest : IApiRequest
{
    [ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new();
    [ApiDataMember(2)] public ProjectItem? ProjectItem { get; set; }
}

/// <summary>
/// Sets up the storage of a new project: its folder, its logo and its origin ids.
/// </summary>
[ApiDataContract]
public sealed class ProjectInitializeRequest : IApiRequest
{
    [ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new();
    [ApiDataMember(2)] public DataConnectionInfo? DbConnectionInfo { get; set; }
    [ApiDataMember(3)] public DataConnectionInfo? MetaDbConnectionInfo { get; set; }
    [ApiDataMember(4)] public DataConnectionInfo? GlobalMetaDbConnectionInfo { get; set; }
    /// <summary>
    /// The catalog and template ids of the new project come from here, one pair each for sections,
    /// laterals and nodes.
    /// </summary>
    [ApiDataMember(5)] public InspectionStandard? Standard { get; set; }
    [ApiDataMember(6)] public String? ProjectName { get; set; }
    [ApiDataMember(7)] public String? ProjectPath { get; set; }
    [ApiDataMember(8)] public String? ProjectionSystemWkt { get; set; }
    /// <summary>
    /// The projection system is sent in two forms, as WKT text and as an EPSG code.
    /// </summary>
    [ApiDataMember(9)] public String? ProjectionSystemEpsg { get; set; }
    [ApiDataMember(10)] public String? OwnerUserName { get; set; }
    [ApiDataMember(11)] public String? LogoSourcePath { get; set; }
}

[ApiDataContract]
public sealed class ProjectInitializeResponse : IApiResponse
{
    [ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new();
    /// <summary>
    /// The two origin ids the initialization creates, one for the project database and one for the
    /// meta database.
    /// </summary>
    [ApiDataMember(2)] public Guid ProjectOriginId { get; set; }
    [ApiDataMember(3)] public Guid MetaOriginId { get; set; }
}
