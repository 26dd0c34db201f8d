/*
 * Values follow declaration order, from Unknown at 0 to JPX_TimeStamp at 5.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //*************** Datenstruktur-Beschreibung
    public enum WCUSER_JOBPX
    {
        Unknown,
        JPX_PK,
        JPX_Job_FK,
        JPX_Participant_REF,
        JPX_Type,
        JPX_TimeStamp
    };
}
