using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Project.Model;

/// <summary>
/// A project as the repository server registers it: its id, name, folder, databases and standard.
/// </summary>
[ApiDataContract]
public sealed class ProjectItem
{
    [ApiDataMember(1)] public Guid ProjectId { get; set; }
    [ApiDataMember(2)] public String? ProjectName { get; set; }
    [ApiDataMember(3)] public String? RootPath { get; set; }
    [ApiDataMember(4)] public DataConnectionInfo? DbConnectionInfo { get; set; }
    [ApiDataMember(5)] public DataConnectionInfo? MetaDbConnectionInfo { get; set; }
    [ApiDataMember(6)] public String? Repository { get; set; }
    [ApiDataMember(7)] public String? StandardName { get; set; }
    [ApiDataMember(8)] public String? StandardRegion { get; set; }
    /// <summary>
    /// The project directory's values as UTF-8 JSON in Base64, keyed by property name.
    /// </summary>
    [ApiDataMember(9)] public String? ProjDirMetadata { get; set; }
    [ApiDataMember(10)] public Boolean IsDeleted { get; set; }
}

/// <summary>
/// The inspection standard a new project uses, with its default catalogs and templates.
/// </summary>
[ApiDataContract]
public sealed class InspectionStandard
{
    [ApiDataMember(1)] public String? Name { get; set; }
    [ApiDataMember(2)] public String? Country { get; set; }
    [ApiDataMember(3)] public String? Language { get; set; }
    [ApiDataMember(4)] public Guid? SectionCatalogId { get; set; }
    [ApiDataMember(5)] public Guid? SectionTemplateId { get; set; }
    [ApiDataMember(6)] public Guid? LateralCatalogId { get; set; }
    [ApiDataMember(7)] public Guid? LateralTemplateId { get; set; }
    [ApiDataMember(8)] public Guid? NodeCatalogId { get; set; }
    [ApiDataMember(9)] public Guid? NodeTemplateId { get; set; }
}
