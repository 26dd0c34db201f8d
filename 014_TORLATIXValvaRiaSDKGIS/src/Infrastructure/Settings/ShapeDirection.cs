/*
 * Direction of a shape, with Upstream as the default zero value.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Settings
{
    public enum ShapeDirection
    {
        Upstream = 0,
        Downstream = 1
    }
}
