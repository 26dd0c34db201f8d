/*
 * Partial entity with a Guid key and a required inspection link.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class NODMES
    {
        public System.Guid MES_PK { get; set; }
        public System.Guid MES_Inspection_FK { get; set; }
    }
}
