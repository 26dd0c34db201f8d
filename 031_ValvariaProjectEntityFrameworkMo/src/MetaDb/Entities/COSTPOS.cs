/*
 * Describes one cost position as a property bag. Its only logic is the constructor, which gives
 * the SMCPX collection an empty HashSet so callers can add to it at once without a null check.
 * CP_PK is the only non-nullable value; the two _FK Guids and three _REF Guids are all nullable,
 * so a position may exist with none of them set. Prices, quantities, rates and margins are
 * independent nullable decimals, and nothing here computes one from another.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class COSTPOS
    {
        /// <summary>
        /// Runs for every new instance, but a setter can still replace SMCPX later, including with
        /// null.
        /// </summary>
        public COSTPOS()
        {
            SMCPX = new HashSet<SMCPX>();
        }

        public Guid CP_PK { get; set; }
        public Guid? CP_Rehab_FK { get; set; }
        public Guid? CP_SingleMethod_FK { get; set; }
        public string CP_Key { get; set; }
        public string CP_Type { get; set; }
        public string CP_ProductGroup { get; set; }
        public string CP_Position { get; set; }
        public string CP_ItemNo { get; set; }
        public string CP_Text1 { get; set; }
        public string CP_Text2 { get; set; }
        public string CP_Text3 { get; set; }
        public decimal? CP_PurchasePrice { get; set; }
        public DateTime? CP_PurchaseDate { get; set; }
        public decimal? CP_Quantity1 { get; set; }
        public decimal? CP_Quantity2 { get; set; }
        public decimal? CP_Quantity3 { get; set; }
        public string CP_Unit { get; set; }
        public decimal? CP_Price1 { get; set; }
        public decimal? CP_Price2 { get; set; }
        public decimal? CP_Price3 { get; set; }
        public decimal? CP_VATRate { get; set; }
        public string CP_Status { get; set; }
        public decimal? CP_Discount { get; set; }
        public bool? CP_FixedPrice { get; set; }
        public string CP_RevenueAccount { get; set; }
        public decimal? CP_RevenuePrice { get; set; }
        public decimal? CP_RevenueMargin { get; set; }
        public bool? CP_GoverningPosition { get; set; }
        public Guid? CP_Supplier_REF { get; set; }
        public string CP_SupplierReference { get; set; }
        public int? CP_OnStock { get; set; }
        public DateTime? CP_LastUsed { get; set; }
        public DateTime? CP_OrderDate { get; set; }
        public Guid? CP_Equipment_REF { get; set; }
        public Guid? CP_Operator_REF { get; set; }
        public string CP_Memo { get; set; }
        public int? CP_SortOrder { get; set; }
        public decimal? CP_SysData { get; set; }
        public DateTime? CP_Deleted { get; set; }
        public DateTime? CP_TimeStamp { get; set; }

        /// <summary>
        /// Virtual, so a derived class can override it; it starts empty and holds only what is
        /// added or loaded.
        /// </summary>
        public virtual ICollection<SMCPX> SMCPX { get; set; }
    }
}
