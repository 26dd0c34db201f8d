/*
 * Links one EQUIPMENT to one OPERATOR, with EOX_Type as a free string on the link itself; both
 * foreign keys are required Guids, and each has a matching navigation property.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class EQOPX
    {
        public Guid EOX_PK { get; set; }
        public Guid EOX_Equipment_FK { get; set; }
        public Guid EOX_Operator_FK { get; set; }
        public string EOX_Type { get; set; }
        public DateTime? EOX_TimeStamp { get; set; }

        public virtual EQUIPMENT EOX_Equipment_FKNavigation { get; set; }
        public virtual OPERATOR EOX_Operator_FKNavigation { get; set; }
    }
}
