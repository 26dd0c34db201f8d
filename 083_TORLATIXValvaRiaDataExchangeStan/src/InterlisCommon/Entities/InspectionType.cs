/*
 * Tells section inspections from node inspections, with the fixed values 0 and 1.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities
{
    public enum InspectionType
    {
        SectionInspection = 0,
        NodeInspection = 1,
    }
}
