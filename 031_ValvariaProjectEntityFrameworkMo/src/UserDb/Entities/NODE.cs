/*
 * Holds one node record as a plain property bag in the Entity Framework model, with no logic
 * beyond the constructor. It carries a Guid key, a required project link, an optional TECHASST
 * link and well over a hundred nullable values. Eight collection properties hold child records.
 * Each of the three child classes shown (NODENTRY, NODE_MD, NODHIST) points back through a
 * non-nullable Guid foreign key plus a NODE navigation. Nullable reference annotations are
 * switched off, so any string or navigation may be null without compiler warnings, and callers
 * must check for it themselves.
 */
using System;
using System.Collections.Generic;

#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    /// <summary>
    /// Every value-type property except OBJ_PK and OBJ_Project_FK is nullable, so null means not
    /// recorded; for example an OBJ_DepthToInvert of null is different from 0, and code that sums
    /// or compares depths must decide how to treat it.
    /// </summary>
    public class NODE
    {
        /// <summary>
        /// Creating all eight child sets here lets code call Add on a freshly built NODE without a
        /// null check; a node read from the store also starts with these empty sets, so an empty
        /// set may mean the children were not loaded rather than that none exist.
        /// </summary>
        public NODE()
        {
            NODATTR = new HashSet<NODATTR>();
            NODBLDG = new HashSet<NODBLDG>();
            NODENTRY = new HashSet<NODENTRY>();
            NODHIST = new HashSet<NODHIST>();
            NODINSP = new HashSet<NODINSP>();
            NODPART = new HashSet<NODPART>();
            NODSOC = new HashSet<NODSOC>();
            NODE_MD = new HashSet<NODE_MD>();
        }

        /// <summary>
        /// Non-nullable, so a new NODE holds Guid.Empty here; nothing in this class assigns a
        /// value.
        /// </summary>
        public Guid OBJ_PK { get; set; }
        /// <summary>
        /// Required link to the owning PROJECT, mirrored by OBJ_Project_FKNavigation; the Guid and
        /// the navigation are separate properties, so on a plain object setting one leaves the
        /// other unchanged until Entity Framework change tracking reconciles them.
        /// </summary>
        public Guid OBJ_Project_FK { get; set; }
        /// <summary>
        /// Nullable, so a node need not have a TECHASST; null here goes with a null
        /// OBJ_TechAsst_FKNavigation.
        /// </summary>
        public Guid? OBJ_TechAsst_FK { get; set; }
        /// <summary>
        /// OBJ_Property_REF, OBJ_Node_REF, OBJ_Location_REF and OBJ_Point_REF have no navigation
        /// property in this class, so code that follows them must look up the target itself.
        /// </summary>
        public Guid? OBJ_Property_REF { get; set; }
        public Guid? OBJ_Node_REF { get; set; }
        public string OBJ_Key { get; set; }
        public string OBJ_Type { get; set; }
        public string OBJ_Zone { get; set; }
        public string OBJ_SubZone { get; set; }
        public string OBJ_Network { get; set; }
        public string OBJ_Group { get; set; }
        public string OBJ_Number { get; set; }
        public string OBJ_State { get; set; }
        public decimal? OBJ_DepthToInvert { get; set; }
        public decimal? OBJ_RimToInvert { get; set; }
        public decimal? OBJ_GradeToInvert { get; set; }
        public decimal? OBJ_RimToGrade { get; set; }
        public decimal? OBJ_RimToGradeExposed { get; set; }
        public string OBJ_Material { get; set; }
        public string OBJ_Shape { get; set; }
        public decimal? OBJ_Size1 { get; set; }
        public decimal? OBJ_Size2 { get; set; }
        public decimal? OBJ_Size3 { get; set; }
        public decimal? OBJ_Size4 { get; set; }
        public string OBJ_Unit { get; set; }
        public string OBJ_Profile { get; set; }
        public string OBJ_ProfileState { get; set; }
        public string OBJ_OldKey { get; set; }
        public string OBJ_AssetNumber { get; set; }
        public string OBJ_Importance { get; set; }
        public string OBJ_Certificate { get; set; }
        public string OBJ_Condition { get; set; }
        public string OBJ_NodeType { get; set; }
        public string OBJ_ConnectionType { get; set; }
        public string OBJ_Situation { get; set; }
        public string OBJ_Locality { get; set; }
        public string OBJ_System { get; set; }
        public string OBJ_Usage { get; set; }
        public string OBJ_FlowControl { get; set; }
        public string OBJ_WasteWaterType { get; set; }
        public string OBJ_Drainage { get; set; }
        public string OBJ_Protection { get; set; }
        public string OBJ_ProtectionMaterial { get; set; }
        public string OBJ_Sealing { get; set; }
        public string OBJ_GroundWater { get; set; }
        public string OBJ_WaterLevelProtection { get; set; }
        public string OBJ_Surface { get; set; }
        /// <summary>
        /// OBJ_SurfaceType is a long? while OBJ_Surface is a string, and nothing here keeps the two
        /// consistent.
        /// </summary>
        public long? OBJ_SurfaceType { get; set; }
        public string OBJ_SurfaceInflow { get; set; }
        public string OBJ_Catchment { get; set; }
        public string OBJ_FloodArea { get; set; }
        public string OBJ_ProtectionArea { get; set; }
        public string OBJ_CountryKey { get; set; }
        public string OBJ_Country { get; set; }
        public string OBJ_DistrictKey { get; set; }
        public string OBJ_District { get; set; }
        public string OBJ_CommunityKey { get; set; }
        public string OBJ_Community { get; set; }
        public string OBJ_CityKey { get; set; }
        public string OBJ_City { get; set; }
        public string OBJ_StreetKey { get; set; }
        public string OBJ_Street { get; set; }
        public string OBJ_DivisionKey { get; set; }
        public string OBJ_Division { get; set; }
        public Guid? OBJ_Location_REF { get; set; }
        public Guid? OBJ_Point_REF { get; set; }
        public string OBJ_Map { get; set; }
        public string OBJ_VerticalDatum { get; set; }
        public string OBJ_LabelX { get; set; }
        public string OBJ_LabelY { get; set; }
        public string OBJ_SoilType { get; set; }
        public string OBJ_Ownership { get; set; }
        public string OBJ_LandOwner { get; set; }
        /// <summary>
        /// The bool? values such as OBJ_Transfer and OBJ_FromBottom have three states; a test like
        /// == true treats null the same as false.
        /// </summary>
        public bool? OBJ_Transfer { get; set; }
        public long? OBJ_Control { get; set; }
        public string OBJ_Measuring { get; set; }
        public bool? OBJ_FromBottom { get; set; }
        public string OBJ_ReducingSlab { get; set; }
        public string OBJ_Benching { get; set; }
        public decimal? OBJ_Rating { get; set; }
        /// <summary>
        /// OBJ_ConstructionDate and OBJ_ConstructionYearText are stored separately, and nothing in
        /// this class derives one from the other.
        /// </summary>
        public DateTime? OBJ_ConstructionDate { get; set; }
        public string OBJ_ConstructionYearText { get; set; }
        public DateTime? OBJ_RenewDate { get; set; }
        public DateTime? OBJ_StartupDate { get; set; }
        public decimal? OBJ_ConstrGrossCost { get; set; }
        public decimal? OBJ_StateSubsidies { get; set; }
        public string OBJ_RehabDemand { get; set; }
        public string OBJ_TransformMatrix { get; set; }
        /// <summary>
        /// OBJ_Shape_WKT, OBJ_Complex_Shape and OBJ_TransformMatrix are plain strings that this
        /// class neither parses nor validates.
        /// </summary>
        public string OBJ_Shape_WKT { get; set; }
        public string OBJ_Complex_Shape { get; set; }
        public string OBJ_Geo_ProcessDescription { get; set; }
        public int? OBJ_Geo_ObjArt { get; set; }
        public string OBJ_Geo_ObjectType { get; set; }
        public string OBJ_Geo_PositionAccuracy { get; set; }
        public string OBJ_Geo_HeightAccuracy { get; set; }
        public string OBJ_Geo_Comment { get; set; }
        /// <summary>
        /// Twenty spare slots of fixed types: Spare1 to Spare10 are string, Spare11 to Spare13
        /// DateTime?, Spare14 to Spare16 decimal?, Spare17 to Spare20 bool?, so a value must go
        /// into a slot of matching type.
        /// </summary>
        public string OBJ_Spare1 { get; set; }
        public string OBJ_Spare2 { get; set; }
        public string OBJ_Spare3 { get; set; }
        public string OBJ_Spare4 { get; set; }
        public string OBJ_Spare5 { get; set; }
        public string OBJ_Spare6 { get; set; }
        public string OBJ_Spare7 { get; set; }
        public string OBJ_Spare8 { get; set; }
        public string OBJ_Spare9 { get; set; }
        public string OBJ_Spare10 { get; set; }
        public DateTime? OBJ_Spare11 { get; set; }
        public DateTime? OBJ_Spare12 { get; set; }
        public DateTime? OBJ_Spare13 { get; set; }
        public decimal? OBJ_Spare14 { get; set; }
        public decimal? OBJ_Spare15 { get; set; }
        public decimal? OBJ_Spare16 { get; set; }
        public bool? OBJ_Spare17 { get; set; }
        public bool? OBJ_Spare18 { get; set; }
        public bool? OBJ_Spare19 { get; set; }
        public bool? OBJ_Spare20 { get; set; }
        public decimal? OBJ_Inclination { get; set; }
        public int? OBJ_FunctionMask { get; set; }
        public string OBJ_RetainIncidence { get; set; }
        public int? OBJ_EntryCount { get; set; }
        public bool? OBJ_Accessible { get; set; }
        public string OBJ_Access { get; set; }
        public int? OBJ_AccessCount { get; set; }
        public string OBJ_Memo { get; set; }
        public string OBJ_DataState { get; set; }
        public string OBJ_Difficulty { get; set; }
        public string OBJ_GroupNo { get; set; }
        public string OBJ_WorkGroup { get; set; }
        public string OBJ_GAEBStatus { get; set; }
        public string OBJ_MERGEStatus { get; set; }
        public string OBJ_WORKStatus { get; set; }
        public string OBJ_RouteNumber { get; set; }
        public string OBJ_Headwall { get; set; }
        /// <summary>
        /// Presence values such as OBJ_StepsExist are strings, while the matching counts such as
        /// OBJ_StepsCount are int?; nothing here keeps a flag and its count in agreement.
        /// </summary>
        public string OBJ_StepsExist { get; set; }
        public int? OBJ_StepsCount { get; set; }
        public string OBJ_LaddersExist { get; set; }
        public int? OBJ_LaddersCount { get; set; }
        public string OBJ_LandingExist { get; set; }
        public int? OBJ_LandingCount { get; set; }
        public string OBJ_FlowDevice { get; set; }
        public string OBJ_FlowDeviceType { get; set; }
        public string OBJ_Sign { get; set; }
        public string OBJ_Guardrail { get; set; }
        public string OBJ_SafetyChain { get; set; }
        public string OBJ_SafetyBar { get; set; }
        public string OBJ_Sump { get; set; }
        public string OBJ_Trapped { get; set; }
        public string OBJ_Vortex { get; set; }
        public string OBJ_Vent { get; set; }
        public string OBJ_Channel { get; set; }
        public string OBJ_ConstructionStyle { get; set; }
        public string OBJ_Lining { get; set; }
        public string OBJ_LiningMaterial { get; set; }
        public string OBJ_LiningType { get; set; }
        public string OBJ_CoverDuty { get; set; }
        public string OBJ_CoverShape { get; set; }
        public string OBJ_CoverMaterial { get; set; }
        public string OBJ_CoverHinge { get; set; }
        public string OBJ_CoverLock { get; set; }
        public int? OBJ_CoversCount { get; set; }
        public string OBJ_SideEntry { get; set; }
        public string OBJ_RegularCourses { get; set; }
        public string OBJ_SoffitStyle { get; set; }
        public string OBJ_ClientKey { get; set; }
        public decimal? OBJ_NodeInvert { get; set; }
        public string OBJ_NodeID { get; set; }
        public string OBJ_PointID { get; set; }
        public string OBJ_PointName { get; set; }
        public decimal? OBJ_CoF { get; set; }
        public string OBJ_DimBST { get; set; }
        public string OBJ_MaterialBST { get; set; }
        public string OBJ_FlapValue { get; set; }
        public string OBJ_Orifice { get; set; }
        public string OBJ_SluiceGate { get; set; }
        public string OBJ_Weir { get; set; }
        public string OBJ_Screens { get; set; }
        public string OBJ_Penstock { get; set; }
        public string OBJ_Flume { get; set; }
        public string OBJ_Baffle { get; set; }
        public string OBJ_HangWall { get; set; }
        public string OBJ_Grating { get; set; }
        public string OBJ_Throttle { get; set; }
        public string OBJ_HandStop { get; set; }
        public string OBJ_PriorityRegister { get; set; }
        public decimal? OBJ_Offset { get; set; }
        public string OBJ_AccessPoint { get; set; }
        public string OBJ_Foreign_REF { get; set; }
        public int? OBJ_SortOrder { get; set; }
        public decimal? OBJ_SysData { get; set; }
        public long? OBJ_SysControl { get; set; }
        /// <summary>
        /// OBJ_Deleted is a nullable DateTime that this class never acts on, so any query that
        /// should skip such nodes must test it itself.
        /// </summary>
        public DateTime? OBJ_Deleted { get; set; }
        public DateTime? OBJ_TimeStamp { get; set; }
        public int? OBJ_ActivityType { get; set; }
        public string OBJ_Instrumented { get; set; }
        public string OBJ_Maintenance { get; set; }
        public string OBJ_RequiresReview { get; set; }

        /// <summary>
        /// The virtual navigations stay null until loaded, for example by Include, by explicit
        /// loading, or by lazy-loading proxies if the context enables them; the virtual modifier is
        /// what lets a proxy override them.
        /// </summary>
        public virtual PROJECT OBJ_Project_FKNavigation { get; set; }
        public virtual TECHASST OBJ_TechAsst_FKNavigation { get; set; }
        /// <summary>
        /// These are typed as ICollection but start as HashSet, so adding the same child instance
        /// twice leaves one entry under the child's equality; the setters are public, so assigning
        /// null removes the constructor's guarantee.
        /// </summary>
        public virtual ICollection<NODATTR> NODATTR { get; set; }
        public virtual ICollection<NODBLDG> NODBLDG { get; set; }
        public virtual ICollection<NODENTRY> NODENTRY { get; set; }
        public virtual ICollection<NODHIST> NODHIST { get; set; }
        public virtual ICollection<NODINSP> NODINSP { get; set; }
        public virtual ICollection<NODPART> NODPART { get; set; }
        public virtual ICollection<NODSOC> NODSOC { get; set; }
        public virtual ICollection<NODE_MD> NODE_MD { get; set; }
    }
}
