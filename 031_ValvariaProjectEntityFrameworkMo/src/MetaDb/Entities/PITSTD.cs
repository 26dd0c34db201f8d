using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    /// <summary>
    /// Pit standard. Equipment links go through EQSPSX. PS_Active and PS_Deleted are separate
    /// flags, so an inactive standard can still be undeleted.
    /// </summary>
    public class PITSTD
    {
        /// <summary>
        /// Created up front so the join collection is never null on new instances.
        /// </summary>
        public PITSTD()
        {
            EQSPSX = new HashSet<EQSPSX>();
        }

        public Guid PS_PK { get; set; }
        public string PS_Key { get; set; }
        public string PS_Description { get; set; }
        public bool? PS_Active { get; set; }
        public int? PS_SortOrder { get; set; }
        public decimal? PS_SysData { get; set; }
        public DateTime? PS_Deleted { get; set; }
        public DateTime? PS_TimeStamp { get; set; }

        public virtual ICollection<EQSPSX> EQSPSX { get; set; }
    }
}
