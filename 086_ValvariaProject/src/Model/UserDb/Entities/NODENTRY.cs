/*
 * Partial entity linked to a node through the required NOE_Node_FK. It holds key and type text,
 * plus optional NOE_ClockPosition and NOE_Drop values.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class NODENTRY
    {
        public System.Guid NOE_PK { get; set; }
        public Guid NOE_Node_FK { get; set; }
        public string NOE_Key { get; set; }
        public string NOE_Type { get; set; }
        public Nullable<int> NOE_ClockPosition { get; set; }
        public Nullable<decimal> NOE_Drop { get; set; }
    }
}
