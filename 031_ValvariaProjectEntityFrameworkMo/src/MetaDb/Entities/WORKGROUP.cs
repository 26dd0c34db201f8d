/*
 * An entity for a work group. It holds key, type, number and description text, planned operator
 * and equipment counts, and optional equipment and operator references. It also carries export and
 * messaging settings, sort order and timestamps, and three collections of link rows, one of them
 * the WGWPX rows that tie the group to work processes.
 */
using System;
using System.Collections.Generic;

#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public partial class WORKGROUP
    {
        /// <summary>
        /// All three collections start as empty HashSets, so link rows can be added to a new group
        /// at once, without null checks.
        /// </summary>
        public WORKGROUP()
        {
            WGEQX = new HashSet<WGEQX>();
            WGOPX = new HashSet<WGOPX>();
            WGWPX = new HashSet<WGWPX>();
        }

        public Guid WG_PK { get; set; }
        public string WG_Key { get; set; }
        public string WG_Type { get; set; }
        public string WG_Number { get; set; }
        public string WG_Responsibe { get; set; }
        public string WG_Description { get; set; }
        public int? WG_NoOfOperators { get; set; }
        public int? WG_NoOfEquipments { get; set; }
        public Guid? WG_Equipment_REF { get; set; }
        public Guid? WG_Operator_REF { get; set; }
        public string WG_ExportType { get; set; }
        public string WG_ExportHost { get; set; }
        public string WG_ExportFolder { get; set; }
        public string WG_ExportUser { get; set; }
        public string WG_ExportPassword { get; set; }
        public string WG_MessageType { get; set; }
        public string WG_MessageReceiver { get; set; }
        public string WG_PlanName { get; set; }
        public int? WG_SortOrder { get; set; }
        public decimal? WG_SysData { get; set; }
        public DateTime? WG_Deleted { get; set; }
        public DateTime? WG_TimeStamp { get; set; }

        public virtual ICollection<WGEQX> WGEQX { get; set; }
        public virtual ICollection<WGOPX> WGOPX { get; set; }
        /// <summary>
        /// Pairs with WGWPX.WWX_WorkGroup_REFNavigation, the only WORKGROUP navigation on that
        /// entity.
        /// </summary>
        public virtual ICollection<WGWPX> WGWPX { get; set; }
    }
}
