/*
 * Unknown is 0 and JRS_PK through JRS_TimeStamp run 1 to 10, the same count and pattern as the
 * job-position status enum.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //*************** Datenstruktur-Beschreibung
    //POSSTAT Tabelle - // Berichtsposition-Zustände (schlanker Auftrag)
    public enum WCUSER_JOBREPSTAT
    {
        Unknown,
        JRS_PK,
        JRS_JobRepPos_FK,
        JRS_Status,
        JRS_Date,
        JRS_Editor,
        JRS_Memo,
        JRS_SortOrder,
        JRS_SysData,
        JRS_Deleted,
        JRS_TimeStamp
    };
}
