/*
 * Names integer codes 1 through 15 for the UG_ members in declaration order; casting an integer
 * above 15 compiles and runs but yields an unnamed value.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_UGROUP
    {
        Unknown=0,
        UG_PK = 1,
        UG_Key = 2,
        UG_Description = 3,
        UG_IsSystem = 4,
        UG_Disabled = 5,
        UG_WebAccess = 6,
        UG_Timeout = 7,
        UG_Level = 8,
        UG_Lang_REF = 9,
        UG_Icon_ID = 10,
        UG_Icon_Image = 11,
        UG_SortOrder = 12,
        UG_SysData = 13,
        UG_Deleted = 14,
        UG_TimeStamp = 15
    }
}
