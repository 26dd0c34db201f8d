/*
 * Names integer codes 1 through 11 for the WS_ members without gaps, with Unknown at 0 as the
 * default.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_WEBSPOOL
    {
        Unknown=0,
        WS_PK = 1,
        WS_Session_ID = 2,
        WS_User_ID = 3,
        WS_SpoolDate = 4,
        WS_Job_ID = 5,
        WS_ReportType = 6,
        WS_WebDavPath = 7,
        WS_Remarks = 8,
        WS_SysData = 9,
        WS_Deleted = 10,
        WS_TimeStamp = 11
    }
}
