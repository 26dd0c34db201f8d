using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Communication;

/// <summary>
/// The start position a device interface sends when the measurement start gives none: the
/// origin, as the IBAK interface starts.
/// </summary>
internal static class Point3DHelper
{
    public static Point3D Default => new Point3D(0, 0, 0);
}
