namespace TORLATIX.ValvaRia.Catalog;

/// <summary>
/// Unit system of a catalog; 0 means it is not set.
/// </summary>
public enum CatalogSystemOfUnits
{
    Unknown = 0,

    /// <summary>
    /// m, mm
    /// </summary>
    Metric = 1,

    /// <summary>
    /// ft, in
    /// </summary>
    Imperial = 2
}
