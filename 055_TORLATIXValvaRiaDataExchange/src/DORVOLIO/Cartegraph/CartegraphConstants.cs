/*
 * Holds shared string constants for the Cartegraph export, including the notes prefix that tags
 * newly posted inspections.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph
{
    internal static class CartegraphConstants
    {
        internal const string StormWaterUsageCode = "SW";
        internal const string StormPipeAssetType = "Storm Pipe";
        internal const string InspectionMarkerPrefix = "VALVARIA_INS_PK:";
    }
}
