/*
 * Records one history entry for a JOB, reached through the required H_Job_FK and its navigation.
 * It holds type, status, people and memo fields, plus an optional end date in H_ValidThrough.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBHIST
    {
        public Guid H_PK { get; set; }
        public Guid H_Job_FK { get; set; }
        /// <summary>
        /// H_TableType names the kind of row that H_Table_REF points to. With no navigation, the
        /// pair is only as sound as the values written.
        /// </summary>
        public string H_TableType { get; set; }
        public Guid? H_Table_REF { get; set; }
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

        public virtual JOB H_Job_FKNavigation { get; set; }
    }
}
