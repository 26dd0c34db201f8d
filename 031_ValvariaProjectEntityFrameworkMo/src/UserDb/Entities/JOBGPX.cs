/*
 * Holds one work-group export setting for a JOB, reached through the required JGPX_Job_FK and its
 * navigation. The target host, folder, user, password and message details are all plain strings.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBGPX
    {
        public Guid JGPX_PK { get; set; }
        public Guid JGPX_Job_FK { get; set; }
        /// <summary>
        /// Work group and work process each appear twice, as text and as a nullable Guid key.
        /// Nothing here keeps the text and the key in step.
        /// </summary>
        public string JGPX_WorkGroup { get; set; }
        public string JGPX_WorkProc { get; set; }
        public string JGPX_Login { get; set; }
        public Guid? JGPX_WorkGroup_REF { get; set; }
        public Guid? JGPX_WorkProc_REF { get; set; }
        public Guid? JGPX_Position_REF { get; set; }
        public Guid? JGPX_Report_REF { get; set; }
        public string JGPX_ExportType { get; set; }
        public string JGPX_ExportHost { get; set; }
        public string JGPX_ExportFolder { get; set; }
        public string JGPX_ExportUser { get; set; }
        public string JGPX_ExportPassword { get; set; }
        public string JGPX_MessageType { get; set; }
        public string JGPX_MessageReceiver { get; set; }
        public string JGPX_PlanName { get; set; }
        public int? JGPX_SortOrder { get; set; }
        public decimal? JGPX_SysData { get; set; }
        public DateTime? JGPX_Deleted { get; set; }
        public DateTime? JGPX_TimeStamp { get; set; }

        public virtual JOB JGPX_Job_FKNavigation { get; set; }
    }
}
