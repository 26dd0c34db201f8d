/*
 * Names integer codes 1 through 8 for the UGP_ members, with Unknown at 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_UGROUP_PERMISSION
    {
        Unknown=0,
        UGP_PK = 1,
        UGP_UserGroup_FK = 2,
        UGP_KeyType = 3,
        UGP_Value = 4,
        UGP_SortOrder = 5,
        UGP_SysData = 6,
        UGP_Deleted = 7,
        UGP_TimeStamp = 8
    }
}
