namespace CalveFen.Api.FeatureInterfaces.Types;

/// <summary>
/// Specifies the known application data path relative to the application data root folder (AppData folder).
/// </summary>
public enum KnownAppDataPath
{
    /// <summary>
    /// Unspecified or unknown application data path.
    /// </summary>
    None = 0,
    
    /// <summary>
    /// Common application data folder.
    /// </summary>
    Common,
    /// <summary>
    /// Each member needs a matching entry in the VxFileReference AppData table, otherwise it
    /// resolves to the AppData root.
    /// </summary>
    CommonBackups,
    CommonCatalogs,
    CommonConfig,
    CommonDataExchange,
    CommonDataValidator,
    CommonImages,
    CommonLogo,
    CommonMappings,
    CommonModules,
    CommonReports,
    CommonResources,
    CommonSchemas,
    CommonServiceHost,
    CommonSymbols,
    CommonTemplates,
    
    /// <summary>
    /// PeldeVex application data folder.
    /// </summary>
    PeldeVex,
    /// <summary>
    /// Members below this point map to subfolders of PeldeVex in the VxFileReference table.
    /// </summary>
    PeldeVexCustomProjections,
    PeldeVexLayerValidation,
    PeldeVexMappings,
    PeldeVexNodeTemplates,
    PeldeVexPlotTemplates,
    PeldeVexPlugins,
    PeldeVexRibbonCustomization,
    PeldeVexSymbols,
    PeldeVexThemes,
    PeldeVexTileCache,
    
    /// <summary>
    /// ValvaRiaVX application data folder.
    /// </summary>
    ValvaRiaVX,
    /// <summary>
    /// Members below this point map to subfolders of ValvaRiaVX.
    /// </summary>
    ValvaRiaVXConfig,
    ValvaRiaVXConfigMacros,
    ValvaRiaVXConfigOSD,
    ValvaRiaVXConfigPresets,
    ValvaRiaVXConfigProfiles,
    ValvaRiaVXConfigReporting,
    ValvaRiaVXConfigRibbon,
    ValvaRiaVXConfigTransfer,
    ValvaRiaVXReporting
}
