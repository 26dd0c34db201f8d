namespace TORLATIX.Core.Logs
{
    /// <summary>
    /// Tags log entries with the component they come from. The values are implicit and follow
    /// declaration order, so inserting a member renumbers every member after it.
    /// </summary>
    public enum VXComponent
    {
        Settings,
        Other,
        Unknown,

        VX3D,
        VXAnalyst,
        VXCatalogEditor,
        VXConverter,
        VXCore,
        VXDatabaseUpdater,
        VXDataEntry,
        VXDataExchange,
        VXFilter,
        VXLightViewer,
        VXNormalViewer,
        VXMediaDistribution,
        VXMerger,
        VXOSD,
        VXPrinting,
        VXReportGenerator,
        VXScoring,
        VXSearchAndReplace,
        VXStandards,
        VXTemplateAndCatalog,
        VXTemplateEditor,
        VXTransferTool,
        VXValidation,
        VXVideo,
        VXWorkOrder,
        VXWebIntegration,
        ValvaRiaArcGis,
        ValvaRiaDraw,
        ValvaRiaLicensing,
        PeldeVex,
        ValvaRiaPhotoAssistant,
        CleverScan,
        Inclination,
        VXDatabase,
        VXMeasurement,
        MediaRenaming,

        ValvaRiaAPIShared,
        MeltaVo
    }
}
