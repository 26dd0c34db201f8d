/*
 * Stores one cost line under a JOBREPPOS as an Entity Framework entity: COST_JobRepPos_FK picks
 * the parent, and that parent's JOBREPCOST collection holds the same rows from the other side.
 * Apart from that link the class is plain storage with no logic, so every price, quantity and
 * timing value is exactly what the caller wrote. Almost every column is nullable, which by EF
 * convention maps to a nullable database column, so readers must handle null for any of them.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBREPCOST
    {
        public Guid COST_PK { get; set; }
        /// <summary>
        /// Non-nullable Guid, so by EF convention the relationship to JOBREPPOS is required and
        /// every cost line needs a parent position.
        /// </summary>
        public Guid COST_JobRepPos_FK { get; set; }
        public string COST_Key { get; set; }
        public string COST_Type { get; set; }
        public string COST_Position { get; set; }
        public string COST_ProductGroup { get; set; }
        public string COST_ItemNo { get; set; }
        public string COST_WorkProc { get; set; }
        public string COST_Text1 { get; set; }
        public string COST_Text2 { get; set; }
        public string COST_Text3 { get; set; }
        /// <summary>
        /// Money and quantity values are stored independently; the class computes no amount from
        /// Quantity1/2 and Price1/2, so any derived figure must be recalculated and written back by
        /// the caller when an input changes.
        /// </summary>
        public decimal? COST_PurchasePrice { get; set; }
        public DateTime? COST_PurchaseDate { get; set; }
        public decimal? COST_Quantity1 { get; set; }
        public decimal? COST_Quantity2 { get; set; }
        public string COST_Unit { get; set; }
        public decimal? COST_Price1 { get; set; }
        public decimal? COST_Price2 { get; set; }
        public decimal? COST_VATRate { get; set; }
        public string COST_Container { get; set; }
        public decimal? COST_Percentage { get; set; }
        public string COST_Charge { get; set; }
        public decimal? COST_InletMeasurement { get; set; }
        /// <summary>
        /// From here on most measurements come in Is/To pairs of one type; the class relates the
        /// two values of a pair in no way, so nothing stops a To value lying below its Is value or
        /// one side being null.
        /// </summary>
        public DateTime? COST_DurableIsDate { get; set; }
        public DateTime? COST_DurableToDate { get; set; }
        public string COST_PotLifeIs { get; set; }
        public string COST_PotlifeTo { get; set; }
        public decimal? COST_MatDurableIs { get; set; }
        public decimal? COST_MatDurableTo { get; set; }
        public decimal? COST_ResinVolumeIs { get; set; }
        public decimal? COST_ResinVolumeTo { get; set; }
        public decimal? COST_MixRatioIs { get; set; }
        public decimal? COST_MixRatioTo { get; set; }
        public decimal? COST_MixTimeIs { get; set; }
        public decimal? COST_MixTimeTo { get; set; }
        public decimal? COST_StorageTempIs { get; set; }
        public decimal? COST_StorageTempTo { get; set; }
        public decimal? COST_SoilTempIs { get; set; }
        public decimal? COST_SoilTempTo { get; set; }
        public decimal? COST_MatTempIs { get; set; }
        public decimal? COST_MatTempTo { get; set; }
        public decimal? COST_TempProcessIs { get; set; }
        public decimal? COST_TempProcessTo { get; set; }
        public decimal? COST_ChannelTempIs { get; set; }
        public decimal? COST_ChannelTempTo { get; set; }
        /// <summary>
        /// These Is/To pairs are strings rather than numbers, unlike the pairs around them, so they
        /// cannot be compared or summed in a query without parsing.
        /// </summary>
        public string COST_ProcTimeIs { get; set; }
        public string COST_ProcTimeTo { get; set; }
        public string COST_HardenTimeIs { get; set; }
        public string COST_HardenTimeTo { get; set; }
        public decimal? COST_DockPressureIs { get; set; }
        public decimal? COST_DockPressureTo { get; set; }
        public decimal? COST_ProcPressureIs { get; set; }
        public decimal? COST_ProcPressureTo { get; set; }
        public decimal? COST_InstallPressureIs { get; set; }
        public decimal? COST_InstallPressureTo { get; set; }
        public decimal? COST_WorkPressureIs { get; set; }
        public decimal? COST_WorkPressureTo { get; set; }
        public decimal? COST_OverlappIs { get; set; }
        public decimal? COST_OverlappTo { get; set; }
        public decimal? COST_DrumDistanceIs { get; set; }
        public decimal? COST_DrumDistanceTo { get; set; }
        public decimal? COST_VacuumIs { get; set; }
        public decimal? COST_VacuumTo { get; set; }
        public decimal? COST_HeatingTimeIs { get; set; }
        public decimal? COST_HeatingTimeTo { get; set; }
        public decimal? COST_TractionIs { get; set; }
        public decimal? COST_TractionTo { get; set; }
        public decimal? COST_HumidityIs { get; set; }
        public decimal? COST_HumidityTo { get; set; }
        public decimal? COST_RoughnessIs { get; set; }
        public decimal? COST_RoughnessTo { get; set; }
        public decimal? COST_SurfaceSolidityIs { get; set; }
        public decimal? COST_SurfaceSolidityTo { get; set; }
        public string COST_DocuMatCheckIs { get; set; }
        public string COST_DokuMatCheckTo { get; set; }
        public decimal? COST_DocuTempIs { get; set; }
        public decimal? COST_DocuTempTo { get; set; }
        public decimal? COST_StateRecord { get; set; }
        public string COST_Status { get; set; }
        public decimal? COST_Discount { get; set; }
        /// <summary>
        /// Nullable bools have three states; null means no value was stored and is distinct from
        /// false, so compare with true or false explicitly.
        /// </summary>
        public bool? COST_FixedPrice { get; set; }
        public bool? COST_WithEasyOfUse { get; set; }
        public bool? COST_CarriagePaid { get; set; }
        public string COST_RevenueAccount { get; set; }
        public decimal? COST_RevenuePrice { get; set; }
        public decimal? COST_RevenueMargin { get; set; }
        public bool? COST_GoverningPosition { get; set; }
        /// <summary>
        /// Guid fields ending in _REF have no navigation property in this class, so their targets
        /// are not loaded with the entity and need a separate lookup by key.
        /// </summary>
        public Guid? COST_Supplier_REF { get; set; }
        public string COST_SupplierReference { get; set; }
        public string COST_SupplierDelivered { get; set; }
        public string COST_DeliveryNote { get; set; }
        public DateTime? COST_DeliveryDate { get; set; }
        public decimal? COST_DeliveryQuantity { get; set; }
        public string COST_SupplierRemoved { get; set; }
        public string COST_RemoveNote { get; set; }
        public DateTime? COST_RemoveDate { get; set; }
        public decimal? COST_RemoveQuantity { get; set; }
        public int? COST_OnStock { get; set; }
        public DateTime? COST_LastUsed { get; set; }
        public DateTime? COST_OrderDate { get; set; }
        public Guid? COST_Equipment_REF { get; set; }
        public Guid? COST_Operator_REF { get; set; }
        public string COST_Memo { get; set; }
        /// <summary>
        /// Start/End DateTime pairs; no duration is stored or derived here, so a span such as end
        /// minus start is computed by readers and has no value when either side is null.
        /// </summary>
        public DateTime? COST_PotLifeStart { get; set; }
        public DateTime? COST_PotLifeEnd { get; set; }
        public DateTime? COST_MixTimeStart { get; set; }
        public DateTime? COST_MixTimeEnd { get; set; }
        public DateTime? COST_ProcTimeStart { get; set; }
        public DateTime? COST_ProcTimeEnd { get; set; }
        public DateTime? COST_HardenTimeStart { get; set; }
        public DateTime? COST_HardenTimeEnd { get; set; }
        public DateTime? COST_HeatingTimeStart { get; set; }
        public DateTime? COST_HeatingTimneEnd { get; set; }
        public DateTime? COST_SiteTimeStart { get; set; }
        public DateTime? COST_SiteTimeEnd { get; set; }
        public long? COST_Control { get; set; }
        public int? COST_SortOrder { get; set; }
        public decimal? COST_SysData { get; set; }
        public DateTime? COST_Deleted { get; set; }
        public DateTime? COST_TimeStamp { get; set; }

        /// <summary>
        /// Virtual so EF lazy-loading proxies can fill it on first access when enabled; otherwise
        /// it stays null until the query Includes it or the reference is loaded explicitly.
        /// </summary>
        public virtual JOBREPPOS COST_JobRepPos_FKNavigation { get; set; }
    }
}
