/*
 * Link row joining one WORKGROUP to one EQUIPMENT. Both keys are required, and a type string and
 * sort order are stored per link. Nothing here stops the same pair from appearing in several rows.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class WGEQX
    {
        public Guid WGEQX_PK { get; set; }
        public Guid WGEQX_WorkGroup_FK { get; set; }
        public Guid WGEQX_Equipment_FK { get; set; }
        public string WGEQX_Type { get; set; }
        public int? WGEQX_SortOrder { get; set; }
        public decimal? WGEQX_SysData { get; set; }
        public DateTime? WGEQX_TimeStamp { get; set; }

        public virtual EQUIPMENT WGEQX_Equipment_FKNavigation { get; set; }
        public virtual WORKGROUP WGEQX_WorkGroup_FKNavigation { get; set; }
    }
}
