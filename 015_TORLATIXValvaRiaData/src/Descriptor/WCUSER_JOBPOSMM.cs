/*
 * Members take implicit values by position: Unknown is 0, OMM_PK is 1 and OMM_TimeStamp is 17. A
 * default-initialized variable of this enum reads as Unknown, and moving a member shifts every
 * value after it.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //*************** Datenstruktur-Beschreibung
    //Medienverknüpfungen Ersterfassungs-Auftrag und ggf. zugehörigen Dateien
    public enum WCUSER_JOBPOSMM
    {
        Unknown,
        OMM_PK,
        OMM_JobPos_FK,
        OMM_Type,
        OMM_Key,
        OMM_FileNo,
        OMM_HostDir_REF,
        OMM_FilePath,
        OMM_FileName,
        OMM_FileType,
        OMM_CreationDate,
        OMM_TargetDisk,
        OMM_TargetName,
        OMM_ID,
        OMM_SortOrder,
        OMM_SysData,
        OMM_Deleted,
        OMM_TimeStamp
    };
}
