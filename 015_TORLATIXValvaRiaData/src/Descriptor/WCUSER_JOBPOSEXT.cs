/*
 * Unknown gets 0 and PE_PK to PE_TimeStamp get 1 to 10 by position, so inserting or reordering
 * members renumbers every later one.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //*************** Datenstruktur-Beschreibung
    //Ersterfassung Extension-Daten zum Auftrag
    public enum WCUSER_JOBPOSEXT
    {
        Unknown,
        PE_PK,
        PE_JobPosition_FK,
        PE_Type,
        PE_Text,
        PE_From,
        PE_To,
        PE_SortOrder,
        PE_SysData,
        PE_Deleted,
        PE_TimeStamp
    }; 
}
