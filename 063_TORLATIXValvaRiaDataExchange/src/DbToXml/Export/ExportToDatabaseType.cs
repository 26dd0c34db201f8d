namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Export
{
    /// <summary>
    /// Both export targets are CityWorks variants.
    /// </summary>
    public enum ExportToDatabaseType
    {
        CityWorksWithWorkOrders,
        CityWorksSections
    }
}
