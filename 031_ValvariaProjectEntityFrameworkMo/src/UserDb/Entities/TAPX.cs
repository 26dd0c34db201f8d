/*
 * Maps one row linking a required TECHASST, through TAPX_TechAsst_FK and its navigation property,
 * to an optional participant Guid, with a type string and a timestamp.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class TAPX
    {
        public Guid TAPX_PK { get; set; }
        public Guid TAPX_TechAsst_FK { get; set; }
        public Guid? TAPX_Participant_REF { get; set; }
        public string TAPX_Type { get; set; }
        public DateTime? TAPX_TimeStamp { get; set; }

        public virtual TECHASST TAPX_TechAsst_FKNavigation { get; set; }
    }
}
