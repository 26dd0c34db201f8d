/*
 * Partial entity tied to a node through NOP_Node_FK. It holds key, type and shape text, plus an
 * optional decimal NOP_Size1.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class NODPART
    {
        public System.Guid NOP_PK { get; set; }
        public System.Guid NOP_Node_FK { get; set; }
        public string NOP_Key { get; set; }
        public string NOP_Type { get; set; }
        public string NOP_Shape { get; set; }
        public Nullable<decimal> NOP_Size1 { get; set; }
    }
}
