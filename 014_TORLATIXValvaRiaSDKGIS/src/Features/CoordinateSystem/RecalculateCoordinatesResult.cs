/*
 * Reports whether a recalculation request was sent; only code inside the assembly can set it.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Features.CoordinateSystem;

internal class RecalculateCoordinatesResult
{
    public bool DataValid { get; internal set; }
}
