/*
 * Holds one single method: key and grouping strings, position numbers, texts, purchase and sale
 * prices with quantities and a VAT rate, length rules, stock and supplier data, and equipment and
 * operator references. Two collections link it to method groups through MGSMX and to cost
 * positions through SMCPX. The rehab and method-group keys are nullable Guids with no navigations
 * here, so a method can exist without either. Prices, discount and margin are only stored; the
 * class computes nothing from them.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class SINGLEMETHOD
    {
        /// <summary>
        /// Empty HashSets let a new method collect MGSMX and SMCPX links before it is saved. SMCPX
        /// does not override Equals, so its set compares entries by reference.
        /// </summary>
        public SINGLEMETHOD()
        {
            MGSMX = new HashSet<MGSMX>();
            SMCPX = new HashSet<SMCPX>();
        }

        public Guid SM_PK { get; set; }
        public Guid? SM_Rehab_FK { get; set; }
        public Guid? SM_MethodGroup_FK { get; set; }
        public string SM_Key { get; set; }
        public string SM_Type { get; set; }
        public string SM_EvalGroup { get; set; }
        public string SM_DefectGroup { get; set; }
        public string SM_ProductGroup { get; set; }
        public string SM_Standard { get; set; }
        public string SM_WorkProc { get; set; }
        public int? SM_Number { get; set; }
        public string SM_Position { get; set; }
        public string SM_SubPosition { get; set; }
        public string SM_ItemNo { get; set; }
        public string SM_Text1 { get; set; }
        public string SM_Text2 { get; set; }
        public string SM_Text3 { get; set; }
        public decimal? SM_PurchasePrice { get; set; }
        public DateTime? SM_PurchaseDate { get; set; }
        public decimal? SM_Quantity1 { get; set; }
        public decimal? SM_Quantity2 { get; set; }
        public decimal? SM_Quantity3 { get; set; }
        public string SM_Unit { get; set; }
        /// <summary>
        /// The three prices and three quantities are separate nullable decimals; this class neither
        /// pairs PriceN with QuantityN nor multiplies them.
        /// </summary>
        public decimal? SM_Price1 { get; set; }
        public decimal? SM_Price2 { get; set; }
        public decimal? SM_Price3 { get; set; }
        public decimal? SM_VATRate { get; set; }
        public string SM_Status { get; set; }
        public long? SM_ObjectType { get; set; }
        public bool? SM_WholeLength { get; set; }
        public string SM_LengthType { get; set; }
        public decimal? SM_DefaultLength { get; set; }
        public string SM_DefaultLengthUnit { get; set; }
        public decimal? SM_AttributeLimit { get; set; }
        public string SM_Accessible { get; set; }
        public decimal? SM_Lifetime { get; set; }
        public int? SM_Color { get; set; }
        public string SM_Symbol { get; set; }
        public decimal? SM_Discount { get; set; }
        public bool? SM_FixedPrice { get; set; }
        public string SM_RevenueAccount { get; set; }
        public decimal? SM_RevenuePrice { get; set; }
        public decimal? SM_RevenueMargin { get; set; }
        public bool? SM_GoverningPosition { get; set; }
        public decimal? SM_MinLengthCharge { get; set; }
        public string SM_WastageCharge { get; set; }
        public decimal? SM_PerformAcceptance { get; set; }
        public Guid? SM_Supplier_REF { get; set; }
        public string SM_SupplierReference { get; set; }
        public int? SM_OnStock { get; set; }
        public DateTime? SM_LastUsed { get; set; }
        public DateTime? SM_OrderDate { get; set; }
        /// <summary>
        /// The equipment, operator and supplier references are plain Guid values; nothing here
        /// loads or checks the rows they name.
        /// </summary>
        public Guid? SM_Equipment_REF { get; set; }
        public Guid? SM_Operator_REF { get; set; }
        public string SM_Memo { get; set; }
        public int? SM_SortOrder { get; set; }
        public decimal? SM_SysData { get; set; }
        public DateTime? SM_Deleted { get; set; }
        public DateTime? SM_TimeStamp { get; set; }

        public virtual ICollection<MGSMX> MGSMX { get; set; }
        public virtual ICollection<SMCPX> SMCPX { get; set; }
    }
}
