/*
 * Plain data types for Lucity records: a pipe inventory record with many measurements, coded
 * lookups and user fields, a small record for the pipes or structures connected at each end, and a
 * container that holds a list of work orders. None of the types has logic, constructors or
 * validation. Every member is a public auto-property with a getter and setter, so filling,
 * converting and checking values is left to the code that builds or reads these objects. Nullable
 * value types keep a missing value apart from zero, while the plain bool properties cannot make
 * that distinction. No serializer attributes are applied, so with Newtonsoft.Json, which the file
 * imports, each property binds to a JSON key of the same name, and renaming a property changes the
 * data it binds to.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model
{
    /// <summary>
    /// Derives from LucityBaseObject, so any members declared there also belong to each pipe
    /// record. The properties below add the pipe-specific fields, grouped mostly as whole-pipe
    /// values, DownStream values and UpStream values.
    /// </summary>
    public class LucityPipeInventory : LucityBaseObject
    {

        /// <summary>
        /// Null when not supplied. Nothing in this class reads, filters or counts these entries.
        /// </summary>
        public string[] M_BrokenRules { get; set; }

        public Nullable<int> M_ProcessID { get; set; }

        public Nullable<int> M_RealGridID { get; set; }

        /// <summary>
        /// Jagged array: each inner array can have its own length or be null, so code that walks it
        /// must check both levels.
        /// </summary>
        public string[][] R_OtherModuleProperties { get; set; }

        /// <summary>
        /// A plain bool defaults to false, and Newtonsoft leaves it at that default when the key is
        /// absent, so a record with no value and one explicitly set to false look the same.
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Nullable decimal keeps exact decimal values. Null means no value, which is different
        /// from an elevation of 0. The Adjusted and Recorded elevation properties are separate
        /// fields, and nothing here keeps them in step.
        /// </summary>
        public Nullable<decimal> AdjustedDownStreamInvertElevation { get; set; }

        public Nullable<decimal> AdjustedDownStreamRimElevation { get; set; }

        public Nullable<decimal> AdjustedUpStreamInvertElevation { get; set; }

        public Nullable<decimal> AdjustedUpStreamRimElevation { get; set; }

        public string AlternatePipeID { get; set; }

        public string AlternateZoneCode { get; set; }

        public string AlternateZoneType { get; set; }

        public Nullable<int> AutoNumber { get; set; }

        /// <summary>
        /// The first of many pairs of a nullable int Code and a string Type. The class does not
        /// link the two, so setting one leaves the other unchanged, and a record can carry a code
        /// with no text or text with no code.
        /// </summary>
        public Nullable<int> BeddingCode { get; set; }

        public string BeddingType { get; set; }

        public Nullable<int> BenefitDistrictCode { get; set; }

        public string BenefitDistrictType { get; set; }

        public Nullable<decimal> CapacityCubicFeetPerSecond { get; set; }

        public Nullable<int> CleaningAreaCode { get; set; }

        public string CleaningAreaType { get; set; }

        public Nullable<int> CleaningFrequencyCode { get; set; }

        public string CleaningFrequencyType { get; set; }

        public Nullable<int> CleaningFrequencyUnits { get; set; }

        public Nullable<int> CleaningFrequencyUnitsCode { get; set; }

        public string CleaningFrequencyUnitsType { get; set; }

        public string CleaningInstructions { get; set; }

        public string CollectedBy { get; set; }

        public Nullable<int> ComesFromPlantRecordNumber { get; set; }

        public Nullable<decimal> ConsequenceOfFailure { get; set; }

        public string ConstructionInstructions { get; set; }

        public string CreatedBy { get; set; }

        /// <summary>
        /// Held as raw text with no parsing or format check, unlike DateConstructed and
        /// ReplacementDate, which are typed as DateTime. Comparing or sorting by this value needs
        /// parsing first.
        /// </summary>
        public string CreationDateTime { get; set; }

        public Nullable<decimal> Criticality { get; set; }

        /// <summary>
        /// Nullable DateTime: a JSON null or a missing key gives null. During Newtonsoft
        /// deserialization the text must be readable as a date.
        /// </summary>
        public Nullable<DateTime> DateConstructed { get; set; }

        public string DefaultWorkOrderCategoryCode { get; set; }

        public string DefaultWorkOrderCategoryType { get; set; }

        public Nullable<decimal> DiameterOrHeight { get; set; }

        public Nullable<int> DistrictCode { get; set; }

        public string DistrictType { get; set; }

        public bool DocumentAvailable { get; set; }

        public Nullable<decimal> DownStreamCleanRating { get; set; }

        public string DownStreamCollapsedOrBlocked { get; set; }

        public Nullable<decimal> DownStreamDepositionDepth { get; set; }

        public Nullable<decimal> DownStreamFlowDepth { get; set; }

        public Nullable<decimal> DownStreamFlowRating { get; set; }

        /// <summary>
        /// Array of connection records for the downstream end. Null when not supplied, and an empty
        /// array is a different case, so loops need a null check.
        /// </summary>
        public PipeInventoryStreamInformation[] DownStreamInformation { get; set; }

        public Nullable<decimal> DownStreamInvert { get; set; }

        public string DownStreamInvertStatus { get; set; }

        public Nullable<decimal> DownStreamLampCleanNumber { get; set; }

        public Nullable<decimal> DownStreamLampFlowNumber { get; set; }

        public Nullable<decimal> DownStreamLampStructureNumber { get; set; }

        public string DownStreamLampingDate { get; set; }

        public Nullable<int> DownStreamLastTVConditionCode { get; set; }

        public string DownStreamLastTVConditionType { get; set; }

        public string DownStreamLastTVDatePACP { get; set; }

        public string DownStreamLastTVDateTV { get; set; }

        public Nullable<decimal> DownStreamMaximumDistance { get; set; }

        public Nullable<int> DownStreamMaximumObservations { get; set; }

        public Nullable<decimal> DownStreamPipeOperationsAndMaintenance { get; set; }

        public Nullable<decimal> DownStreamPipeStructural { get; set; }

        public Nullable<decimal> DownStreamPipeTotal { get; set; }

        public string DownStreamQuickOperationsAndMaintenance { get; set; }

        public string DownStreamQuickStructural { get; set; }

        public string DownStreamQuickTotal { get; set; }

        public Nullable<decimal> DownStreamRim { get; set; }

        public string DownStreamRimStatus { get; set; }

        public Nullable<decimal> DownStreamStation { get; set; }

        public string DownStreamStructure { get; set; }

        public Nullable<decimal> DownStreamStructureRating { get; set; }

        public Nullable<int> DownStreamTVCleanTotalNumber { get; set; }

        /// <summary>
        /// Typed as nullable decimal, while the Clean and Structural totals next to it are nullable
        /// int. Copying values between these siblings needs a conversion, and a fractional value
        /// only fits this one.
        /// </summary>
        public Nullable<decimal> DownStreamTVFlowTotalNumber { get; set; }

        public Nullable<int> DownStreamTVStructuralTotalNumber { get; set; }

        public Nullable<decimal> DownStreamVelocity { get; set; }

        public bool ElevationLock { get; set; }

        public Nullable<int> EstimatedNumberOfJoints { get; set; }

        public Nullable<int> FixedAssetID { get; set; }

        public string FlowBasin { get; set; }

        public Nullable<int> FlowTypeCode { get; set; }

        public string FlowTypeType { get; set; }

        public Nullable<int> FromEndTypeCode { get; set; }

        public string FromEndTypeType { get; set; }

        public Nullable<int> GISSubTypeCode { get; set; }

        public string GISSubTypeType { get; set; }

        public string GeneralComment { get; set; }

        public Nullable<decimal> GeneralCondition { get; set; }

        public Nullable<int> GoesToPlantRecordNumber { get; set; }

        public bool IgnoreInModel { get; set; }

        public Nullable<int> ImproveMethodCode { get; set; }

        public string ImproveMethodType { get; set; }

        public bool InMap { get; set; }

        public Nullable<decimal> InchDiameterMile { get; set; }

        public string Index { get; set; }

        public string InspectionDate { get; set; }

        public Nullable<int> InspectionFrequency { get; set; }

        public Nullable<int> InspectionFrequencyUnitsCode { get; set; }

        public string InspectionFrequencyUnitsType { get; set; }

        public string Instructions1 { get; set; }

        public string Instructions2 { get; set; }

        public bool InvertElevationLock { get; set; }

        public string LastCleaningDate { get; set; }

        public string LastModifiedBy { get; set; }

        /// <summary>
        /// Date and time are kept as two separate strings, here and in LastModifiedTime below. Any
        /// combined timestamp has to be built by the caller.
        /// </summary>
        public string LastModifiedDate { get; set; }

        public string LastModifiedTime { get; set; }

        public string LastWorkOrderTaskDate { get; set; }

        public Nullable<decimal> Length { get; set; }

        public Nullable<int> LengthStatusCode { get; set; }

        public string LengthStatusType { get; set; }

        public Nullable<int> LineTypeCode { get; set; }

        public string LineTypeType { get; set; }

        public Nullable<int> LinerCode { get; set; }

        public string LinerType { get; set; }

        public string LiningDate { get; set; }

        public Nullable<int> LocationCode { get; set; }

        public string LocationType { get; set; }

        public string LongNote { get; set; }

        public string MaintenanceZoneCode { get; set; }

        public string MaintenanceZoneType { get; set; }

        public Nullable<int> ManagedByCode { get; set; }

        public string ManagedByType { get; set; }

        public Nullable<decimal> Mannings { get; set; }

        public Nullable<int> MaterialCode { get; set; }

        public string MaterialType { get; set; }

        public Nullable<decimal> Mitigation { get; set; }

        public string NextCleaningDate { get; set; }

        public string NextInspectionDate { get; set; }

        public bool NoWorkOrdersPMsOrRequests { get; set; }

        public Nullable<int> OverallConditionCode { get; set; }

        public string OverallConditionType { get; set; }

        public Nullable<int> OwnerCode { get; set; }

        public string OwnerType { get; set; }

        public Nullable<int> ParkRecordNumber { get; set; }

        public Nullable<decimal> PipeSectionLength { get; set; }

        public Nullable<int> PipeShapeCode { get; set; }

        public string PipeShapeType { get; set; }

        public Nullable<decimal> PipeWidth { get; set; }

        public Nullable<decimal> PresentValue { get; set; }

        public Nullable<decimal> ProbabilityOfFailure { get; set; }

        public string ProjectNumber { get; set; }

        public Nullable<int> PumpStationRecordNumber { get; set; }

        public Nullable<decimal> RecordedDownStreamInvert { get; set; }

        public Nullable<decimal> RecordedDownStreamRim { get; set; }

        public Nullable<decimal> RecordedUpStreamInvert { get; set; }

        public Nullable<decimal> RecordedUpStreamRim { get; set; }

        public Nullable<decimal> RemainingLife { get; set; }

        public Nullable<decimal> ReplacementCost { get; set; }

        public Nullable<DateTime> ReplacementDate { get; set; }

        public Nullable<decimal> ReplacementValue { get; set; }

        public bool ReviewComment { get; set; }

        public Nullable<decimal> Risk { get; set; }

        /// <summary>
        /// Stored as opaque text exactly as given. Nothing in this class creates or compares it.
        /// </summary>
        public string RowVersion { get; set; }

        public string SectionTownshipRange { get; set; }

        public bool SlopeLock { get; set; }

        public Nullable<decimal> SlopePercent { get; set; }

        public string SmokeDate { get; set; }

        public Nullable<decimal> SmokeFlow { get; set; }

        public Nullable<int> SmokeResultCode { get; set; }

        public string SmokeResultType { get; set; }

        public Nullable<int> StatusCode { get; set; }

        public string StatusType { get; set; }

        public Nullable<int> SurfaceCode { get; set; }

        public string SurfaceType { get; set; }

        public Nullable<int> TVFrequencyCode { get; set; }

        public string TVFrequencyType { get; set; }

        public string TVInstructions { get; set; }

        public Nullable<int> ToEndTypeCode { get; set; }

        public string ToEndTypeType { get; set; }

        public Nullable<int> TrapAreaCode { get; set; }

        public string TrapAreaType { get; set; }

        public Nullable<decimal> UpStreamCleanRating { get; set; }

        public string UpStreamCollapsedOrBlocked { get; set; }

        /// <summary>
        /// An upstream count kept with no downstream counterpart. It is not derived from
        /// UpStreamInformation here, so the two can disagree.
        /// </summary>
        public Nullable<int> UpStreamCount { get; set; }

        public Nullable<decimal> UpStreamDepositionDepth { get; set; }

        public Nullable<decimal> UpStreamFlowDepth { get; set; }

        public Nullable<decimal> UpStreamFlowRating { get; set; }

        /// <summary>
        /// Mirrors DownStreamInformation for the upstream end, with the same element type and the
        /// same null versus empty distinction.
        /// </summary>
        public PipeInventoryStreamInformation[] UpStreamInformation { get; set; }

        public Nullable<decimal> UpStreamInvert { get; set; }

        public string UpStreamInvertStatus { get; set; }

        public Nullable<decimal> UpStreamLampCleanNumber { get; set; }

        public Nullable<decimal> UpStreamLampFlowNumber { get; set; }

        /// <summary>
        /// The name differs from its downstream counterpart DownStreamLampStructureNumber. Because
        /// the property name is the serialized key, making the two names match would change which
        /// data each one binds to.
        /// </summary>
        public Nullable<decimal> UpStreamLampedStructureNumber { get; set; }

        public string UpStreamLampingDate { get; set; }

        public Nullable<int> UpStreamLastTVConditionCode { get; set; }

        public string UpStreamLastTVConditionType { get; set; }

        public string UpStreamLastTVDatePACP { get; set; }

        public string UpStreamLastTVDateTV { get; set; }

        public Nullable<decimal> UpStreamMaximumDistance { get; set; }

        public Nullable<int> UpStreamMaximumObservations { get; set; }

        public Nullable<decimal> UpStreamPipeOperationsAndMaintenance { get; set; }

        public Nullable<decimal> UpStreamPipeStructural { get; set; }

        public Nullable<decimal> UpStreamPipeTotal { get; set; }

        public string UpStreamQuickOperationsAndMaintenance { get; set; }

        public string UpStreamQuickStructural { get; set; }

        public string UpStreamQuickTotal { get; set; }

        public Nullable<decimal> UpStreamRim { get; set; }

        public string UpStreamRimStatus { get; set; }

        public Nullable<decimal> UpStreamStation { get; set; }

        /// <summary>
        /// Named StructuralRating, while the downstream side uses DownStreamStructureRating. The
        /// two also sit in a different order relative to the Structure text field. Treat each name
        /// as fixed for the same key-binding reason.
        /// </summary>
        public Nullable<decimal> UpStreamStructuralRating { get; set; }

        public string UpStreamStructure { get; set; }

        public Nullable<int> UpStreamTVCleanTotalNumber { get; set; }

        /// <summary>
        /// Named without the trailing Number that DownStreamTVFlowTotalNumber has. Both are
        /// nullable decimal.
        /// </summary>
        public Nullable<decimal> UpStreamTVFlowTotal { get; set; }

        public Nullable<int> UpStreamTVStructuralTotalNumber { get; set; }

        public Nullable<decimal> UpStreamVelocity { get; set; }

        /// <summary>
        /// Nullable int, unlike DiameterOrHeight, which is decimal. A fractional diameter fits
        /// there but not here.
        /// </summary>
        public Nullable<int> UpsizeDiameterNeeded { get; set; }

        /// <summary>
        /// The numbered User fields have different types depending on the number: string, nullable
        /// decimal, bool, or a Code/Type pair. Check each property's type before mapping a value
        /// into it, for example User12 takes a decimal and User14 takes text.
        /// </summary>
        public string User10 { get; set; }

        public string User11 { get; set; }

        public Nullable<decimal> User12 { get; set; }

        public Nullable<decimal> User13 { get; set; }

        public string User14 { get; set; }

        public string User15 { get; set; }

        public Nullable<int> User16Code { get; set; }

        public string User16Type { get; set; }

        public Nullable<int> User17Code { get; set; }

        public string User17Type { get; set; }

        public string User18 { get; set; }

        public string User19 { get; set; }

        public Nullable<int> User1Code { get; set; }

        public string User1Type { get; set; }

        public Nullable<decimal> User20 { get; set; }

        public Nullable<decimal> User21 { get; set; }

        public string User22 { get; set; }

        public string User23 { get; set; }

        /// <summary>
        /// The bool User fields (User6 to User8, User24, User25, User28 to User30) share the
        /// default-false behaviour of Active, so an absent value reads as false.
        /// </summary>
        public bool User24 { get; set; }

        public bool User25 { get; set; }

        public string User26 { get; set; }

        public string User27 { get; set; }

        public bool User28 { get; set; }

        public bool User29 { get; set; }

        public Nullable<int> User2Code { get; set; }

        public string User2Type { get; set; }

        public bool User30 { get; set; }

        public Nullable<int> User31Code { get; set; }

        public string User31Type { get; set; }

        public Nullable<int> User32Code { get; set; }

        public string User32Type { get; set; }

        public Nullable<int> User33Code { get; set; }

        public string User33Type { get; set; }

        public Nullable<int> User34Code { get; set; }

        public string User34Type { get; set; }

        public Nullable<int> User35Code { get; set; }

        public string User35Type { get; set; }

        public string User36 { get; set; }

        public string User37 { get; set; }

        public string User38 { get; set; }

        public string User39 { get; set; }

        public Nullable<int> User3Code { get; set; }

        public string User3Type { get; set; }

        public Nullable<decimal> User4 { get; set; }

        public string User40 { get; set; }

        public Nullable<decimal> User41 { get; set; }

        public Nullable<decimal> User42 { get; set; }

        public Nullable<decimal> User43 { get; set; }

        public Nullable<decimal> User44 { get; set; }

        public Nullable<decimal> User45 { get; set; }

        public string User46 { get; set; }

        public string User47 { get; set; }

        public string User48 { get; set; }

        public string User49 { get; set; }

        public string User5 { get; set; }

        public string User50 { get; set; }

        /// <summary>
        /// From User51 to User55 the Code half of each pair is a string, while User1Code to
        /// User35Code are nullable ints. Code that handles every User Code/Type pair the same way
        /// has to branch on this type.
        /// </summary>
        public string User51Code { get; set; }

        public string User51Type { get; set; }

        public string User52Code { get; set; }

        public string User52Type { get; set; }

        public string User53Code { get; set; }

        public string User53Type { get; set; }

        public string User54Code { get; set; }

        public string User54Type { get; set; }

        public string User55Code { get; set; }

        public string User55Type { get; set; }

        public bool User6 { get; set; }

        public bool User7 { get; set; }

        public bool User8 { get; set; }

        public string User9 { get; set; }

        public string WorkOrderComment { get; set; }

        /// <summary>
        /// Coordinates are nullable decimals with no coordinate system or units recorded here. A
        /// record may have one axis set and the other null.
        /// </summary>
        public Nullable<decimal> XCoordinate { get; set; }

        public Nullable<decimal> YCoordinate { get; set; }

        /// <summary>
        /// Kept as text, separate from LiningDate, which is also text. Nothing here derives one
        /// from the other.
        /// </summary>
        public string YearLined { get; set; }
    }

    /// <summary>
    /// Element type of both UpStreamInformation and DownStreamInformation. Diameter is a string
    /// here, while the pipe record holds DiameterOrHeight as a nullable decimal, so comparing the
    /// two needs parsing.
    /// </summary>
    public class PipeInventoryStreamInformation
    {
        /// <summary>
        /// Nullable, so a connection entry can exist without this number. Nothing here matches it
        /// against the parent's AutoNumber.
        /// </summary>
        public Nullable<int> AutoNumber { get; set; }

        public string Diameter { get; set; }

        public string DownStreamStructure { get; set; }

        public string MaterialText { get; set; }

        public string UpStreamStructure { get; set; }
    }

    /// <summary>
    /// Container whose only content is the work order list. It adds no counts, paging or metadata
    /// of its own.
    /// </summary>
    public class LucityStandardModel
    {
        /// <summary>
        /// Has no initializer, so the list is null until it is assigned or deserialized. Callers
        /// must check for null before adding or iterating, and an empty list is a different case
        /// from a missing one.
        /// </summary>
        public List<LucityWorkOrder> WorkOrders { get; set; }
    }
}
