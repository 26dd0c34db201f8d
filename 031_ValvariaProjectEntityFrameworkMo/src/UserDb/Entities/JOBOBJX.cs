/*
 * Links a job to an object by key: JOX_Job_REF is required and navigable to JOB, while
 * JOX_Object_REF is an optional bare key.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBOBJX
    {
        public System.Guid JOX_PK { get; set; }
        public string JOX_Type { get; set; }
        public System.Guid JOX_Job_REF { get; set; }
        public System.Nullable<System.Guid> JOX_Object_REF { get; set; }
        public Nullable<System.DateTime> JOX_TimeStamp { get; set; }

        public virtual JOB JOX_Job_REFNavigation { get; set; }
    }
}
