/*
 * Numbers Unknown as 0, the EXT members as 1 to 12, and V_EXT_Field, the only V_ member, as 13.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_USRCOLEXT
    {
        Unknown = 0,
        EXT_PK = 1,
        EXT_Template_FK = 2,
        EXT_Column_FK = 3,
        EXT_Type = 4,
        EXT_Property = 5,
        EXT_Operator = 6,
        EXT_Value = 7,
        EXT_Control = 8,
        EXT_SortOrder = 9,
        EXT_SysData = 10,
        EXT_Deleted = 11,
        EXT_TimeStamp = 12,
        V_EXT_Field = 13,
    }
}
