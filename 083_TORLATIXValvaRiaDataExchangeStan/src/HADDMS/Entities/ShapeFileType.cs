/*
 * Lists the six kinds of shape file the HADDMS code tells apart.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities
{
    public enum ShapeFileType
    {
        Point,
        Continuous,
        Region,
        Observation,
        LinkData,
        Component,
    }
}
