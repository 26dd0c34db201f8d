/*
 * Attaches one file entry to a NODOBS observation, recording a key, file number, host directory
 * reference, player, path, name, type, target disk and name, and a creation date. It also owns its
 * own NODOBSMM_MD metadata rows.
 */
using System;
using System.Collections.Generic;

#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class NODOBSMM
    {
        /// <summary>
        /// Starts with an empty metadata set, so NODOBSMM_MD rows can be added directly.
        /// </summary>
        public NODOBSMM()
        {
            NODOBSMM_MD = new HashSet<NODOBSMM_MD>();
        }

        public Guid OMM_PK { get; set; }
        /// <summary>
        /// This is the required observation key, and OMM_Observation_FKNavigation is its object
        /// counterpart.
        /// </summary>
        public Guid OMM_Observation_FK { get; set; }
        public string OMM_Type { get; set; }
        public string OMM_Key { get; set; }
        public int? OMM_FileNo { get; set; }
        public Guid? OMM_HostDir_REF { get; set; }
        public string OMM_Player { get; set; }
        public string OMM_FilePath { get; set; }
        public string OMM_FileName { get; set; }
        public string OMM_FileType { get; set; }
        public DateTime? OMM_CreationDate { get; set; }
        public string OMM_TargetDisk { get; set; }
        public string OMM_TargetName { get; set; }
        public string OMM_ID { get; set; }
        public int? OMM_SortOrder { get; set; }
        public decimal? OMM_SysData { get; set; }
        public DateTime? OMM_Deleted { get; set; }
        public DateTime? OMM_TimeStamp { get; set; }

        public virtual NODOBS OMM_Observation_FKNavigation { get; set; }
        public virtual ICollection<NODOBSMM_MD> NODOBSMM_MD { get; set; }
    }
}
