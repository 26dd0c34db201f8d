/*
 * Maps one section row that sits at the centre of this group: it belongs to a PROJECT through the
 * required OBJ_Project_FK, may belong to a TECHASST through the optional OBJ_TechAsst_FK, and owns
 * five child collections (SECATTR, SECHIST, SECINSP, SECSOC and SECTION_MD). The constructor fills
 * every collection with an empty HashSet, so a new section can take children straight away.
 * Between these sit over two hundred scalar properties for identity, location, geometry, pipe,
 * hydraulic and administrative data, and none of them is computed here.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class SECTION
    {
        /// <summary>
        /// Starting each collection as an empty HashSet lets code call Add or enumerate on a fresh
        /// instance without a null check, and a HashSet keeps a given child instance only once even
        /// if it is added twice. The setters are public, so a caller can still replace a collection
        /// or set it to null later.
        /// </summary>
        public SECTION()
        {
            SECATTR = new HashSet<SECATTR>();
            SECHIST = new HashSet<SECHIST>();
            SECINSP = new HashSet<SECINSP>();
            SECSOC = new HashSet<SECSOC>();
            SECTION_MD = new HashSet<SECTION_MD>();
        }

        /// <summary>
        /// Primary key; OBJ_Project_FK is the only other non-nullable Guid, which makes the project
        /// link required while the asset link below may be null.
        /// </summary>
        public Guid OBJ_PK { get; set; }
        public Guid OBJ_Project_FK { get; set; }
        public Guid? OBJ_TechAsst_FK { get; set; }
        /// <summary>
        /// The _REF Guids here and below are plain nullable values with no navigation property in
        /// this class, so their targets have to be looked up separately; only the _FK properties
        /// have navigations.
        /// </summary>
        public Guid? OBJ_Property_REF { get; set; }
        public Guid? OBJ_Section_REF { get; set; }
        public string OBJ_Key { get; set; }
        public string OBJ_Type { get; set; }
        public string OBJ_Zone { get; set; }
        public string OBJ_SubZone { get; set; }
        public string OBJ_Network { get; set; }
        public string OBJ_Group { get; set; }
        public string OBJ_PLRSuffix { get; set; }
        /// <summary>
        /// The current key and the old key are independent strings, and nothing keeps them in step.
        /// </summary>
        public string OBJ_OldKey { get; set; }
        public string OBJ_Number { get; set; }
        public string OBJ_State { get; set; }
        public string OBJ_AssetNumber { get; set; }
        public string OBJ_Certificate { get; set; }
        public string OBJ_Importance { get; set; }
        /// <summary>
        /// OBJ_Length, OBJ_CMPLength and OBJ_RealLength are separate nullable decimals that the
        /// class neither picks between nor reconciles, and OBJ_LengthRef is free text stored beside
        /// them.
        /// </summary>
        public decimal? OBJ_Length { get; set; }
        public decimal? OBJ_CMPLength { get; set; }
        public decimal? OBJ_RealLength { get; set; }
        public string OBJ_LengthRef { get; set; }
        public decimal? OBJ_PropertyLine { get; set; }
        public string OBJ_CleanOut { get; set; }
        public decimal? OBJ_CleanOutRimInvert { get; set; }
        public decimal? OBJ_TapLocation { get; set; }
        public int? OBJ_LibraryID { get; set; }
        public string OBJ_Shape { get; set; }
        /// <summary>
        /// Four numbered size slots carry no unit of their own; OBJ_Unit is stored separately as
        /// text, so any conversion is up to the reader.
        /// </summary>
        public decimal? OBJ_Size1 { get; set; }
        public decimal? OBJ_Size2 { get; set; }
        public decimal? OBJ_Size3 { get; set; }
        public decimal? OBJ_Size4 { get; set; }
        public string OBJ_Unit { get; set; }
        public string OBJ_Profile { get; set; }
        public string OBJ_ProfileState { get; set; }
        public string OBJ_Drainage { get; set; }
        public string OBJ_DrainageArea { get; set; }
        public string OBJ_WasteWaterType { get; set; }
        public decimal? OBJ_ForeignWater { get; set; }
        public string OBJ_GroundWater { get; set; }
        public string OBJ_SectionType { get; set; }
        public string OBJ_Situation { get; set; }
        public string OBJ_Locality { get; set; }
        public string OBJ_Usage { get; set; }
        public string OBJ_System { get; set; }
        public string OBJ_Ownership { get; set; }
        /// <summary>
        /// Flow direction is a nullable int rather than an enum, so any integer value is accepted.
        /// </summary>
        public int? OBJ_FlowDir { get; set; }
        /// <summary>
        /// Each administrative level from country to division is stored twice, as a ...Key string
        /// and a plain string; the two are set independently and can disagree.
        /// </summary>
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
        /// <summary>
        /// Start and end nodes are referenced by nullable Guids, each with its own depth and invert
        /// decimals, so the two ends can be filled independently of each other.
        /// </summary>
        public Guid? OBJ_FromNode_REF { get; set; }
        public decimal? OBJ_FromNodeDepth { get; set; }
        public decimal? OBJ_FromNodeInvert { get; set; }
        public Guid? OBJ_ToNode_REF { get; set; }
        public decimal? OBJ_ToNodeDepth { get; set; }
        public decimal? OBJ_ToNodeInvert { get; set; }
        public decimal? OBJ_GroundDistance { get; set; }
        public Guid? OBJ_FromLocation_REF { get; set; }
        public Guid? OBJ_ToLocation_REF { get; set; }
        public Guid? OBJ_FromPoint_REF { get; set; }
        public Guid? OBJ_MidPoint_REF { get; set; }
        public Guid? OBJ_ToPoint_REF { get; set; }
        public string OBJ_FromMap { get; set; }
        public string OBJ_ToMap { get; set; }
        public decimal? OBJ_MidDepth { get; set; }
        public string OBJ_VerticalDatum { get; set; }
        public string OBJ_Catchment { get; set; }
        public string OBJ_FloodArea { get; set; }
        public string OBJ_ProtectionArea { get; set; }
        /// <summary>
        /// The area values are separate decimals; OBJ_AreaTotal is stored as given, not derived
        /// from the fixed and roof areas.
        /// </summary>
        public decimal? OBJ_AreaFixed { get; set; }
        public decimal? OBJ_AreaRoof { get; set; }
        public decimal? OBJ_AreaTotal { get; set; }
        public string OBJ_PipeType { get; set; }
        public decimal? OBJ_PipeLength { get; set; }
        public decimal? OBJ_PipeHeightOrDia { get; set; }
        public string OBJ_PipeJointLength { get; set; }
        public decimal? OBJ_PipeThickness { get; set; }
        public int? OBJ_PipeCount { get; set; }
        /// <summary>
        /// Flags like this one are bool?, giving three states: true, false, and null for no value.
        /// </summary>
        public bool? OBJ_SpecialPipe { get; set; }
        public bool? OBJ_Steep { get; set; }
        public string OBJ_ConnectionType { get; set; }
        public string OBJ_Fixing { get; set; }
        public long? OBJ_Control { get; set; }
        public string OBJ_ConnectionName { get; set; }
        public string OBJ_Material { get; set; }
        public string OBJ_Protection { get; set; }
        public string OBJ_ProtectionMaterial { get; set; }
        public string OBJ_WaterLevelProtection { get; set; }
        public decimal? OBJ_WaterFlow { get; set; }
        public decimal? OBJ_WaterConsumption { get; set; }
        public string OBJ_Lining { get; set; }
        public string OBJ_LiningType { get; set; }
        public string OBJ_LiningMaterial { get; set; }
        public bool? OBJ_LiningSelfSupporting { get; set; }
        public string OBJ_Storage { get; set; }
        public decimal? OBJ_Rating { get; set; }
        public decimal? OBJ_RatedPressure { get; set; }
        public string OBJ_PressTestProcess { get; set; }
        public decimal? OBJ_Declination { get; set; }
        public string OBJ_Surface { get; set; }
        public decimal? OBJ_Coverage { get; set; }
        public string OBJ_SoilType { get; set; }
        public string OBJ_ChannelGully { get; set; }
        public string OBJ_ChannelType { get; set; }
        public decimal? OBJ_FrictionCoefficient { get; set; }
        public decimal? OBJ_RoughnessCoefficient { get; set; }
        /// <summary>
        /// Construction time exists both as a DateTime? and as free text, so a value that is not a
        /// full date can still be stored as text.
        /// </summary>
        public DateTime? OBJ_ConstructionDate { get; set; }
        public string OBJ_ConstructionYearText { get; set; }
        public DateTime? OBJ_StartupDate { get; set; }
        public DateTime? OBJ_RenewDate { get; set; }
        public int? OBJ_Population { get; set; }
        public string OBJ_TakeOffReference { get; set; }
        public string OBJ_FinalCategory { get; set; }
        public string OBJ_Criticality { get; set; }
        public string OBJ_JointingMethod { get; set; }
        public string OBJ_CoatingMethod { get; set; }
        public string OBJ_AccessPoint { get; set; }
        /// <summary>
        /// Seven inflow values are stored, one per water type, and the class keeps no sum of them;
        /// anyone adding them must handle nulls, because in C# 2.5 plus a null decimal? gives null,
        /// not 2.5.
        /// </summary>
        public decimal? OBJ_InflowDryWater { get; set; }
        public decimal? OBJ_InflowForeignWater { get; set; }
        public decimal? OBJ_InflowWasteWater { get; set; }
        public decimal? OBJ_InflowIndustryWater { get; set; }
        public decimal? OBJ_InflowRainWater { get; set; }
        public decimal? OBJ_InflowDomesticWater { get; set; }
        public decimal? OBJ_InflowCraftWater { get; set; }
        public int? OBJ_InspInterval { get; set; }
        public int? OBJ_FlushInterval { get; set; }
        public decimal? OBJ_RepairCostFactor { get; set; }
        public decimal? OBJ_OverallCostFactor { get; set; }
        public string OBJ_Measuring { get; set; }
        public string OBJ_RetainIncidence { get; set; }
        public decimal? OBJ_AltCoord1 { get; set; }
        public decimal? OBJ_AltCoord2 { get; set; }
        public string OBJ_AltNode1 { get; set; }
        public string OBJ_AltNode2 { get; set; }
        public decimal? OBJ_Distance { get; set; }
        public decimal? OBJ_Offset { get; set; }
        /// <summary>
        /// Clock position and angles are decimals with no range check in the class, so any value is
        /// stored as set.
        /// </summary>
        public decimal? OBJ_ClockPos { get; set; }
        public decimal? OBJ_AxialAngle { get; set; }
        public decimal? OBJ_TangentAngle { get; set; }
        /// <summary>
        /// Transform and geometry data are plain strings, so nothing here checks their format and a
        /// malformed value is stored as given.
        /// </summary>
        public string OBJ_TransformMatrix { get; set; }
        public string OBJ_Shape_WKT { get; set; }
        public string OBJ_Complex_Shape { get; set; }
        public string OBJ_Geo_ProcessDescription { get; set; }
        public int? OBJ_Geo_ObjArt { get; set; }
        public string OBJ_Geo_ObjectType { get; set; }
        public string OBJ_Geo_PositionAccuracy { get; set; }
        public string OBJ_Geo_HeightAccuracy { get; set; }
        public string OBJ_Geo_Comment { get; set; }
        /// <summary>
        /// Twenty spare columns come in typed blocks: ten strings, three DateTime?, three decimal?
        /// and four bool?; code using them must agree on which slot holds what.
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
        public int? OBJ_FunctionMask { get; set; }
        public string OBJ_Memo { get; set; }
        public string OBJ_DataState { get; set; }
        public decimal? OBJ_Inclination { get; set; }
        public string OBJ_Difficulty { get; set; }
        public string OBJ_GroupNo { get; set; }
        public string OBJ_SatType { get; set; }
        public string OBJ_SatSoilType { get; set; }
        public string OBJ_WorkGroup { get; set; }
        /// <summary>
        /// These three status columns are plain strings, so the set of allowed values is not
        /// enforced here.
        /// </summary>
        public string OBJ_GAEBStatus { get; set; }
        public string OBJ_MERGEStatus { get; set; }
        public string OBJ_WORKStatus { get; set; }
        public string OBJ_ClientKey { get; set; }
        public string OBJ_Outfall { get; set; }
        public string OBJ_Perforated { get; set; }
        public string OBJ_Porous { get; set; }
        public string OBJ_LandOwner { get; set; }
        public string OBJ_FlowCertainty { get; set; }
        public string OBJ_ConnectionCertainty { get; set; }
        public string OBJ_RouteNumber { get; set; }
        public string OBJ_SectionID { get; set; }
        public string OBJ_SectionName { get; set; }
        public string OBJ_SewerID { get; set; }
        public string OBJ_SewerName { get; set; }
        public string OBJ_BuildingID { get; set; }
        /// <summary>
        /// Connection points are kept by name and by ID as separate strings, independent of the
        /// OBJ_FromNode_REF and OBJ_ToNode_REF Guids.
        /// </summary>
        public string OBJ_FromConnectionPointName { get; set; }
        public string OBJ_FromConnectionPointID { get; set; }
        public string OBJ_ToConnectionPointName { get; set; }
        public string OBJ_ToConnectionPointID { get; set; }
        public string OBJ_PriorityRegister { get; set; }
        public string OBJ_Foreign_REF { get; set; }
        public int? OBJ_LegOrder { get; set; }
        public decimal? OBJ_CoF { get; set; }
        public string OBJ_MaterialBST { get; set; }
        public string OBJ_DimBST { get; set; }
        public decimal? OBJ_FromOffset { get; set; }
        public decimal? OBJ_ToOffset { get; set; }
        public int? OBJ_SortOrder { get; set; }
        public decimal? OBJ_SysData { get; set; }
        public long? OBJ_SysControl { get; set; }
        /// <summary>
        /// Both are nullable DateTime values that the class never sets itself, so whether a row
        /// counts as deleted is decided by the code that reads OBJ_Deleted.
        /// </summary>
        public DateTime? OBJ_Deleted { get; set; }
        public DateTime? OBJ_TimeStamp { get; set; }
        public decimal? OBJ_ToHorizontalOffset { get; set; }
        public decimal? OBJ_FromHorizontalOffset { get; set; }
        public int? OBJ_ActivityType { get; set; }
        public string OBJ_Instrumented { get; set; }
        public string OBJ_Maintenance { get; set; }
        public string OBJ_RequiresReview { get; set; }

        /// <summary>
        /// The navigations are virtual so a proxy subclass can override them for lazy loading when
        /// that is turned on; on a new instance both single references start null while the five
        /// collections start empty.
        /// </summary>
        public virtual PROJECT OBJ_Project_FKNavigation { get; set; }
        /// <summary>
        /// Optional asset navigation, paired by name with the nullable OBJ_TechAsst_FK.
        /// </summary>
        public virtual TECHASST OBJ_TechAsst_FKNavigation { get; set; }
        public virtual ICollection<SECATTR> SECATTR { get; set; }
        public virtual ICollection<SECHIST> SECHIST { get; set; }
        public virtual ICollection<SECINSP> SECINSP { get; set; }
        public virtual ICollection<SECSOC> SECSOC { get; set; }
        public virtual ICollection<SECTION_MD> SECTION_MD { get; set; }
    }
}
