/*
 * Link row joining one WORKGROUP to one OPERATOR, with both keys required. OPERATOR lists these
 * rows in its WGOPX collection, which gives each operator its work groups with a type and sort
 * order.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class WGOPX
    {
        public Guid WGOPX_PK { get; set; }
        public Guid WGOPX_WorkGroup_FK { get; set; }
        public Guid WGOPX_Operator_FK { get; set; }
        public string WGOPX_Type { get; set; }
        public int? WGOPX_SortOrder { get; set; }
        public decimal? WGOPX_SysData { get; set; }
        public DateTime? WGOPX_TimeStamp { get; set; }

        public virtual OPERATOR WGOPX_Operator_FKNavigation { get; set; }
        public virtual WORKGROUP WGOPX_WorkGroup_FKNavigation { get; set; }
    }
}
