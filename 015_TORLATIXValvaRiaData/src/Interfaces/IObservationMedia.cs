/*
 * Describes one media file attached to an observation. OMM_Observation_FK holds the observation
 * key as a Guid, while ParentObservation is a settable object link, unlike the get-only parent
 * links on inspections and observations. The file's location is split across path, name, type and
 * target fields, and the V_OMM_ photo numbers are nullable ints.
 */
using System;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Data.Interfaces
{
    public interface IObservationMedia
    {
        [IgnoreDataMember]
        IObservation ParentObservation { get; set; }
        [IgnoreDataMember]
        ObjectType Type { get; }
        Guid OMM_PK { get; set; }
        Guid OMM_Observation_FK { get; set; }
        string OMM_Type { get; set; }
        string OMM_Key { get; set; }
        int? OMM_FileNo { get; set; }
        Guid? OMM_HostDir_REF { get; set; }
        string OMM_Player { get; set; }
        string OMM_FilePath { get; set; }
        string OMM_FileName { get; set; }
        string OMM_FileType { get; set; }
        DateTime? OMM_CreationDate { get; set; }
        string OMM_TargetDisk { get; set; }
        string OMM_TargetName { get; set; }
        string OMM_ID { get; set; }
        int? OMM_SortOrder { get; set; }
        decimal? OMM_SysData { get; set; }
        DateTime? OMM_Deleted { get; set; }
        DateTime? OMM_TimeStamp { get; set; }
        int? V_OMM_PhotoNumber { get; set; }
        int? V_OMM_Photo1Number { get; set; }
        int? V_OMM_Photo2Number { get; set; }
    }
}
