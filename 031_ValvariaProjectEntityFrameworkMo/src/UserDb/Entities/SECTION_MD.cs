/*
 * Maps one metadata entry of a SECTION through the required MD_Object_FK, numbered by MD_Index and
 * tagged by MD_Type, with its payload stored as a string.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class SECTION_MD
    {
        public Guid MD_PK { get; set; }
        public Guid MD_Object_FK { get; set; }
        public int MD_Index { get; set; }
        public int MD_Type { get; set; }
        public string MD_MetaData { get; set; }

        public virtual SECTION MD_Object_FKNavigation { get; set; }
    }
}
