/*
 * Holds one PACP inspection record as plain settable properties, with its observations attached in
 * memory. Values are stored as given, and nothing here validates them, converts units or links the
 * Code/Type pairs. Most coded attributes come as a Code/Type pair, but the code's type varies: it
 * is int? for some (MaterialCode, LinerCode) and string for others (CategoryCode, WeatherCode).
 * Observations is excluded from Newtonsoft.Json, so it is never part of the serialized fields and
 * stays null until code assigns it.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model
{
    public class LucityPACPInspection : LucityBaseObject
    {
        /// <summary>
        /// These are the same four bookkeeping properties as in LucityDocument and
        /// LucityPACPObservations, declared here rather than in LucityBaseObject.
        /// </summary>
        public string[] M_BrokenRules { get; set; }
        public int? M_ProcessID { get; set; }
        public int? M_RealGridID { get; set; }
        public string[][] R_OtherModuleProperties { get; set; }
        public string AdditionalInfo { get; set; }
        public string Address { get; set; }
        public string AlternatePipeID { get; set; }
        /// <summary>
        /// Nullable here, while LucityDocument.AutoNumber is a plain int that defaults to 0.
        /// </summary>
        public int? AutoNumber { get; set; }
        /// <summary>
        /// CCTV, Laser, Other, Sidewall, Sonar and Zoom are non-nullable bool, so a flag that was
        /// never supplied reads as false and cannot be told apart from an explicit false.
        /// </summary>
        public bool CCTV { get; set; }
        public string CategoryCode { get; set; }
        public string CategoryType { get; set; }
        public string CertificateNumber { get; set; }
        public string City { get; set; }
        public string ConsequenceOfFailure { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// Creation and last-modified stamps are strings, whereas InspectionDate, InspectionTime
        /// and PreCleaningDate are DateTime?, so comparing these strings is textual, not
        /// chronological.
        /// </summary>
        public string CreationDateTime { get; set; }
        /// <summary>
        /// Custom1 to Custom10 are all strings and are listed alphabetically, so Custom10 sits
        /// between Custom1 and Custom2.
        /// </summary>
        public string Custom1 { get; set; }
        public string Custom10 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
        public string Custom6 { get; set; }
        public string Custom7 { get; set; }
        public string Custom8 { get; set; }
        public string Custom9 { get; set; }
        public string Customer { get; set; }
        public string Datum { get; set; }
        /// <summary>
        /// DiameterOrHeight is decimal? while PipeDiameterOrHeight is int?, and they are separate
        /// properties: 7.5 fits here but cannot be stored in PipeDiameterOrHeight.
        /// </summary>
        public decimal? DiameterOrHeight { get; set; }
        public bool DocumentAvailable { get; set; }
        /// <summary>
        /// Downstream measurements are nullable decimals, so null means no value rather than zero.
        /// </summary>
        public decimal? DownStreamElevation { get; set; }
        public decimal? DownStreamGradeToInvert { get; set; }
        public decimal? DownStreamRimToGrade { get; set; }
        public decimal? DownStreamRimToInvert { get; set; }
        public string DownStreamStructure { get; set; }
        public decimal? DownStreamXCoordinate { get; set; }
        public decimal? DownStreamYCoordinate { get; set; }
        public string DrainageArea { get; set; }
        public decimal? Elevation { get; set; }
        public string FlowBasin { get; set; }
        public string FlowControlCode { get; set; }
        public string FlowControlType { get; set; }
        public decimal? FootageReviewed { get; set; }
        public string GPSAccuracyCode { get; set; }
        public string GPSAccuracyType { get; set; }
        /// <summary>
        /// This is only a flag: every length, width and elevation property is stored exactly as
        /// received, with no unit conversion in this class.
        /// </summary>
        public bool ImperialUnits { get; set; }
        public string Index { get; set; }
        /// <summary>
        /// Inspection date and time are two separate DateTime? values, and nothing here combines
        /// them.
        /// </summary>
        public DateTime? InspectionDate { get; set; }
        public string InspectionStatusCode { get; set; }
        public string InspectionStatusType { get; set; }
        public DateTime? InspectionTime { get; set; }
        public bool Laser { get; set; }
        public string LastModifiedBy { get; set; }
        public string LastModifiedDate { get; set; }
        public string LastModifiedTime { get; set; }
        public decimal? Length { get; set; }
        /// <summary>
        /// Like LinerCode, MaterialCode, PipeShapeCode, RehabilitationMethodCode and SurfaceCode,
        /// this code is a nullable int paired with a string type.
        /// </summary>
        public int? LengthStatusCode { get; set; }
        public string LengthStatusType { get; set; }
        public decimal? LikelihoodofFailure { get; set; }
        public int? LinerCode { get; set; }
        public string LinerType { get; set; }
        public string LocationCode { get; set; }
        public string LocationDetails { get; set; }
        public string LocationType { get; set; }
        public bool MaintenanceRequested { get; set; }
        public int? MaterialCode { get; set; }
        public string MaterialType { get; set; }
        public string MediaLabel { get; set; }
        /// <summary>
        /// Non-nullable, and nothing here enforces that only one inspection carries true.
        /// </summary>
        public bool MostRecentInspection { get; set; }
        public bool NeedsRepair { get; set; }
        public int? NumberOfTVConnections { get; set; }
        public bool Other { get; set; }
        public string Owner { get; set; }
        /// <summary>
        /// PACPPipeShapeCode is a string while PipeShapeCode is int?, and PACPPipeWidth is int?
        /// while PipeWidth is decimal?. Each pair holds two independent values.
        /// </summary>
        public string PACPPipeShapeCode { get; set; }
        public string PACPPipeShapeType { get; set; }
        public int? PACPPipeWidth { get; set; }
        public string PipeCoatingCode { get; set; }
        public string PipeCoatingType { get; set; }
        public int? PipeDiameterOrHeight { get; set; }
        public string PipeLiningCode { get; set; }
        public string PipeLiningType { get; set; }
        public string PipeMaterialCode { get; set; }
        public string PipeMaterialType { get; set; }
        /// <summary>
        /// Pipe ratings and rating indexes are decimal?, while the quick ratings are strings.
        /// </summary>
        public decimal? PipeRatingOperationsAndMaintenance { get; set; }
        public decimal? PipeRatingStructural { get; set; }
        public decimal? PipeRatingsTotal { get; set; }
        public int? PipeRecordNumber { get; set; }
        public decimal? PipeSectionLength { get; set; }
        public int? PipeShapeCode { get; set; }
        public string PipeShapeType { get; set; }
        public string PipeUseCode { get; set; }
        public string PipeUseType { get; set; }
        public decimal? PipeWidth { get; set; }
        public string PreCleaningCode { get; set; }
        public DateTime? PreCleaningDate { get; set; }
        public string PreCleaningType { get; set; }
        public decimal? PressureValue { get; set; }
        public string Project { get; set; }
        public string ProjectNumber { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public string QuickRatingOperationsAndMaintenance { get; set; }
        public string QuickRatingStructural { get; set; }
        public string QuickRatingTotal { get; set; }
        public decimal? RatingIndexOperationsAndMaintenance { get; set; }
        public decimal? RatingIndexStructural { get; set; }
        public decimal? RatingsIndexTotal { get; set; }
        public string RecommendationComment { get; set; }
        public int? RehabilitationMethodCode { get; set; }
        public string RehabilitationMethodType { get; set; }
        public string RequestNumber { get; set; }
        public int? RequestRecordNumber { get; set; }
        public int? ReverseRecordNumber { get; set; }
        /// <summary>
        /// Free text, separate from the ReviewedByCode and ReviewedByType pair.
        /// </summary>
        public string ReviewedBy { get; set; }
        public int? ReviewedByCode { get; set; }
        public string ReviewedByType { get; set; }
        public string ReviewedCertificationNumber { get; set; }
        public string ReviewedDate { get; set; }
        /// <summary>
        /// An opaque string that this class does not interpret.
        /// </summary>
        public string RowVersion { get; set; }
        public int? SheetNumber { get; set; }
        public bool Sidewall { get; set; }
        public decimal? SlopePercent { get; set; }
        public bool Sonar { get; set; }
        public string StructureCoordinateSystem { get; set; }
        public int? SurfaceCode { get; set; }
        public string SurfaceType { get; set; }
        public string SurveyDirectionCode { get; set; }
        public string SurveyDirectionType { get; set; }
        public decimal? SurveyLength { get; set; }
        public string SurveyReasonCode { get; set; }
        public string SurveyReasonType { get; set; }
        public string SurveyedBy { get; set; }

        //Upstream
        public decimal? UpStreamGradeToInvert { get; set; }
        /// <summary>
        /// Upstream rim and grade measurements are decimal? plus a structure string, matching the
        /// downstream ones.
        /// </summary>
        public decimal? UpStreamRimToGrade { get; set; }
        public decimal? UpStreamRimToInvert { get; set; }
        public string UpStreamStructure { get; set; }
        /// <summary>
        /// User field types change with the number: User6 to User10 and User16 to User20 are
        /// strings, User11 to User15 are decimal?, User21 to User25 are bool, and User1 to User5
        /// are Code/Type pairs. The alphabetical order hides this.
        /// </summary>
        public string User10 { get; set; }
        public decimal? User11 { get; set; }
        public decimal? User12 { get; set; }
        public decimal? User13 { get; set; }
        public decimal? User14 { get; set; }
        public decimal? User15 { get; set; }
        public string User16 { get; set; }
        public string User17 { get; set; }
        public string User18 { get; set; }
        public string User19 { get; set; }
        public int? User1Code { get; set; }
        public string User1Type { get; set; }
        public string User20 { get; set; }
        /// <summary>
        /// Non-nullable bool, so an absent value in User21 to User25 reads as false.
        /// </summary>
        public bool User21 { get; set; }
        public bool User22 { get; set; }
        public bool User23 { get; set; }
        public bool User24 { get; set; }
        public bool User25 { get; set; }
        public int? User2Code { get; set; }
        public string User2Type { get; set; }
        public int? User3Code { get; set; }
        public string User3Type { get; set; }
        public int? User4Code { get; set; }
        public string User4Type { get; set; }
        public int? User5Code { get; set; }
        public string User5Type { get; set; }
        public string User6 { get; set; }
        public string User7 { get; set; }
        public string User8 { get; set; }
        public string User9 { get; set; }
        public string WeatherCode { get; set; }
        public string WeatherType { get; set; }
        public string WorkInspectorCode { get; set; }
        public string WorkInspectorType { get; set; }
        /// <summary>
        /// The work order is held as text, a number string and a nullable record number, with
        /// nothing linking them.
        /// </summary>
        public string WorkOrder { get; set; }
        public string WorkOrderComment { get; set; }
        public string WorkOrderNumber { get; set; }
        public int? WorkOrderRecordNumber { get; set; }
        /// <summary>
        /// Inspection coordinates, separate from the DownStreamXCoordinate and
        /// DownStreamYCoordinate pair above.
        /// </summary>
        public decimal? XCoordinate { get; set; }
        public decimal? YCoordinate { get; set; }
        /// <summary>
        /// Year values are nullable ints, so null means unknown rather than year 0.
        /// </summary>
        public int? YearBuilt { get; set; }
        public int? YearRenewed { get; set; }
        public bool Zoom { get; set; }
        /// <summary>
        /// Excluded from Newtonsoft.Json reads and writes, so a deserialized inspection has null
        /// here until code assigns the list.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<LucityPACPObservations> Observations { get; set; }
    }
}
