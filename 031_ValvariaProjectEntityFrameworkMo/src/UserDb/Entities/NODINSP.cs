/*
 * Holds one inspection row for Entity Framework Core as a set of properties with no logic of its
 * own. Each row carries a required Guid INS_Node_FK to a NODE and an optional INS_Job_FK to a JOB.
 * It is the parent of four child sets: NODMES, NODOBS, NODSTAT and NODINSP_MD. Of these, NODMES,
 * NODOBS and NODINSP_MD each carry a navigation property typed NODINSP that points back here.
 * Apart from the key and the node link, every column is nullable, so an inspection that is only
 * partly filled in can still be stored.
 */
using System;
using System.Collections.Generic;

#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class NODINSP
    {
        /// <summary>
        /// Every new inspection starts with empty HashSet child collections, so callers can add
        /// measurements, observations, status rows and metadata rows without checking for null.
        /// These sets are only starting values: the public setters let a loader or a caller replace
        /// them with another collection, or with null.
        /// </summary>
        public NODINSP()
        {
            NODMES = new HashSet<NODMES>();
            NODOBS = new HashSet<NODOBS>();
            NODSTAT = new HashSet<NODSTAT>();
            NODINSP_MD = new HashSet<NODINSP_MD>();
        }

        /// <summary>
        /// This is the primary key, a non-nullable Guid. The class never assigns it, so setting it
        /// is up to the code that creates or inserts the row.
        /// </summary>
        public Guid INS_PK { get; set; }
        /// <summary>
        /// This is the required link to the owning NODE. Because it is a non-nullable Guid it
        /// always holds a value. INS_Node_FKNavigation is its object counterpart.
        /// </summary>
        public Guid INS_Node_FK { get; set; }
        /// <summary>
        /// This key is nullable, so an inspection can exist without a JOB. While it is null,
        /// INS_Job_FKNavigation has no row to refer to.
        /// </summary>
        public Guid? INS_Job_FK { get; set; }
        public string INS_Key { get; set; }
        public string INS_Type { get; set; }
        public string INS_Standard { get; set; }
        public string INS_StandardVersion { get; set; }
        public string INS_OrigStandard { get; set; }
        /// <summary>
        /// This _REF Guid, and the ones further down, are stored as bare identifiers with no
        /// navigation property declared beside them. Turning one into a row therefore takes an
        /// explicit query on this value.
        /// </summary>
        public Guid? INS_Catalog_REF { get; set; }
        public Guid? INS_Template_REF { get; set; }
        public Guid? INS_Variant_REF { get; set; }
        /// <summary>
        /// Start and end are each split into a date property and a time property. All four are full
        /// nullable DateTime values, so either half can be missing independently of the other.
        /// </summary>
        public DateTime? INS_StartDate { get; set; }
        public DateTime? INS_StartTime { get; set; }
        public DateTime? INS_EndDate { get; set; }
        public DateTime? INS_EndTime { get; set; }
        public string INS_State { get; set; }
        public string INS_ProcessingState { get; set; }
        public string INS_ProcessingMemo { get; set; }
        public string INS_Operating { get; set; }
        public string INS_AbortReason { get; set; }
        public string INS_Certificate { get; set; }
        public string INS_Method { get; set; }
        public string INS_Purpose { get; set; }
        public string INS_Drainage { get; set; }
        public int? INS_InspectionDir { get; set; }
        public Guid? INS_Operator_REF { get; set; }
        public Guid? INS_Present_REF { get; set; }
        public Guid? INS_Equipment_REF { get; set; }
        public Guid? INS_Camera_REF { get; set; }
        public decimal? INS_InspectedLength { get; set; }
        public decimal? INS_CameraPreset { get; set; }
        public string INS_Weather { get; set; }
        public string INS_Temperature { get; set; }
        public string INS_Atmosphere { get; set; }
        public string INS_EvalType { get; set; }
        public DateTime? INS_EvalDate { get; set; }
        /// <summary>
        /// Cleaned, flushed, sucked, rehab and similar flags are typed int? rather than bool. They
        /// can therefore hold more than two states, plus null, and what each number means is
        /// decided outside this class.
        /// </summary>
        public int? INS_Cleaned { get; set; }
        public string INS_CleanedMethod { get; set; }
        public DateTime? INS_CleanedDate { get; set; }
        public int? INS_Flushed { get; set; }
        public int? INS_Sucked { get; set; }
        public int? INS_Rehab { get; set; }
        public string INS_RehabMethod { get; set; }
        public DateTime? INS_RehabDate { get; set; }
        public string INS_Priority { get; set; }
        public int? INS_Verified { get; set; }
        public long? INS_Control { get; set; }
        public long? INS_Condition { get; set; }
        public int? INS_MaterialOrigin { get; set; }
        public int? INS_ShapeOrigin { get; set; }
        public string INS_ContractNumber { get; set; }
        public int? INS_SheetNumber { get; set; }
        public string INS_MapNumber { get; set; }
        public string INS_RapportNumber { get; set; }
        public string INS_RapportType { get; set; }
        public string INS_Demand { get; set; }
        public DateTime? INS_DemandDate { get; set; }
        public string INS_Observer { get; set; }
        public decimal? INS_Pressure { get; set; }
        public decimal? INS_Rate { get; set; }
        public string INS_RateManual { get; set; }
        public string INS_RateText { get; set; }
        public DateTime? INS_RateDate { get; set; }
        public string INS_RateVisa { get; set; }
        public decimal? INS_HighestGrade { get; set; }
        public string INS_RunOff { get; set; }
        public string INS_EvidenceSurcharge { get; set; }
        public string INS_TidalInfluence { get; set; }
        public string INS_StatDrainage { get; set; }
        public decimal? INS_StatWaterLevel { get; set; }
        public string INS_StatWaterType { get; set; }
        public string INS_StatProtArea { get; set; }
        public string INS_StatSoilType { get; set; }
        public string INS_StatGroundWater { get; set; }
        /// <summary>
        /// These nullable bools have three states, and null is distinct from false. A null should
        /// not be read as false.
        /// </summary>
        public bool? INS_StatDefectLength { get; set; }
        public bool? INS_StatDefectDensity { get; set; }
        public int? INS_StatStatePoints { get; set; }
        public decimal? INS_StatHydraulicCoeff { get; set; }
        public decimal? INS_StatDrainCoeff { get; set; }
        public decimal? INS_StatWaterCoeff { get; set; }
        public int? INS_StatConstrType { get; set; }
        public decimal? INS_StatYearBuiltCoeff { get; set; }
        public decimal? INS_StatOverlapCoeff { get; set; }
        public string INS_StatTrafficGrade { get; set; }
        public int? INS_StatTrafficFlow { get; set; }
        public string INS_PhotoMedia { get; set; }
        public string INS_PhotoRef { get; set; }
        public string INS_VideoMedia { get; set; }
        public string INS_VideoRef { get; set; }
        public string INS_VideoType { get; set; }
        public string INS_VideoFormat { get; set; }
        public string INS_InformationSource { get; set; }
        /// <summary>
        /// A null here leaves the unit system undetermined instead of choosing one.
        /// </summary>
        public bool? INS_IsImperial { get; set; }
        public string INS_RadialRef { get; set; }
        public string INS_AxialRef { get; set; }
        public int? INS_ReverseSetup { get; set; }
        public string INS_Memo { get; set; }
        public string INS_SoftwareName { get; set; }
        public string INS_SoftwareVersion { get; set; }
        public string INS_Geo_ProcessDescription { get; set; }
        public int? INS_Geo_ObjArt { get; set; }
        public string INS_Geo_ObjectType { get; set; }
        public string INS_Geo_PositionAccuracy { get; set; }
        public string INS_Geo_HeightAccuracy { get; set; }
        public string INS_Geo_Comment { get; set; }
        /// <summary>
        /// The matrix and shape values are plain strings, so any parsing or validation happens in
        /// the code that reads them.
        /// </summary>
        public string INS_TransformMatrix { get; set; }
        public string INS_Shape_WKT { get; set; }
        /// <summary>
        /// Spare1 to Spare10 are strings, Spare11 to Spare13 are DateTime and Spare14 to Spare16
        /// are decimal. The type fixes what kind of value each slot can hold, even though the names
        /// give no meaning.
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
        public DateTime? INS_Spare11 { get; set; }
        public DateTime? INS_Spare12 { get; set; }
        public DateTime? INS_Spare13 { get; set; }
        public decimal? INS_Spare14 { get; set; }
        public decimal? INS_Spare15 { get; set; }
        public decimal? INS_Spare16 { get; set; }
        /// <summary>
        /// This is another bare reference Guid. NODMES rows link to an inspection through
        /// MES_Inspection_FK, but this value is not tied to any navigation property.
        /// </summary>
        public Guid? INS_Measurement_REF { get; set; }
        public string INS_ReviewedBy { get; set; }
        public string INS_ReviewerCertificateNumber { get; set; }
        public string INS_ConsequenceOfFailure { get; set; }
        public string INS_GAEBStatus { get; set; }
        public string INS_MERGEStatus { get; set; }
        public string INS_WORKStatus { get; set; }
        public string INS_EvidenceVermin { get; set; }
        public decimal? INS_DepthSurcharge { get; set; }
        public decimal? INS_DepthFlow { get; set; }
        public decimal? INS_DepthSilt { get; set; }
        public DateTime? INS_LastCleaned { get; set; }
        public DateTime? INS_LastRepaired { get; set; }
        public string INS_DataSource { get; set; }
        public string INS_SurfaceCondition { get; set; }
        public string INS_RequiresAttention { get; set; }
        public string INS_OtherSource { get; set; }
        public DateTime? INS_ReviewDate { get; set; }
        public int? INS_StartYear { get; set; }
        public string INS_ConstructionNo { get; set; }
        public string INS_GroupNo { get; set; }
        public string INS_Municipality { get; set; }
        public string INS_OrderNumber { get; set; }
        public string INS_OrderType { get; set; }
        public string INS_ProjectNo { get; set; }
        public string INS_SurveyType { get; set; }
        public string INS_Difficulty { get; set; }
        public string INS_Lining { get; set; }
        public string INS_LiningType { get; set; }
        public string INS_LiningMaterial { get; set; }
        public string INS_LongsideRef { get; set; }
        public string INS_NorthRef { get; set; }
        public string INS_Foreign_REF { get; set; }
        public int? INS_ImpExpCtrl { get; set; }
        public int? INS_SortOrder { get; set; }
        public decimal? INS_SysData { get; set; }
        /// <summary>
        /// INS_Deleted is a nullable DateTime rather than a bool, so it records a moment in time.
        /// Nothing in this class acts on it.
        /// </summary>
        public DateTime? INS_Deleted { get; set; }
        public DateTime? INS_TimeStamp { get; set; }
        public string INS_ValvaRiaVersion { get; set; }
        public string INS_TextGenerator { get; set; }

        /// <summary>
        /// These are the object forms of INS_Job_FK and INS_Node_FK. They are virtual, so EF Core
        /// proxies can override them when proxies are enabled. Otherwise they stay null until they
        /// are loaded or assigned.
        /// </summary>
        public virtual JOB INS_Job_FKNavigation { get; set; }
        public virtual NODE INS_Node_FKNavigation { get; set; }
        /// <summary>
        /// These child collections are filled when loaded, for example with Include. Until then
        /// they hold whatever the constructor or a caller put there.
        /// </summary>
        public virtual ICollection<NODMES> NODMES { get; set; }
        public virtual ICollection<NODOBS> NODOBS { get; set; }
        public virtual ICollection<NODSTAT> NODSTAT { get; set; }
        public virtual ICollection<NODINSP_MD> NODINSP_MD { get; set; }
    }
}
