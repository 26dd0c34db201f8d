/*
 * Names six int constants, numbered 0 to 5 without gaps.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_PROJECTPX
    {
        
        Unknown = 0,
        
        PPX_PK = 1,
        
        PPX_Project_FK = 2,
        
        PPX_Participant_REF = 3,
        
        PPX_Type = 4,
        
        PPX_TimeStamp = 5,
    }
}
