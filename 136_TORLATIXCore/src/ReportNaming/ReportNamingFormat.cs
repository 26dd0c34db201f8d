namespace TORLATIX.Core.ReportNaming
{
    public enum ReportNamingFormat 
    { 
        /// <summary>
        /// 0 means no naming format is applied.
        /// </summary>
        None = 0,
        DateAndContNumber = 1,
        UpstreamManhole = 2,
        NodesAndDate = 3,
        NodesAndInspectionDate = 4
    }
        
}
