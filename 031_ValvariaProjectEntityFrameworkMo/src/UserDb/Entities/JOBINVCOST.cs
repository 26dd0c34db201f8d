/*
 * Holds one cost line under a JOBINVPOS, reached through the required COST_JobInvPos_FK and its
 * navigation. It carries item texts, quantities, prices, revenue data, and optional supplier,
 * equipment and operator keys.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBINVCOST
    {
        public Guid COST_PK { get; set; }
        public Guid COST_JobInvPos_FK { get; set; }
        public string COST_Key { get; set; }
        public string COST_Type { get; set; }
        public string COST_Position { get; set; }
        public string COST_ProductGroup { get; set; }
        public string COST_ItemNo { get; set; }
        public string COST_Text1 { get; set; }
        public string COST_Text2 { get; set; }
        public string COST_Text3 { get; set; }
        /// <summary>
        /// Purchase price, both quantities, both prices, VAT rate, discount and revenue figures are
        /// separate nullable decimals, and the class computes no total. For example, a
        /// COST_Quantity1 of 3 with a COST_Price1 of 20 stores no 60 unless a caller writes it.
        /// </summary>
        public decimal? COST_PurchasePrice { get; set; }
        public DateTime? COST_PurchaseDate { get; set; }
        public decimal? COST_Quantity1 { get; set; }
        public decimal? COST_Quantity2 { get; set; }
        public string COST_Unit { get; set; }
        public decimal? COST_Price1 { get; set; }
        public decimal? COST_Price2 { get; set; }
        public decimal? COST_VATRate { get; set; }
        public string COST_Status { get; set; }
        public decimal? COST_Discount { get; set; }
        /// <summary>
        /// The bool? flags have three states, so null must be read apart from false.
        /// </summary>
        public bool? COST_FixedPrice { get; set; }
        public bool? COST_WithEasyOfUse { get; set; }
        public bool? COST_CarriagePaid { get; set; }
        public string COST_RevenueAccount { get; set; }
        public decimal? COST_RevenuePrice { get; set; }
        public decimal? COST_RevenueMargin { get; set; }
        public bool? COST_GoverningPosition { get; set; }
        /// <summary>
        /// COST_Supplier_REF carries only a key, while COST_SupplierReference is free text, and
        /// neither is checked here.
        /// </summary>
        public Guid? COST_Supplier_REF { get; set; }
        public string COST_SupplierReference { get; set; }
        public int? COST_OnStock { get; set; }
        public DateTime? COST_LastUsed { get; set; }
        public DateTime? COST_OrderDate { get; set; }
        public Guid? COST_Equipment_REF { get; set; }
        public Guid? COST_Operator_REF { get; set; }
        public string COST_Memo { get; set; }
        public int? COST_SortOrder { get; set; }
        public decimal? COST_SysData { get; set; }
        public DateTime? COST_Deleted { get; set; }
        public DateTime? COST_TimeStamp { get; set; }

        public virtual JOBINVPOS COST_JobInvPos_FKNavigation { get; set; }
    }
}
