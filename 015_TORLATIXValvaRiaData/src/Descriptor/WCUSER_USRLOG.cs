/*
 * Maps Unknown to 0 and the L members to 1 through 23 in declaration order.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_USRLOG
    {
        Unknown = 0,
        L_PK = 1,
        L_Database_REF = 2,
        L_TableDir_REF = 3,
        L_Record_REF = 4,
        L_Reference_REF = 5,
        L_Key = 6,
        L_Type = 7,
        L_Status = 8,
        L_DateTime = 9,
        L_User = 10,
        L_Workstation = 11,
        L_Appendix = 12,
        L_Version = 13,
        L_Count = 14,
        L_Start = 15,
        L_Max = 16,
        L_Step = 17,
        L_Result = 18,
        L_Memo = 19,
        L_SortOrder = 20,
        L_SysData = 21,
        L_Deleted = 22,
        /// <summary>
        /// Because the numbers are explicit, Enum.ToString on the value 23 gives L_TimeStamp, while
        /// an unlisted value such as 24 gives just "24".
        /// </summary>
        L_TimeStamp = 23,
    }
}
