/*
 * Partial entity for a job row: a Guid key, key and type text, and an optional default flag. It
 * also holds optional Cat and Tpl default references for section, node and lateral, plus a
 * nullable JOB_Deleted date.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class JOB
    {
        public System.Guid JOB_PK { get; set; }
        public string JOB_Key { get; set; }
        public string JOB_Type { get; set; }
        public Nullable<bool> JOB_IsDefault { get; set; }
        public Nullable<System.Guid> JOB_DefSectionCat_REF { get; set; }
        public Nullable<System.Guid> JOB_DefSectionTpl_REF { get; set; }
        public Nullable<System.Guid> JOB_DefNodeCat_REF { get; set; }
        public Nullable<System.Guid> JOB_DefNodeTpl_REF { get; set; }
        public Nullable<System.Guid> JOB_DefLateralCat_REF { get; set; }
        public Nullable<System.Guid> JOB_DefLateralTpl_REF { get; set; }
        public Nullable<System.DateTime> JOB_Deleted { get; set; }
    }
}
