/*
 * Partial entity with the same string OBJ_ columns as NODE. It adds optional FromNode and ToNode
 * Guid references, which the inspection filter joins to NODE.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class SECTION
    {
        public string OBJ_PK { get; set; }
        public string OBJ_Key { get; set; }
        public string OBJ_Type { get; set; }
        public string OBJ_Deleted { get; set; }
        public Nullable<System.Guid> OBJ_FromNode_REF { get; set; }
        public Nullable<System.Guid> OBJ_ToNode_REF { get; set; }
    }
}
