/*
 * Holds one status entry for a JOBPOS row as an Entity Framework entity; many entries can share
 * one JOBPOS through JPS_JobPosition_FK, and JOBREPSTAT repeats the same column set for JOBREPPOS.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBPOSSTAT
    {
        public Guid JPS_PK { get; set; }
        public Guid JPS_JobPosition_FK { get; set; }
        public int JPS_Status { get; set; }
        public DateTime? JPS_Date { get; set; }
        public string JPS_Editor { get; set; }
        public string JPS_Memo { get; set; }
        public int? JPS_SortOrder { get; set; }
        public decimal? JPS_SysData { get; set; }
        public DateTime? JPS_Deleted { get; set; }
        public DateTime? JPS_TimeStamp { get; set; }

        public virtual JOBPOS JPS_JobPosition_FKNavigation { get; set; }
    }
}
