/*
 * Maps one row of plain values: optional Guid references to a technical asset, section, job,
 * operator and equipment, plus method, material, state, budget and consumption figures. Each
 * reference is a bare nullable Guid with no navigation property, so the class itself ties none of
 * them to an entity.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class SECREP
    {
        public Guid REP_PK { get; set; }
        public Guid? REP_TechAsst_REF { get; set; }
        public Guid? REP_Section_REF { get; set; }
        public Guid? REP_Job_REF { get; set; }
        public string REP_Key { get; set; }
        public string REP_Type { get; set; }
        public string REP_MethodGroup { get; set; }
        public string REP_Method { get; set; }
        public string REP_MethodCode { get; set; }
        public string REP_System { get; set; }
        /// <summary>
        /// Date and time are kept as two separate nullable DateTime values, and the class does not
        /// combine them.
        /// </summary>
        public DateTime? REP_Date { get; set; }
        public DateTime? REP_Time { get; set; }
        public Guid? REP_Operator_REF { get; set; }
        public Guid? REP_Equipment_REF { get; set; }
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
        /// <summary>
        /// Both are nullable, so a null means the column holds no value; the class sets neither of
        /// them itself.
        /// </summary>
        public DateTime? REP_Deleted { get; set; }
        public DateTime? REP_TimeStamp { get; set; }
    }
}
