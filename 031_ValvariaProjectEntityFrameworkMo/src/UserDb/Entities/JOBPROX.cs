/*
 * Links a JOB to an optional Guid reference; the required JPPX_Job_FK ties each row to exactly one
 * JOB.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBPROX
    {
        public Guid JPPX_PK { get; set; }
        public Guid JPPX_Job_FK { get; set; }
        public Guid? JPPX_Property_REF { get; set; }
        public DateTime? JPPX_TimeStamp { get; set; }

        public virtual JOB JPPX_Job_FKNavigation { get; set; }
    }
}
