namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //*************** Datenstruktur-Beschreibung
    //Ersterfassung Kalkulationsgrundlagen zum Auftrag (Aufstellung Materialkosten etc.)
    public enum WCUSER_JOBPOSCOST
    {
        /// <summary>
        /// Unknown is 0, which puts COST_PK at 1. Each member's integer value is its column index,
        /// so the order here must match the table's column order exactly.
        /// </summary>
        Unknown,
        COST_PK,
        COST_JobPos_FK,
        COST_Key,
        COST_Type,
        COST_Position,
        COST_WorkProc,
        COST_ProductGroup,
        COST_ItemNo,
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
        COST_OnStock,
        COST_LastUsed,
        COST_OrderDate,
        /// <summary>
        /// This column and the ones after it keep their positions here. WCUSER_JOBREPCOST lists the
        /// same names in a different order, so an index from one enum cannot be used to read the
        /// other table.
        /// </summary>
        COST_Container, //Behälterkennung
        COST_Percentage, //Prozentsatz
        COST_Charge,
        COST_InletMeasurement,
        /// <summary>
        /// The Is/To members come in pairs, an actual value followed by its target or limit. Both
        /// halves must stay next to each other, because moving one renumbers everything after it.
        /// </summary>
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
        COST_SupplierDelivered,
        COST_DeliveryNote,
        COST_DeliveryDate,
        COST_DeliveryQuantity,
        COST_SupplierRemoved,
        COST_RemoveNote,
        COST_RemoveDate,
        COST_RemoveQuantity,
        COST_Control,
        COST_Equipment_REF,
        COST_Operator_REF,
        COST_Memo,
        /// <summary>
        /// Start/End pairs record the measured times. The Is/To pairs above hold the actual and
        /// target values for the same quantities.
        /// </summary>
        COST_HardenTimeStart,
        COST_HardenTimeEnd,
        COST_ProcTimeStart,
        COST_ProcTimeEnd,
        COST_MixTimeStart,
        COST_MixTimeEnd,
        COST_PotLifeStart,
        COST_PotLifeEnd,
        COST_HeatingTimeStart,
        COST_HeatingTimeEnd,
        COST_SiteTimeStart,
        COST_SiteTimeEnd,
        COST_SortOrder,
        COST_SysData,
        COST_Deleted,
        /// <summary>
        /// COST_TimeStamp closes the base column set. The V_ members below were appended after it,
        /// so older tables that lack them still line up by index for every earlier column.
        /// </summary>
        COST_TimeStamp,
        // from version 29.18
        V_COST_DoMillCut,       //bool     (self-defined variable with no ValvaRia relations)
        /// <summary>
        /// The trailing comments give the value type of each V_ column: mostly bool, with one
        /// string and one double. The same list is repeated in WCUSER_JOBREPCOST, and both lists
        /// must be kept in the same order.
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
