/*
 * Numbers the COND members 1 to 11 after Unknown at 0, and adds V_COND_Field as 12.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_USRCOLCOND
    {
        Unknown = 0,
        COND_PK = 1,
        COND_Extension_FK = 2,
        COND_Bound_TableDir_FK = 3,
        COND_Bound_Column = 4,
        COND_Operator = 5,
        COND_Value = 6,
        COND_Linkage = 7,
        COND_SortOrder = 8,
        COND_SysData = 9,
        COND_Deleted = 10,
        COND_TimeStamp = 11,
        V_COND_Field = 12,
    }
}
