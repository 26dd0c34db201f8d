/*
 * An entity row that links one WORKGROUP to one WORKPROC through the nullable WWX_WorkGroup_REF
 * and WWX_WorkProc_REF keys. It also holds its own export, messaging, plan, sort-order and
 * timestamp fields, plus text fields for group, process and login.
 */
using System;

#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public partial class WGWPX
    {
        public Guid WWX_PK { get; set; }
        public string WWX_WorkGroup { get; set; }
        public string WWX_WorkProc { get; set; }
        public string WWX_Login { get; set; }
        public Guid? WWX_WorkGroup_REF { get; set; }
        public Guid? WWX_WorkProc_REF { get; set; }
        public string WWX_ExportType { get; set; }
        public string WWX_ExportHost { get; set; }
        public string WWX_ExportFolder { get; set; }
        public string WWX_ExportUser { get; set; }
        public string WWX_ExportPassword { get; set; }
        public string WWX_MessageType { get; set; }
        public string WWX_MessageReceiver { get; set; }
        public string WWX_PlanName { get; set; }
        public int? WWX_SortOrder { get; set; }
        public decimal? WWX_SysData { get; set; }
        public DateTime? WWX_Deleted { get; set; }
        public DateTime? WWX_TimeStamp { get; set; }

        /// <summary>
        /// Virtual, so EF Core lazy-loading proxies can fill it when they are enabled. It stays
        /// null whenever the matching REF key is null.
        /// </summary>
        public virtual WORKGROUP WWX_WorkGroup_REFNavigation { get; set; }
        public virtual WORKPROC WWX_WorkProc_REFNavigation { get; set; }
    }
}
