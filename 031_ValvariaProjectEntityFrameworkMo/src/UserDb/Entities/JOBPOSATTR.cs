/*
 * Stores one typed attribute of a job position: a text, an optional quantity and a unit. It is
 * linked to its JOBPOS by a required key and navigation, and nothing here checks that the unit
 * fits the quantity.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBPOSATTR
    {
        public System.Guid PA_PK { get; set; }
        public System.Guid PA_JobPosition_FK { get; set; }
        public string PA_Type { get; set; }
        public string PA_Text { get; set; }
        public System.Nullable<decimal> PA_Quantity { get; set; }
        public string PA_Unit { get; set; }
        public System.Nullable<int> PA_SortOrder { get; set; }
        public Nullable<decimal> PA_SysData { get; set; }
        public Nullable<System.DateTime> PA_Deleted { get; set; }
        public Nullable<System.DateTime> PA_TimeStamp { get; set; }

        public virtual JOBPOS PA_JobPosition_FKNavigation { get; set; }
    }
}
