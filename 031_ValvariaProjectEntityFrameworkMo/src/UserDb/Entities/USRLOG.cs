/*
 * Maps one log record: four optional Guid references, key, type and status text, user and
 * workstation, progress counters, and a result with memo.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class USRLOG
    {
        public System.Guid L_PK { get; set; }
        public Nullable<System.Guid> L_Database_REF { get; set; }
        public Nullable<System.Guid> L_TableDir_REF { get; set; }
        public Nullable<System.Guid> L_Record_REF { get; set; }
        public Nullable<System.Guid> L_Reference_REF { get; set; }
        public string L_Key { get; set; }
        public string L_Type { get; set; }
        public string L_Status { get; set; }
        /// <summary>
        /// L_DateTime is a separate nullable column from L_TimeStamp; setting one does not set the
        /// other.
        /// </summary>
        public Nullable<DateTime> L_DateTime { get; set; }
        public string L_User { get; set; }
        public string L_Workstation { get; set; }
        public string L_Appendix { get; set; }
        public string L_Version { get; set; }
        /// <summary>
        /// Count, start, max and step are independent nullable ints; nothing here checks that start
        /// or count stays within max.
        /// </summary>
        public Nullable<int> L_Count { get; set; }
        public Nullable<int> L_Start { get; set; }
        public Nullable<int> L_Max { get; set; }
        public Nullable<int> L_Step { get; set; }
        public string L_Result { get; set; }
        public string L_Memo { get; set; }
        public Nullable<int> L_SortOrder { get; set; }
        public Nullable<decimal> L_SysData { get; set; }
        public Nullable<DateTime> L_Deleted { get; set; }
        public Nullable<DateTime> L_TimeStamp { get; set; }
    }
}
