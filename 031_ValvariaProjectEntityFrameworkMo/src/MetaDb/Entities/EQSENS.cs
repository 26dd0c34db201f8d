/*
 * Describes a sensor that belongs to exactly one EQUIPMENT, since ES_Equipment_FK is a
 * non-nullable Guid, and that connects to PITSTD records through the EQSPSX link collection. The
 * constructor gives EQSPSX an empty HashSet, so links can be added right after creation.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class EQSENS
    {
        public EQSENS()
        {
            EQSPSX = new HashSet<EQSPSX>();
        }

        public Guid ES_PK { get; set; }
        public Guid ES_Equipment_FK { get; set; }
        public string ES_Key { get; set; }
        public string ES_Type { get; set; }
        public string ES_Description { get; set; }
        public int? ES_Sensor { get; set; }
        public int? ES_Range { get; set; }
        /// <summary>
        /// Nothing here keeps ES_MinPressure at or below ES_MaxPressure, and either may be null.
        /// </summary>
        public decimal? ES_MaxPressure { get; set; }
        public decimal? ES_MinPressure { get; set; }
        public decimal? ES_Precision { get; set; }
        public bool? ES_Immerse { get; set; }
        public bool? ES_ManholeImmerse { get; set; }
        public string ES_Memo { get; set; }
        public int? ES_SortOrder { get; set; }
        public decimal? ES_SysData { get; set; }
        public DateTime? ES_Deleted { get; set; }
        public DateTime? ES_TimeStamp { get; set; }

        public virtual EQUIPMENT ES_Equipment_FKNavigation { get; set; }
        public virtual ICollection<EQSPSX> EQSPSX { get; set; }
    }
}
