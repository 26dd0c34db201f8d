/*
 * Partial entity with a Guid key and a version string.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class USRVER
    {
        public System.Guid VER_PK { get; set; }
        public string VER_Version { get; set; }
    }
}
