/*
 * Defines NODHIST, a plain data class for one child entry of a NODE, linked through the required
 * H_Node_FK and its navigation.
 */
using System;

#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class NODHIST
    {
        public Guid H_PK { get; set; }
        public Guid H_Node_FK { get; set; }
        public string H_Type { get; set; }
        public string H_ShortText { get; set; }
        public string H_Status { get; set; }
        public DateTime? H_EnteringDate { get; set; }
        public string H_PersonEntering { get; set; }
        public string H_Concerning { get; set; }
        public string H_Responsible { get; set; }
        /// <summary>
        /// H_Contact_REF has no navigation property here, and H_ValidThrough and H_Deleted are
        /// nullable dates that this class never checks.
        /// </summary>
        public Guid? H_Contact_REF { get; set; }
        public string H_Memo { get; set; }
        public DateTime? H_ValidThrough { get; set; }
        public int? H_SortOrder { get; set; }
        public decimal? H_SysData { get; set; }
        public DateTime? H_Deleted { get; set; }
        public DateTime? H_TimeStamp { get; set; }

        public virtual NODE H_Node_FKNavigation { get; set; }
    }
}
