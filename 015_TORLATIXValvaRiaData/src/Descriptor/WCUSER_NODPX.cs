/*
 * Maps names to the integers 0 through 7; Unknown is the zero default.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_NODPX
    {
        Unknown = 0, OPX_PK = 1, OPX_TableDir_REF = 2, OPX_Record_REF = 3, OPX_Participant_REF = 4, OPX_Type = 5, OPX_Visibility = 6, OPX_TimeStamp = 7

    }
}
