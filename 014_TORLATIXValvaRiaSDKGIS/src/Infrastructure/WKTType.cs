namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

/// <summary>
/// Enumerates possible WKT types.
/// </summary>
public enum WKTType
{
    /// <summary>
    /// Members have implicit values starting at 0 for UNKNOWN. Their order fixes the numbers.
    /// </summary>
    UNKNOWN,
    POINT,
    LINESTRING,
    POLYGON,
    MULTILINESTRING,
    MULTIPOLYGON,
    MULTIPOINT
}
