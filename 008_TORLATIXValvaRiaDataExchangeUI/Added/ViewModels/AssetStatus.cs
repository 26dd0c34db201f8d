namespace TORLATIX.ValvaRia.DataExchange.UI.ViewModels
{
    /// <summary>
    /// What the export review (ModifiedEntriesReport) shows for an asset: the change recorded for it
    /// since it was loaded (ModifiedEntriesReportHandler maps the activity types 1-4 onto these).
    /// </summary>
    public enum AssetStatus
    {
        Unmodified,
        Modified,
        ModifiedGeometryPreserved,
        New
    }

    /// <summary>The review's type filter: all assets, or only sections, laterals or nodes.</summary>
    public enum AssetType
    {
        All,
        Section,
        Lateral,
        Node
    }

    /// <summary>The action column's text: the original data (flagged or not) or the VX data is exported.</summary>
    public enum ActionDisplayType
    {
        Special,
        UseOriginal,
        UseVXData
    }
}
