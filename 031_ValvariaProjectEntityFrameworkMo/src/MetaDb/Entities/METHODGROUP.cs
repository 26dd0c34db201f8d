/*
 * Describes a method group that can sit inside a hierarchy of other groups and hold links to
 * single methods. The two MGMGX collections are named for the child and parent sides of those
 * links, and MGSMX holds links to SINGLEMETHOD records; the constructor starts all three as empty
 * HashSets. MG_Rehab_FK and its navigation property tie the group to at most one REHABILITATION,
 * and the key is nullable, so a group may have none.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class METHODGROUP
    {
        public METHODGROUP()
        {
            MGMGXMMX_Child_FKNavigation = new HashSet<MGMGX>();
            MGMGXMMX_Parent_FKNavigation = new HashSet<MGMGX>();
            MGSMX = new HashSet<MGSMX>();
        }

        public Guid MG_PK { get; set; }
        public Guid? MG_Rehab_FK { get; set; }
        /// <summary>
        /// MG_MethodGroup_REF is a separate nullable Guid with no navigation property, distinct
        /// from the MGMGX parent and child links.
        /// </summary>
        public Guid? MG_MethodGroup_REF { get; set; }
        public string MG_Key { get; set; }
        public string MG_Type { get; set; }
        public string MG_CostType { get; set; }
        public string MG_EvalGroup { get; set; }
        public string MG_DefectGroup { get; set; }
        public int? MG_Number { get; set; }
        public string MG_Position { get; set; }
        public string MG_Text1 { get; set; }
        public string MG_Text2 { get; set; }
        public string MG_Text3 { get; set; }
        public decimal? MG_Lifetime { get; set; }
        public int? MG_Level { get; set; }
        public string MG_Standard { get; set; }
        public int? MG_Color { get; set; }
        public string MG_Symbol { get; set; }
        public string MG_Memo { get; set; }
        public Guid? MG_SmDgX_REF { get; set; }
        public int? MG_SortOrder { get; set; }
        public decimal? MG_SysData { get; set; }
        public DateTime? MG_Deleted { get; set; }
        public DateTime? MG_TimeStamp { get; set; }

        public virtual REHABILITATION MG_Rehab_FKNavigation { get; set; }
        public virtual ICollection<MGMGX> MGMGXMMX_Child_FKNavigation { get; set; }
        public virtual ICollection<MGMGX> MGMGXMMX_Parent_FKNavigation { get; set; }
        public virtual ICollection<MGSMX> MGSMX { get; set; }
    }
}
