/*
 * Links a parent METHODGROUP to a child METHODGROUP, both keys required, with an optional sort
 * order. Nothing here stops parent and child from being the same group.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class MGMGX
    {
        public Guid MMX_PK { get; set; }
        public Guid MMX_Parent_FK { get; set; }
        public Guid MMX_Child_FK { get; set; }
        public int? MMX_SortOrder { get; set; }
        public DateTime? MMX_TimeStamp { get; set; }

        public virtual METHODGROUP MMX_Child_FKNavigation { get; set; }
        public virtual METHODGROUP MMX_Parent_FKNavigation { get; set; }
    }
}
