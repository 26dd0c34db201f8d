/*
 * Holds one flat index row whose properties fall into groups for an object, an inspection, an
 * observation, a project and a job position, plus database connection settings and index
 * bookkeeping. Each of the object, inspection, observation and job position groups repeats a
 * pattern of numbered string slots, lettered typed slots, an M string and nullable _REF Guids. The
 * class has no behaviour, so filling and reading the slots is left entirely to its callers. MI_PK
 * is the only required value.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class METAIDX
    {
        public Guid MI_PK { get; set; }
        /// <summary>
        /// Object slots are nine strings, then A as a date, B as an int, C and D as decimals, and M
        /// as a string. The lettered slots change type from group to group, so code must not assume
        /// one group's layout for another.
        /// </summary>
        public string MI_ObjectIdx1 { get; set; }
        public string MI_ObjectIdx2 { get; set; }
        public string MI_ObjectIdx3 { get; set; }
        public string MI_ObjectIdx4 { get; set; }
        public string MI_ObjectIdx5 { get; set; }
        public string MI_ObjectIdx6 { get; set; }
        public string MI_ObjectIdx7 { get; set; }
        public string MI_ObjectIdx8 { get; set; }
        public string MI_ObjectIdx9 { get; set; }
        public DateTime? MI_ObjectIdxA { get; set; }
        public int? MI_ObjectIdxB { get; set; }
        public decimal? MI_ObjectIdxC { get; set; }
        public decimal? MI_ObjectIdxD { get; set; }
        public string MI_ObjectIdxM { get; set; }
        /// <summary>
        /// The object, inspection, observation and job position groups each end with a
        /// table-directory reference and a record reference. Both are nullable Guids without
        /// navigation, so this class does not enforce them as relations.
        /// </summary>
        public Guid? MI_ObjectTableDir_REF { get; set; }
        public Guid? MI_Object_REF { get; set; }
        /// <summary>
        /// Inspection slots have two dates, A and B, where the object group has a date and an int.
        /// </summary>
        public string MI_InspIdx1 { get; set; }
        public string MI_InspIdx2 { get; set; }
        public string MI_InspIdx3 { get; set; }
        public string MI_InspIdx4 { get; set; }
        public string MI_InspIdx5 { get; set; }
        public string MI_InspIdx6 { get; set; }
        public string MI_InspIdx7 { get; set; }
        public string MI_InspIdx8 { get; set; }
        public string MI_InspIdx9 { get; set; }
        public DateTime? MI_InspIdxA { get; set; }
        public DateTime? MI_InspIdxB { get; set; }
        public int? MI_InspIdxC { get; set; }
        public decimal? MI_InspIdxD { get; set; }
        public string MI_InspIdxM { get; set; }
        public Guid? MI_InspTableDir_REF { get; set; }
        public Guid? MI_Insp_REF { get; set; }
        /// <summary>
        /// Observation slots stop at five strings, with A as an int and B to D as decimals.
        /// </summary>
        public string MI_ObsIdx1 { get; set; }
        public string MI_ObsIdx2 { get; set; }
        public string MI_ObsIdx3 { get; set; }
        public string MI_ObsIdx4 { get; set; }
        public string MI_ObsIdx5 { get; set; }
        public int? MI_ObsIdxA { get; set; }
        public decimal? MI_ObsIdxB { get; set; }
        public decimal? MI_ObsIdxC { get; set; }
        public decimal? MI_ObsIdxD { get; set; }
        public string MI_ObsIdxM { get; set; }
        public Guid? MI_ObsTableDir_REF { get; set; }
        public Guid? MI_Obs_REF { get; set; }
        public Guid? MI_ProjDir_REF { get; set; }
        public Guid? MI_Project_REF { get; set; }
        public string MI_ProjectVersion { get; set; }
        public string MI_ProjectType { get; set; }
        /// <summary>
        /// Usage and status are 64-bit integers, unlike the int slots elsewhere.
        /// </summary>
        public long? MI_ProjectUsage { get; set; }
        public long? MI_ProjectStatus { get; set; }
        /// <summary>
        /// Connection settings, including MI_User and MI_Password, are plain strings. MI_Encrypted
        /// is a separate nullable flag, and this class does not encrypt or decrypt anything itself.
        /// </summary>
        public string MI_DatabaseKey { get; set; }
        public string MI_DatabaseType { get; set; }
        public int? MI_Authentication { get; set; }
        public string MI_ServerOrPath { get; set; }
        public string MI_Port { get; set; }
        public string MI_Service { get; set; }
        public string MI_Database { get; set; }
        public string MI_DatabaseOption { get; set; }
        public string MI_User { get; set; }
        public string MI_Password { get; set; }
        public bool? MI_Encrypted { get; set; }
        public Guid? MI_HostDir_REF { get; set; }
        public long? MI_Control { get; set; }
        public string MI_FromSource { get; set; }
        /// <summary>
        /// Index bookkeeping consists of created and updated dates, an active flag and a re-index
        /// flag, each nullable.
        /// </summary>
        public DateTime? MI_IndexCreated { get; set; }
        public DateTime? MI_IndexUpdated { get; set; }
        public bool? MI_IndexActiv { get; set; }
        public bool? MI_OnReIndex { get; set; }
        public string MI_UpdatedBy { get; set; }
        public string MI_FromWorkstation { get; set; }
        public string MI_Foreign_REF { get; set; }
        public int? MI_SortOrder { get; set; }
        public decimal? MI_SysData { get; set; }
        public DateTime? MI_Deleted { get; set; }
        public DateTime? MI_TimeStamp { get; set; }
        /// <summary>
        /// Job position slots come after the timestamp rather than beside the other groups. A is an
        /// int, B to L are eleven decimals, M is a string, and X to Z are dates.
        /// </summary>
        public string MI_JobPosIdx1 { get; set; }
        public string MI_JobPosIdx2 { get; set; }
        public string MI_JobPosIdx3 { get; set; }
        public string MI_JobPosIdx4 { get; set; }
        public string MI_JobPosIdx5 { get; set; }
        public int? MI_JobPosIdxA { get; set; }
        public decimal? MI_JobPosIdxB { get; set; }
        public decimal? MI_JobPosIdxC { get; set; }
        public decimal? MI_JobPosIdxD { get; set; }
        public decimal? MI_JobPosIdxE { get; set; }
        public decimal? MI_JobPosIdxF { get; set; }
        public decimal? MI_JobPosIdxG { get; set; }
        public decimal? MI_JobPosIdxH { get; set; }
        public decimal? MI_JobPosIdxI { get; set; }
        public decimal? MI_JobPosIdxJ { get; set; }
        public decimal? MI_JobPosIdxK { get; set; }
        public decimal? MI_JobPosIdxL { get; set; }
        public string MI_JobPosIdxM { get; set; }
        public Guid? MI_JobPosTableDir_REF { get; set; }
        public Guid? MI_JobPos_REF { get; set; }
        public Guid? MI_JobVar_REF { get; set; }
        public DateTime? MI_JobPosIdxX { get; set; }
        public DateTime? MI_JobPosIdxY { get; set; }
        public DateTime? MI_JobPosIdxZ { get; set; }
    }
}
