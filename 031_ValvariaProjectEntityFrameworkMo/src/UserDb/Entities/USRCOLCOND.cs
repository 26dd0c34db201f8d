/*
 * Maps one condition row linking an extension key to a bound table column, with operator, value
 * and linkage text and an optional sort order.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class USRCOLCOND
    {
        public System.Guid COND_PK { get; set; }
        /// <summary>
        /// Both foreign keys are non-nullable Guids, so every condition carries an extension key
        /// and a table key.
        /// </summary>
        public System.Guid COND_Extension_FK { get; set; }
        public System.Guid COND_Bound_TableDir_FK { get; set; }
        public string COND_Bound_Column { get; set; }
        public string COND_Operator { get; set; }
        public string COND_Value { get; set; }
        public string COND_Linkage { get; set; }
        public Nullable<int> COND_SortOrder { get; set; }
        public Nullable<decimal> COND_SysData { get; set; }
        public Nullable<DateTime> COND_Deleted { get; set; }
        public Nullable<DateTime> COND_TimeStamp { get; set; }
    }
}
