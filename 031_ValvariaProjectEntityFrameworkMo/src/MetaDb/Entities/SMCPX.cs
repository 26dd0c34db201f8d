/*
 * Link row tying one SINGLEMETHOD to one COSTPOS. Both keys are required and have matching
 * navigations, and a nullable sort order is stored per link.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class SMCPX
    {
        public Guid SCX_PK { get; set; }
        public Guid SCX_SingleMethod_FK { get; set; }
        public Guid SCX_CostPosition_FK { get; set; }
        public int? SCX_SortOrder { get; set; }
        public DateTime? SCX_TimeStamp { get; set; }

        public virtual COSTPOS SCX_CostPosition_FKNavigation { get; set; }
        public virtual SINGLEMETHOD SCX_SingleMethod_FKNavigation { get; set; }
    }
}
