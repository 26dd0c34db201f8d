/*
 * Holds one NODREP row as plain properties with no navigation members; every link, including
 * REP_Node_REF and REP_Job_REF, is a nullable Guid, so a row may exist with none of them set and
 * any join must be written by the caller.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class NODREP
    {
        public Guid REP_PK { get; set; }
        public Guid? REP_TechAsst_REF { get; set; }
        public Guid? REP_Node_REF { get; set; }
        public Guid? REP_Job_REF { get; set; }
        public string REP_Key { get; set; }
        public string REP_Type { get; set; }
        public string REP_MethodGroup { get; set; }
        public string REP_Method { get; set; }
        public string REP_MethodCode { get; set; }
        public string REP_System { get; set; }
        /// <summary>
        /// REP_Date and REP_Time are two separate nullable DateTime columns; each may be null
        /// independently, so code that merges them must handle either half missing.
        /// </summary>
        public DateTime? REP_Date { get; set; }
        public DateTime? REP_Time { get; set; }
        public Guid? REP_Operator_REF { get; set; }
        public Guid? REP_Equipment_REF { get; set; }
        /// <summary>
        /// Budget, time used, water consumption, warranty and sludge amount are decimal? with no
        /// unit column beside them.
        /// </summary>
        public decimal? REP_Budget { get; set; }
        public string REP_State { get; set; }
        public DateTime? REP_StateDate { get; set; }
        public string REP_MaterialGroup { get; set; }
        public string REP_Material { get; set; }
        public decimal? REP_TimeUsed { get; set; }
        public decimal? REP_WaterConsumption { get; set; }
        public decimal? REP_Warranty { get; set; }
        public decimal? REP_SludgeAmount { get; set; }
        public string REP_Memo { get; set; }
        public int? REP_SortOrder { get; set; }
        public decimal? REP_SysData { get; set; }
        public DateTime? REP_Deleted { get; set; }
        public DateTime? REP_TimeStamp { get; set; }
    }
}
