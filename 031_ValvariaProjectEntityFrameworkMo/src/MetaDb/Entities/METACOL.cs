/*
 * Holds one column entry: column name, index column, caption, display length, control type and
 * visibility, optionally linked by MC_TableDir_REF. It has no navigation property and no checks.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class METACOL
    {
        public Guid MC_PK { get; set; }
        public Guid? MC_TableDir_REF { get; set; }
        public string MC_Column { get; set; }
        public string MC_IndexCol { get; set; }
        public string MC_Caption { get; set; }
        public int? MC_DisplayLength { get; set; }
        public string MC_ControlType { get; set; }
        /// <summary>
        /// Nullable, so visibility can be true, false or unset.
        /// </summary>
        public bool? MC_Visible { get; set; }
        public int? MC_SortOrder { get; set; }
        public decimal? MC_SysData { get; set; }
        public DateTime? MC_Deleted { get; set; }
        public DateTime? MC_TimeStamp { get; set; }
    }
}
