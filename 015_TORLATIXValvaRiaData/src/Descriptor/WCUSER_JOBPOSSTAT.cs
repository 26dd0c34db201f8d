/*
 * Unknown is 0, the default, and JPS_PK through JPS_TimeStamp follow as 1 to 10, so member order
 * fixes each number.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //**************** Datenstruktur-Beschreibung
    //Ersterfassungs-Auftrag T_Status-Tabelle
    public enum WCUSER_JOBPOSSTAT
    {
        Unknown,
        JPS_PK,
        JPS_JobPosition_FK,
        JPS_Status,
        JPS_Date,
        JPS_Editor,
        JPS_Memo,
        JPS_SortOrder,
        JPS_SysData,
        JPS_Deleted,
        JPS_TimeStamp
    };
}
