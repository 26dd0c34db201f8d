/*
 * Holds one NODPX row of three Guid keys plus a type, visibility and timestamp, with no navigation
 * property, so the linked records are resolved only through separate lookups.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class NODPX
    {
        public Guid OPX_PK { get; set; }
        public Guid OPX_TableDir_REF { get; set; }
        public Guid OPX_Record_REF { get; set; }
        public Guid? OPX_Participant_REF { get; set; }
        public string OPX_Type { get; set; }
        public int? OPX_Visibility { get; set; }
        public DateTime? OPX_TimeStamp { get; set; }
    }
}
