/*
 * Describes one file attached to a job position. It holds type, key, file number, path and name as
 * separate values, along with the creation date, target disk and name, and a bare host directory
 * key. The row is linked to its JOBPOS by a required key and navigation. The class only stores
 * these values: it does not join path and name or check that the file exists.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBPOSMM
    {
        public System.Guid OMM_PK { get; set; }
        public System.Guid OMM_JobPos_FK { get; set; }
        public string OMM_Type { get; set; }
        public string OMM_Key { get; set; }
        public Nullable<int> OMM_FileNo { get; set; }
        public Nullable<System.Guid> OMM_HostDir_REF { get; set; }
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

        public virtual JOBPOS OMM_JobPos_FKNavigation { get; set; }
    }
}
