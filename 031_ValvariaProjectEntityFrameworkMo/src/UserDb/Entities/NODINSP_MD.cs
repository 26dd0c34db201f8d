/*
 * Stores one indexed, typed metadata string for a NODINSP row, which it references through the
 * required MD_Object_FK.
 */
using System;

#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class NODINSP_MD
    {
        public Guid MD_PK { get; set; }
        public Guid MD_Object_FK { get; set; }
        public int MD_Index { get; set; }
        public int MD_Type { get; set; }
        public string MD_MetaData { get; set; }

        public virtual NODINSP MD_Object_FKNavigation { get; set; }
    }
}
