/*
 * Defines integer codes for the T_ members, 1 through 12 without gaps, with Unknown at 0 as the
 * default value.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_SYSTRASH
    {
        Unknown=0,
        T_PK = 1,
        T_Type = 2,
        T_UndoPoint = 3,
        T_User = 4,
        T_Workstation = 5,
        T_Memo = 6,
        T_TableDir_REF = 7,
        T_Record_REF = 8,
        T_Reference_REF = 9,
        T_State = 10,
        T_SysData = 11,
        T_TimeStamp = 12
    }
}
