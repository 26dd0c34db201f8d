/*
 * Names eight int constants, numbered 0 to 7. OPX_Participant_REF is 4 here, whereas
 * PPX_Participant_REF is 3 in WCUSER_PROJECTPX.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_SECPX
    {
        
        Unknown = 0,
        
        OPX_PK = 1,
        
        OPX_TableDir_REF = 2,
        
        OPX_Record_REF = 3,
        
        OPX_Participant_REF = 4,
        
        OPX_Type = 5,
        
        OPX_Visibility = 6,
        
        OPX_TimeStamp = 7,
    }
}
