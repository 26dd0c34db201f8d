/*
 * Holds one inspection record as a property bag: header values, keys to the owning section and
 * job, and collections of SECMES, SECOBS, SECSTAT and SECINSP_MD children. The constructor's only
 * work is to fill those four collections with empty HashSets, so a new object can take children at
 * once. No property checks its value, so every rule about which values go together sits with the
 * caller. SECMES, SECOBS and SECINSP_MD each point back here through their own key plus a
 * navigation property. Nothing in this class keeps a key and its navigation in step.
 */
namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Every value is a public auto-property, so any caller can read or write any column with no
    /// check on range, format or consistency.
    /// </summary>
    public class SECINSP
    {
        public SECINSP()
        {
            // HashSet with the default comparer calls SECMES.Equals, which SECMES does not
            // override. Adding the same instance twice keeps one entry, while two distinct
            // instances with equal MES_PK are both kept.
            this.SECMES = new HashSet<SECMES>();
            this.SECOBS = new HashSet<SECOBS>();
            this.SECSTAT = new HashSet<SECSTAT>();
            this.SECINSP_MD = new HashSet<SECINSP_MD>();
        }
    
        /// <summary>
        /// Non-nullable, so every instance holds a value here even before one is assigned; the
        /// class never generates it.
        /// </summary>
        public System.Guid INS_PK { get; set; }
        /// <summary>
        /// Required link to the owning SECTION; INS_Section_FKNavigation carries the same relation
        /// as an object.
        /// </summary>
        public System.Guid INS_Section_FK { get; set; }
        /// <summary>
        /// Nullable, so an inspection can be held with no job at all, while the section link above
        /// must hold a value.
        /// </summary>
        public Nullable<System.Guid> INS_Job_FK { get; set; }
        public string INS_Key { get; set; }
        public string INS_Type { get; set; }
        public string INS_Standard { get; set; }
        public string INS_StandardVersion { get; set; }
        public string INS_OrigStandard { get; set; }
        public string INS_Number { get; set; }
        /// <summary>
        /// This and the other _REF Guids are plain nullable values with no navigation property in
        /// this class, so turning one into an object is left to code outside it.
        /// </summary>
        public Nullable<System.Guid> INS_Catalog_REF { get; set; }
        public Nullable<System.Guid> INS_Template_REF { get; set; }
        public Nullable<System.Guid> INS_Variant_REF { get; set; }
        /// <summary>
        /// Start and end date and time are four separate nullable values; nothing here combines a
        /// date with its time or checks that the end falls after the start.
        /// </summary>
        public Nullable<System.DateTime> INS_StartDate { get; set; }
        public Nullable<System.DateTime> INS_StartTime { get; set; }
        public Nullable<System.DateTime> INS_EndDate { get; set; }
        public Nullable<System.DateTime> INS_EndTime { get; set; }
        public string INS_State { get; set; }
        public string INS_ProcessingState { get; set; }
        public string INS_ProcessingMemo { get; set; }
        public string INS_Operating { get; set; }
        public string INS_AbortReason { get; set; }
        public string INS_Certificate { get; set; }
        public string INS_StartManhole { get; set; }
        public Nullable<int> INS_InspectionDir { get; set; }
        public Nullable<System.Guid> INS_StartNode_REF { get; set; }
        public Nullable<System.Guid> INS_EndNode_REF { get; set; }
        /// <summary>
        /// Estimated and inspected length are independent decimals: an inspected 120.5 beside an
        /// estimate of 100 is accepted as readily as 80.
        /// </summary>
        public Nullable<decimal> INS_EstimatedLength { get; set; }
        public Nullable<decimal> INS_InspectedLength { get; set; }
        public string INS_Method { get; set; }
        public string INS_Purpose { get; set; }
        public string INS_Drainage { get; set; }
        public Nullable<System.Guid> INS_Operator_REF { get; set; }
        public Nullable<System.Guid> INS_Present_REF { get; set; }
        public Nullable<System.Guid> INS_Equipment_REF { get; set; }
        public Nullable<System.Guid> INS_Camera_REF { get; set; }
        public Nullable<decimal> INS_CameraPreset { get; set; }
        public string INS_Weather { get; set; }
        public string INS_Temperature { get; set; }
        public string INS_Atmosphere { get; set; }
        public string INS_EvalType { get; set; }
        public Nullable<System.DateTime> INS_EvalDate { get; set; }
        /// <summary>
        /// The int? flags from here to INS_Rehab, and INS_Verified below, take any integer or null;
        /// the class does not narrow them to a fixed set.
        /// </summary>
        public Nullable<int> INS_Cleaned { get; set; }
        public string INS_CleanedMethod { get; set; }
        public Nullable<System.DateTime> INS_CleanedDate { get; set; }
        public Nullable<int> INS_Flushed { get; set; }
        public Nullable<int> INS_Sucked { get; set; }
        public Nullable<int> INS_Rehab { get; set; }
        public string INS_RehabMethod { get; set; }
        public Nullable<System.DateTime> INS_RehabDate { get; set; }
        public string INS_Priority { get; set; }
        public Nullable<int> INS_Verified { get; set; }
        public Nullable<long> INS_Control { get; set; }
        public Nullable<decimal> INS_FromNodeDepthCust { get; set; }
        public Nullable<decimal> INS_ToNodeDepthCust { get; set; }
        public string INS_HeightMeaLocationOperator { get; set; }
        public string INS_HeightMeaLocationClient { get; set; }
        public string INS_InfoQuality { get; set; }
        public Nullable<decimal> INS_HeightDiff { get; set; }
        public string INS_HeightQuality { get; set; }
        public Nullable<decimal> INS_ErrorValue { get; set; }
        public Nullable<decimal> INS_CorrectionValue { get; set; }
        public Nullable<int> INS_MaterialOrigin { get; set; }
        public Nullable<int> INS_ShapeOrigin { get; set; }
        public string INS_ContractNumber { get; set; }
        public Nullable<int> INS_SheetNumber { get; set; }
        public string INS_MapNumber { get; set; }
        public string INS_RapportNumber { get; set; }
        public string INS_RapportType { get; set; }
        public string INS_Demand { get; set; }
        public Nullable<System.DateTime> INS_DemandDate { get; set; }
        public string INS_Observer { get; set; }
        public Nullable<decimal> INS_Pressure { get; set; }
        public Nullable<decimal> INS_RateValue { get; set; }
        public string INS_RateManual { get; set; }
        public string INS_RateText { get; set; }
        public Nullable<System.DateTime> INS_RateDate { get; set; }
        public string INS_RateVisa { get; set; }
        /// <summary>
        /// Stored as set; nothing in this class derives it from the grade values on the SECOBS
        /// children.
        /// </summary>
        public Nullable<decimal> INS_HighestGrade { get; set; }
        public string INS_TidalInfluence { get; set; }
        public string INS_StatDrainage { get; set; }
        public Nullable<decimal> INS_StatWaterLevel { get; set; }
        public string INS_StatWaterType { get; set; }
        public string INS_StatProtArea { get; set; }
        public string INS_StatSoilType { get; set; }
        public string INS_StatGroundWater { get; set; }
        /// <summary>
        /// Nullable bools have three states, and for null both a test written as == true and one
        /// written as == false come out false.
        /// </summary>
        public Nullable<bool> INS_StatDefectLength { get; set; }
        public Nullable<bool> INS_StatDefectDensity { get; set; }
        public Nullable<int> INS_StatStatePoints { get; set; }
        public Nullable<decimal> INS_StatHydraulicCoeff { get; set; }
        public Nullable<decimal> INS_StatDrainCoeff { get; set; }
        public Nullable<decimal> INS_StatWaterCoeff { get; set; }
        public Nullable<int> INS_StatConstrType { get; set; }
        public Nullable<decimal> INS_StatYearBuiltCoeff { get; set; }
        public Nullable<decimal> INS_StatOverlapCoeff { get; set; }
        public string INS_StatTrafficGrade { get; set; }
        public Nullable<int> INS_StatTrafficFlow { get; set; }
        public string INS_PhotoMedia { get; set; }
        public string INS_PhotoRef { get; set; }
        public string INS_VideoMedia { get; set; }
        public string INS_VideoRef { get; set; }
        public string INS_VideoType { get; set; }
        public string INS_VideoFormat { get; set; }
        public string INS_InformationSource { get; set; }
        public Nullable<bool> INS_IsImperial { get; set; }
        public string INS_RadialRef { get; set; }
        public string INS_AxialRef { get; set; }
        public Nullable<int> INS_ReverseSetup { get; set; }
        public string INS_Memo { get; set; }
        public string INS_SoftwareName { get; set; }
        public string INS_SoftwareVersion { get; set; }
        public string INS_EndObject { get; set; }
        public string INS_EndObjectType { get; set; }
        public string INS_Geo_ProcessDescription { get; set; }
        public Nullable<int> INS_Geo_ObjArt { get; set; }
        public string INS_Geo_ObjectType { get; set; }
        public string INS_Geo_PositionAccuracy { get; set; }
        public string INS_Geo_HeightAccuracy { get; set; }
        public string INS_Geo_Comment { get; set; }
        /// <summary>
        /// Matrix and shape are raw strings; this class neither parses nor validates them, so a
        /// malformed value shows up only where other code reads it.
        /// </summary>
        public string INS_TransformMatrix { get; set; }
        public string INS_Shape_WKT { get; set; }
        /// <summary>
        /// Sixteen spare columns in all: Spare1 to Spare10 hold strings, Spare11 to Spare13
        /// nullable DateTime and Spare14 to Spare16 nullable decimal, so the index fixes the type.
        /// </summary>
        public string INS_Spare1 { get; set; }
        public string INS_Spare2 { get; set; }
        public string INS_Spare3 { get; set; }
        public string INS_Spare4 { get; set; }
        public string INS_Spare5 { get; set; }
        public string INS_Spare6 { get; set; }
        public string INS_Spare7 { get; set; }
        public string INS_Spare8 { get; set; }
        public string INS_Spare9 { get; set; }
        public string INS_Spare10 { get; set; }
        public Nullable<System.DateTime> INS_Spare11 { get; set; }
        public Nullable<System.DateTime> INS_Spare12 { get; set; }
        public Nullable<System.DateTime> INS_Spare13 { get; set; }
        public Nullable<decimal> INS_Spare14 { get; set; }
        public Nullable<decimal> INS_Spare15 { get; set; }
        public Nullable<decimal> INS_Spare16 { get; set; }
        public string INS_Material { get; set; }
        public string INS_Shape { get; set; }
        public Nullable<decimal> INS_Size1 { get; set; }
        public Nullable<decimal> INS_Size2 { get; set; }
        public Nullable<decimal> INS_Height { get; set; }
        public string INS_DimBST { get; set; }
        public string INS_MaterialBST { get; set; }
        /// <summary>
        /// A nullable Guid with no navigation, kept apart from the SECMES collection below; the
        /// class does not check that it names one of those measurements.
        /// </summary>
        public Nullable<System.Guid> INS_Measurement_REF { get; set; }
        public string INS_ReviewedBy { get; set; }
        public string INS_ReviewerCertificateNumber { get; set; }
        public string INS_ConsequenceOfFailure { get; set; }
        public string INS_Sat { get; set; }
        public string INS_SatInUse { get; set; }
        public string INS_SatNo { get; set; }
        public string INS_Repair { get; set; }
        public string INS_Documentation { get; set; }
        public Nullable<System.DateTime> INS_ReviewDate { get; set; }
        public Nullable<int> INS_StartYear { get; set; }
        public string INS_ProjectNo { get; set; }
        public string INS_ConstructionNo { get; set; }
        public string INS_GroupNo { get; set; }
        public string INS_Municipality { get; set; }
        public string INS_SectionType { get; set; }
        public string INS_OrderNumber { get; set; }
        public string INS_OrderType { get; set; }
        public string INS_Present { get; set; }
        public string INS_SurveyType { get; set; }
        public string INS_Difficulty { get; set; }
        public string INS_Usage { get; set; }
        /// <summary>
        /// These three status strings match the OBS_ status strings on SECOBS by name; neither
        /// class copies one to the other.
        /// </summary>
        public string INS_GAEBStatus { get; set; }
        public string INS_MERGEStatus { get; set; }
        public string INS_WORKStatus { get; set; }
        public Nullable<System.DateTime> INS_LastCleaned { get; set; }
        public Nullable<System.DateTime> INS_LastRepaired { get; set; }
        public string INS_DataSource { get; set; }
        public string INS_SurfaceCondition { get; set; }
        public string INS_RequiresAttention { get; set; }
        /// <summary>
        /// No check ties the joint counts together: 10 tested, 7 passed, 3 failed add up, but 10, 9
        /// and 3 are stored just as well.
        /// </summary>
        public Nullable<int> INS_JointsTested { get; set; }
        public Nullable<int> INS_JointsPassed { get; set; }
        public Nullable<int> INS_JointsFailed { get; set; }
        public Nullable<decimal> INS_TotalGallonsUsed { get; set; }
        public Nullable<decimal> INS_StructuralManualGrade { get; set; }
        public Nullable<decimal> INS_ServiceManualGrade { get; set; }
        public string INS_OtherSource { get; set; }
        public string INS_Lining { get; set; }
        public string INS_LiningType { get; set; }
        public string INS_LiningMaterial { get; set; }
        public Nullable<bool> INS_LiningSelfSupporting { get; set; }
        public string INS_Foreign_REF { get; set; }
        public Nullable<int> INS_ImpExpCtrl { get; set; }
        public Nullable<int> INS_SortOrder { get; set; }
        public Nullable<decimal> INS_SysData { get; set; }
        /// <summary>
        /// Deleted, TimeStamp, SortOrder and SysData recur on SECMES, SECMP, SECOBS and SECOBSMM;
        /// nothing in these classes filters on INS_Deleted or sets INS_TimeStamp, so both hold only
        /// what a caller writes.
        /// </summary>
        public Nullable<System.DateTime> INS_Deleted { get; set; }
        public Nullable<System.DateTime> INS_TimeStamp { get; set; }
        public Nullable<long> INS_Condition { get; set; }
        public string INS_ValvaRiaVersion { get; set; }
        public string INS_TextGenerator { get; set; }
    
        /// <summary>
        /// Virtual, like every navigation property here, so a subclass can override it; the two
        /// reference navigations stay null until set from outside.
        /// </summary>
        public virtual JOB INS_Job_FKNavigation { get; set; }
        public virtual SECTION INS_Section_FKNavigation { get; set; }
        /// <summary>
        /// Collection setters are public, so a caller can replace the constructor's HashSet with
        /// any ICollection, or with null.
        /// </summary>
        public virtual ICollection<SECMES> SECMES { get; set; }
        public virtual ICollection<SECOBS> SECOBS { get; set; }
        public virtual ICollection<SECSTAT> SECSTAT { get; set; }
        public virtual ICollection<SECINSP_MD> SECINSP_MD { get; set; }
    }
}
