/*
 * Names integer codes 1 through 8 for the USERP_ members, with Unknown at 0 as the default.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_USER_PERMISSION
    {
        Unknown=0,
        USERP_PK = 1,
        USERP_User_FK = 2,
        USERP_KeyType = 3,
        USERP_Value = 4,
        USERP_SortOrder = 5,
        USERP_SysData = 6,
        USERP_Deleted = 7,
        USERP_TimeStamp = 8
    }
}
