/*
 * Links a method key to a REHABATTR row. Only the attribute side has a navigation, so
 * RAX_Method_FK is a bare Guid in this class.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class REATX
    {
        public Guid RAX_PK { get; set; }
        public Guid RAX_Method_FK { get; set; }
        public Guid RAX_Attribute_FK { get; set; }
        public DateTime? RAX_TimeStamp { get; set; }

        public virtual REHABATTR RAX_Attribute_FKNavigation { get; set; }
    }
}
