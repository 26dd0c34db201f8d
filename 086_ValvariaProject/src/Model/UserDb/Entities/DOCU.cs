/*
 * Partial entity with a Guid key and an optional Guid reference, DOC_Record_REF.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class DOCU
    {
        public System.Guid DOC_PK { get; set; }
        public Nullable<System.Guid> DOC_Record_REF { get; set; }
    }
}
