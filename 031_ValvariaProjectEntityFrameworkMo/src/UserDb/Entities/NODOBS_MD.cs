/*
 * Stores one metadata string for a NODOBS row. MD_Index and MD_Type are non-nullable ints, so both
 * are 0 unless set.
 */
using System;

#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class NODOBS_MD
    {
        public Guid MD_PK { get; set; }
        public Guid MD_Object_FK { get; set; }
        public int MD_Index { get; set; }
        public int MD_Type { get; set; }
        public string MD_MetaData { get; set; }

        public virtual NODOBS MD_Object_FKNavigation { get; set; }
    }
}
