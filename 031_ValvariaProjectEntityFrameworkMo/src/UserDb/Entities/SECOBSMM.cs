/*
 * Holds one media file entry for a SECOBS observation, linked by the required OMM_Observation_FK.
 * It keeps file location, type and target details, plus its own SECOBSMM_MD metadata rows, which
 * the constructor starts as an empty HashSet.
 */
namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    using System;
    using System.Collections.Generic;
    
    public class SECOBSMM
    {
        public SECOBSMM()
        {
            this.SECOBSMM_MD = new HashSet<SECOBSMM_MD>();
        }
    
        public System.Guid OMM_PK { get; set; }
        public System.Guid OMM_Observation_FK { get; set; }
        public string OMM_Type { get; set; }
        public string OMM_Key { get; set; }
        public Nullable<int> OMM_FileNo { get; set; }
        public Nullable<System.Guid> OMM_HostDir_REF { get; set; }
        public string OMM_Player { get; set; }
        /// <summary>
        /// Path and name are separate strings, and OMM_HostDir_REF is a further Guid; this class
        /// never joins them into a full path.
        /// </summary>
        public string OMM_FilePath { get; set; }
        public string OMM_FileName { get; set; }
        public string OMM_FileType { get; set; }
        public Nullable<System.DateTime> OMM_CreationDate { get; set; }
        public string OMM_TargetDisk { get; set; }
        public string OMM_TargetName { get; set; }
        public string OMM_ID { get; set; }
        public Nullable<int> OMM_SortOrder { get; set; }
        public Nullable<decimal> OMM_SysData { get; set; }
        public Nullable<System.DateTime> OMM_Deleted { get; set; }
        public Nullable<System.DateTime> OMM_TimeStamp { get; set; }
    
        public virtual SECOBS OMM_Observation_FKNavigation { get; set; }
        public virtual ICollection<SECOBSMM_MD> SECOBSMM_MD { get; set; }
    }
}
