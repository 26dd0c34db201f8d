/*
 * Partial entity with a Guid key and a POS_GAEBStatus string.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class JOBPOS
    {
        public System.Guid POS_PK { get; set; }
        public string POS_GAEBStatus { get; set; }
    }
}
