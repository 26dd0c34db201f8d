/*
 * Names codes 1 through 10 for this type's VX_ members; VX_Table_FK is 2 here, as it is in
 * WCSYS_VXCOLUMN.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_VXSQL
    {
        Unknown=0,
        VX_PK = 1,
        VX_Table_FK = 2,
        VX_Config_FK = 3,
        VX_Name = 4,
        VX_Date = 5,
        VX_Description = 6,
        VX_CreationOrder = 7,
        VX_Type = 8,
        VX_SQL = 9,
        VX_TimeStamp = 10
    }
}
