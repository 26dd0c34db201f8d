/*
 * Represents one line of a job invoice as an Entity Framework entity. Each line is tied by a
 * required key and navigation to its JOBINVOICE and owns a collection of JOBINVCOST rows that the
 * constructor seeds empty. Many column names repeat those of JOBPOS, but neither class derives
 * from the other or shares an interface, so moving values between them means copying property by
 * property. Quantities, prices, totals and formulas are plain stored values: nothing here
 * evaluates a formula or multiplies quantity by price.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBINVPOS
    {
        /// <summary>
        /// Seeds JOBINVCOST with an empty HashSet so cost rows can be added to a new line without a
        /// null check.
        /// </summary>
        public JOBINVPOS()
        {
            this.JOBINVCOST = new HashSet<JOBINVCOST>();
        }

        public System.Guid POS_PK { get; set; }
        /// <summary>
        /// This is the required key of the invoice that owns this line; it is the other side of
        /// JOBINVOICE.JOBINVPOS. This code does not keep the two sides in step.
        /// </summary>
        public System.Guid POS_JobInvoice_FK { get; set; }
        public System.Nullable<System.Guid> POS_InvPos_REF { get; set; }
        public string POS_Type { get; set; }
        public Nullable<int> POS_Level { get; set; }
        public string POS_Position { get; set; }
        public string POS_ProductGroup { get; set; }
        public string POS_RehabGroup { get; set; }
        public System.Nullable<System.Guid> POS_MethodGroup_REF { get; set; }
        public System.Nullable<System.Guid> POS_SingleMethod_REF { get; set; }
        public System.Nullable<System.Guid> POS_CostPos_REF { get; set; }
        public string POS_ItemNo { get; set; }
        public string POS_Text1 { get; set; }
        public string POS_Text2 { get; set; }
        public string POS_Text3 { get; set; }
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
        /// <summary>
        /// Totals are stored on their own: a quantity of 3 at a price of 10 does not make
        /// POS_Total1 equal 30 unless other code writes it.
        /// </summary>
        public Nullable<decimal> POS_Total1 { get; set; }
        public Nullable<decimal> POS_Total2 { get; set; }
        public Nullable<decimal> POS_Total3 { get; set; }
        public Nullable<bool> POS_Offers { get; set; }
        public string POS_Formula1 { get; set; }
        public string POS_Formula2 { get; set; }
        public string POS_FormulaResult { get; set; }
        public Nullable<bool> POS_ReportsTo { get; set; }
        public Nullable<bool> POS_IsCharged { get; set; }
        public Nullable<int> POS_Priority { get; set; }
        public Nullable<decimal> POS_WaterConsumption { get; set; }
        public Nullable<decimal> POS_ElectricConsumption { get; set; }
        /// <summary>
        /// Like the other Guid? keys below, this is a bare key with no navigation property declared
        /// here.
        /// </summary>
        public Nullable<System.Guid> POS_JobPos_REF { get; set; }
        public Nullable<System.Guid> POS_Report_REF { get; set; }
        public Nullable<System.Guid> POS_RepPos_REF { get; set; }
        public string POS_ObjectType { get; set; }
        public string POS_Object { get; set; }
        public string POS_Profile { get; set; }
        public Nullable<decimal> POS_Size1 { get; set; }
        public Nullable<decimal> POS_Size2 { get; set; }
        public string POS_Material { get; set; }
        public Nullable<decimal> POS_Distance { get; set; }
        public Nullable<int> POS_ClockPos1 { get; set; }
        public Nullable<int> POS_ClockPos2 { get; set; }
        public Nullable<int> POS_Color { get; set; }
        public Nullable<System.Guid> POS_Object_REF { get; set; }
        public Nullable<System.Guid> POS_Operator_REF { get; set; }
        public Nullable<System.Guid> POS_Present_REF { get; set; }
        public Nullable<System.Guid> POS_Equipment_REF { get; set; }
        public Nullable<System.Guid> POS_Camera_REF { get; set; }
        public Nullable<int> POS_SortOrder { get; set; }
        public Nullable<decimal> POS_SysData { get; set; }
        public Nullable<System.DateTime> POS_Deleted { get; set; }
        public Nullable<System.DateTime> POS_TimeStamp { get; set; }

        public virtual JOBINVOICE POS_JobInvoice_FKNavigation { get; set; }
        public virtual ICollection<JOBINVCOST> JOBINVCOST { get; set; }
    }
}
