/*
 * Enum with no explicit values: Unknown is 0, the type's default, and PA_PK through PA_TimeStamp
 * take 1 to 10 in order.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //*************** Datenstruktur-Beschreibung
    //Ersterfassung Attribut-Daten zum Auftrag
    public enum WCUSER_JOBPOSATTR
    {
        Unknown,
        PA_PK,
        PA_JobPosition_FK,
        PA_Type,
        PA_Text,
        PA_Quantity,
        PA_Unit,
        PA_SortOrder,
        PA_SysData,
        PA_Deleted,
        PA_TimeStamp
    };
}
