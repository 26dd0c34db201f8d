/*
 * Names integer codes 1 through 29 for this type's VX_ members, with Unknown at 0. The same member
 * names appear in other VX enums with other values: VX_Type is 9 here, 4 in WCSYS_VXCONSTRAINT and
 * 8 in WCSYS_VXSQL. A bare integer therefore does not say which enum it belongs to.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCSYS_VXCOLUMN
    {
        Unknown=0,
        VX_PK = 1,
        VX_Table_FK = 2,
        VX_Column = 3,
        VX_Mapping_ID = 4,
        VX_Category = 5,
        VX_Prefix = 6,
        VX_Description = 7,
        VX_CreationOrder = 8,
        VX_Type = 9,
        VX_Size = 10,
        VX_Default = 11,
        VX_AllowNull = 12,
        VX_IsPrimaryKey = 13,
        VX_IsIdentity = 14,
        VX_IsGUID = 15,
        VX_IsPersistent = 16,
        VX_GetExpression = 17,
        VX_SetExpression = 18,
        VX_Norm_ATV = 19,
        VX_Norm_Isybau = 20,
        VX_Norm_IsybauXML = 21,
        VX_Norm_EN13508 = 22,
        VX_Norm_VSA_CH = 23,
        VX_Norm_Digikan = 24,
        VX_Norm_WRC = 25,
        VX_Norm_PACP = 26,
        VX_Norm_WSA = 27,
        VX_Norm_DAS = 28,
        VX_TimeStamp = 29
    }
}
