/*
 * Attaches an attribute to a NODE through the required ATTR_Node_FK; ATTR_Shape_WKT is a plain
 * string, so nothing in this class parses or validates its content as geometry.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class NODATTR
    {
        public Guid ATTR_PK { get; set; }
        public Guid ATTR_Node_FK { get; set; }
        public string ATTR_AttributeID { get; set; }
        public string ATTR_Shape_WKT { get; set; }
        public string ATTR_Description { get; set; }
        public int? ATTR_SortOrder { get; set; }
        public decimal? ATTR_SysData { get; set; }
        public DateTime? ATTR_Deleted { get; set; }
        public DateTime? ATTR_TimeStamp { get; set; }

        public virtual NODE ATTR_Node_FKNavigation { get; set; }
    }
}
