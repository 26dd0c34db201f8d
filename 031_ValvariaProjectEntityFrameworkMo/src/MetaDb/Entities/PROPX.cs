/*
 * Link row joining one PROPERTY to one PARTICIPANT. Both keys are non-nullable Guids with matching
 * navigations, and PPX_Type is a free string stored per link.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class PROPX
    {
        public Guid PPX_PK { get; set; }
        public Guid PPX_Property_FK { get; set; }
        public Guid PPX_Participant_FK { get; set; }
        public string PPX_Type { get; set; }
        public DateTime? PPX_TimeStamp { get; set; }

        public virtual PARTICIPANT PPX_Participant_FKNavigation { get; set; }
        public virtual PROPERTY PPX_Property_FKNavigation { get; set; }
    }
}
