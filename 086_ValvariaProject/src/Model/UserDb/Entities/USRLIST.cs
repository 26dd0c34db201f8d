/*
 * Partial entity with list name and caption text and a required variant reference Guid.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class USRLIST
    {
        public string LIST_Name { get; set; }
        public Guid LIST_Variant_REF { get; set; }
        public string LIST_Caption { get; set; }
    }
}
