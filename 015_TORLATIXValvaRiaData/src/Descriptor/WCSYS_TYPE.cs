/*
 * Names integer codes 1 through 14 for the TYP_ members, one per member with no gaps; Unknown at 0
 * is the default value.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_TYPE
    {
        Unknown=0,
        TYP_PK = 1,
        TYP_Name = 2,
        TYP_Code = 3,
        TYP_Description = 4,
        TYP_UsedAt = 5,
        TYP_IsSystem = 6,
        TYP_Color = 7,
        TYP_Icon_ID = 8,
        TYP_Icon_Image = 9,
        TYP_Lang_REF = 10,
        TYP_SortOrder = 11,
        TYP_SysData = 12,
        TYP_Deleted = 13,
        TYP_TimeStamp = 14
    }
}
