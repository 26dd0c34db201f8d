/*
 * Holds one structure-inventory record as plain data, alongside two small classes that describe
 * the additional-information answers attached to that record. No member runs logic, validates or
 * converts anything, so a value that is assigned is read back exactly as given, and any rules
 * about the values belong to the code that fills or reads these objects. Many attributes come as a
 * nullable int ending in Code next to a string of the same stem ending in Type, and nothing here
 * keeps the two in step. The array members start out null until a caller assigns them.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model
{
    /// <summary>
    /// Only auto-properties are added on top of whatever LucityBaseObject supplies. They are listed
    /// in ordinal, case-sensitive name order, which is why User1Code comes after User19 and GPSDate
    /// comes before GeneralComment. The array and M_/R_ members at the end are the exception. Keep
    /// that order when inserting a property so it can be found by name.
    /// </summary>
    public class LucityStructureInventory : LucityBaseObject
    {
        /// <summary>
        /// A non-nullable bool reads as false until it is set, so "never supplied" and "false" look
        /// the same. The int? and decimal? members can tell these apart by holding null.
        /// </summary>
        public bool Active { get; set; }
        /// <summary>
        /// Not every Code member is numeric. This one and a few others, such as MaintenanceZoneCode
        /// and ReceivingStreamCode, are strings, so check each property's type rather than relying
        /// on the suffix.
        /// </summary>
        public string AlternateZoneCode { get; set; }
        public string AlternateZoneType { get; set; }
        public string AssetClassCode { get; set; }
        public string AssetClassType { get; set; }
        public int? AttributeSize { get; set; }
        public int? AttributeType { get; set; }
        /// <summary>
        /// Offsets, elevations, costs and scores use decimal?, which stores base-10 values exactly.
        /// For example, 0.1 plus 0.2 gives exactly 0.3 here, unlike with double.
        /// </summary>
        public decimal? AttributeXOffset { get; set; }
        public decimal? AttributeYOffset { get; set; }
        public int? AutoNumber { get; set; }
        public int? BenchCode { get; set; }
        public string BenchType { get; set; }
        public string BuildingNumber { get; set; }
        public int? BuildingNumericPart { get; set; }
        public string BuildingStringPart { get; set; }
        /// <summary>
        /// This is a typical Code/Type pair. Setting CityCode leaves CityType untouched, so a
        /// caller that changes one has to update the other itself or the two may disagree.
        /// </summary>
        public int? CityCode { get; set; }
        public string CityType { get; set; }
        public int? CleaningFrequency { get; set; }
        public int? CleaningFrequencyUnitsCode { get; set; }
        public string CleaningFrequencyUnitsType { get; set; }
        public int? CleanoutTypeCode { get; set; }
        public string CleanoutTypeType { get; set; }
        public string CollectedBy { get; set; }
        public int? ComponentTypeCode { get; set; }
        public string ComponentTypeType { get; set; }
        public int? ConditionCode { get; set; }
        public string ConditionType { get; set; }
        public int? ConeOrTopCode { get; set; }
        public int? ConeOrTopShapeCode { get; set; }
        public string ConeOrTopShapeType { get; set; }
        public string ConeOrTopType { get; set; }
        public decimal? ConsequenceOfFailure { get; set; }
        public int? CoverFitCode { get; set; }
        public string CoverFitType { get; set; }
        public int? CoverPondingCode { get; set; }
        public string CoverPondingType { get; set; }
        public int? CoverSizeCode { get; set; }
        public string CoverSizeType { get; set; }
        public int? CoverTypeCode { get; set; }
        public string CoverTypeType { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// Most date-like values, including this one, are plain strings. No format is enforced, and
        /// comparing them compares text rather than points in time.
        /// </summary>
        public string CreationDateTime { get; set; }
        public string DefaultWorkOrderCategoryCode { get; set; }
        public string DefaultWorkOrderCategoryType { get; set; }
        public decimal? DiameterOrLength { get; set; }
        public bool DocumentAvailable { get; set; }
        public string DrainageArea { get; set; }
        public int? FixedAssetID { get; set; }
        public string FlowBasin { get; set; }
        public int? FlowDirectionCode { get; set; }
        public string FlowDirectionType { get; set; }
        public decimal? FlowSummary { get; set; }
        public decimal? FrameOffsetInches { get; set; }
        public int? GISSubTypeCode { get; set; }
        public string GISSubTypeType { get; set; }
        /// <summary>
        /// GPSDate is a string, like most date-like values, while GPSFlag beside it is a bool that
        /// defaults to false.
        /// </summary>
        public string GPSDate { get; set; }
        public bool GPSFlag { get; set; }
        public string GeneralComment { get; set; }
        public string GeneralLocation { get; set; }
        public int? GradeAdjustmentCode { get; set; }
        public int? GradeAdjustmentDepthInches { get; set; }
        public int? GradeAdjustmentMinimumDiameter { get; set; }
        public string GradeAdjustmentType { get; set; }
        public int? GradePlusOrMinus { get; set; }
        public decimal? HighPipeElevation { get; set; }
        public int? IllicitStatusCode { get; set; }
        public string IllicitStatusType { get; set; }
        public int? IllicitTypeCode { get; set; }
        public string IllicitTypeType { get; set; }
        public int? ImproveMethodCode { get; set; }
        public string ImproveMethodType { get; set; }
        public bool InMap { get; set; }
        public int? InflowDishCode { get; set; }
        public string InflowDishType { get; set; }
        public string InspectionDate { get; set; }
        public int? InspectionFrequency { get; set; }
        public int? InspectionFrequencyUnitsCode { get; set; }
        public string InspectionFrequencyUnitsType { get; set; }
        /// <summary>
        /// InstallationDate is the only date member typed as DateTime?. Code that copies dates
        /// between properties must convert between this and the string-typed dates.
        /// </summary>
        public DateTime? InstallationDate { get; set; }
        public string Instructions1 { get; set; }
        public string Instructions2 { get; set; }
        public string Instructions3 { get; set; }
        public string Instructions4 { get; set; }
        public string Instructions5 { get; set; }
        public decimal? InvertElevation { get; set; }
        public int? LandUseCode { get; set; }
        public string LandUseType { get; set; }
        public string LastCleaningDate { get; set; }
        public string LastModifiedBy { get; set; }
        /// <summary>
        /// The modification date and time are held in two separate strings. Any combined timestamp
        /// has to be built by the caller from both.
        /// </summary>
        public string LastModifiedDate { get; set; }
        public string LastModifiedTime { get; set; }
        public string LastSamplingDate { get; set; }
        public string LastWorkOrderTaskDate { get; set; }
        public int? LinedCode { get; set; }
        public string LinedType { get; set; }
        public int? LinerCode { get; set; }
        public string LinerType { get; set; }
        public int? LocationCode { get; set; }
        public string LocationType { get; set; }
        /// <summary>
        /// Free-text members such as LongNote and GeneralComment carry no length limit in this
        /// class.
        /// </summary>
        public string LongNote { get; set; }
        public string LotLocation { get; set; }
        public string MACPDate { get; set; }
        public int? MACPFrequency { get; set; }
        public int? MACPFrequencyUnitsCode { get; set; }
        public string MACPFrequencyUnitsType { get; set; }
        public string MaintenanceZoneCode { get; set; }
        public string MaintenanceZoneType { get; set; }
        public int? ManagedByCode { get; set; }
        public string ManagedByType { get; set; }
        public decimal? ManholeRimElevation { get; set; }
        public string MapPageNumber { get; set; }
        public int? MapStatusCode { get; set; }
        public string MapStatusType { get; set; }
        public decimal? Mitigation { get; set; }
        public string NextCleaningDate { get; set; }
        public string NextInspectionDate { get; set; }
        public string NextMACP { get; set; }
        public string NextSamplingDate { get; set; }
        public bool NoWorkOrdersPMsOrRequests { get; set; }
        public int? NumberHolesInCover { get; set; }
        public int? NumberOfInDrops { get; set; }
        public int? NumberOfInPipes { get; set; }
        public int? NumberOfOutDrops { get; set; }
        public int? NumberOfOutPipes { get; set; }
        public decimal? OutfallDiameter { get; set; }
        public decimal? OutfallHeight { get; set; }
        public string OutfallLocation { get; set; }
        public int? OutfallTypeCode { get; set; }
        public string OutfallTypeType { get; set; }
        public decimal? OutfallWidth { get; set; }
        public int? OwnerCode { get; set; }
        public string OwnerType { get; set; }
        /// <summary>
        /// ParentOffLine is a non-nullable bool like Active, so an unset value reads as false.
        /// </summary>
        public bool ParentOffLine { get; set; }
        public int? ParkRecordNumber { get; set; }
        public decimal? PavementCutDepth { get; set; }
        public int? PipeSealCode { get; set; }
        public string PipeSealType { get; set; }
        public int? PlantProcessRecordNumber { get; set; }
        public int? PlantRecordNumber { get; set; }
        public int? PondingDepth { get; set; }
        /// <summary>
        /// This pair is named Status and StatusText rather than Code and Type. A search that relies
        /// on the Code/Type suffixes will miss it.
        /// </summary>
        public int? Pre952Status { get; set; }
        public string Pre952StatusText { get; set; }
        public decimal? PresentValue { get; set; }
        public decimal? ProbabilityOfFailure { get; set; }
        public string QuickRatingOperationsAndMaintenance { get; set; }
        public string QuickStructural { get; set; }
        public string QuickTotal { get; set; }
        public int? ReasonCode { get; set; }
        public string ReasonType { get; set; }
        public string ReceivingStreamCode { get; set; }
        public string ReceivingStreamType { get; set; }
        public int? RegulatoryTypeCode { get; set; }
        public string RegulatoryTypeType { get; set; }
        public decimal? RemainingLife { get; set; }
        public decimal? ReplacementCost { get; set; }
        public string ReplacementDate { get; set; }
        public decimal? ReplacementValue { get; set; }
        public int? RimStatusCode { get; set; }
        public string RimStatusType { get; set; }
        public decimal? RiserHeight { get; set; }
        public decimal? Risk { get; set; }
        /// <summary>
        /// RowVersion is kept as an opaque string, and this class never compares or changes it.
        /// </summary>
        public string RowVersion { get; set; }
        public int? SamplingFrequency { get; set; }
        public int? SamplingFrequencyUnitsCode { get; set; }
        public string SamplingFrequencyUnitsType { get; set; }
        public int? StatusCode { get; set; }
        public string StatusType { get; set; }
        public int? StepConditionCode { get; set; }
        public string StepConditionType { get; set; }
        public int? StepsCode { get; set; }
        public string StepsType { get; set; }
        public string Street { get; set; }
        public string StreetDirection { get; set; }
        public string StreetName { get; set; }
        public string StreetPrefixType { get; set; }
        public string StreetSuffix { get; set; }
        public string StreetType { get; set; }
        public string Structure { get; set; }
        public decimal? StructureDepth { get; set; }
        public decimal? StructureOperationsAndMaintenance { get; set; }
        public decimal? StructureStructural { get; set; }
        public decimal? StructureTotal { get; set; }
        public int? StructureTypeCode { get; set; }
        public string StructureTypeType { get; set; }
        public decimal? SurchargeEvidenceInFeet { get; set; }
        public int? SurfaceTypeCode { get; set; }
        public string SurfaceTypeType { get; set; }
        public string TrackingNumber { get; set; }
        public int? TroughCode { get; set; }
        public string TroughType { get; set; }
        /// <summary>
        /// The numbered User members differ in type from number to number. For example, User12 is
        /// decimal?, User16 is int?, User24 is bool and User9 is string, so look up the exact
        /// property before assigning a value.
        /// </summary>
        public string User10 { get; set; }
        public string User11 { get; set; }
        public decimal? User12 { get; set; }
        public decimal? User13 { get; set; }
        public string User14 { get; set; }
        public string User15 { get; set; }
        public int? User16 { get; set; }
        public int? User17Code { get; set; }
        public string User17Type { get; set; }
        public int? User18Code { get; set; }
        public string User18Type { get; set; }
        public string User19 { get; set; }
        public int? User1Code { get; set; }
        public string User1Type { get; set; }
        public string User20 { get; set; }
        public decimal? User21 { get; set; }
        public string User22 { get; set; }
        public string User23 { get; set; }
        /// <summary>
        /// The bool User members (User6–8, User24–25 and User46–50) default to false, unlike the
        /// nullable ones.
        /// </summary>
        public bool User24 { get; set; }
        public bool User25 { get; set; }
        public string User26 { get; set; }
        public string User27 { get; set; }
        public int? User28Code { get; set; }
        public string User28Type { get; set; }
        public int? User29Code { get; set; }
        public string User29Type { get; set; }
        public int? User2Code { get; set; }
        public string User2Type { get; set; }
        public int? User30Code { get; set; }
        public string User30Type { get; set; }
        public string User31 { get; set; }
        public string User32 { get; set; }
        public string User33 { get; set; }
        public string User34 { get; set; }
        public string User35 { get; set; }
        public decimal? User36 { get; set; }
        public decimal? User37 { get; set; }
        public decimal? User38 { get; set; }
        public decimal? User39 { get; set; }
        public int? User3Code { get; set; }
        public string User3Type { get; set; }
        public decimal? User4 { get; set; }
        public decimal? User40 { get; set; }
        public string User41 { get; set; }
        public string User42 { get; set; }
        public string User43 { get; set; }
        public string User44 { get; set; }
        public string User45 { get; set; }
        public bool User46 { get; set; }
        public bool User47 { get; set; }
        public bool User48 { get; set; }
        public bool User49 { get; set; }
        public string User5 { get; set; }
        public bool User50 { get; set; }
        /// <summary>
        /// User51Code and User52Code are int?, but User53Code through User57Code, which start
        /// below, are strings. A loop or mapping that treats every UserNNCode the same way will not
        /// fit these.
        /// </summary>
        public int? User51Code { get; set; }
        public string User51Type { get; set; }
        public int? User52Code { get; set; }
        public string User52Type { get; set; }
        public string User53Code { get; set; }
        public string User53Type { get; set; }
        public string User54Code { get; set; }
        public string User54Type { get; set; }
        public string User55Code { get; set; }
        public string User55Type { get; set; }
        public string User56Code { get; set; }
        public string User56Type { get; set; }
        public string User57Code { get; set; }
        public string User57Type { get; set; }
        public bool User6 { get; set; }
        public bool User7 { get; set; }
        public bool User8 { get; set; }
        public string User9 { get; set; }
        public int? WallMaterialCode { get; set; }
        public string WallMaterialType { get; set; }
        public decimal? Width { get; set; }
        public string WorkOrderComment { get; set; }
        /// <summary>
        /// XCoordinate and YCoordinate are separate nullable decimals, so one can be null while the
        /// other holds a value. Code that needs a point has to check both.
        /// </summary>
        public decimal? XCoordinate { get; set; }
        public decimal? YCoordinate { get; set; }
        public string ZipCode { get; set; }
        /// <summary>
        /// This array is null until assigned, and its elements can be null as well. Iterating it
        /// therefore needs a null check on the array and on each entry.
        /// </summary>
        public StructureInventoryAdditionalInformationResponse[] AdditionalInformationResponses { get; set; }
        /// <summary>
        /// M_BrokenRules is only a holder; nothing in this class adds to it or reads from it.
        /// </summary>
        public string[] M_BrokenRules { get; set; }
        public int? M_ProcessID { get; set; }
        public int? M_RealGridID { get; set; }
        /// <summary>
        /// This is a jagged array: each inner string array has its own length and may itself be
        /// null. For example, one entry can hold two strings and the next five.
        /// </summary>
        public string[][] R_OtherModuleProperties { get; set; }
    }

    /// <summary>
    /// One answer to an additional-information prompt, identified by two nullable auto numbers and
    /// carrying the values to display.
    /// </summary>
    public class StructureInventoryAdditionalInformationResponse
    {
        /// <summary>
        /// ButtonAutoNumber and PromptAutoNumber are independent nullable ints, and neither is
        /// checked against the parent record.
        /// </summary>
        public int? ButtonAutoNumber { get; set; }
        /// <summary>
        /// Null until assigned; an answer can carry zero, one or several display values.
        /// </summary>
        public StructureInventoryAdditionalInformationDisplayValue[] DisplayValues { get; set; }
        public int? PromptAutoNumber { get; set; }
    }

    /// <summary>
    /// A single displayed value: a nullable AutoNumber paired with its text.
    /// </summary>
    public class StructureInventoryAdditionalInformationDisplayValue
    {
        public int? AutoNumber { get; set; }
        /// <summary>
        /// Value is a string whatever the underlying answer type, so numbers or dates shown here
        /// arrive as text.
        /// </summary>
        public string Value { get; set; }
    }
}
