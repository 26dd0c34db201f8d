/*
 * Holds one log entry that points at a database, a table directory, a record and a reference
 * through four nullable Guids. Who, where and the result are recorded as plain strings, and when
 * as a nullable date.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class METALOG
    {
        public Guid L_PK { get; set; }
        public Guid? L_Database_REF { get; set; }
        public Guid? L_TableDir_REF { get; set; }
        public Guid? L_Record_REF { get; set; }
        public Guid? L_Reference_REF { get; set; }
        public string L_Key { get; set; }
        public string L_Type { get; set; }
        public string L_Status { get; set; }
        public DateTime? L_DateTime { get; set; }
        public string L_User { get; set; }
        public string L_Workstation { get; set; }
        public string L_Appendix { get; set; }
        public string L_Version { get; set; }
        public Guid? L_GUID { get; set; }
        /// <summary>
        /// L_Count, L_Start, L_Max and L_Step are independent nullable ints, and nothing here keeps
        /// L_Start or L_Count within L_Max.
        /// </summary>
        public int? L_Count { get; set; }
        public int? L_Start { get; set; }
        public int? L_Max { get; set; }
        public int? L_Step { get; set; }
        public string L_Result { get; set; }
        public string L_Memo { get; set; }
        public int? L_SortOrder { get; set; }
        public decimal? L_SysData { get; set; }
        public DateTime? L_Deleted { get; set; }
        public DateTime? L_TimeStamp { get; set; }
    }
}
