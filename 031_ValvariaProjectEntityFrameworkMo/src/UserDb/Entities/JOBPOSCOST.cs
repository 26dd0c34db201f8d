/*
 * Holds one cost row of a job position as an Entity Framework entity, linked by a required key and
 * navigation to its JOBPOS. Besides item, price, VAT, discount and revenue columns, it carries
 * many paired Is and To values, delivery and removal records, Start and End timestamps, and bare
 * keys for supplier, equipment and operator. Every property is a plain stored value, so the class
 * neither computes nor enforces any price, margin or pair relation.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBPOSCOST
    {
        public System.Guid COST_PK { get; set; }
        public System.Guid COST_JobPos_FK { get; set; }
        public string COST_Key { get; set; }
        public string COST_Type { get; set; }
        public string COST_Position { get; set; }
        public string COST_WorkProc { get; set; }
        public string COST_ProductGroup { get; set; }
        public string COST_ItemNo { get; set; }
        public string COST_Text1 { get; set; }
        public string COST_Text2 { get; set; }
        public string COST_Text3 { get; set; }
        /// <summary>
        /// Purchase price, the two prices, revenue price and revenue margin are separate columns. A
        /// purchase price of 8 and a revenue price of 10 do not fill RevenueMargin with 2 unless
        /// other code sets it.
        /// </summary>
        public Nullable<decimal> COST_PurchasePrice { get; set; }
        public Nullable<System.DateTime> COST_PurchaseDate { get; set; }
        public Nullable<decimal> COST_Quantity1 { get; set; }
        public Nullable<decimal> COST_Quantity2 { get; set; }
        public string COST_Unit { get; set; }
        public Nullable<decimal> COST_Price1 { get; set; }
        public Nullable<decimal> COST_Price2 { get; set; }
        public Nullable<decimal> COST_VATRate { get; set; }
        public string COST_Status { get; set; }
        public Nullable<decimal> COST_Discount { get; set; }
        /// <summary>
        /// The flags are nullable and so have three states: true, false and unset. Code that reads
        /// them must treat null apart from false.
        /// </summary>
        public Nullable<bool> COST_FixedPrice { get; set; }
        public Nullable<bool> COST_WithEasyOfUse { get; set; }
        public Nullable<bool> COST_CarriagePaid { get; set; }
        public string COST_RevenueAccount { get; set; }
        public Nullable<decimal> COST_RevenuePrice { get; set; }
        public Nullable<decimal> COST_RevenueMargin { get; set; }
        public Nullable<bool> COST_GoverningPosition { get; set; }
        /// <summary>
        /// The supplier is held as a bare key plus a free-text reference, with no navigation
        /// property declared.
        /// </summary>
        public Nullable<System.Guid> COST_Supplier_REF { get; set; }
        public string COST_SupplierReference { get; set; }
        /// <summary>
        /// The stock count is a nullable int, and nothing here adjusts it from the delivery or
        /// removal quantities.
        /// </summary>
        public Nullable<int> COST_OnStock { get; set; }
        public Nullable<System.DateTime> COST_LastUsed { get; set; }
        public Nullable<System.DateTime> COST_OrderDate { get; set; }
        public string COST_Container { get; set; }
        public Nullable<decimal> COST_Percentage { get; set; }
        public string COST_Charge { get; set; }
        public Nullable<decimal> COST_InletMeasurement { get; set; }
        public Nullable<System.DateTime> COST_DurableIsDate { get; set; }
        public Nullable<System.DateTime> COST_DurableToDate { get; set; }
        /// <summary>
        /// The PotLife, ProcTime and HardenTime pairs are strings, while the MixTime and
        /// HeatingTime pairs are decimals, so comparing or sorting them needs different handling.
        /// PotLifeIs and PotlifeTo also differ in letter case, which matters for case-sensitive
        /// name lookups such as reflection.
        /// </summary>
        public string COST_PotLifeIs { get; set; }
        public string COST_PotlifeTo { get; set; }
        /// <summary>
        /// From here on most values come in Is and To pairs. The class does not require either
        /// value to be set or keep any order between them, so Is 25 with To 20 is stored as given.
        /// </summary>
        public Nullable<decimal> COST_MatDurableIs { get; set; }
        public Nullable<decimal> COST_MatDurableTo { get; set; }
        public Nullable<decimal> COST_ResinVolumeIs { get; set; }
        public Nullable<decimal> COST_ResinVolumeTo { get; set; }
        public Nullable<decimal> COST_MixRatioIs { get; set; }
        public Nullable<decimal> COST_MixRatioTo { get; set; }
        public Nullable<decimal> COST_MixTimeIs { get; set; }
        public Nullable<decimal> COST_MixTimeTo { get; set; }
        public Nullable<decimal> COST_StorageTempIs { get; set; }
        public Nullable<decimal> COST_StorageTempTo { get; set; }
        public Nullable<decimal> COST_SoilTempIs { get; set; }
        public Nullable<decimal> COST_SoilTempTo { get; set; }
        public Nullable<decimal> COST_MatTempIs { get; set; }
        public Nullable<decimal> COST_MatTempTo { get; set; }
        public Nullable<decimal> COST_TempProcessIs { get; set; }
        public Nullable<decimal> COST_TempProcessTo { get; set; }
        public Nullable<decimal> COST_ChannelTempIs { get; set; }
        public Nullable<decimal> COST_ChannelTempTo { get; set; }
        public string COST_ProcTimeIs { get; set; }
        public string COST_ProcTimeTo { get; set; }
        public string COST_HardenTimeIs { get; set; }
        public string COST_HardenTimeTo { get; set; }
        public Nullable<decimal> COST_DockPressureIs { get; set; }
        public Nullable<decimal> COST_DockPressureTo { get; set; }
        public Nullable<decimal> COST_ProcPressureIs { get; set; }
        public Nullable<decimal> COST_ProcPressureTo { get; set; }
        public Nullable<decimal> COST_InstallPressureIs { get; set; }
        public Nullable<decimal> COST_InstallPressureTo { get; set; }
        public Nullable<decimal> COST_WorkPressureIs { get; set; }
        public Nullable<decimal> COST_WorkPressureTo { get; set; }
        public Nullable<decimal> COST_OverlappIs { get; set; }
        public Nullable<decimal> COST_OverlappTo { get; set; }
        public Nullable<decimal> COST_DrumDistanceIs { get; set; }
        public Nullable<decimal> COST_DrumDistanceTo { get; set; }
        public Nullable<decimal> COST_VacuumIs { get; set; }
        public Nullable<decimal> COST_VacuumTo { get; set; }
        public Nullable<decimal> COST_HeatingTimeIs { get; set; }
        public Nullable<decimal> COST_HeatingTimeTo { get; set; }
        public Nullable<decimal> COST_TractionIs { get; set; }
        public Nullable<decimal> COST_TractionTo { get; set; }
        public Nullable<decimal> COST_HumidityIs { get; set; }
        public Nullable<decimal> COST_HumidityTo { get; set; }
        public Nullable<decimal> COST_RoughnessIs { get; set; }
        public Nullable<decimal> COST_RoughnessTo { get; set; }
        public Nullable<decimal> COST_SurfaceSolidityIs { get; set; }
        public Nullable<decimal> COST_SurfaceSolidityTo { get; set; }
        /// <summary>
        /// This pair is named DocuMatCheckIs and DokuMatCheckTo, so code that builds both property
        /// names from one stem finds only one of them.
        /// </summary>
        public string COST_DocuMatCheckIs { get; set; }
        public string COST_DokuMatCheckTo { get; set; }
        public Nullable<decimal> COST_DocuTempIs { get; set; }
        public Nullable<decimal> COST_DocuTempTo { get; set; }
        public Nullable<decimal> COST_StateRecord { get; set; }
        /// <summary>
        /// Delivery and removal are each recorded as supplier text, note, date and quantity,
        /// independent of each other and of the quantities above.
        /// </summary>
        public string COST_SupplierDelivered { get; set; }
        public string COST_DeliveryNote { get; set; }
        public Nullable<System.DateTime> COST_DeliveryDate { get; set; }
        public Nullable<decimal> COST_DeliveryQuantity { get; set; }
        public string COST_SupplierRemoved { get; set; }
        public string COST_RemoveNote { get; set; }
        public Nullable<System.DateTime> COST_RemoveDate { get; set; }
        public Nullable<decimal> COST_RemoveQuantity { get; set; }
        public Nullable<long> COST_Control { get; set; }
        /// <summary>
        /// Equipment and operator are bare keys without navigation properties here.
        /// </summary>
        public Nullable<System.Guid> COST_Equipment_REF { get; set; }
        public Nullable<System.Guid> COST_Operator_REF { get; set; }
        public string COST_Memo { get; set; }
        /// <summary>
        /// Start and End times are stored apart from the Is and To values above. No duration is
        /// derived, and an End earlier than Start is not rejected.
        /// </summary>
        public Nullable<System.DateTime> COST_HardenTimeStart { get; set; }
        public Nullable<System.DateTime> COST_HardenTimeEnd { get; set; }
        public Nullable<System.DateTime> COST_ProcTimeStart { get; set; }
        public Nullable<System.DateTime> COST_ProcTimeEnd { get; set; }
        public Nullable<System.DateTime> COST_MixTimeStart { get; set; }
        public Nullable<System.DateTime> COST_MixTimeEnd { get; set; }
        public Nullable<System.DateTime> COST_PotLifeStart { get; set; }
        public Nullable<System.DateTime> COST_PotLifeEnd { get; set; }
        public Nullable<System.DateTime> COST_HeatingTimeStart { get; set; }
        public Nullable<System.DateTime> COST_HeatingTimeEnd { get; set; }
        public Nullable<System.DateTime> COST_SiteTimeStart { get; set; }
        public Nullable<System.DateTime> COST_SiteTimeEnd { get; set; }
        public Nullable<int> COST_SortOrder { get; set; }
        public Nullable<decimal> COST_SysData { get; set; }
        /// <summary>
        /// Deleted is a nullable date that this class only stores; setting it does not hide the row
        /// in any way here.
        /// </summary>
        public Nullable<System.DateTime> COST_Deleted { get; set; }
        public Nullable<System.DateTime> COST_TimeStamp { get; set; }

        public virtual JOBPOS COST_JobPos_FKNavigation { get; set; }
    }
}
