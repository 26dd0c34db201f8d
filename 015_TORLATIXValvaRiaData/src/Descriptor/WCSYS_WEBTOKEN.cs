/*
 * Names codes 1 through 6 for the WT_ members; Unknown is 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_WEBTOKEN
    {
        Unknown=0,
        WT_PK = 1,
        WT_User_FK = 2,
        WT_LastAccess = 3,
        WT_SysData = 4,
        WT_Deleted = 5,
        WT_TimeStamp = 6
    }
}
