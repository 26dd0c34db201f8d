/*
 * Holds one PROJHIST history entry owned by a PROJECT through the required H_Project_FK and
 * H_Project_FKNavigation, carrying short text, status, the entering person and date,
 * responsibility fields, a memo and an optional valid-through date.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class PROJHIST
    {
        public Guid H_PK { get; set; }
        public Guid H_Project_FK { get; set; }
        public Guid? H_TechAsst_REF { get; set; }
        public string H_Type { get; set; }
        public string H_ShortText { get; set; }
        public string H_Status { get; set; }
        public DateTime? H_EnteringDate { get; set; }
        public string H_PersonEntering { get; set; }
        public string H_Concerning { get; set; }
        public string H_Responsible { get; set; }
        public Guid? H_Contact_REF { get; set; }
        public string H_Memo { get; set; }
        /// <summary>
        /// Null means no end date is recorded; nothing in this class compares it with
        /// H_EnteringDate.
        /// </summary>
        public DateTime? H_ValidThrough { get; set; }
        public int? H_SortOrder { get; set; }
        public decimal? H_SysData { get; set; }
        public DateTime? H_Deleted { get; set; }
        public DateTime? H_TimeStamp { get; set; }

        public virtual PROJECT H_Project_FKNavigation { get; set; }
    }
}
