/*
 * Partial entity for the project row. It holds key and path text and an optional default template
 * reference. It also holds the meta database's type, server or path, and name as strings.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class PROJECT
    {
        public System.Guid PRJ_PK { get; set; }
        public Nullable<System.Guid> PRJ_DefTemplate_REF { get; set; }
        public string PRJ_Key { get; set; }
        public string PRJ_Path { get; set; }
        public string PRJ_MetaDatabaseType { get; set; }
        public string PRJ_MetaServerOrPath { get; set; }
        public string PRJ_MetaDatabase { get; set; }
        public string PRJ_SystemCoordinate { get; set; }
    }
}
