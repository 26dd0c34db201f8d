/*
 * Maps Unknown to 0 and the T members to 1 through 12 in declaration order, with Unknown as the
 * default value.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_USRTRASH
    {
        Unknown = 0,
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
        T_TimeStamp = 12,
    }
}
