using System.IO;

namespace CalveFen.Api.FeatureInterfaces.Types;

/// <summary>
/// Represents a reference to a file within a known program folder, including its path and name.
/// </summary>
[ApiDataContract]
public sealed class VxFileReference
{
    /// <summary>
    /// All parts are joined first and then split into folder and file. For example, ("Common",
    /// "Config", "a.xml") gives RelativePath "Common/Config" with the platform separator and
    /// FileName "a.xml". A single name gives an empty RelativePath. A rooted later part makes
    /// Path.Combine discard the earlier parts. AbsolutePath is never set here.
    /// </summary>
    private static VxFileReference CreateFileRef(RootFolderType rootFolder, params String[] paths)
        => new()
        {
            RootFolder = rootFolder,
            RelativePath = Path.GetDirectoryName(Path.Combine(paths))!,
            FileName = Path.GetFileName(Path.Combine(paths))!
        };
    
    /// <summary>
    /// Creates a <see cref="VxFileReference"/> relative to the application program folder.
    /// </summary>
    /// <param name="paths">Additional relative paths to create the file reference for</param>
    public static VxFileReference CreateProgramFileRef(params String[] paths)
        => CreateFileRef(RootFolderType.Program, paths);
    
    /// <summary>
    /// Creates a <see cref="VxFileReference"/> relative to a well-known application folder.
    /// </summary>
    /// <param name="wellKnownPath">Well-known path from the execution root folder (ex: the application folder)</param>
    /// <param name="additionalPaths">Additional relative paths to create the file reference for</param>
    public static VxFileReference CreateProgramFileRef(KnownProgramPath wellKnownPath, params String[] additionalPaths)
    {
        // None, and any enum value without an entry in the table, falls back to no prefix. The
        // file is then placed directly under the program root rather than failing.
        if (!_wellKnownProgramPaths.TryGetValue(wellKnownPath, out var wellKnownRelativeFolderPath))
        {
            // An empty prefix means additionalPaths alone decide the location.
            wellKnownRelativeFolderPath = [];
        }

        // Copying into a new list keeps the shared table array from being modified by AddRange.
        var allPaths = new List<String>(wellKnownRelativeFolderPath);
        allPaths.AddRange(additionalPaths);

        // The well-known folders come first, so additionalPaths are always below them.
        return CreateFileRef(RootFolderType.Program, allPaths.ToArray());
    }
    
    /// <summary>
    /// Creates a <see cref="VxFileReference"/> relative to the application data folder.
    /// </summary>
    /// <param name="paths">Additional relative paths to create the file reference for</param>
    public static VxFileReference CreateAppDataFileRef(params String[] paths)
        => CreateFileRef(RootFolderType.AppData, paths);
    
    /// <summary>
    /// Creates a <see cref="VxFileReference"/> relative to a well-known application data folder.
    /// </summary>
    /// <param name="wellKnownPath">Well-known path from the execution root folder (ex: the application folder)</param>
    /// <param name="additionalPaths">Additional relative paths to create the file reference for</param>
    public static VxFileReference CreateAppDataFileRef(KnownAppDataPath wellKnownPath, params String[] additionalPaths)
    {
        // None, and any enum value without an entry in the table, falls back to the AppData root
        // with no error.
        if (!_wellKnownAppDataPaths.TryGetValue(wellKnownPath, out var wellKnownRelativeFolderPath))
        {
            // With no prefix, the reference is built from additionalPaths only.
            wellKnownRelativeFolderPath = [];
        }

        // A fresh list keeps the static table arrays unchanged between calls.
        var allPaths = new List<String>(wellKnownRelativeFolderPath);
        allPaths.AddRange(additionalPaths);

        return CreateFileRef(RootFolderType.AppData, allPaths.ToArray());
    }
    
    /// <summary>
    /// Each entry lists folder segments under the AppData root, joined in order by Path.Combine. An
    /// enum value added without an entry here silently resolves to the root.
    /// </summary>
    static readonly Dictionary<KnownAppDataPath, String[]> _wellKnownAppDataPaths = new()
    {
        // Common folder
        { KnownAppDataPath.Common, ["Common"] },
        { KnownAppDataPath.CommonBackups, ["Common", "Backups"] },
        { KnownAppDataPath.CommonCatalogs, ["Common", "Catalogs"] },
        { KnownAppDataPath.CommonConfig, ["Common", "Config"] },
        { KnownAppDataPath.CommonDataExchange, ["Common", "DataExchange"] },
        { KnownAppDataPath.CommonDataValidator, ["Common", "DataValidator"] },
        { KnownAppDataPath.CommonImages, ["Common", "Images"] },
        { KnownAppDataPath.CommonLogo, ["Common", "Logo"] },
        { KnownAppDataPath.CommonMappings, ["Common", "Mappings"] },
        { KnownAppDataPath.CommonModules, ["Common", "Modules"] },
        { KnownAppDataPath.CommonReports, ["Common", "Reports"] },
        { KnownAppDataPath.CommonResources, ["Common", "Resources"] },
        { KnownAppDataPath.CommonSchemas, ["Common", "Schemas"] },
        { KnownAppDataPath.CommonServiceHost, ["Common", "ServiceHost"] },
        { KnownAppDataPath.CommonSymbols, ["Common", "Symbols"] },
        { KnownAppDataPath.CommonTemplates, ["Common", "Templates"] },

        // PeldeVex folder
        { KnownAppDataPath.PeldeVex, ["PeldeVex"] },
        { KnownAppDataPath.PeldeVexCustomProjections, ["PeldeVex", "CustomProjections"] },
        { KnownAppDataPath.PeldeVexLayerValidation, ["PeldeVex", "LayerValidation"] },
        { KnownAppDataPath.PeldeVexMappings, ["PeldeVex", "Mappings"] },
        { KnownAppDataPath.PeldeVexNodeTemplates, ["PeldeVex", "NodeTemplates"] },
        { KnownAppDataPath.PeldeVexPlotTemplates, ["PeldeVex", "PlotTemplates"] },
        { KnownAppDataPath.PeldeVexPlugins, ["PeldeVex", "Plugins"] },
        { KnownAppDataPath.PeldeVexRibbonCustomization, ["PeldeVex", "RibbonCustomization"] },
        { KnownAppDataPath.PeldeVexSymbols, ["PeldeVex", "Symbols"] },
        { KnownAppDataPath.PeldeVexThemes, ["PeldeVex", "Themes"] },
        { KnownAppDataPath.PeldeVexTileCache, ["PeldeVex", "TileCache"] },

        // ValvaRiaVX folder
        { KnownAppDataPath.ValvaRiaVX, ["ValvaRiaVX"] },
        { KnownAppDataPath.ValvaRiaVXConfig, ["ValvaRiaVX", "Config"] },
        { KnownAppDataPath.ValvaRiaVXConfigMacros, ["ValvaRiaVX", "Config", "Macros"] },
        { KnownAppDataPath.ValvaRiaVXConfigOSD, ["ValvaRiaVX", "Config", "OSD"] },
        { KnownAppDataPath.ValvaRiaVXConfigPresets, ["ValvaRiaVX", "Config", "Presets"] },
        { KnownAppDataPath.ValvaRiaVXConfigProfiles, ["ValvaRiaVX", "Config", "Profiles"] },
        { KnownAppDataPath.ValvaRiaVXConfigReporting, ["ValvaRiaVX", "Config", "Reporting"] },
        { KnownAppDataPath.ValvaRiaVXConfigRibbon, ["ValvaRiaVX", "Config", "Ribbon"] },
        { KnownAppDataPath.ValvaRiaVXConfigTransfer, ["ValvaRiaVX", "Config", "Transfer"] },
        { KnownAppDataPath.ValvaRiaVXReporting, ["ValvaRiaVX", "Reporting"] },
    };
    
    /// <summary>
    /// Each entry is one folder directly under the program root. A KnownProgramPath value added
    /// without an entry here resolves to the root itself.
    /// </summary>
    static readonly Dictionary<KnownProgramPath, String[]> _wellKnownProgramPaths = new()
    {
        // Root program folder
        { KnownProgramPath.Assemblies, ["Assemblies"] },
        { KnownProgramPath.CleverScan, ["CleverScan"] },
        { KnownProgramPath.LaserScan, ["LaserScan"] },
        { KnownProgramPath.LightViewer, ["LightViewer"] },
        { KnownProgramPath.MetaResources, ["MetaResources"] },
        { KnownProgramPath.Plugins, ["Plugins"] },
        { KnownProgramPath.ScanExplorer, ["ScanExplorer"] },
        { KnownProgramPath.AlnoLor, ["AlnoLor"] },
        { KnownProgramPath.ValvaRiaDigiSewer, ["ValvaRiaDigiSewer"] },
        { KnownProgramPath.ValvaRiaDraw, ["ValvaRiaDraw"] },
        { KnownProgramPath.PeldeVex, ["PeldeVex"] },
        { KnownProgramPath.ValvaRiaMerger, ["ValvaRiaMerger"] },
        { KnownProgramPath.ValvaRiaVX, ["ValvaRiaVX"] },
    };
    
    /// <summary>
    /// Gets or sets the root folder context for this file reference.
    /// </summary>
    [ApiDataMember(1)] public RootFolderType RootFolder { get; set; }
    
    /// <summary>
    /// Gets or sets the relative path from the root folder to the file.
    /// </summary>
    [ApiDataMember(2)] public String? RelativePath { get; set; }
    
    /// <summary>
    /// Gets or sets the name of the file (excluding path).
    /// </summary>
    [ApiDataMember(3)] public String? FileName { get; set; }
    
    /// <summary>
    /// Gets or sets the absolute path to the file on the local machine (for debugging or local use only).
    /// </summary>
    [ApiDataMember(4)] public String? AbsolutePath { get; set; }
}
