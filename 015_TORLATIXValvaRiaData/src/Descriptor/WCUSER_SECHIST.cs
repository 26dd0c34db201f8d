/*
 * Names 17 int constants, numbered 0 to 16. Its names repeat those of WCUSER_PROJHIST, except that
 * H_Section_FK takes 2 and there is no H_TechAsst_REF. From H_Type onward, each same-named member
 * is therefore one lower here, as with H_Type at 3 against 4.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_SECHIST
    {
        
        Unknown = 0,
        
        H_PK = 1,
        
        H_Section_FK = 2,
        
        H_Type = 3,
        
        H_ShortText = 4,
        
        H_Status = 5,
        
        H_EnteringDate = 6,
        
        H_PersonEntering = 7,
        
        H_Concerning = 8,
        
        H_Responsible = 9,
        
        H_Contact_REF = 10,
        
        H_Memo = 11,
        
        H_ValidThrough = 12,
        
        H_SortOrder = 13,
        
        H_SysData = 14,
        
        H_Deleted = 15,
        
        H_TimeStamp = 16,
    }
}
