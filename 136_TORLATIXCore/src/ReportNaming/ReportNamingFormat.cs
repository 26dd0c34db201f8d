/*
 * Only the values 0 to 4 are distinct, and every later member is an alias for one of them. For
 * example, MHMHDate equals NodesAndDate (3), so the two compare equal and a switch can list only
 * one of them as a case.
 */
namespace TORLATIX.Core.ReportNaming
{
    public enum ReportNamingFormat 
    { 
        None = 0,
        DateAndContNumber = 1,
        UpstreamManhole = 2,
        NodesAndDate = 3,
        NodesAndInspectionDate = 4,
        USER = None,
        DateContNumber = DateAndContNumber,
        CombinedDateAndCounter = DateAndContNumber,
        UpstreamMH = UpstreamManhole,
        UpstreamManholeWithInspectionSortOrder = UpstreamManhole,
        MHMHDate = NodesAndDate,
        ManholesAndCombinedDateAndCounter = NodesAndDate,
        MHMHInspectionDate = NodesAndInspectionDate,
        ManholesAndCombinedInspectionDateAndCounter = NodesAndInspectionDate
    }
        
}
