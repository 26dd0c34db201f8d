/*
 * Names the two coordinate layouts a shape export can take.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities
{
    public enum ShapeExportFormat
    {
        ZYXM,
        XY,
    }
}
