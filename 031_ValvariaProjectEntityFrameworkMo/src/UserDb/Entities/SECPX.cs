/*
 * Maps one row linking a required record Guid to an optional table directory and participant, with
 * a type, a visibility value and a timestamp, and declares no navigation properties.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class SECPX
    {
        public Guid OPX_PK { get; set; }
        public Guid? OPX_TableDir_REF { get; set; }
        public Guid OPX_Record_REF { get; set; }
        public Guid? OPX_Participant_REF { get; set; }
        public string OPX_Type { get; set; }
        public int? OPX_Visibility { get; set; }
        public DateTime? OPX_TimeStamp { get; set; }
    }
}
