/*
 * Names integer codes 1 through 21 for the JGPX_ members without gaps, with Unknown at 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_JOBGPX
    {
        Unknown=0,
        JGPX_PK = 1,
        JGPX_Job_FK = 2,
        JGPX_WorkGroup = 3,
        JGPX_WorkProc = 4,
        JGPX_Login = 5,
        /// <summary>
        /// JGPX_WorkGroup_REF and JGPX_WorkProc_REF (6 and 7) are separate members from
        /// JGPX_WorkGroup and JGPX_WorkProc (3 and 4), and each has its own code.
        /// </summary>
        JGPX_WorkGroup_REF = 6,
        JGPX_WorkProc_REF = 7,
        JGPX_Position_REF = 8,
        JGPX_Report_REF = 9,
        JGPX_ExportType = 10,
        JGPX_ExportHost = 11,
        JGPX_ExportFolder = 12,
        JGPX_ExportUser = 13,
        JGPX_ExportPassword = 14,
        JGPX_MessageType = 15,
        JGPX_MessageReceiver = 16,
        JGPX_PlanName = 17,
        JGPX_SortOrder = 18,
        JGPX_SysData = 19,
        JGPX_Deleted = 20,
        JGPX_TimeStamp = 21
    }
}
