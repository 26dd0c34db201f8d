/*
 * Mirrors one Cartegraph task record: its identity, activity, estimated and actual dates,
 * location, cost and labor figures, and one field per Cartegraph asset type. The import handler
 * groups tasks by cgAssetIDField and decides storm pipe versus sewer main from cgAssetTypeField
 * and cgStormPipesField. It turns each task into a job, and into inspections where its asset ID
 * matches a loaded section. Cost fields are non-nullable decimals and hour and usage figures are
 * non-nullable doubles, so a missing value reads as 0, while every date is nullable.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    public class cgTasksClass : ICartegraphModel
    {        
        public string Oid { get; set; }
        /// <summary>
        /// The import handler looks up a task's job by comparing this value with JOB_Key. An
        /// inspection therefore gets a null job whenever no created job carries the same key.
        /// </summary>
        public string IDField { get; set; }
        public string ActivityField { get; set; }
        /// <summary>
        /// Nullable, so an absent actual start stays null instead of becoming DateTime.MinValue.
        /// </summary>
        public DateTime? StartDateActualField { get; set; }
        public DateTime? StopDateActualField { get; set; }
        public string cgADARampsField { get; set; }
        /// <summary>
        /// Held as a double rather than text, unlike LocatorAddressNumberField, so an absent number
        /// reads as 0.
        /// </summary>
        public double AddressNumberField { get; set; }
        public string cgAssetAndIdField { get; set; }
        /// <summary>
        /// Used three ways on import: as the key for grouping tasks, as a quoted value in the [ID]
        /// IN filter when fetching assets, and as the match for a section's OBJ_Key. All tasks that
        /// share it attach to the same section.
        /// </summary>
        public string cgAssetIDField { get; set; }
        /// <summary>
        /// Compared by exact, case-sensitive equality with "Storm Pipe". A differently cased or
        /// spaced value falls through to the storm pipe field test.
        /// </summary>
        public string cgAssetTypeField { get; set; }
        public string cgAthleticSpaceField { get; set; }
        public string cgBenchesField { get; set; }
        public string cgBridgesField { get; set; }
        public string cgBuildingsField { get; set; }
        public string CityField { get; set; }
        /// <summary>
        /// A decimal rather than a nullable value, so a record without this cost reads as 0 and
        /// cannot be told apart from a real zero. The same holds for every decimal cost field
        /// below.
        /// </summary>
        public decimal CostperUnitField { get; set; }
        public string DepartmentField { get; set; }
        public DateTime? DueDateField { get; set; }
        public string cgElectricalGeneratorsField { get; set; }
        public string EnteredByField { get; set; }
        public DateTime? EntryDateField { get; set; }
        public decimal EquipmentCostActualField { get; set; }
        public decimal EquipmentCostEstimatedField { get; set; }
        public string cgEquipmentField { get; set; }
        public DateTime? StartDateEstimatedField { get; set; }
        public DateTime? StopDateEstimatedField { get; set; }
        public string cgFacilitiesField { get; set; }
        public string cgFacilityLightingField { get; set; }
        public bool FEMAField { get; set; }
        public string cgFencesField { get; set; }
        public string cgFireProtectionField { get; set; }
        public string cgFloodProtectionGatesField { get; set; }
        public string cgFloodProtectionGeneratorsField { get; set; }
        public string cgFloodProtectionPumpsField { get; set; }
        public string cgFloodwallsField { get; set; }
        public string cgGuardrailsField { get; set; }
        public string cgHVACEquipmentField { get; set; }
        /// <summary>
        /// A plain boolean, so an absent value reads as false.
        /// </summary>
        public bool InactiveField { get; set; }
        public string IntersectingStreetField { get; set; }
        public decimal LaborCostActualField { get; set; }
        public decimal LaborCostEstimatedField { get; set; }
        public double LaborHoursActualField { get; set; }
        public double LaborHoursEstimatedField { get; set; }
        public string cgLandscapeArsField { get; set; }
        public DateTime? cgLastModifiedField { get; set; }
        public string LastModifiedByField { get; set; }
        public string cgLeveeEmbankmentsField { get; set; }
        public string cgLightFixturesField { get; set; }
        public string LocationDescriptionField { get; set; }
        public string LocatorAddressNumberField { get; set; }
        public string LocatorCityField { get; set; }
        public string LocatorStreetField { get; set; }
        public string cgMarkingsField { get; set; }
        public decimal MaterialCostActualField { get; set; }
        public decimal MaterialCostEstimatedField { get; set; }
        public string cgMonitorsField { get; set; }
        public string NotesField { get; set; }
        public decimal OtherCostActualField { get; set; }
        public decimal OtherCostEstimatedField { get; set; }
        public string cgParkAmensField { get; set; }
        public string cgParksField { get; set; }
        public string cgParkStructsField { get; set; }
        public string cgPavementAreaField { get; set; }
        public string cgPavementField { get; set; }
        public string PlanField { get; set; }
        public string cgPlayEquipsField { get; set; }
        public string cgPlaygroundsField { get; set; }
        public string cgPlumbingFixturesField { get; set; }
        public double cgPmProcessingUsageField { get; set; }
        public string cgPreemptionField { get; set; }
        public string PrimaryAttachmentField { get; set; }
        public string PriorityField { get; set; }
        public string cgPumpStationsField { get; set; }
        public string RequestField { get; set; }
        public string cgRoofingSystemsField { get; set; }
        public string ScenarioField { get; set; }
        public decimal EstimatedCostField { get; set; }
        public string cgSewerCleanoutsField { get; set; }
        public string cgSewerFacilitiesField { get; set; }
        public string cgSewerForceMainsField { get; set; }
        public string cgSewerLateralsField { get; set; }
        /// <summary>
        /// The storm pipe test does not read this field. A task lands in the sewer main list
        /// whenever neither storm pipe marker is set.
        /// </summary>
        public string cgSewerMainsField { get; set; }
        public string cgSewerManholesField { get; set; }
        public string cgSewerPumpsField { get; set; }
        public string cgSidewalksField { get; set; }
        public string cgSignsField { get; set; }
        public string cgSignalCabinetsField { get; set; }
        public string cgSignalControllersField { get; set; }
        public string cgSignalHeadsField { get; set; }
        public string cgSignalMonitorsField { get; set; }
        public string cgSignalizedIntersectionsField { get; set; }
        public string cgSpeedBumpsField { get; set; }
        public DateTime? StartDateField { get; set; }
        public string StateField { get; set; }
        public string StatusField { get; set; }
        public DateTime? StopDateField { get; set; }
        public string cgStormBasinsField { get; set; }
        public string cgStormChannelsField { get; set; }
        public string cgStormCulvertsField { get; set; }
        public string cgStormFacilitiesField { get; set; }
        public string cgStormInletsField { get; set; }
        public string cgStormManholesField { get; set; }
        public string cgStormOutletsField { get; set; }
        /// <summary>
        /// A non-empty value alone marks the task as a storm pipe task, whatever cgAssetTypeField
        /// says.
        /// </summary>
        public string cgStormPipesField { get; set; }
        public string cgStormPumpsField { get; set; }
        public string StreetField { get; set; }
        public string cgSupportsField { get; set; }
        public decimal TotalCostActualField { get; set; }
        public decimal TotalCostEstimatedField { get; set; }
        public string cgTrafficCamerasField { get; set; }
        public string cgTrafficDetectorsField { get; set; }
        public string cgTreesField { get; set; }
        /// <summary>
        /// The only field of this class that carries a unit. The object may be null, and even when
        /// present its Amount may be null.
        /// </summary>
        public Quantity UnitsCompletedField { get; set; }
        public double UsageField { get; set; }
        public string UsageUnitField { get; set; }
        public string cgWaterBackflowsField { get; set; }
        public string cgWaterFacilitiesField { get; set; }
        public string cgWaterHydrantsField { get; set; }
        public string cgWaterLateralsField { get; set; }
        public string cgWaterMainsField { get; set; }
        public string cgWaterMetersField { get; set; }
        public string cgWaterPumpsField { get; set; }
        public string cgWaterStorageTanksField { get; set; }
        public string cgWaterValvesField { get; set; }
        /// <summary>
        /// Passed to the inspection mapping for each section inspection the importer creates from
        /// this task.
        /// </summary>
        public string WorkOrderField { get; set; }
        public string ZipCodeField { get; set; }
    }
}
