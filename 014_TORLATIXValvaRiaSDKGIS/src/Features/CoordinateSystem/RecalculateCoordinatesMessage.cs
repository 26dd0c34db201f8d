/*
 * Serializable carrier pairing an EPSG code with a WKT string for coordinate recalculation.
 */
using System;
namespace TORLATIX.ValvaRia.SDK.GIS.Features.CoordinateSystem;

[Serializable]
public class RecalculateCoordinatesMessage
{
    public string? EPSG { get; set; }

    public string? WKT { get; set; }
}
