/*
 * Links one EQUIPMENT to one INTERFACE; both foreign keys are non-nullable Guids, and the two
 * virtual navigation properties expose the objects they point to.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class EQINTX
    {
        public Guid EIX_PK { get; set; }
        public Guid EIX_Equipment_FK { get; set; }
        public Guid EIX_Interface_FK { get; set; }
        public DateTime? EIX_TimeStamp { get; set; }

        public virtual EQUIPMENT EIX_Equipment_FKNavigation { get; set; }
        public virtual INTERFACE EIX_Interface_FKNavigation { get; set; }
    }
}
