/*
 * Partial entity with a required inspection link, an optional OBS_Depth and OSB_OpCode, and no key
 * property.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class NODOBS
    {
        public System.Guid OBS_Inspection_FK { get; set; }
        public Nullable<decimal> OBS_Depth { get; set; }
        public string OSB_OpCode { get; set; }
    }
}
