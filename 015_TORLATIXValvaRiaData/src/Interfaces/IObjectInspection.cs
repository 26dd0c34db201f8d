/*
 * Describes one inspection of a sewer object as a flat set of INS_ columns plus links to the
 * object above and the observations below. ParentMainObject and Observations join it to the rest
 * of the tree, and MainObjectFk gives the parent's key without needing the parent object.
 * StartNew, FinishNew and AbandonedNew are the only methods in the contract; NewInspectionStarted
 * and the V_INS_ flags sit beside them. The EF namespace is imported for the JOB property, which
 * sits next to the nullable INS_Job_FK key.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace TORLATIX.ValvaRia.Data.Interfaces
{

    public interface IObjectInspection
    {
        /// <summary>
        /// Read-only through this contract; each IObservation in turn exposes ParentInspection and
        /// holds an inspection key in OBS_Inspection_FK.
        /// </summary>
        [IgnoreDataMember]
        IEnumerable<IObservation> Observations { get; }
        [IgnoreDataMember]
        ObjectType Type { get; }
        /// <summary>
        /// ParentMainObject and MainObjectFk are both get-only, so this contract offers no way to
        /// attach an inspection to another object. MainObjectFk is a non-nullable Guid, unlike the
        /// nullable job link INS_Job_FK.
        /// </summary>
        [IgnoreDataMember]
        IMainSewerObject ParentMainObject { get; }
        [IgnoreDataMember]
        Guid MainObjectFk { get; }
        /// <summary>
        /// NewInspectionStarted is the only readable state tied to the three methods below, which
        /// all take no arguments and return void. The contract itself fixes no order of calls
        /// between them.
        /// </summary>
        bool NewInspectionStarted { get; }
        void StartNew();
        void FinishNew();
        void AbandonedNew();
        /// <summary>
        /// Callers can set Completed, Abandoned, Combined and Old, whereas V_INS_Started and the
        /// start date and time that follow are get-only, so their values come from the
        /// implementation.
        /// </summary>
        bool V_INS_Completed { get; set; }
        bool V_INS_Abandoned { get; set; }
        bool V_INS_Combined { get; set; }
        bool V_INS_Old { get; set; }
        bool V_INS_Started { get; }
        DateTime? V_INS_DateOfStart { get; }
        DateTime? V_INS_TimeOfStart { get; }
        /// <summary>
        /// Apart from the bool members and MainObjectFk, INS_PK is the only non-nullable
        /// value-typed member, so every inspection has a key. All other Guid references, including
        /// INS_Job_FK and the catalog, template and variant references, may be null.
        /// </summary>
        Guid INS_PK { get; set; }
        Guid? INS_Job_FK { get; set; }
        string INS_Key { get; set; }
        string INS_Type { get; set; }
        string INS_Standard { get; set; }
        string INS_StandardVersion { get; set; }
        string INS_OrigStandard { get; set; }
        Guid? INS_Catalog_REF { get; set; }
        Guid? INS_Template_REF { get; set; }
        Guid? INS_Variant_REF { get; set; }
        /// <summary>
        /// Start and end are each split into a date field and a time field, all nullable DateTime,
        /// so either half can be present without the other.
        /// </summary>
        DateTime? INS_StartDate { get; set; }
        DateTime? INS_StartTime { get; set; }
        DateTime? INS_EndDate { get; set; }
        DateTime? INS_EndTime { get; set; }
        string INS_State { get; set; }
        string INS_ProcessingState { get; set; }
        string INS_ProcessingMemo { get; set; }
        string INS_Operating { get; set; }
        string INS_AbortReason { get; set; }
        string INS_Certificate { get; set; }
        string INS_Method { get; set; }
        string INS_Purpose { get; set; }
        string INS_Drainage { get; set; }
        int? INS_InspectionDir { get; set; }
        Guid? INS_Operator_REF { get; set; }
        Guid? INS_Present_REF { get; set; }
        Guid? INS_Equipment_REF { get; set; }
        Guid? INS_Camera_REF { get; set; }
        decimal? INS_InspectedLength { get; set; }
        decimal? INS_CameraPreset { get; set; }
        string INS_Weather { get; set; }
        string INS_Temperature { get; set; }
        string INS_Atmosphere { get; set; }
        string INS_EvalType { get; set; }
        DateTime? INS_EvalDate { get; set; }
        /// <summary>
        /// Cleaned, Flushed, Sucked, Rehab and, further down, Verified are nullable ints rather
        /// than bools, so they are not limited to two states.
        /// </summary>
        int? INS_Cleaned { get; set; }
        string INS_CleanedMethod { get; set; }
        DateTime? INS_CleanedDate { get; set; }
        int? INS_Flushed { get; set; }
        int? INS_Sucked { get; set; }
        int? INS_Rehab { get; set; }
        string INS_RehabMethod { get; set; }
        DateTime? INS_RehabDate { get; set; }
        string INS_Priority { get; set; }
        int? INS_Verified { get; set; }
        long? INS_Control { get; set; }
        int? INS_MaterialOrigin { get; set; }
        int? INS_ShapeOrigin { get; set; }
        string INS_ContractNumber { get; set; }
        int? INS_SheetNumber { get; set; }
        string INS_MapNumber { get; set; }
        string INS_RapportNumber { get; set; }
        string INS_RapportType { get; set; }
        string INS_Demand { get; set; }
        DateTime? INS_DemandDate { get; set; }
        string INS_Observer { get; set; }
        decimal? INS_Pressure { get; set; }
        string INS_RateManual { get; set; }
        string INS_RateText { get; set; }
        DateTime? INS_RateDate { get; set; }
        string INS_RateVisa { get; set; }
        decimal? INS_HighestGrade { get; set; }
        string INS_TidalInfluence { get; set; }
        string INS_StatDrainage { get; set; }
        decimal? INS_StatWaterLevel { get; set; }
        string INS_StatWaterType { get; set; }
        string INS_StatProtArea { get; set; }
        string INS_StatSoilType { get; set; }
        string INS_StatGroundWater { get; set; }
        /// <summary>
        /// Together with INS_IsImperial, these are the only bool? columns among the INS_ fields.
        /// </summary>
        bool? INS_StatDefectLength { get; set; }
        bool? INS_StatDefectDensity { get; set; }
        int? INS_StatStatePoints { get; set; }
        decimal? INS_StatHydraulicCoeff { get; set; }
        decimal? INS_StatDrainCoeff { get; set; }
        decimal? INS_StatWaterCoeff { get; set; }
        int? INS_StatConstrType { get; set; }
        decimal? INS_StatYearBuiltCoeff { get; set; }
        decimal? INS_StatOverlapCoeff { get; set; }
        string INS_StatTrafficGrade { get; set; }
        int? INS_StatTrafficFlow { get; set; }
        string INS_PhotoMedia { get; set; }
        string INS_PhotoRef { get; set; }
        string INS_VideoMedia { get; set; }
        string INS_VideoRef { get; set; }
        string INS_VideoType { get; set; }
        bool? INS_IsImperial { get; set; }
        string INS_RadialRef { get; set; }
        string INS_AxialRef { get; set; }
        int? INS_ReverseSetup { get; set; }
        string INS_Memo { get; set; }
        string INS_SoftwareName { get; set; }
        string INS_SoftwareVersion { get; set; }
        string INS_Geo_ProcessDescription { get; set; }
        int? INS_Geo_ObjArt { get; set; }
        string INS_Geo_ObjectType { get; set; }
        string INS_Geo_PositionAccuracy { get; set; }
        string INS_Geo_HeightAccuracy { get; set; }
        string INS_Geo_Comment { get; set; }
        string INS_TransformMatrix { get; set; }
        string INS_Shape_WKT { get; set; }
        /// <summary>
        /// The inspection has sixteen spares: Spare1 to Spare10 are strings, Spare11 to Spare13
        /// DateTime? and Spare14 to Spare16 decimal?. Unlike the object's twenty, there are no bool
        /// slots.
        /// </summary>
        string INS_Spare1 { get; set; }
        string INS_Spare2 { get; set; }
        string INS_Spare3 { get; set; }
        string INS_Spare4 { get; set; }
        string INS_Spare5 { get; set; }
        string INS_Spare6 { get; set; }
        string INS_Spare7 { get; set; }
        string INS_Spare8 { get; set; }
        string INS_Spare9 { get; set; }
        string INS_Spare10 { get; set; }
        DateTime? INS_Spare11 { get; set; }
        DateTime? INS_Spare12 { get; set; }
        DateTime? INS_Spare13 { get; set; }
        decimal? INS_Spare14 { get; set; }
        decimal? INS_Spare15 { get; set; }
        decimal? INS_Spare16 { get; set; }
        Guid? INS_Measurement_REF { get; set; }
        string INS_ReviewedBy { get; set; }
        string INS_ReviewerCertificateNumber { get; set; }
        string INS_ConsequenceOfFailure { get; set; }
        string INS_GAEBStatus { get; set; }
        string INS_MERGEStatus { get; set; }
        string INS_WORKStatus { get; set; }
        DateTime? INS_LastCleaned { get; set; }
        DateTime? INS_LastRepaired { get; set; }
        string INS_DataSource { get; set; }
        string INS_SurfaceCondition { get; set; }
        string INS_RequiresAttention { get; set; }
        string INS_OtherSource { get; set; }
        DateTime? INS_ReviewDate { get; set; }
        int? INS_StartYear { get; set; }
        string INS_ConstructionNo { get; set; }
        string INS_GroupNo { get; set; }
        string INS_Municipality { get; set; }
        string INS_OrderNumber { get; set; }
        string INS_OrderType { get; set; }
        string INS_ProjectNo { get; set; }
        string INS_SurveyType { get; set; }
        string INS_Difficulty { get; set; }
        string INS_Foreign_REF { get; set; }
        int? INS_ImpExpCtrl { get; set; }
        int? INS_SortOrder { get; set; }
        decimal? INS_SysData { get; set; }
        DateTime? INS_Deleted { get; set; }
        DateTime? INS_TimeStamp { get; set; }
        /// <summary>
        /// JOB is the only member whose type comes from the EF namespace, which is why this file
        /// imports it; it is an entity reference, not a scalar or an interface.
        /// </summary>
        JOB JOB { get; set; }
    }
}
