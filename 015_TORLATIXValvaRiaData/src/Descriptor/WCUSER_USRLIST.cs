/*
 * Maps Unknown to 0 and the sixteen LIST members to 1 through 16 in declaration order. No member
 * here has a V_ prefix.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_USRLIST
    {
        Unknown = 0,
        LIST_PK = 1,
        LIST_Name = 2,
        LIST_Variant_REF = 3,
        LIST_BasedOn_REF = 4,
        LIST_Item = 5,
        LIST_Caption = 6,
        LIST_Description = 7,
        LIST_Comment = 8,
        LIST_Internal = 9,
        LIST_Color = 10,
        LIST_Icon_ID = 11,
        LIST_Icon_Image = 12,
        LIST_SortOrder = 13,
        LIST_SysData = 14,
        LIST_Deleted = 15,
        LIST_TimeStamp = 16,
    }
}
