/*
 * Holds one object entry whose OBJ_ProjDir_REF is a non-nullable Guid, so a new instance carries
 * Guid.Empty there until it is set. Its key and foreign reference are optional strings.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class METAOBJ
    {
        public Guid OBJ_PK { get; set; }
        public Guid OBJ_ProjDir_REF { get; set; }
        public string OBJ_Key { get; set; }
        public string OBJ_Foreign_REF { get; set; }
        public int? OBJ_SortOrder { get; set; }
        public decimal? OBJ_SysData { get; set; }
        public DateTime? OBJ_Deleted { get; set; }
        public DateTime? OBJ_TimeStamp { get; set; }
    }
}
