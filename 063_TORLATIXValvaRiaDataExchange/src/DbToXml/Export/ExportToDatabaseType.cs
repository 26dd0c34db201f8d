namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Export
{
    /// <summary>
    /// The CityWorks variants have database exporters; ValvaRia and NetSync are the targets the
    /// export wizard names for its Export and NetSync workflows, which no exporter serves.
    /// </summary>
    public enum ExportToDatabaseType
    {
        CityWorksWithWorkOrders,
        CityWorksSections,
        ValvaRia,
        NetSync
    }
}
