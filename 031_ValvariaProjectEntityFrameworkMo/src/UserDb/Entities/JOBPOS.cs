/*
 * Models one position of a job as an Entity Framework entity. A position belongs to a JOB through
 * a required key, and optionally to a JOBVAR through a nullable one. It owns five child
 * collections of attributes, costs, extensions, media and statuses, which the constructor seeds
 * empty. The remaining properties store texts, quantities, prices, totals, scheduling dates,
 * object and defect details, geometry text and workflow statuses as plain values. No property
 * computes or validates another, so keeping totals in line with quantities and prices is up to the
 * code that writes them.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBPOS
    {
        /// <summary>
        /// Every child collection starts as an empty HashSet, so a new position can take children
        /// at once. Because the shown entities do not override Equals, the sets compare items by
        /// reference.
        /// </summary>
        public JOBPOS()
        {
            this.JOBPOSATTR = new HashSet<JOBPOSATTR>();
            this.JOBPOSCOST = new HashSet<JOBPOSCOST>();
            this.JOBPOSEXT = new HashSet<JOBPOSEXT>();
            this.JOBPOSMM = new HashSet<JOBPOSMM>();
            this.JOBPOSSTAT = new HashSet<JOBPOSSTAT>();
        }

        public System.Guid POS_PK { get; set; }
        public System.Guid POS_Job_FK { get; set; }
        /// <summary>
        /// This key is nullable, so a position may exist without a variant; when it is null,
        /// POS_JobVariant_FKNavigation has nothing to point at.
        /// </summary>
        public System.Nullable<System.Guid> POS_JobVariant_FK { get; set; }
        /// <summary>
        /// This is a bare key with no navigation property here, and the class does not check that
        /// the value it holds exists.
        /// </summary>
        public System.Nullable<System.Guid> POS_JobPos_REF { get; set; }
        public string POS_Type { get; set; }
        public Nullable<int> POS_Level { get; set; }
        public string POS_ProductGroup { get; set; }
        public string POS_RehabGroup { get; set; }
        public System.Nullable<System.Guid> POS_MethodGroup_REF { get; set; }
        public System.Nullable<System.Guid> POS_SingleMethod_REF { get; set; }
        public System.Nullable<System.Guid> POS_CostPos_REF { get; set; }
        public string POS_WorkProc { get; set; }
        public Nullable<int> POS_Number { get; set; }
        public string POS_Position { get; set; }
        public string POS_SubPosition { get; set; }
        public string POS_ItemNo { get; set; }
        public string POS_Text1 { get; set; }
        public string POS_Text2 { get; set; }
        public string POS_Text3 { get; set; }
        /// <summary>
        /// The three quantity, price and total slots are independent columns: changing Quantity1
        /// leaves Total1 untouched.
        /// </summary>
        public Nullable<decimal> POS_Quantity1 { get; set; }
        public Nullable<decimal> POS_Quantity2 { get; set; }
        public Nullable<decimal> POS_Quantity3 { get; set; }
        public string POS_Unit { get; set; }
        public Nullable<decimal> POS_Price1 { get; set; }
        public Nullable<decimal> POS_Price2 { get; set; }
        public Nullable<decimal> POS_Price3 { get; set; }
        public Nullable<decimal> POS_Discount1 { get; set; }
        public Nullable<decimal> POS_Discount2 { get; set; }
        public Nullable<decimal> POS_VATRate { get; set; }
        public Nullable<decimal> POS_Total1 { get; set; }
        public Nullable<decimal> POS_Total2 { get; set; }
        public Nullable<decimal> POS_Total3 { get; set; }
        public string POS_Formula1 { get; set; }
        public string POS_Formula2 { get; set; }
        public string POS_FormulaResult { get; set; }
        public Nullable<bool> POS_Finished { get; set; }
        public Nullable<bool> POS_ReportsTo { get; set; }
        public Nullable<bool> POS_IsCharged { get; set; }
        /// <summary>
        /// Dates and times are separate DateTime? columns. A value stored in POS_StartTime still
        /// carries a date part, and nothing here merges it with POS_StartDate.
        /// </summary>
        public Nullable<System.DateTime> POS_StartDate { get; set; }
        public Nullable<System.DateTime> POS_EndDate { get; set; }
        public Nullable<System.DateTime> POS_StartTime { get; set; }
        public Nullable<System.DateTime> POS_EndTime { get; set; }
        public Nullable<System.DateTime> POS_ExecutionDate { get; set; }
        public Nullable<int> POS_Priority { get; set; }
        public Nullable<decimal> POS_WaterConsumption { get; set; }
        public Nullable<decimal> POS_ElectricConsumption { get; set; }
        public Nullable<System.Guid> POS_Inspection_REF { get; set; }
        public string POS_ObjectType { get; set; }
        public string POS_Object { get; set; }
        public Nullable<System.Guid> POS_Object_REF { get; set; }
        public Nullable<decimal> POS_ObjectLength { get; set; }
        public string POS_DefectCode { get; set; }
        public string POS_Defect { get; set; }
        public Nullable<System.Guid> POS_Defect_REF { get; set; }
        public string POS_FromInfo { get; set; }
        public string POS_ToInfo { get; set; }
        public Nullable<decimal> POS_Length { get; set; }
        public string POS_Profile { get; set; }
        public Nullable<decimal> POS_Size1 { get; set; }
        public Nullable<decimal> POS_Size2 { get; set; }
        public string POS_Material { get; set; }
        public Nullable<decimal> POS_Distance { get; set; }
        public Nullable<int> POS_ClockPos1 { get; set; }
        public Nullable<int> POS_ClockPos2 { get; set; }
        public Nullable<int> POS_Color { get; set; }
        public Nullable<System.Guid> POS_Zone_REF { get; set; }
        public Nullable<System.Guid> POS_WorkGroup_REF { get; set; }
        public Nullable<System.Guid> POS_WorkProc_REF { get; set; }
        public Nullable<System.Guid> POS_Operator_REF { get; set; }
        public Nullable<System.Guid> POS_Present_REF { get; set; }
        public Nullable<System.Guid> POS_Equipment_REF { get; set; }
        public Nullable<System.Guid> POS_Camera_REF { get; set; }
        /// <summary>
        /// Geometry is kept as plain text; nothing in this class parses it or checks its syntax.
        /// </summary>
        public string POS_Shape_WKT { get; set; }
        public string POS_GAEBStatus { get; set; }
        public string POS_MERGEStatus { get; set; }
        public string POS_WorkStatus { get; set; }
        public Nullable<long> POS_Control { get; set; }
        public Nullable<int> POS_SortOrder { get; set; }
        public Nullable<decimal> POS_SysData { get; set; }
        public Nullable<System.DateTime> POS_Deleted { get; set; }
        public Nullable<System.DateTime> POS_TimeStamp { get; set; }
        /// <summary>
        /// This is the navigation for the optional variant. It can be null even when
        /// POS_Job_FKNavigation is set.
        /// </summary>
        public virtual JOBVAR POS_JobVariant_FKNavigation { get; set; }
        public virtual JOB POS_Job_FKNavigation { get; set; }
        public virtual ICollection<JOBPOSATTR> JOBPOSATTR { get; set; }
        public virtual ICollection<JOBPOSCOST> JOBPOSCOST { get; set; }
        public virtual ICollection<JOBPOSEXT> JOBPOSEXT { get; set; }
        public virtual ICollection<JOBPOSMM> JOBPOSMM { get; set; }
        public virtual ICollection<JOBPOSSTAT> JOBPOSSTAT { get; set; }
    }
}
