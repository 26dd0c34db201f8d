/*
 * Records one history entry for a participant. H_Participant_FK is non-nullable and pairs with the
 * navigation to PARTICIPANT, whose PARTHIST collection lists the entries from the other end.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class PARTHIST
    {
        public Guid H_PK { get; set; }
        public Guid H_Participant_FK { get; set; }
        public string H_Type { get; set; }
        public string H_ShortText { get; set; }
        public string H_Status { get; set; }
        public DateTime? H_EnteringDate { get; set; }
        public string H_PersonEntering { get; set; }
        public string H_Concerning { get; set; }
        public string H_Responsible { get; set; }
        public Guid? H_Contact_REF { get; set; }
        public string H_Memo { get; set; }
        /// <summary>
        /// Only stored here: nothing in the class compares it with a date or drops entries past it.
        /// </summary>
        public DateTime? H_ValidThrough { get; set; }
        public int? H_SortOrder { get; set; }
        public decimal? H_SysData { get; set; }
        public DateTime? H_Deleted { get; set; }
        public DateTime? H_TimeStamp { get; set; }

        public virtual PARTICIPANT H_Participant_FKNavigation { get; set; }
    }
}
