/*
 * Names integer codes 1 through 15 for this type's VX_ members. VX_TimeStamp is 15 here but 29 in
 * WCSYS_VXCOLUMN, so codes do not carry across enums.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_VXCONSTRAINT
    {
        Unknown=0,
        VX_PK = 1,
        VX_Table_FK = 2,
        VX_Column = 3,
        VX_Type = 4,
        VX_Name = 5,
        VX_ParentTable = 6,
        VX_ParentColumn = 7,
        VX_Description = 8,
        VX_CreationOrder = 9,
        VX_Check = 10,
        VX_CascadeUpdate = 11,
        VX_CascadeDelete = 12,
        VX_SetNull = 13,
        VX_IsPersistent = 14,
        VX_TimeStamp = 15
    }
}
