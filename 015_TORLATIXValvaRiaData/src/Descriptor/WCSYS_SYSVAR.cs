/*
 * Names integer codes 1 through 9 for the VAR_ members, with Unknown at 0 as the default.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_SYSVAR
    {
        Unknown=0,
        VAR_PK = 1,
        VAR_Template_REF = 2,
        VAR_Key = 3,
        VAR_Description = 4,
        VAR_State = 5,
        VAR_SortOrder = 6,
        VAR_SysData = 7,
        VAR_Deleted = 8,
        VAR_TimeStamp = 9
    }
}
