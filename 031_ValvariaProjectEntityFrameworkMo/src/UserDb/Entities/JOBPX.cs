/*
 * Links a JOB to an optional JPX_Participant_REF Guid and a free-text type string; the
 * non-nullable JPX_Job_FK makes the JOB required.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBPX
    {
        public Guid JPX_PK { get; set; }
        public Guid JPX_Job_FK { get; set; }
        public Guid? JPX_Participant_REF { get; set; }
        public string JPX_Type { get; set; }
        public DateTime? JPX_TimeStamp { get; set; }

        public virtual JOB JPX_Job_FKNavigation { get; set; }
    }
}
