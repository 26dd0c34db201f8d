/*
 * Declares sqlite-net row classes nested in one container. Each class is bound by [SQLite.Table]
 * to a table name and carries exactly one [SQLite.PrimaryKey] property. Nodes and sections form
 * parallel families: their inspections, observations and observation media come in node and
 * section variants, alongside project, document, user column and node part rows. sqlite-net fills
 * and writes these objects by matching public property names to column names, and uses the key
 * property in its Find, Update and Delete calls. Key types split: NODE, SECTION and NODPART use
 * string keys, the other classes use Guid, and no attribute declares a foreign key between any of
 * them.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.Data.Entities;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.MediaManagement;
using System;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture
{
    /// <summary>
    /// Holds no members of its own and only groups the row classes. Because it is internal, its
    /// public nested classes are usable only inside this assembly, and callers name them qualified,
    /// for example SqliteProjectEntityModels.NODE.
    /// </summary>
    internal class SqliteProjectEntityModels
    {
        /// <summary>
        /// Row class for the NODE table. sqlite-net uses the explicit name in the attribute, not
        /// the class name, so renaming the class leaves the table binding intact. Numeric measures
        /// use decimal, codes and names use string, and a few flags and counts use int.
        /// </summary>
        [SQLite.Table("NODE")]
        public class NODE
        {
            /// <summary>
            /// String key with no AutoIncrement attribute, so sqlite-net assigns nothing and a
            /// newly constructed NODE carries null here until a caller sets it. SECTION's from and
            /// to node fields and NODPART.NOP_Node_FK use the same string type, so they can be
            /// compared with ordinary string equality.
            /// </summary>
            [SQLite.PrimaryKey]
            public string OBJ_PK { get; set; }
            /// <summary>
            /// These are plain string columns despite the _FK and _REF suffixes. No attribute ties
            /// them to another table, so sqlite-net neither checks nor follows them.
            /// </summary>
            public string OBJ_Project_FK { get; set; }
            public string OBJ_TechAsst_FK { get; set; }
            public string OBJ_Property_REF { get; set; }
            public string OBJ_Node_REF { get; set; }
            /// <summary>
            /// Kept separate from OBJ_PK and carries no [Unique] or [Indexed] attribute, so nothing
            /// in the mapping makes the key text unique or indexed.
            /// </summary>
            public string OBJ_Key { get; set; }
            public string OBJ_Type { get; set; }
            public string OBJ_Zone { get; set; }
            public string OBJ_SubZone { get; set; }
            public string OBJ_Network { get; set; }
            public string OBJ_Group { get; set; }
            public string OBJ_Number { get; set; }
            public string OBJ_State { get; set; }
            /// <summary>
            /// Depth and height figures are decimal, so a new object holds 0 in each. On the
            /// object, a stored zero and a value never set look the same.
            /// </summary>
            public decimal OBJ_DepthToInvert { get; set; }
            public decimal OBJ_RimToInvert { get; set; }
            public decimal OBJ_GradeToInvert { get; set; }
            public decimal OBJ_RimToGrade { get; set; }
            public decimal OBJ_RimToGradeExposed { get; set; }
            public string OBJ_Material { get; set; }
            public string OBJ_Shape { get; set; }
            /// <summary>
            /// Size1 and Size2 are stored as given, next to the OBJ_Unit text, and no conversion
            /// between units happens in this class.
            /// </summary>
            public decimal OBJ_Size1 { get; set; }
            public decimal OBJ_Size2 { get; set; }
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
            /// This is the only int among the surface fields, since OBJ_Surface and
            /// OBJ_SurfaceInflow are strings. The surface columns are read and written
            /// independently, and nothing keeps them consistent.
            /// </summary>
            public int OBJ_SurfaceType { get; set; }
            public string OBJ_SurfaceInflow { get; set; }
            public string OBJ_Catchment { get; set; }
            public string OBJ_FloodArea { get; set; }
            public string OBJ_ProtectionArea { get; set; }
            /// <summary>
            /// Each location level comes as a key column and a text column: country, district,
            /// community, city, street and division. Both are plain strings stored side by side,
            /// and nothing here derives one from the other.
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
            /// Location and point references are strings with no mapping link, unlike the Guid
            /// references used by the inspection and observation classes.
            /// </summary>
            public string OBJ_Location_REF { get; set; }
            public string OBJ_Point_REF { get; set; }
            public string OBJ_Map { get; set; }
            public string OBJ_VerticalDatum { get; set; }
            /// <summary>
            /// Label coordinates are strings, not numbers. Code that places a label has to parse
            /// them first and handle empty or non-numeric text.
            /// </summary>
            public string OBJ_LabelX { get; set; }
            public string OBJ_LabelY { get; set; }
            public string OBJ_SoilType { get; set; }
            public string OBJ_Ownership { get; set; }
            public string OBJ_LandOwner { get; set; }
            public string OBJ_Transfer { get; set; }
            /// <summary>
            /// The control field is an int here and in SECTION, while the inspection classes use
            /// long for INS_Control. Copying an inspection value into this field needs an explicit
            /// narrowing cast in C#.
            /// </summary>
            public int OBJ_Control { get; set; }
            public string OBJ_Measuring { get; set; }
            public string OBJ_FromBottom { get; set; }
            public string OBJ_ReducingSlab { get; set; }
            public string OBJ_Benching { get; set; }
            public decimal OBJ_Rating { get; set; }
            /// <summary>
            /// Dates in NODE are decimal columns, not DateTime, so sqlite-net returns them as
            /// numbers and any reading as a calendar date is left to the caller.
            /// OBJ_ConstructionYearText keeps a separate text form that is not derived from the
            /// decimal.
            /// </summary>
            public decimal OBJ_ConstructionDate { get; set; }
            public string OBJ_ConstructionYearText { get; set; }
            public decimal OBJ_RenewDate { get; set; }
            public decimal OBJ_StartupDate { get; set; }
            public decimal OBJ_ConstrGrossCost { get; set; }
            public decimal OBJ_StateSubsidies { get; set; }
            public string OBJ_RehabDemand { get; set; }
            /// <summary>
            /// Geometry and transform data are kept as raw strings, and no property in these
            /// classes parses or validates them.
            /// </summary>
            public string OBJ_TransformMatrix { get; set; }
            public string OBJ_Shape_WKT { get; set; }
            public string OBJ_Geo_ProcessDescription { get; set; }
            public int OBJ_Geo_ObjArt { get; set; }
            public string OBJ_Geo_ObjectType { get; set; }
            public string OBJ_Geo_PositionAccuracy { get; set; }
            public string OBJ_Geo_HeightAccuracy { get; set; }
            public string OBJ_Geo_Comment { get; set; }
            /// <summary>
            /// Twenty spare slots with fixed types: slots 1 to 10 and 17 to 20 are strings, and
            /// slots 11 to 16 are decimal. A column's type follows its property, so a value reads
            /// back as a decimal only from slots 11 to 16.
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
            public decimal OBJ_Spare11 { get; set; }
            public decimal OBJ_Spare12 { get; set; }
            public decimal OBJ_Spare13 { get; set; }
            public decimal OBJ_Spare14 { get; set; }
            public decimal OBJ_Spare15 { get; set; }
            public decimal OBJ_Spare16 { get; set; }
            public string OBJ_Spare17 { get; set; }
            public string OBJ_Spare18 { get; set; }
            public string OBJ_Spare19 { get; set; }
            public string OBJ_Spare20 { get; set; }
            public decimal OBJ_Inclination { get; set; }
            /// <summary>
            /// A plain int with no flags enum typing it, so sqlite-net reads and writes it as a
            /// whole number.
            /// </summary>
            public int OBJ_FunctionMask { get; set; }
            public string OBJ_RetainIncidence { get; set; }
            /// <summary>
            /// Counts are int while most other measures are decimal. OBJ_EntryCount and
            /// OBJ_AccessCount are kept apart from the string columns OBJ_Accessible and
            /// OBJ_Access, and nothing ties them together.
            /// </summary>
            public int OBJ_EntryCount { get; set; }
            public string OBJ_Accessible { get; set; }
            public string OBJ_Access { get; set; }
            public int OBJ_AccessCount { get; set; }
            public string OBJ_Memo { get; set; }
            public string OBJ_DataState { get; set; }
            public string OBJ_Difficulty { get; set; }
            public string OBJ_GroupNo { get; set; }
            public string OBJ_WorkGroup { get; set; }
            /// <summary>
            /// Three status columns held as plain strings. SECTION and both inspection classes
            /// carry the same trio under their own prefixes.
            /// </summary>
            public string OBJ_GAEBStatus { get; set; }
            public string OBJ_MERGEStatus { get; set; }
            public string OBJ_WORKStatus { get; set; }
            public string OBJ_Foreign_REF { get; set; }
            /// <summary>
            /// The sort order is only an int column. sqlite-net does not sort by it, so any query
            /// that needs that order has to ask for it.
            /// </summary>
            public int OBJ_SortOrder { get; set; }
            public decimal OBJ_SysData { get; set; }
            public int OBJ_SysControl { get; set; }
            /// <summary>
            /// The deletion marker is a string here, as in SECTION, the inspection classes and
            /// DOCU. In the observation and media classes it is a nullable DateTime, so a test for
            /// deleted rows has to be written per class.
            /// </summary>
            public string OBJ_Deleted { get; set; }
            /// <summary>
            /// The timestamp is decimal in NODE and SECTION but DateTime in the inspection classes,
            /// so the two cannot be compared without a conversion.
            /// </summary>
            public decimal OBJ_TimeStamp { get; set; }
        }


        /// <summary>
        /// Row class for the SECTION table. Many columns share names and types with NODE under the
        /// OBJ_ prefix. The section-only columns cover lengths, end nodes and locations, pipe data,
        /// areas, inflows and intervals.
        /// </summary>
        [SQLite.Table("SECTION")]
        public class SECTION
        {
            /// <summary>
            /// String key with no AutoIncrement attribute, like NODE.OBJ_PK. SECINSP.INS_Section_FK
            /// is a Guid, so matching an inspection to its section needs Guid.Parse on this text or
            /// ToString on the Guid. Guid.ToString gives lower-case hyphenated text, which a string
            /// comparison treats as different from other spellings of the same value.
            /// </summary>
            [SQLite.PrimaryKey]
            public string OBJ_PK { get; set; }
            public string OBJ_Project_FK { get; set; }
            public string OBJ_TechAsst_FK { get; set; }
            public string OBJ_Property_REF { get; set; }
            /// <summary>
            /// Sits where NODE has OBJ_Node_REF, and both are unlinked strings.
            /// </summary>
            public string OBJ_Section_REF { get; set; }
            public string OBJ_Key { get; set; }
            public string OBJ_Type { get; set; }
            public string OBJ_Zone { get; set; }
            public string OBJ_SubZone { get; set; }
            public string OBJ_Network { get; set; }
            public string OBJ_Group { get; set; }
            public string OBJ_PLRSuffix { get; set; }
            public string OBJ_OldKey { get; set; }
            public string OBJ_Number { get; set; }
            public string OBJ_State { get; set; }
            public string OBJ_AssetNumber { get; set; }
            public string OBJ_Certificate { get; set; }
            public string OBJ_Importance { get; set; }
            /// <summary>
            /// Three lengths stored independently as decimals. Nothing here computes OBJ_RealLength
            /// or OBJ_CMPLength from OBJ_Length, and OBJ_LengthRef beside them is text.
            /// </summary>
            public decimal OBJ_Length { get; set; }
            public decimal OBJ_CMPLength { get; set; }
            public decimal OBJ_RealLength { get; set; }
            public string OBJ_LengthRef { get; set; }
            public decimal OBJ_PropertyLine { get; set; }
            public string OBJ_CleanOut { get; set; }
            public decimal OBJ_CleanOutRimInvert { get; set; }
            public decimal OBJ_TapLocation { get; set; }
            public int OBJ_LibraryID { get; set; }
            public string OBJ_Shape { get; set; }
            public decimal OBJ_Size1 { get; set; }
            public decimal OBJ_Size2 { get; set; }
            public string OBJ_Unit { get; set; }
            public string OBJ_Profile { get; set; }
            public string OBJ_ProfileState { get; set; }
            public string OBJ_Drainage { get; set; }
            public string OBJ_DrainageArea { get; set; }
            public string OBJ_WasteWaterType { get; set; }
            public decimal OBJ_ForeignWater { get; set; }
            public string OBJ_GroundWater { get; set; }
            public string OBJ_SectionType { get; set; }
            public string OBJ_Situation { get; set; }
            public string OBJ_Locality { get; set; }
            public string OBJ_Usage { get; set; }
            public string OBJ_System { get; set; }
            public string OBJ_Ownership { get; set; }
            /// <summary>
            /// Flow direction is stored as an int code with no enum typing it, so any value in the
            /// int range reads back unchanged.
            /// </summary>
            public int OBJ_FlowDir { get; set; }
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
            /// The from and to node references are strings, the same type as NODE.OBJ_PK, so a
            /// lookup by direct string equality needs no conversion. The matching depths are
            /// decimal and kept apart from any depth on the node row itself.
            /// </summary>
            public string OBJ_FromNode_REF { get; set; }
            public decimal OBJ_FromNodeDepth { get; set; }
            public string OBJ_ToNode_REF { get; set; }
            public decimal OBJ_ToNodeDepth { get; set; }
            /// <summary>
            /// Stored on its own and not derived from the node depths or the lengths above.
            /// </summary>
            public decimal OBJ_GroundDistance { get; set; }
            /// <summary>
            /// Start, middle and end location, point and map references are all strings. Only the
            /// point reference has a middle variant, OBJ_MidPoint_REF, and OBJ_MidDepth sits
            /// further down.
            /// </summary>
            public string OBJ_FromLocation_REF { get; set; }
            public string OBJ_ToLocation_REF { get; set; }
            public string OBJ_FromPoint_REF { get; set; }
            public string OBJ_MidPoint_REF { get; set; }
            public string OBJ_ToPoint_REF { get; set; }
            public string OBJ_FromMap { get; set; }
            public string OBJ_ToMap { get; set; }
            public decimal OBJ_MidDepth { get; set; }
            public string OBJ_VerticalDatum { get; set; }
            public string OBJ_Catchment { get; set; }
            public string OBJ_FloodArea { get; set; }
            public string OBJ_ProtectionArea { get; set; }
            /// <summary>
            /// Three area values are stored separately. With 120 in OBJ_AreaFixed and 80 in
            /// OBJ_AreaRoof, OBJ_AreaTotal still holds whatever was written to it, not 200, because
            /// no property computes it.
            /// </summary>
            public decimal OBJ_AreaFixed { get; set; }
            public decimal OBJ_AreaRoof { get; set; }
            public decimal OBJ_AreaTotal { get; set; }
            /// <summary>
            /// Pipe data mixes types: length, height or diameter and thickness are decimal, the
            /// count is int, and OBJ_PipeJointLength is a string. A total from count and length is
            /// not stored, so 12 pipes of 2.5 give 30 only if a caller multiplies them.
            /// </summary>
            public string OBJ_PipeType { get; set; }
            public decimal OBJ_PipeLength { get; set; }
            public decimal OBJ_PipeHeightOrDia { get; set; }
            public string OBJ_PipeJointLength { get; set; }
            public decimal OBJ_PipeThickness { get; set; }
            public int OBJ_PipeCount { get; set; }
            public string OBJ_SpecialPipe { get; set; }
            public string OBJ_Steep { get; set; }
            public string OBJ_ConnectionType { get; set; }
            public string OBJ_Fixing { get; set; }
            public int OBJ_Control { get; set; }
            public string OBJ_ConnectionName { get; set; }
            public string OBJ_Material { get; set; }
            public string OBJ_Protection { get; set; }
            public string OBJ_ProtectionMaterial { get; set; }
            public string OBJ_WaterLevelProtection { get; set; }
            /// <summary>
            /// Flow and consumption figures are decimal and stored as given, and the mapping
            /// attaches no unit to them.
            /// </summary>
            public decimal OBJ_WaterFlow { get; set; }
            public decimal OBJ_WaterConsumption { get; set; }
            public string OBJ_Lining { get; set; }
            public string OBJ_LiningType { get; set; }
            public string OBJ_LiningMaterial { get; set; }
            public string OBJ_LiningSelfSupporting { get; set; }
            public string OBJ_Storage { get; set; }
            public decimal OBJ_Rating { get; set; }
            /// <summary>
            /// Pressure rating and declination are decimal, while OBJ_PressTestProcess between them
            /// is text.
            /// </summary>
            public decimal OBJ_RatedPressure { get; set; }
            public string OBJ_PressTestProcess { get; set; }
            public decimal OBJ_Declination { get; set; }
            public string OBJ_Surface { get; set; }
            public decimal OBJ_Coverage { get; set; }
            public string OBJ_SoilType { get; set; }
            public string OBJ_ChannelGully { get; set; }
            public string OBJ_ChannelType { get; set; }
            /// <summary>
            /// Friction and roughness coefficients are separate decimal columns, and neither is
            /// derived from the other or from OBJ_Material.
            /// </summary>
            public decimal OBJ_FrictionCoefficient { get; set; }
            public decimal OBJ_RoughnessCoefficient { get; set; }
            /// <summary>
            /// Date columns are decimal here too, listed as construction, startup, renew, while
            /// NODE lists construction, renew, startup. Mapping is by name, so property order does
            /// not change which column each reads.
            /// </summary>
            public decimal OBJ_ConstructionDate { get; set; }
            public string OBJ_ConstructionYearText { get; set; }
            public decimal OBJ_StartupDate { get; set; }
            public decimal OBJ_RenewDate { get; set; }
            public int OBJ_Population { get; set; }
            public string OBJ_TakeOffReference { get; set; }
            public string OBJ_FinalCategory { get; set; }
            public string OBJ_Criticality { get; set; }
            public string OBJ_JointingMethod { get; set; }
            public string OBJ_CoatingMethod { get; set; }
            public string OBJ_AccessPoint { get; set; }
            /// <summary>
            /// Seven inflow figures, each in its own decimal column, and no property sums them.
            /// </summary>
            public decimal OBJ_InflowDryWater { get; set; }
            public decimal OBJ_InflowForeignWater { get; set; }
            public decimal OBJ_InflowWasteWater { get; set; }
            public decimal OBJ_InflowIndustryWater { get; set; }
            public decimal OBJ_InflowRainWater { get; set; }
            public decimal OBJ_InflowDomesticWater { get; set; }
            public decimal OBJ_InflowCraftWater { get; set; }
            /// <summary>
            /// Inspection and flushing intervals are int, so fractional intervals cannot be stored
            /// in them.
            /// </summary>
            public int OBJ_InspInterval { get; set; }
            public int OBJ_FlushInterval { get; set; }
            public decimal OBJ_RepairCostFactor { get; set; }
            public decimal OBJ_OverallCostFactor { get; set; }
            public string OBJ_Measuring { get; set; }
            public string OBJ_RetainIncidence { get; set; }
            /// <summary>
            /// Alternative coordinates and the offset, clock position and angle values are decimal.
            /// OBJ_AltNode1 and OBJ_AltNode2 are strings, like the other node references.
            /// </summary>
            public decimal OBJ_AltCoord1 { get; set; }
            public decimal OBJ_AltCoord2 { get; set; }
            public string OBJ_AltNode1 { get; set; }
            public string OBJ_AltNode2 { get; set; }
            public decimal OBJ_Distance { get; set; }
            public decimal OBJ_Offset { get; set; }
            public decimal OBJ_ClockPos { get; set; }
            public decimal OBJ_AxialAngle { get; set; }
            public decimal OBJ_TangentAngle { get; set; }
            public string OBJ_TransformMatrix { get; set; }
            public string OBJ_Shape_WKT { get; set; }
            public string OBJ_Geo_ProcessDescription { get; set; }
            public int OBJ_Geo_ObjArt { get; set; }
            public string OBJ_Geo_ObjectType { get; set; }
            public string OBJ_Geo_PositionAccuracy { get; set; }
            public string OBJ_Geo_HeightAccuracy { get; set; }
            public string OBJ_Geo_Comment { get; set; }
            /// <summary>
            /// The spare slots follow NODE's layout exactly: 1 to 10 and 17 to 20 are strings, 11
            /// to 16 are decimal. Code that fills spares for either class can use the same slot
            /// numbers.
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
            public decimal OBJ_Spare11 { get; set; }
            public decimal OBJ_Spare12 { get; set; }
            public decimal OBJ_Spare13 { get; set; }
            public decimal OBJ_Spare14 { get; set; }
            public decimal OBJ_Spare15 { get; set; }
            public decimal OBJ_Spare16 { get; set; }
            public string OBJ_Spare17 { get; set; }
            public string OBJ_Spare18 { get; set; }
            public string OBJ_Spare19 { get; set; }
            public string OBJ_Spare20 { get; set; }
            public int OBJ_FunctionMask { get; set; }
            public string OBJ_Memo { get; set; }
            public string OBJ_DataState { get; set; }
            public decimal OBJ_Inclination { get; set; }
            public string OBJ_Difficulty { get; set; }
            public string OBJ_GroupNo { get; set; }
            /// <summary>
            /// OBJ_SatType and OBJ_SatSoilType have no counterpart in NODE.
            /// </summary>
            public string OBJ_SatType { get; set; }
            public string OBJ_SatSoilType { get; set; }
            public string OBJ_WorkGroup { get; set; }
            public string OBJ_GAEBStatus { get; set; }
            public string OBJ_MERGEStatus { get; set; }
            public string OBJ_WORKStatus { get; set; }
            public string OBJ_Foreign_REF { get; set; }
            /// <summary>
            /// Only SECTION carries OBJ_LegOrder in addition to OBJ_SortOrder. Both are ints, and
            /// nothing here relates one to the other.
            /// </summary>
            public int OBJ_LegOrder { get; set; }
            public int OBJ_SortOrder { get; set; }
            public decimal OBJ_SysData { get; set; }
            public int OBJ_SysControl { get; set; }
            public string OBJ_Deleted { get; set; }
            public decimal OBJ_TimeStamp { get; set; }
        }


        /// <summary>
        /// Row class for the SECINSP table, keyed by Guid. NODINSP repeats every property with the
        /// same name and type, except that INS_Node_FK replaces INS_Section_FK, so code written
        /// against one shape carries over by swapping that field.
        /// </summary>
        [SQLite.Table("SECINSP")]
        public class SECINSP
        {
            /// <summary>
            /// Guid key with no AutoIncrement attribute. A new object holds Guid.Empty here until a
            /// caller assigns a value such as Guid.NewGuid().
            /// </summary>
            [SQLite.PrimaryKey]
            public Guid INS_PK { get; set; }
            /// <summary>
            /// Cannot hold null, so a new object reads Guid.Empty here until a section key is
            /// converted and assigned.
            /// </summary>
            public Guid INS_Section_FK { get; set; }
            public string INS_Key { get; set; }
            public string INS_Deleted { get; set; }
            public Guid INS_Job_FK { get; set; }
            public string INS_Type { get; set; }
            /// <summary>
            /// The standard, its version, the original standard and the catalog, template and
            /// variant references are all free text, and nothing here checks one against another.
            /// </summary>
            public string INS_Standard { get; set; }
            public string INS_StandardVersion { get; set; }
            public string INS_OrigStandard { get; set; }
            public string INS_Catalog_REF { get; set; }
            public string INS_Template_REF { get; set; }
            public string INS_Variant_REF { get; set; }
            /// <summary>
            /// Start and end each have a date and a time property, all full DateTime values.
            /// Combining them means taking Date from one and TimeOfDay from the other, as in
            /// INS_StartDate.Date + INS_StartTime.TimeOfDay, because the mapping never merges them.
            /// </summary>
            public DateTime INS_StartDate { get; set; }
            public DateTime INS_StartTime { get; set; }
            public DateTime INS_EndDate { get; set; }
            public DateTime INS_EndTime { get; set; }
            public string INS_State { get; set; }
            public string INS_ProcessingState { get; set; }
            public string INS_ProcessingMemo { get; set; }
            public string INS_Operating { get; set; }
            public string INS_AbortReason { get; set; }
            public string INS_Certificate { get; set; }
            public string INS_Method { get; set; }
            public string INS_Purpose { get; set; }
            public string INS_Drainage { get; set; }
            /// <summary>
            /// Direction is stored as an int code with no enum typing it.
            /// </summary>
            public int INS_InspectionDir { get; set; }
            public string INS_Operator_REF { get; set; }
            public string INS_Present_REF { get; set; }
            public string INS_Equipment_REF { get; set; }
            public string INS_Camera_REF { get; set; }
            /// <summary>
            /// Inspected length and camera preset are decimal, matching SECTION's decimal lengths,
            /// so they compare without conversion.
            /// </summary>
            public decimal INS_InspectedLength { get; set; }
            public decimal INS_CameraPreset { get; set; }
            public string INS_Weather { get; set; }
            public string INS_Temperature { get; set; }
            public string INS_Atmosphere { get; set; }
            public string INS_EvalType { get; set; }
            /// <summary>
            /// A non-nullable DateTime. On a new object, an evaluation date that was never set
            /// reads as DateTime.MinValue, unlike the nullable deletion dates of the observation
            /// classes, which can be null.
            /// </summary>
            public DateTime INS_EvalDate { get; set; }
            /// <summary>
            /// The cleaned, flushed, sucked and rehab flags are int here, while
            /// INS_StatDefectLength and INS_IsImperial are bool, so yes/no values take two forms in
            /// the same row.
            /// </summary>
            public int INS_Cleaned { get; set; }
            public string INS_CleanedMethod { get; set; }
            public DateTime INS_CleanedDate { get; set; }
            public int INS_Flushed { get; set; }
            public int INS_Sucked { get; set; }
            public int INS_Rehab { get; set; }
            public string INS_RehabMethod { get; set; }
            public DateTime INS_RehabDate { get; set; }
            public string INS_Priority { get; set; }
            public int INS_Verified { get; set; }
            /// <summary>
            /// Control and condition are long, wider than the int OBJ_Control of NODE and SECTION.
            /// </summary>
            public long INS_Control { get; set; }
            public long INS_Condition { get; set; }
            public int INS_MaterialOrigin { get; set; }
            public int INS_ShapeOrigin { get; set; }
            public string INS_ContractNumber { get; set; }
            public int INS_SheetNumber { get; set; }
            public string INS_MapNumber { get; set; }
            public string INS_RapportNumber { get; set; }
            public string INS_RapportType { get; set; }
            public string INS_Demand { get; set; }
            public DateTime INS_DemandDate { get; set; }
            public string INS_Observer { get; set; }
            /// <summary>
            /// Pressure, rate and highest grade are decimal. INS_RateManual and INS_RateText keep
            /// their own string values and are not computed from INS_Rate.
            /// </summary>
            public decimal INS_Pressure { get; set; }
            public decimal INS_Rate { get; set; }
            public string INS_RateManual { get; set; }
            public string INS_RateText { get; set; }
            public DateTime INS_RateDate { get; set; }
            public string INS_RateVisa { get; set; }
            public decimal INS_HighestGrade { get; set; }
            public string INS_RunOff { get; set; }
            public string INS_EvidenceSurcharge { get; set; }
            public string INS_TidalInfluence { get; set; }
            public string INS_StatDrainage { get; set; }
            public string INS_StatWaterLevel { get; set; }
            public string INS_StatWaterType { get; set; }
            public string INS_StatProtArea { get; set; }
            public string INS_StatSoilType { get; set; }
            public string INS_StatGroundWater { get; set; }
            /// <summary>
            /// The two defect switches are the only bool columns among the Stat fields; the rest
            /// are strings, ints or decimal coefficients.
            /// </summary>
            public bool INS_StatDefectLength { get; set; }
            public bool INS_StatDefectDensity { get; set; }
            public int INS_StatStatePoints { get; set; }
            public decimal INS_StatHydraulicCoeff { get; set; }
            public decimal INS_StatDrainCoeff { get; set; }
            public decimal INS_StatWaterCoeff { get; set; }
            public string INS_StatConstrType { get; set; }
            public decimal INS_StatYearBuiltCoeff { get; set; }
            public decimal INS_StatOverlapCoeff { get; set; }
            public string INS_StatTrafficGrade { get; set; }
            public int INS_StatTrafficFlow { get; set; }
            /// <summary>
            /// Photo and video media and references are strings, and the mapping does not resolve
            /// them to files.
            /// </summary>
            public string INS_PhotoMedia { get; set; }
            public string INS_PhotoRef { get; set; }
            public string INS_VideoMedia { get; set; }
            public string INS_VideoRef { get; set; }
            public string INS_VideoType { get; set; }
            public bool INS_IsImperial { get; set; }
            public string INS_RadialRef { get; set; }
            public string INS_AxialRef { get; set; }
            public int INS_ReverseSetup { get; set; }
            public string INS_Memo { get; set; }
            public string INS_SoftwareName { get; set; }
            public string INS_SoftwareVersion { get; set; }
            public string INS_Geo_ProcessDescription { get; set; }
            public int INS_Geo_ObjArt { get; set; }
            public string INS_Geo_ObjectType { get; set; }
            public string INS_Geo_PositionAccuracy { get; set; }
            public string INS_Geo_HeightAccuracy { get; set; }
            public string INS_Geo_Comment { get; set; }
            public string INS_TransformMatrix { get; set; }
            public string INS_Shape_WKT { get; set; }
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
            /// <summary>
            /// These spare slots differ from NODE and SECTION: there are 16, with 11 to 13 as
            /// DateTime and 14 to 16 as decimal. Spare numbers therefore do not carry the same type
            /// across the object and inspection classes.
            /// </summary>
            public DateTime INS_Spare11 { get; set; }
            public DateTime INS_Spare12 { get; set; }
            public DateTime INS_Spare13 { get; set; }
            public decimal INS_Spare14 { get; set; }
            public decimal INS_Spare15 { get; set; }
            public decimal INS_Spare16 { get; set; }
            public string INS_Measurement_REF { get; set; }
            public string INS_ReviewedBy { get; set; }
            public string INS_ReviewerCertificateNumber { get; set; }
            public string INS_ConsequenceOfFailure { get; set; }
            public string INS_GAEBStatus { get; set; }
            public string INS_MERGEStatus { get; set; }
            public string INS_WORKStatus { get; set; }
            public string INS_EvidenceVermin { get; set; }
            public decimal INS_DepthSurcharge { get; set; }
            public string INS_DepthFlow { get; set; }
            public string INS_DepthSilt { get; set; }
            /// <summary>
            /// Last cleaned, last repaired and review date are strings, unlike INS_CleanedDate and
            /// INS_RehabDate above, which are DateTime. Their text must be parsed before it can be
            /// compared as a date.
            /// </summary>
            public string INS_LastCleaned { get; set; }
            public string INS_LastRepaired { get; set; }
            public string INS_DataSource { get; set; }
            public string INS_SurfaceCondition { get; set; }
            public string INS_RequiresAttention { get; set; }
            public string INS_OtherSource { get; set; }
            public string INS_ReviewDate { get; set; }
            /// <summary>
            /// The start year is a plain int, kept apart from the DateTime INS_StartDate.
            /// </summary>
            public int INS_StartYear { get; set; }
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
            public string INS_Foreign_REF { get; set; }
            public int INS_ImpExpCtrl { get; set; }
            public int INS_SortOrder { get; set; }
            public decimal INS_SysData { get; set; }
            public DateTime INS_TimeStamp { get; set; }
        }


        /// <summary>
        /// Row class for NODINSP. Its properties match SECINSP one for one, except for the node
        /// reference below.
        /// </summary>
        [SQLite.Table("NODINSP")]
        public class NODINSP
        {
            [SQLite.PrimaryKey]
            public Guid INS_PK { get; set; }
            /// <summary>
            /// This is a Guid, while NODE.OBJ_PK is a string. Matching them needs a parse or a
            /// ToString, with the same lower-case formatting concern as for sections.
            /// </summary>
            public Guid INS_Node_FK { get; set; }
            public string INS_Key { get; set; }
            public string INS_Deleted { get; set; }
            public Guid INS_Job_FK { get; set; }
            public string INS_Type { get; set; }
            public string INS_Standard { get; set; }
            public string INS_StandardVersion { get; set; }
            public string INS_OrigStandard { get; set; }
            public string INS_Catalog_REF { get; set; }
            public string INS_Template_REF { get; set; }
            public string INS_Variant_REF { get; set; }
            public DateTime INS_StartDate { get; set; }
            public DateTime INS_StartTime { get; set; }
            public DateTime INS_EndDate { get; set; }
            public DateTime INS_EndTime { get; set; }
            public string INS_State { get; set; }
            public string INS_ProcessingState { get; set; }
            public string INS_ProcessingMemo { get; set; }
            public string INS_Operating { get; set; }
            public string INS_AbortReason { get; set; }
            public string INS_Certificate { get; set; }
            public string INS_Method { get; set; }
            public string INS_Purpose { get; set; }
            public string INS_Drainage { get; set; }
            public int INS_InspectionDir { get; set; }
            public string INS_Operator_REF { get; set; }
            public string INS_Present_REF { get; set; }
            public string INS_Equipment_REF { get; set; }
            public string INS_Camera_REF { get; set; }
            public decimal INS_InspectedLength { get; set; }
            public decimal INS_CameraPreset { get; set; }
            public string INS_Weather { get; set; }
            public string INS_Temperature { get; set; }
            public string INS_Atmosphere { get; set; }
            public string INS_EvalType { get; set; }
            public DateTime INS_EvalDate { get; set; }
            public int INS_Cleaned { get; set; }
            public string INS_CleanedMethod { get; set; }
            public DateTime INS_CleanedDate { get; set; }
            public int INS_Flushed { get; set; }
            public int INS_Sucked { get; set; }
            public int INS_Rehab { get; set; }
            public string INS_RehabMethod { get; set; }
            public DateTime INS_RehabDate { get; set; }
            public string INS_Priority { get; set; }
            public int INS_Verified { get; set; }
            public long INS_Control { get; set; }
            public long INS_Condition { get; set; }
            public int INS_MaterialOrigin { get; set; }
            public int INS_ShapeOrigin { get; set; }
            public string INS_ContractNumber { get; set; }
            public int INS_SheetNumber { get; set; }
            public string INS_MapNumber { get; set; }
            public string INS_RapportNumber { get; set; }
            public string INS_RapportType { get; set; }
            public string INS_Demand { get; set; }
            public DateTime INS_DemandDate { get; set; }
            public string INS_Observer { get; set; }
            public decimal INS_Pressure { get; set; }
            public decimal INS_Rate { get; set; }
            public string INS_RateManual { get; set; }
            public string INS_RateText { get; set; }
            public DateTime INS_RateDate { get; set; }
            public string INS_RateVisa { get; set; }
            public decimal INS_HighestGrade { get; set; }
            public string INS_RunOff { get; set; }
            public string INS_EvidenceSurcharge { get; set; }
            public string INS_TidalInfluence { get; set; }
            public string INS_StatDrainage { get; set; }
            public string INS_StatWaterLevel { get; set; }
            public string INS_StatWaterType { get; set; }
            public string INS_StatProtArea { get; set; }
            public string INS_StatSoilType { get; set; }
            public string INS_StatGroundWater { get; set; }
            public bool INS_StatDefectLength { get; set; }
            public bool INS_StatDefectDensity { get; set; }
            public int INS_StatStatePoints { get; set; }
            public decimal INS_StatHydraulicCoeff { get; set; }
            public decimal INS_StatDrainCoeff { get; set; }
            public decimal INS_StatWaterCoeff { get; set; }
            public string INS_StatConstrType { get; set; }
            public decimal INS_StatYearBuiltCoeff { get; set; }
            public decimal INS_StatOverlapCoeff { get; set; }
            public string INS_StatTrafficGrade { get; set; }
            public int INS_StatTrafficFlow { get; set; }
            public string INS_PhotoMedia { get; set; }
            public string INS_PhotoRef { get; set; }
            public string INS_VideoMedia { get; set; }
            public string INS_VideoRef { get; set; }
            public string INS_VideoType { get; set; }
            public bool INS_IsImperial { get; set; }
            public string INS_RadialRef { get; set; }
            public string INS_AxialRef { get; set; }
            public int INS_ReverseSetup { get; set; }
            public string INS_Memo { get; set; }
            public string INS_SoftwareName { get; set; }
            public string INS_SoftwareVersion { get; set; }
            public string INS_Geo_ProcessDescription { get; set; }
            public int INS_Geo_ObjArt { get; set; }
            public string INS_Geo_ObjectType { get; set; }
            public string INS_Geo_PositionAccuracy { get; set; }
            public string INS_Geo_HeightAccuracy { get; set; }
            public string INS_Geo_Comment { get; set; }
            public string INS_TransformMatrix { get; set; }
            public string INS_Shape_WKT { get; set; }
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
            public DateTime INS_Spare11 { get; set; }
            public DateTime INS_Spare12 { get; set; }
            public DateTime INS_Spare13 { get; set; }
            public decimal INS_Spare14 { get; set; }
            public decimal INS_Spare15 { get; set; }
            public decimal INS_Spare16 { get; set; }
            public string INS_Measurement_REF { get; set; }
            public string INS_ReviewedBy { get; set; }
            public string INS_ReviewerCertificateNumber { get; set; }
            public string INS_ConsequenceOfFailure { get; set; }
            public string INS_GAEBStatus { get; set; }
            public string INS_MERGEStatus { get; set; }
            public string INS_WORKStatus { get; set; }
            public string INS_EvidenceVermin { get; set; }
            public decimal INS_DepthSurcharge { get; set; }
            public string INS_DepthFlow { get; set; }
            public string INS_DepthSilt { get; set; }
            public string INS_LastCleaned { get; set; }
            public string INS_LastRepaired { get; set; }
            public string INS_DataSource { get; set; }
            public string INS_SurfaceCondition { get; set; }
            public string INS_RequiresAttention { get; set; }
            public string INS_OtherSource { get; set; }
            public string INS_ReviewDate { get; set; }
            public int INS_StartYear { get; set; }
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
            public string INS_Foreign_REF { get; set; }
            public int INS_ImpExpCtrl { get; set; }
            public int INS_SortOrder { get; set; }
            public decimal INS_SysData { get; set; }
            public DateTime INS_TimeStamp { get; set; }
        }

        /// <summary>
        /// Row class for PROJECT with five properties. sqlite-net fills only columns whose names
        /// match a property, so a PROJECT read from a wider table comes back with just these five
        /// values.
        /// </summary>
        [SQLite.Table("PROJECT")]
        public class PROJECT
        {
            /// <summary>
            /// A Guid key, unlike the string OBJ_Project_FK in NODE and SECTION, so relating them
            /// needs a conversion between Guid and text.
            /// </summary>
            [SQLite.PrimaryKey]
            public Guid PRJ_PK { get; set; }
            public string PRJ_Key { get; set; }
            public string PRJ_DefTemplate_REF { get; set; }
            /// <summary>
            /// The path is held as plain text, and nothing here checks that it exists or is well
            /// formed.
            /// </summary>
            public string PRJ_Path { get; set; }
            public string PRJ_Type { get; set; }
        }

        /// <summary>
        /// Row class for SECOBS. Its inspection link is a Guid of the same type as SECINSP.INS_PK,
        /// so no conversion is needed to relate them. It also carries OBS_Shape_WKT, which NODOBS
        /// lacks.
        /// </summary>
        [SQLite.Table("SECOBS")]
        public class SECOBS
        {
            [SQLite.PrimaryKey]
            public Guid OBS_PK { get; set; }
            public Guid OBS_Inspection_FK { get; set; }
            /// <summary>
            /// A nullable DateTime, so both null and a real time are possible, unlike the
            /// non-nullable DateTime columns of the inspection classes. Testing it means HasValue
            /// or a null comparison, not a string check.
            /// </summary>
            public DateTime? OBS_Deleted { get; set; }
            public int OBS_SortOrder { get; set; }
            /// <summary>
            /// Distance and distance-to-go are double, not decimal like the section lengths, and
            /// are stored independently. Values of 12.5 and 37.5 are kept as given, and nothing
            /// checks that they add up to any length.
            /// </summary>
            public double OBS_Distance { get; set; }
            public double OBS_DistanceToGo { get; set; }
            public string OBS_OpCode { get; set; }
            public string OBS_Observation { get; set; }
            public string OBS_CD_Code1 { get; set; }
            /// <summary>
            /// The rate value is a double, while INS_Rate on the inspection is a decimal, so moving
            /// between them needs an explicit cast in C#.
            /// </summary>
            public double OBS_RateValue { get; set; }
            public string V_OBS_Picture2 { get; set; }
            public string V_OBS_Clip { get; set; }
            /// <summary>
            /// A non-nullable Guid, so a missing reference can only appear as Guid.Empty on the
            /// object, never as null.
            /// </summary>
            public Guid OBS_LateralSection_REF { get; set; }
            /// <summary>
            /// The time counter is text, not a TimeSpan, so any arithmetic on it needs parsing
            /// first.
            /// </summary>
            public string OBS_TimeCtr { get; set; }
            public string V_OBS_Scan { get; set; }
            public string V_OBS_LaserScan { get; set; }
            /// <summary>
            /// Control is an int here, as on NODE and SECTION, not a long as on the inspections.
            /// </summary>
            public int OBS_Control { get; set; }
            public string OBS_Memo { get; set; }
            public string OBS_Shape_WKT { get; set; }
        }

        /// <summary>
        /// Row class for SECOBSMM. OMM_Observation_FK is a Guid of the same type as SECOBS.OBS_PK,
        /// and NODOBSMM has the identical layout under another table name.
        /// </summary>
        [SQLite.Table("SECOBSMM")]
        public class SECOBSMM
        {
            [SQLite.PrimaryKey]
            public Guid OMM_PK { get; set; }
            public string OMM_Type { get; set; }
            /// <summary>
            /// File type and file name are plain text, and the mapping neither opens nor checks the
            /// file.
            /// </summary>
            public string OMM_FileType { get; set; }
            public string OMM_FileName { get; set; }
            public Guid OMM_Observation_FK { get; set; }
            /// <summary>
            /// Spelled with a lower-case "deleted", unlike OBS_Deleted. SQLite compares identifiers
            /// without regard to case, so SQL built from this name still reaches a column spelled
            /// OMM_Deleted.
            /// </summary>
            public DateTime? OMM_deleted { get; set; }
            public int OMM_SortOrder { get; set; }
        }

        /// <summary>
        /// Row class for NODOBS, with the same properties and types as SECOBS except OBS_Shape_WKT.
        /// Code copying from a section observation has to drop that field.
        /// </summary>
        [SQLite.Table("NODOBS")]
        public class NODOBS
        {
            [SQLite.PrimaryKey]
            public Guid OBS_PK { get; set; }
            public Guid OBS_Inspection_FK { get; set; }
            public DateTime? OBS_Deleted { get; set; }
            public int OBS_SortOrder { get; set; }
            public double OBS_Distance { get; set; }
            public double OBS_DistanceToGo { get; set; }
            public string OBS_OpCode { get; set; }
            public string OBS_Observation { get; set; }
            public string OBS_CD_Code1 { get; set; }
            public double OBS_RateValue { get; set; }
            public string V_OBS_Picture2 { get; set; }
            public string V_OBS_Clip { get; set; }
            public Guid OBS_LateralSection_REF { get; set; }
            public string OBS_TimeCtr { get; set; }
            public string V_OBS_Scan { get; set; }
            public string V_OBS_LaserScan { get; set; }
            public int OBS_Control { get; set; }
            public string OBS_Memo { get; set; }
        }

        /// <summary>
        /// Row class for NODOBSMM, the same as SECOBSMM property for property, including the
        /// lower-case OMM_deleted.
        /// </summary>
        [SQLite.Table("NODOBSMM")]
        public class NODOBSMM
        {
            [SQLite.PrimaryKey]
            public Guid OMM_PK { get; set; }
            public string OMM_Type { get; set; }
            public string OMM_FileType { get; set; }
            public string OMM_FileName { get; set; }
            public Guid OMM_Observation_FK { get; set; }
            public DateTime? OMM_deleted { get; set; }
            public int OMM_SortOrder { get; set; }
        }

        /// <summary>
        /// Row class for DOCU. Both references, DOC_TableDir_REF and DOC_Record_REF, are Guids that
        /// no attribute ties to a class here. DOC_Deleted is a string, unlike the nullable dates of
        /// the media rows.
        /// </summary>
        [SQLite.Table("DOCU")]
        public class DOCU
        {
            [SQLite.PrimaryKey]
            public Guid DOC_PK { get; set; }
            public Guid DOC_TableDir_REF { get; set; }
            public Guid DOC_Record_REF { get; set; }
            public string DOC_Type { get; set; }
            public string DOC_Key { get; set; }
            /// <summary>
            /// The file name is plain text, with no path handling here.
            /// </summary>
            public string DOC_FileName { get; set; }
            public int DOC_SortOrder { get; set; }
            public string DOC_Deleted { get; set; }
        }
        #region Views
        /// <summary>
        /// Row class for USRCOL, grouped under the Views region. Each row holds a bound column
        /// name, caption, tooltip, data type and display format as strings, plus an int sort order,
        /// a bool visibility flag and two Guid references.
        /// </summary>
        [SQLite.Table("USRCOL")]
        public class USRCOL
        {
            [SQLite.PrimaryKey]
            public Guid COL_PK { get; set; }
            public Guid COL_Template_FK { get; set; }
            public Guid COL_ProgView_FK { get; set; }
            public string COL_Bound_Column { get; set; }
            public string COL_Caption { get; set; }
            public string COL_ToolTip { get; set; }
            public int COL_SortOrder { get; set; }
            /// <summary>
            /// The data type is a string, not a System.Type, so turning it into a type or parser is
            /// left to whoever reads the row.
            /// </summary>
            public string COL_DataType { get; set; }
            public string COL_DisplayFmt { get; set; }
            /// <summary>
            /// A bool, so a newly constructed USRCOL has false here until it is set.
            /// </summary>
            public bool COL_Visible { get; set; }
        }
        #endregion
        #region ccmodel
        /// <summary>
        /// Row class for NODPART under the ccmodel region. Its keys are strings like NODE.OBJ_PK,
        /// so NOP_Node_FK compares with a node key directly. Its sizes and depth are double while
        /// NODE's sizes are decimal, and C# needs an explicit cast to copy a decimal to a double.
        /// </summary>
        [SQLite.Table("NODPART")]
        public class NODPART
        {
            [SQLite.PrimaryKey]
            public string NOP_PK { get; set; }
            public string NOP_Node_FK { get; set; }
            public string NOP_Type { get; set; }
            public double NOP_Size1 { get; set; }
            public double NOP_Size2 { get; set; }
            public double NOP_Depth { get; set; }
            public string NOP_Shape { get; set; }
        }
        #endregion
    }


}
