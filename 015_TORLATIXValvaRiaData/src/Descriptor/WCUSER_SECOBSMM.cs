/*
 * Names 19 int constants, numbered 0 to 18 without gaps. The members OMM_FileNo, OMM_FilePath,
 * OMM_FileName and OMM_FileType are not adjacent, because OMM_HostDir_REF and OMM_Player sit
 * between them at 6 and 7.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_SECOBSMM
    {
        
        Unknown = 0,
        
        OMM_PK = 1,
        
        OMM_Observation_FK = 2,
        
        OMM_Type = 3,
        
        OMM_Key = 4,
        
        OMM_FileNo = 5,
        
        OMM_HostDir_REF = 6,
        
        OMM_Player = 7,
        
        OMM_FilePath = 8,
        
        OMM_FileName = 9,
        
        OMM_FileType = 10,
        
        OMM_CreationDate = 11,
        
        OMM_TargetDisk = 12,
        
        OMM_TargetName = 13,
        
        OMM_ID = 14,
        
        OMM_SortOrder = 15,
        
        OMM_SysData = 16,
        
        OMM_Deleted = 17,
        
        OMM_TimeStamp = 18,
    }
}
