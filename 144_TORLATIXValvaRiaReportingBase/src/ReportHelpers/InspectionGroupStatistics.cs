/*
 * Immutable internal holder for two totals of an inspection group: the summed section length and
 * the summed inspected length, both fixed at construction.
 */
namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers
{
    class InspectionGroupStatistics
    {
        public InspectionGroupStatistics(decimal totalSectionLength, decimal totalInspectedLength)
        {
            TotalSectionLength = totalSectionLength;
            TotalInspectedLength = totalInspectedLength;
        }
        public decimal TotalSectionLength { get; }
        public decimal TotalInspectedLength { get; }
    }
}
