/*
 * Stores one typed range entry of a job position: a text plus a From and a To decimal. It is tied
 * to its JOBPOS by a required key and navigation, and nothing checks that From does not exceed To.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBPOSEXT
    {
        public System.Guid PE_PK { get; set; }
        public System.Guid PE_JobPosition_FK { get; set; }
        public string PE_Type { get; set; }
        public string PE_Text { get; set; }
        public System.Nullable<decimal> PE_From { get; set; }
        public System.Nullable<decimal> PE_To { get; set; }
        public System.Nullable<int> PE_SortOrder { get; set; }
        public Nullable<decimal> PE_SysData { get; set; }
        public Nullable<System.DateTime> PE_Deleted { get; set; }
        public Nullable<System.DateTime> PE_TimeStamp { get; set; }

        public virtual JOBPOS PE_JobPosition_FKNavigation { get; set; }
    }
}
