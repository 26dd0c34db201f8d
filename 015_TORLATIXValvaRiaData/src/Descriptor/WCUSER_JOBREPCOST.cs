namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //*************** Datenstruktur-Beschreibung
    //Berichtsposition, Kalkulationsgrundlagen zur Position (Aufstellung Materialkosten etc.)
    public enum WCUSER_JOBREPCOST
    {
        /// <summary>
        /// This enum has the same member names as WCUSER_JOBPOSCOST but in a different order;
        /// ItemNo, WorkProc and the status block, for example, sit elsewhere. Map by name, not by
        /// number, when copying between the two cost tables.
        /// </summary>
        Unknown,
        COST_PK,
        COST_JobRepPos_FK,
        COST_Key,
        COST_Type,
        COST_Position,
        COST_ProductGroup,
        COST_ItemNo,
        COST_WorkProc,
        COST_Text1,
        COST_Text2,
        COST_Text3,
        COST_PurchasePrice,
        COST_PurchaseDate,
        COST_Quantity1,
        COST_Quantity2,
        COST_Unit,
        COST_Price1,
        COST_Price2,
        COST_VATRate,
        COST_Container,
        COST_Percentage,
        COST_Charge,
        COST_InletMeasurement,
        COST_DurableIsDate,
        COST_DurableToDate,
        COST_PotLifeIs,
        COST_PotlifeTo,
        COST_MatDurableIs,
        COST_MatDurableTo,
        COST_ResinVolumeIs,
        COST_ResinVolumeTo,
        COST_MixRatioIs,
        COST_MixRatioTo,
        COST_MixTimeIs,
        COST_MixTimeTo,
        COST_StorageTempIs,
        COST_StorageTempTo,
        COST_SoilTempIs,
        COST_SoilTempTo,
        COST_MatTempIs,
        COST_MatTempTo,
        COST_TempProcessIs,
        COST_TempProcessTo,
        COST_ChannelTempIs,
        COST_ChannelTempTo,
        COST_ProcTimeIs,
        COST_ProcTimeTo,
        COST_HardenTimeIs,
        COST_HardenTimeTo,
        COST_DockPressureIs,
        COST_DockPressureTo,
        COST_ProcPressureIs,
        COST_ProcPressureTo,
        COST_InstallPressureIs,
        COST_InstallPressureTo,
        COST_WorkPressureIs,
        COST_WorkPressureTo,
        COST_OverlappIs,
        COST_OverlappTo,
        COST_DrumDistanceIs,
        COST_DrumDistanceTo,
        COST_VacuumIs,
        COST_VacuumTo,
        COST_HeatingTimeIs,
        COST_HeatingTimeTo,
        COST_TractionIs,
        COST_TractionTo,
        COST_HumidityIs,
        COST_HumidityTo,
        COST_RoughnessIs,
        COST_RoughnessTo,
        COST_SurfaceSolidityIs,
        COST_SurfaceSolidityTo,
        COST_DocuMatCheckIs,
        COST_DokuMatCheckTo,
        COST_DocuTempIs,
        COST_DocuTempTo,
        COST_StateRecord,
        COST_Status,
        COST_Discount,
        COST_FixedPrice,
        COST_WithEasyOfUse,
        COST_CarriagePaid,
        COST_RevenueAccount,
        COST_RevenuePrice,
        COST_RevenueMargin,
        COST_GoverningPosition,
        COST_Supplier_REF,
        COST_SupplierReference,
        COST_SupplierDelivered,
        COST_DeliveryNote,
        COST_DeliveryDate,
        COST_DeliveryQuantity,
        COST_SupplierRemoved,
        COST_RemoveNote,
        COST_RemoveDate,
        COST_RemoveQuantity,
        COST_OnStock,
        COST_LastUsed,
        COST_OrderDate,
        COST_Equipment_REF,
        COST_Operator_REF,
        COST_Memo,
        COST_PotLifeStart,
        COST_PotLifeEnd,
        COST_MixTimeStart,
        COST_MixTimeEnd,
        COST_ProcTimeStart,
        COST_ProcTimeEnd,
        COST_HardenTimeStart,
        COST_HardenTimeEnd,
        COST_HeatingTimeStart,
        /// <summary>
        /// The spelling is kept as it stands because callers refer to the member by this name.
        /// WCUSER_JOBPOSCOST spells it COST_HeatingTimeEnd.
        /// </summary>
        COST_HeatingTimneEnd,
        COST_SiteTimeStart,
        COST_SiteTimeEnd,
        COST_Control,
        COST_SortOrder,
        COST_SysData,
        COST_Deleted,
        COST_TimeStamp,
        // from version 29.18
        V_COST_DoMillCut,       //bool     (self-defined variable with no ValvaRia relations)
        /// <summary>
        /// These appended V_ columns follow COST_TimeStamp in the same order as in
        /// WCUSER_JOBPOSCOST. The trailing comments give each column's value type.
        /// </summary>
        V_COST_GWEntry,         //bool     (self-defined variable with no ValvaRia relations)
        V_COST_PackingOK,       //bool     (self-defined variable with no ValvaRia relations)
        V_COST_PrepareSoil,     //bool     (self-defined variable with no ValvaRia relations)
        V_COST_ManufacturerResin, //string   (self-defined variable with no ValvaRia relations)
        V_COST_DoUVCheck,       // bool     (self-defined variable with no ValvaRia relations)
        V_COST_Calibration,     // double  (self-defined variable with no ValvaRia relations)
        V_COST_DisposeCondensate, // bool     (self-defined variable with no ValvaRia relations)
        V_COST_VisualInspection,    // bool     (self-defined variable with no ValvaRia relations)
        V_COST_FixPoints,          // bool     (self-defined variable with no ValvaRia relations)
        V_COST_PackageIntact,      // bool     (self-defined variable with no ValvaRia relations)
        V_COST_RepairDefects,      // bool     (self-defined variable with no ValvaRia relations)
        V_COST_RepairCorrosion,    // bool     (self-defined variable with no ValvaRia relations)
        V_COST_WaterSaturation,    // bool     (self-defined variable with no ValvaRia relations)
        V_COST_BondingBridge,      // bool     (self-defined variable with no ValvaRia relations)
        V_COST_LightBackgnd,       // bool     (self-defined variable with no ValvaRia relations)
        V_COST_DoAfterCare,        // bool     (self-defined variable with no ValvaRia relations)
        V_COST_TensileStrength,    // bool     (self-defined variable with no ValvaRia relations)
        V_COST_DoGrinding,         // bool     (self-defined variable with no ValvaRia relations)
    }
}
