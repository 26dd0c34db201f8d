/*
 * Extends the V4_4 line inspection entity with V6 fields for position, coordinate metadata, total
 * length and a start manhole, each tagged with its PacpName string.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;

public class LacpInspectionsV6 : LacpInspectionsV4_4
{
    /// <summary>
    /// Northing, Easting and Elevation are nullable decimals, so a missing position stays null
    /// instead of reading as zero.
    /// </summary>
    [PacpName("Northing")]
    public decimal? Northing { get; set; }

    [PacpName("Easting")]
    public decimal? Easting { get; set; }

    [PacpName("Elevation")]
    public decimal? Elevation { get; set; }

    [PacpName("Coordinate_System")]
    public string? CoordinateSystem { get; set; }

    [PacpName("GPS_Accuracy")]
    public string? GpsAccuracy { get; set; }

    [PacpName("Total_Length")]
    public decimal? TotalLength { get; set; }

    [PacpName("StartManhole")]
    public string? StartManhole { get; set; }
}
