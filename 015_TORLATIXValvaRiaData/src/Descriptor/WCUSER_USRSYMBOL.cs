/*
 * Maps Unknown to 0 and the SYM members to 1 through 15. V_SYM_Source takes 14 and sits before
 * SYM_TimeStamp at 15.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_USRSYMBOL
    {
        Unknown = 0,
        SYM_PK = 1,
        SYM_Template_FK = 2,
        SYM_Key = 3,
        SYM_Type = 4,
        SYM_Icon_ID = 5,
        SYM_Icon_Image = 6,
        SYM_Color = 7,
        SYM_Bound_Column = 8,
        SYM_Bound_Value = 9,
        SYM_ObsCode_Value = 10,
        SYM_SortOrder = 11,
        SYM_SysData = 12,
        SYM_Deleted = 13,
        V_SYM_Source = 14,
        SYM_TimeStamp = 15,
    }
}
