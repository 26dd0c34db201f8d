namespace CalveFen.Api.FeatureInterfaces.Types;

/// <summary>
/// Specifies the known program path relative to the application root folder.
/// </summary>
public enum KnownProgramPath
{
    /// <summary>
    /// Unknown or unspecified program path.
    /// </summary>
    None = 0,
    /// <summary>
    /// Values are implicit integers counting up from None, so inserting a member in the middle
    /// shifts every later value. Missing table entries resolve to the program root.
    /// </summary>
    Assemblies,
    CleverScan,
    LaserScan,
    LightViewer,
    MetaResources,
    Plugins,
    ScanExplorer,
    AlnoLor,
    ValvaRiaDigiSewer,
    ValvaRiaDraw,
    PeldeVex,
    ValvaRiaMerger,
    ValvaRiaVX
}
