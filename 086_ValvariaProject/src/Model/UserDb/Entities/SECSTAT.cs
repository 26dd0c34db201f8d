/*
 * Partial entity with a Guid key, a required inspection link and type text.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class SECSTAT
    {
        public System.Guid STA_PK { get; set; }
        public System.Guid STA_Inspection_FK { get; set; }
        public string STA_Type { get; set; }
    }
}
