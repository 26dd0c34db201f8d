/*
 * Names integer codes 1 through 18 for the H_ members, with Unknown at 0. An integer outside that
 * range cast to this type gives a value with no name.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_JOBHIST
    {
        Unknown=0,
        H_PK = 1,
        H_Job_FK = 2,
        H_TableType = 3,
        H_Table_REF = 4,
        H_Type = 5,
        H_ShortText = 6,
        H_Status = 7,
        H_EnteringDate = 8,
        H_PersonEntering = 9,
        H_Concerning = 10,
        H_Responsible = 11,
        H_Contact_REF = 12,
        H_Memo = 13,
        H_ValidThrough = 14,
        H_SortOrder = 15,
        H_SysData = 16,
        H_Deleted = 17,
        H_TimeStamp = 18
    }
}
