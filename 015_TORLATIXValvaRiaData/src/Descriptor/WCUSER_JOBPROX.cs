/*
 * Declared with int explicitly, which C# uses anyway, and JPPX_TimeStamp is 4.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //*************** Datenstruktur-Beschreibung
    public enum WCUSER_JOBPROX:int
    {
        Unknown,
        JPPX_PK,
        JPPX_Job_FK,
        JPPX_Property_REF,
        JPPX_TimeStamp
    };
}
