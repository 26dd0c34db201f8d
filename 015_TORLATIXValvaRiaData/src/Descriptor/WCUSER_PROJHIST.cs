/*
 * Names 18 int constants, numbered 0 to 17. It shares its H_ names with WCUSER_SECHIST, but the
 * extra H_TechAsst_REF at 3 puts every later member one higher here. For example, H_Memo is 12
 * here and 11 there.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_PROJHIST
    {
        
        Unknown = 0,
        
        H_PK = 1,
        
        H_Project_FK = 2,
        
        H_TechAsst_REF = 3,
        
        H_Type = 4,
        
        H_ShortText = 5,
        
        H_Status = 6,
        
        H_EnteringDate = 7,
        
        H_PersonEntering = 8,
        
        H_Concerning = 9,
        
        H_Responsible = 10,
        
        H_Contact_REF = 11,
        
        H_Memo = 12,
        
        H_ValidThrough = 13,
        
        H_SortOrder = 14,
        
        H_SysData = 15,
        
        H_Deleted = 16,
        
        H_TimeStamp = 17,
    }
}
