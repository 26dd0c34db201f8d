/*
 * Holds one PROJECTPX row linking a PROJECT, through the required PPX_Project_FK, to an optional
 * participant Guid with a type and timestamp.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class PROJECTPX
    {
        public Guid PPX_PK { get; set; }
        public Guid PPX_Project_FK { get; set; }
        public Guid? PPX_Participant_REF { get; set; }
        public string PPX_Type { get; set; }
        public DateTime? PPX_TimeStamp { get; set; }

        public virtual PROJECT PPX_Project_FKNavigation { get; set; }
    }
}
