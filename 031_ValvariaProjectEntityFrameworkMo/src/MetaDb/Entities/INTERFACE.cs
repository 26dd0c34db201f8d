/*
 * Holds one interface record keyed by INT_PK. Its only relation is the EQINTX collection, which
 * the constructor starts as an empty HashSet and which lists the EQUIPMENT links attached to it.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class INTERFACE
    {
        public INTERFACE()
        {
            EQINTX = new HashSet<EQINTX>();
        }

        public Guid INT_PK { get; set; }
        public string INT_Key { get; set; }
        public string INT_Type { get; set; }
        public string INT_Description { get; set; }
        public int? INT_SortOrder { get; set; }
        public decimal? INT_SysData { get; set; }
        public DateTime? INT_Deleted { get; set; }
        public DateTime? INT_TimeStamp { get; set; }

        public virtual ICollection<EQINTX> EQINTX { get; set; }
    }
}
