/*
 * An entity for a work process, with key, number, description, optional template reference, sort
 * order, colour and timestamp fields. It links to work groups through its WGWPX rows.
 */
using System;
using System.Collections.Generic;

#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public partial class WORKPROC
    {
        /// <summary>
        /// An empty set lets a new process take link rows without a null check.
        /// </summary>
        public WORKPROC()
        {
            WGWPX = new HashSet<WGWPX>();
        }

        public Guid WP_PK { get; set; }
        public string WP_Key { get; set; }
        public long? WP_Number { get; set; }
        public string WP_Description { get; set; }
        public Guid? WP_Template_REF { get; set; }
        public int? WP_SortOrder { get; set; }
        public decimal? WP_SysData { get; set; }
        public DateTime? WP_Deleted { get; set; }
        public DateTime? WP_TimeStamp { get; set; }
        public int? WP_Color { get; set; }

        public virtual ICollection<WGWPX> WGWPX { get; set; }
    }
}
