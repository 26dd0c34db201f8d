/*
 * Holds one SECATTR row attached to a SECTION through the required ATTR_Section_FK, with an
 * attribute id, a description and a shape string.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class SECATTR
    {
        public Guid ATTR_PK { get; set; }
        public Guid ATTR_Section_FK { get; set; }
        public string ATTR_AttributeID { get; set; }
        /// <summary>
        /// Kept as a plain string; this class neither parses nor validates its contents.
        /// </summary>
        public string ATTR_Shape_WKT { get; set; }
        public string ATTR_Description { get; set; }
        public int? ATTR_SortOrder { get; set; }
        public decimal? ATTR_SysData { get; set; }
        public DateTime? ATTR_Deleted { get; set; }
        public DateTime? ATTR_TimeStamp { get; set; }

        public virtual SECTION ATTR_Section_FKNavigation { get; set; }
    }
}
