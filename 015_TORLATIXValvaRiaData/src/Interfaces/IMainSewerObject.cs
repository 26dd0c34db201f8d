/*
 * Defines the column set of a sewer network object as settable properties, with kind and
 * navigation members beside them. Every value-typed column is nullable apart from OBJ_PK and
 * OBJ_Project_FK, so an unset column reads as null rather than a default. The object heads a
 * three-level tree: Inspections yields IObjectInspection items, each exposes Observations of
 * IObservation, and each observation reaches IObservationMedia through AssociatedMedia. Children
 * also hold the key of the level above as a Guid (MainObjectFk, OBS_Inspection_FK,
 * OMM_Observation_FK).
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace TORLATIX.ValvaRia.Data.Interfaces
{

    public interface IMainSewerObject
    {
        /// <summary>
        /// ObjectType gives the finer MainObjectType kind (Unknown, Section, Lateral, Node or
        /// Cleaning), while Type uses the coarser ObjectType enum, in which sections and laterals
        /// share one value. These get-only members carry IgnoreDataMember, as does Inspections,
        /// which sets them apart from the stored OBJ_ columns.
        /// </summary>
        [IgnoreDataMember]
        MainObjectType ObjectType { get; }
        [IgnoreDataMember]
        ObjectType Type { get; }
        /// <summary>
        /// Get-only and typed as IEnumerable, so through this contract callers can read an object's
        /// inspections but cannot add or remove any.
        /// </summary>
        [IgnoreDataMember]
        IEnumerable<IObjectInspection> Inspections { get; }
        /// <summary>
        /// Being plain Guids, OBJ_PK and OBJ_Project_FK always hold a value, whereas
        /// OBJ_TechAsst_FK and OBJ_Property_REF may be null.
        /// </summary>
        Guid OBJ_PK { get; set; }
        Guid OBJ_Project_FK { get; set; }
        Guid? OBJ_TechAsst_FK { get; set; }
        Guid? OBJ_Property_REF { get; set; }
        string OBJ_Key { get; set; }
        string OBJ_Type { get; set; }
        string OBJ_Zone { get; set; }
        string OBJ_SubZone { get; set; }
        string OBJ_Network { get; set; }
        string OBJ_Group { get; set; }
        string OBJ_OldKey { get; set; }
        string OBJ_Number { get; set; }
        string OBJ_State { get; set; }
        string OBJ_AssetNumber { get; set; }
        string OBJ_Certificate { get; set; }
        string OBJ_Importance { get; set; }
        string OBJ_Shape { get; set; }
        /// <summary>
        /// The four size columns are nullable decimals with no unit of their own; OBJ_Unit is the
        /// only unit-named column in this contract.
        /// </summary>
        decimal? OBJ_Size1 { get; set; }
        decimal? OBJ_Size2 { get; set; }
        decimal? OBJ_Size3 { get; set; }
        decimal? OBJ_Size4 { get; set; }
        string OBJ_Unit { get; set; }
        string OBJ_Profile { get; set; }
        string OBJ_ProfileState { get; set; }
        string OBJ_Drainage { get; set; }
        string OBJ_WasteWaterType { get; set; }
        string OBJ_GroundWater { get; set; }
        string OBJ_Situation { get; set; }
        string OBJ_Locality { get; set; }
        string OBJ_Usage { get; set; }
        string OBJ_System { get; set; }
        string OBJ_Ownership { get; set; }
        string OBJ_CountryKey { get; set; }
        string OBJ_Country { get; set; }
        string OBJ_DistrictKey { get; set; }
        string OBJ_District { get; set; }
        string OBJ_CommunityKey { get; set; }
        string OBJ_Community { get; set; }
        string OBJ_CityKey { get; set; }
        string OBJ_City { get; set; }
        string OBJ_StreetKey { get; set; }
        string OBJ_Street { get; set; }
        string OBJ_DivisionKey { get; set; }
        string OBJ_Division { get; set; }
        string OBJ_VerticalDatum { get; set; }
        string OBJ_Catchment { get; set; }
        string OBJ_FloodArea { get; set; }
        string OBJ_ProtectionArea { get; set; }
        string OBJ_ConnectionType { get; set; }
        long? OBJ_Control { get; set; }
        string OBJ_Material { get; set; }
        string OBJ_Protection { get; set; }
        string OBJ_ProtectionMaterial { get; set; }
        string OBJ_WaterLevelProtection { get; set; }
        string OBJ_Lining { get; set; }
        string OBJ_LiningType { get; set; }
        string OBJ_LiningMaterial { get; set; }
        decimal? OBJ_Rating { get; set; }
        string OBJ_Surface { get; set; }
        string OBJ_SoilType { get; set; }
        /// <summary>
        /// The construction date exists both as a nullable DateTime and as the free-text
        /// OBJ_ConstructionYearText, so one can be set without the other.
        /// </summary>
        DateTime? OBJ_ConstructionDate { get; set; }
        string OBJ_ConstructionYearText { get; set; }
        DateTime? OBJ_StartupDate { get; set; }
        DateTime? OBJ_RenewDate { get; set; }
        string OBJ_AccessPoint { get; set; }
        string OBJ_Measuring { get; set; }
        string OBJ_RetainIncidence { get; set; }
        decimal? OBJ_Offset { get; set; }
        string OBJ_TransformMatrix { get; set; }
        string OBJ_Shape_WKT { get; set; }
        string OBJ_Complex_Shape { get; set; }
        string OBJ_Geo_ProcessDescription { get; set; }
        int? OBJ_Geo_ObjArt { get; set; }
        string OBJ_Geo_ObjectType { get; set; }
        string OBJ_Geo_PositionAccuracy { get; set; }
        string OBJ_Geo_HeightAccuracy { get; set; }
        string OBJ_Geo_Comment { get; set; }
        /// <summary>
        /// The twenty spare columns are typed in blocks: Spare1 to Spare10 are strings, Spare11 to
        /// Spare13 DateTime?, Spare14 to Spare16 decimal? and Spare17 to Spare20 bool?, so a value
        /// has to fit the type of the slot it goes into.
        /// </summary>
        string OBJ_Spare1 { get; set; }
        string OBJ_Spare2 { get; set; }
        string OBJ_Spare3 { get; set; }
        string OBJ_Spare4 { get; set; }
        string OBJ_Spare5 { get; set; }
        string OBJ_Spare6 { get; set; }
        string OBJ_Spare7 { get; set; }
        string OBJ_Spare8 { get; set; }
        string OBJ_Spare9 { get; set; }
        string OBJ_Spare10 { get; set; }
        DateTime? OBJ_Spare11 { get; set; }
        DateTime? OBJ_Spare12 { get; set; }
        DateTime? OBJ_Spare13 { get; set; }
        decimal? OBJ_Spare14 { get; set; }
        decimal? OBJ_Spare15 { get; set; }
        decimal? OBJ_Spare16 { get; set; }
        bool? OBJ_Spare17 { get; set; }
        bool? OBJ_Spare18 { get; set; }
        bool? OBJ_Spare19 { get; set; }
        bool? OBJ_Spare20 { get; set; }
        int? OBJ_FunctionMask { get; set; }
        string OBJ_Memo { get; set; }
        string OBJ_DataState { get; set; }
        decimal? OBJ_Inclination { get; set; }
        string OBJ_Difficulty { get; set; }
        string OBJ_GroupNo { get; set; }
        string OBJ_WorkGroup { get; set; }
        string OBJ_GAEBStatus { get; set; }
        string OBJ_MERGEStatus { get; set; }
        string OBJ_WORKStatus { get; set; }
        string OBJ_ClientKey { get; set; }
        string OBJ_LandOwner { get; set; }
        string OBJ_RouteNumber { get; set; }
        string OBJ_PriorityRegister { get; set; }
        string OBJ_Foreign_REF { get; set; }
        decimal? OBJ_CoF { get; set; }
        string OBJ_MaterialBST { get; set; }
        string OBJ_DimBST { get; set; }
        int? OBJ_SortOrder { get; set; }
        decimal? OBJ_SysData { get; set; }
        long? OBJ_SysControl { get; set; }
        /// <summary>
        /// OBJ_Deleted is a nullable DateTime rather than a bool, so a check on it tests for null,
        /// not for true or false.
        /// </summary>
        DateTime? OBJ_Deleted { get; set; }
        DateTime? OBJ_TimeStamp { get; set; }
        int? OBJ_ActivityType { get; set; }
    }
}
