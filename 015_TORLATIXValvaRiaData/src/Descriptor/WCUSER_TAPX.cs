/*
 * Names the values 0 to 5, and Unknown is 0, the enum default.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_TAPX
    {
        Unknown = 0,
        TAPX_PK = 1,
        TAPX_TechAsst_FK = 2,
        TAPX_Participant_REF = 3,
        TAPX_Type = 4,
        TAPX_TimeStamp = 5,
    }
}
