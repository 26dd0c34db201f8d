/*
 * Models one position inside a JOBREPORT and is the middle level of the report tree:
 * POS_JobReport_FK picks the parent report, and the two collections hold the position's cost lines
 * and status entries. POS_RepPos_REF and POS_Level are plain values with no navigation, so the
 * class neither loads nor checks any link between positions.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBREPPOS
    {
        /// <summary>
        /// Both collections start as empty HashSets so a new position can take children
        /// immediately; neither child type overrides Equals, so two distinct instances with the
        /// same key would both be kept.
        /// </summary>
        public JOBREPPOS()
        {
            JOBREPCOST = new HashSet<JOBREPCOST>();
            JOBREPSTAT = new HashSet<JOBREPSTAT>();
        }

        public Guid POS_PK { get; set; }
        public Guid POS_JobReport_FK { get; set; }
        public Guid? POS_RepPos_REF { get; set; }
        public string POS_Type { get; set; }
        public int? POS_Level { get; set; }
        public string POS_ProductGroup { get; set; }
        public string POS_RehabGroup { get; set; }
        public Guid? POS_MethodGroup_REF { get; set; }
        public Guid? POS_SingleMethod_REF { get; set; }
        public Guid? POS_CostPos_REF { get; set; }
        public string POS_WorkProc { get; set; }
        public int? POS_Number { get; set; }
        public string POS_Position { get; set; }
        public string POS_SubPosition { get; set; }
        public string POS_ItemNo { get; set; }
        public string POS_Text1 { get; set; }
        public string POS_Text2 { get; set; }
        public string POS_Text3 { get; set; }
        /// <summary>
        /// Quantities, prices, discounts and totals are independent columns; nothing here
        /// recomputes POS_Total1 or POS_Total2 when a quantity, price or discount changes, so the
        /// caller must keep them consistent.
        /// </summary>
        public decimal? POS_Quantity1 { get; set; }
        public decimal? POS_Quantity2 { get; set; }
        public string POS_Unit { get; set; }
        public decimal? POS_Price1 { get; set; }
        public decimal? POS_Price2 { get; set; }
        public decimal? POS_Discount1 { get; set; }
        public decimal? POS_Discount2 { get; set; }
        public decimal? POS_VATRate { get; set; }
        public decimal? POS_Total1 { get; set; }
        public decimal? POS_Total2 { get; set; }
        public int? POS_Priority { get; set; }
        public bool? POS_WithEasyToUse { get; set; }
        public bool? POS_Silo { get; set; }
        public bool? POS_CarriagePaid { get; set; }
        public bool? POS_Offers { get; set; }
        public decimal? POS_WaterConsumption { get; set; }
        public decimal? POS_ElectricConsumption { get; set; }
        public string POS_Recipient { get; set; }
        public string POS_DeliveryNote { get; set; }
        public string POS_CargoShip { get; set; }
        public decimal? POS_Distance { get; set; }
        public int? POS_ClockPos1 { get; set; }
        public int? POS_ClockPos2 { get; set; }
        public int? POS_Color { get; set; }
        /// <summary>
        /// Guid references with no navigation properties; loading their targets takes a separate
        /// query by key.
        /// </summary>
        public Guid? POS_JobPos_REF { get; set; }
        public string POS_ObjectType { get; set; }
        public Guid? POS_Object_REF { get; set; }
        public Guid? POS_Zone_REF { get; set; }
        public Guid? POS_WorkGroup_REF { get; set; }
        public Guid? POS_WorkProc_REF { get; set; }
        public Guid? POS_Operator_REF { get; set; }
        public Guid? POS_Present_REF { get; set; }
        public Guid? POS_Equipment_REF { get; set; }
        public Guid? POS_Camera_REF { get; set; }
        public string POS_DocuBefore { get; set; }
        public string POS_DocuMillCut { get; set; }
        public string POS_DocuAfter { get; set; }
        public string POS_Memo { get; set; }
        public string POS_GAEBStatus { get; set; }
        public string POS_MERGEStatus { get; set; }
        public string POS_WORKStatus { get; set; }
        public int? POS_SortOrder { get; set; }
        public decimal? POS_SysData { get; set; }
        public DateTime? POS_Deleted { get; set; }
        public DateTime? POS_TimeStamp { get; set; }

        public virtual JOBREPORT POS_JobReport_FKNavigation { get; set; }
        /// <summary>
        /// Virtual collections allow EF lazy-loading proxies; the public setter can swap the whole
        /// set, and setting it to null undoes the constructor's empty default.
        /// </summary>
        public virtual ICollection<JOBREPCOST> JOBREPCOST { get; set; }
        public virtual ICollection<JOBREPSTAT> JOBREPSTAT { get; set; }
    }
}
