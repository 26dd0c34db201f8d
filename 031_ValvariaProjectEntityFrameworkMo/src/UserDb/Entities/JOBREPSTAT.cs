/*
 * Holds one status entry for a JOBREPPOS row; the required JRS_JobRepPos_FK ties it to its
 * position, whose JOBREPSTAT collection lists these rows, and its columns match JOBPOSSTAT's.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBREPSTAT
    {
        public Guid JRS_PK { get; set; }
        public Guid JRS_JobRepPos_FK { get; set; }
        public int JRS_Status { get; set; }
        public DateTime? JRS_Date { get; set; }
        public string JRS_Editor { get; set; }
        public string JRS_Memo { get; set; }
        public int? JRS_SortOrder { get; set; }
        public decimal? JRS_SysData { get; set; }
        public DateTime? JRS_Deleted { get; set; }
        public DateTime? JRS_TimeStamp { get; set; }

        public virtual JOBREPPOS JRS_JobRepPos_FKNavigation { get; set; }
    }
}
