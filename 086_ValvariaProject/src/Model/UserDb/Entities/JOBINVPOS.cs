/*
 * Partial entity with a Guid key and an optional POS_JobPos_REF link.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class JOBINVPOS
    {
        public System.Guid POS_PK { get; set; }
        public Nullable<System.Guid> POS_JobPos_REF { get; set; }
    }
}
