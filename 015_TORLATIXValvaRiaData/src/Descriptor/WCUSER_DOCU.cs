/*
 * Names integer codes 1 through 26 for the DOC_ members in declaration order, with Unknown at 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_DOCU
    {
        Unknown=0,
        DOC_PK = 1,
        DOC_TableDir_REF = 2,
        DOC_Record_REF = 3,
        DOC_Type = 4,
        DOC_Version = 5,
        DOC_Key = 6,
        DOC_Description = 7,
        DOC_HostDir_REF = 8,
        DOC_FilePath = 9,
        DOC_FileName = 10,
        DOC_FileType = 11,
        DOC_Source = 12,
        DOC_Process = 13,
        /// <summary>
        /// DOC_CreationDate and DOC_CreationTime are distinct members with codes 14 and 15, so a
        /// switch case on one does not match the other.
        /// </summary>
        DOC_CreationDate = 14,
        DOC_CreationTime = 15,
        DOC_Creator = 16,
        DOC_State = 17,
        DOC_TestJournal = 18,
        DOC_MetaData = 19,
        DOC_Preview = 20,
        DOC_Memo = 21,
        DOC_Foreign_REF = 22,
        DOC_SortOrder = 23,
        DOC_SysData = 24,
        DOC_Deleted = 25,
        DOC_TimeStamp = 26
    }
}
