/*
 * Assigns 0 to Unknown and the numbers 1 to 17 to the CLASS members in declaration order.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_USRCLASS
    {
        Unknown = 0,
        CLASS_PK = 1,
        CLASS_Template_FK = 2,
        CLASS_Key = 3,
        CLASS_Type = 4,
        CLASS_NumberFrom = 5,
        CLASS_NumberTo = 6,
        CLASS_Description = 7,
        CLASS_Color = 8,
        CLASS_TextA = 9,
        CLASS_TextB = 10,
        CLASS_ButtonColor = 11,
        CLASS_ButtonCaption = 12,
        CLASS_SortOrder = 13,
        CLASS_SysData = 14,
        CLASS_Deleted = 15,
        /// <summary>
        /// This V_ member takes 16, so it comes before CLASS_TimeStamp at 17 rather than after it.
        /// </summary>
        V_CLASS_Source = 16,
        CLASS_TimeStamp = 17,
    }
}
