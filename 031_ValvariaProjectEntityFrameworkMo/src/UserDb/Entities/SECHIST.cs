/*
 * Holds one SECHIST history entry for a SECTION, with the same fields as PROJHIST except that it
 * has no H_TechAsst_REF and its required parent is H_Section_FK with H_Section_FKNavigation.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class SECHIST
    {
        public Guid H_PK { get; set; }
        /// <summary>
        /// Non-nullable, so every SECHIST carries a section key, Guid.Empty when never set.
        /// </summary>
        public Guid H_Section_FK { get; set; }
        public string H_Type { get; set; }
        public string H_ShortText { get; set; }
        public string H_Status { get; set; }
        public DateTime? H_EnteringDate { get; set; }
        public string H_PersonEntering { get; set; }
        public string H_Concerning { get; set; }
        public string H_Responsible { get; set; }
        public Guid? H_Contact_REF { get; set; }
        public string H_Memo { get; set; }
        public DateTime? H_ValidThrough { get; set; }
        public int? H_SortOrder { get; set; }
        public decimal? H_SysData { get; set; }
        public DateTime? H_Deleted { get; set; }
        public DateTime? H_TimeStamp { get; set; }

        public virtual SECTION H_Section_FKNavigation { get; set; }
    }
}
