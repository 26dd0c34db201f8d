/*
 * Assigns the integers 0 through 209 to named members in listed order with no gaps or repeats, so
 * each number maps back to one name. Unknown at 0 is the default that an unset field of this type
 * holds. OBJ_ members end with OBJ_TimeStamp at 192, and V_OBJ_ members follow at 193 through 209.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    /// <summary>
    /// Casting an int outside 0–209 to WCUSER_NODE does not throw. Enum.IsDefined tells such an
    /// unnamed value apart from a named one.
    /// </summary>
    public enum WCUSER_NODE
    {
        Unknown = 0, OBJ_PK = 1, OBJ_Project_FK = 2, OBJ_TechAsst_FK = 3, OBJ_Property_REF = 4, OBJ_Node_REF = 5, OBJ_Key = 6, OBJ_Type = 7,
        OBJ_Zone = 8, OBJ_SubZone = 9, OBJ_Network = 10, OBJ_Group = 11, OBJ_Number = 12, OBJ_State = 13, OBJ_DepthToInvert = 14, OBJ_RimToInvert = 15,
        OBJ_GradeToInvert = 16, OBJ_RimToGrade = 17, OBJ_RimToGradeExposed = 18, OBJ_Material = 19, OBJ_Shape = 20, OBJ_Size1 = 21, OBJ_Size2 = 22, OBJ_Size3 = 23,
        OBJ_Size4 = 24, OBJ_Unit = 25, OBJ_Profile = 26, OBJ_ProfileState = 27, OBJ_OldKey = 28, OBJ_AssetNumber = 29, OBJ_Importance = 30, OBJ_Certificate = 31,
        OBJ_Condition = 32, OBJ_NodeType = 33, OBJ_ConnectionType = 34, OBJ_Situation = 35, OBJ_Locality = 36, OBJ_System = 37, OBJ_Usage = 38, OBJ_FlowControl = 39,
        OBJ_WasteWaterType = 40, OBJ_Drainage = 41, OBJ_Protection = 42, OBJ_ProtectionMaterial = 43, OBJ_Sealing = 44, OBJ_GroundWater = 45, OBJ_WaterLevelProtection = 46,
        /// <summary>
        /// OBJ_SurfaceType at 48 is one member, while the V_OBJ_SurfaceType members at 193–198 are
        /// six separate values.
        /// </summary>
        OBJ_Surface = 47, OBJ_SurfaceType = 48, OBJ_SurfaceInflow = 49, OBJ_Catchment = 50, OBJ_FloodArea = 51, OBJ_ProtectionArea = 52, OBJ_CountryKey = 53, OBJ_Country = 54,
        /// <summary>
        /// These names come in Key and plain pairs where the plain name is its Key plus one, from
        /// OBJ_CountryKey 53 and OBJ_Country 54 through OBJ_DivisionKey 63 and OBJ_Division 64.
        /// </summary>
        OBJ_DistrictKey = 55, OBJ_District = 56, OBJ_CommunityKey = 57, OBJ_Community = 58, OBJ_CityKey = 59, OBJ_City = 60, OBJ_StreetKey = 61, OBJ_Street = 62,
        OBJ_DivisionKey = 63, OBJ_Division = 64, OBJ_Location_REF = 65, OBJ_Point_REF = 66, OBJ_Map = 67, OBJ_VerticalDatum = 68, OBJ_LabelX = 69, OBJ_LabelY = 70,
        OBJ_SoilType = 71, OBJ_Ownership = 72, OBJ_LandOwner = 73, OBJ_Transfer = 74, OBJ_Control = 75, OBJ_Measuring = 76, OBJ_FromBottom = 77, OBJ_ReducingSlab = 78,
        OBJ_Benching = 79, OBJ_Rating = 80, OBJ_ConstructionDate = 81, OBJ_ConstructionYearText = 82, OBJ_RenewDate = 83, OBJ_StartupDate = 84, OBJ_ConstrGrossCost = 85, OBJ_StateSubsidies = 86,
        OBJ_RehabDemand = 87, OBJ_TransformMatrix = 88, OBJ_Shape_WKT = 89, OBJ_Complex_Shape = 90, OBJ_Geo_ProcessDescription = 91, OBJ_Geo_ObjArt = 92, OBJ_Geo_ObjectType = 93, OBJ_Geo_PositionAccuracy = 94,
        /// <summary>
        /// OBJ_SpareN equals 96 + N, running from OBJ_Spare1 at 97 to OBJ_Spare20 at 116.
        /// </summary>
        OBJ_Geo_HeightAccuracy = 95, OBJ_Geo_Comment = 96, OBJ_Spare1 = 97, OBJ_Spare2 = 98, OBJ_Spare3 = 99, OBJ_Spare4 = 100, OBJ_Spare5 = 101, OBJ_Spare6 = 102,
        OBJ_Spare7 = 103, OBJ_Spare8 = 104, OBJ_Spare9 = 105, OBJ_Spare10 = 106, OBJ_Spare11 = 107, OBJ_Spare12 = 108, OBJ_Spare13 = 109, OBJ_Spare14 = 110,
        OBJ_Spare15 = 111, OBJ_Spare16 = 112, OBJ_Spare17 = 113, OBJ_Spare18 = 114, OBJ_Spare19 = 115, OBJ_Spare20 = 116, OBJ_Inclination = 117, OBJ_FunctionMask = 118,
        OBJ_RetainIncidence = 119, OBJ_EntryCount = 120, OBJ_Accessible = 121, OBJ_Access = 122, OBJ_AccessCount = 123, OBJ_Memo = 124, OBJ_DataState = 125, OBJ_Difficulty = 126,
        /// <summary>
        /// OBJ_GAEBStatus, OBJ_MERGEStatus and OBJ_WORKStatus hold 129, 130 and 131.
        /// </summary>
        OBJ_GroupNo = 127, OBJ_WorkGroup = 128, OBJ_GAEBStatus = 129, OBJ_MERGEStatus = 130, OBJ_WORKStatus = 131, OBJ_RouteNumber = 132, OBJ_Headwall = 133, OBJ_StepsExist = 134,
        /// <summary>
        /// Exist and Count members pair at adjacent values: steps at 134–135, ladders at 136–137
        /// and landing at 138–139.
        /// </summary>
        OBJ_StepsCount = 135, OBJ_LaddersExist = 136, OBJ_LaddersCount = 137, OBJ_LandingExist = 138, OBJ_LandingCount = 139, OBJ_FlowDevice = 140, OBJ_FlowDeviceType = 141, OBJ_Sign = 142,
        OBJ_Guardrail = 143, OBJ_SafetyChain = 144, OBJ_SafetyBar = 145, OBJ_Sump = 146, OBJ_Trapped = 147, OBJ_Vortex = 148, OBJ_Vent = 149, OBJ_Channel = 150,
        OBJ_ConstructionStyle = 151, OBJ_Lining = 152, OBJ_LiningMaterial = 153, OBJ_LiningType = 154, OBJ_CoverDuty = 155, OBJ_CoverShape = 156, OBJ_CoverMaterial = 157, OBJ_CoverHinge = 158,
        OBJ_CoverLock = 159, OBJ_CoversCount = 160, OBJ_SideEntry = 161, OBJ_RegularCourses = 162, OBJ_SoffitStyle = 163, OBJ_ClientKey = 164, OBJ_NodeInvert = 165, OBJ_NodeID = 166,
        OBJ_PointID = 167, OBJ_PointName = 168, OBJ_CoF = 169, OBJ_DimBST = 170, OBJ_MaterialBST = 171, OBJ_FlapValue = 172, OBJ_Orifice = 173, OBJ_SluiceGate = 174,
        OBJ_Weir = 175, OBJ_Screens = 176, OBJ_Penstock = 177, OBJ_Flume = 178, OBJ_Baffle = 179, OBJ_HangWall = 180, OBJ_Grating = 181, OBJ_Throttle = 182,
        /// <summary>
        /// OBJ_Foreign_REF (187) through OBJ_TimeStamp (192) close the OBJ_ members, with
        /// OBJ_SysControl at 190 between OBJ_SysData and OBJ_Deleted.
        /// </summary>
        OBJ_HandStop = 183, OBJ_PriorityRegister = 184, OBJ_Offset = 185, OBJ_AccessPoint = 186, OBJ_Foreign_REF = 187, OBJ_SortOrder = 188, OBJ_SysData = 189, OBJ_SysControl = 190,
        OBJ_Deleted = 191, OBJ_TimeStamp = 192, V_OBJ_SurfaceTypeAsphalt = 193, V_OBJ_SurfaceTypeCPavement = 194, V_OBJ_SurfaceTypeCCollar = 195, V_OBJ_SurfaceTypeGrassDirt = 196, V_OBJ_SurfaceTypeGravel = 197, V_OBJ_SurfaceTypeOther = 198,
        /// <summary>
        /// V_OBJ_Shape_WKT_X, _Y and _Z at 205–207 are distinct from OBJ_Shape_WKT at 89.
        /// </summary>
        V_OBJ_HasScans = 199, V_OBJ_HasVideo = 200, V_OBJ_HasMeasurement = 201, V_OBJ_HasCombinedOrAbandoned = 202, V_OBJ_HasMultiInspections = 203, V_OBJ_GroupFullName = 204, V_OBJ_Shape_WKT_X = 205, V_OBJ_Shape_WKT_Y = 206,
        /// <summary>
        /// V_OBJ_Risk at 209 is the largest value.
        /// </summary>
        V_OBJ_Shape_WKT_Z = 207, V_OBJ_LastInspectionDate = 208, V_OBJ_Risk = 209
    }
}
