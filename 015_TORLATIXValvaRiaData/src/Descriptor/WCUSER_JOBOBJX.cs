/*
 * Names codes 1 through 5 for the JOX_ members; Unknown is 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_JOBOBJX
    {
        Unknown=0,
        JOX_PK = 1,
        JOX_Type = 2,
        JOX_Job_REF = 3,
        JOX_Object_REF = 4,
        JOX_TimeStamp = 5
    }
}
