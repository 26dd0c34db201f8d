/*
 * Links one METHODGROUP to one SINGLEMETHOD, both keys required, with an optional int
 * MSX_SortOrder and navigation properties for both ends.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class MGSMX
    {
        public Guid MSX_PK { get; set; }
        public Guid MSX_MethodGroup_FK { get; set; }
        public Guid MSX_SingleMethod_FK { get; set; }
        public int? MSX_SortOrder { get; set; }
        public DateTime? MSX_TimeStamp { get; set; }

        public virtual METHODGROUP MSX_MethodGroup_FKNavigation { get; set; }
        public virtual SINGLEMETHOD MSX_SingleMethod_FKNavigation { get; set; }
    }
}
