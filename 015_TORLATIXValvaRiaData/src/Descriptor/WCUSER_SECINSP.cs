/*
 * Names 210 int constants, numbered 0 to 209 without gaps. Related members sit in runs of
 * consecutive numbers, such as the Stat block at 80 to 96, the Geo block at 113 to 118 and sixteen
 * Spare members at 121 to 136. Members 191 to 209 carry the V_ prefix and follow INS_TimeStamp =
 * 190. Any code that stores or compares these as ints depends on every number staying as written.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    /// <summary>
    /// INS_ - Inspection
    /// </summary>
    public enum WCUSER_SECINSP {
        
        /// <summary>
        /// Unknown is 0, the default of this type, so a field of this enum that was never set reads
        /// as Unknown rather than as any INS_ member.
        /// </summary>
        Unknown = 0,
        
        INS_PK = 1,
        
        INS_Section_FK = 2,
        
        INS_Job_FK = 3,
        
        INS_Key = 4,
        
        INS_Type = 5,
        
        INS_Standard = 6,
        
        INS_StandardVersion = 7,
        
        INS_OrigStandard = 8,
        
        INS_Number = 9,
        
        INS_Catalog_REF = 10,
        
        INS_Template_REF = 11,
        
        INS_Variant_REF = 12,
        
        /// <summary>
        /// Start date and time take 13 and 14, and end date and time take 15 and 16, so each end
        /// member is its start member plus 2.
        /// </summary>
        INS_StartDate = 13,
        
        INS_StartTime = 14,
        
        INS_EndDate = 15,
        
        INS_EndTime = 16,
        
        INS_State = 17,
        
        INS_ProcessingState = 18,
        
        INS_ProcessingMemo = 19,
        
        INS_Operating = 20,
        
        INS_AbortReason = 21,
        
        INS_Certificate = 22,
        
        INS_StartManhole = 23,
        
        INS_InspectionDir = 24,
        
        INS_StartNode_REF = 25,
        
        INS_EndNode_REF = 26,
        
        INS_EstimatedLength = 27,
        
        INS_InspectedLength = 28,
        
        INS_Method = 29,
        
        INS_Purpose = 30,
        
        INS_Drainage = 31,
        
        INS_Operator_REF = 32,
        
        INS_Present_REF = 33,
        
        INS_Equipment_REF = 34,
        
        INS_Camera_REF = 35,
        
        INS_CameraPreset = 36,
        
        INS_Weather = 37,
        
        INS_Temperature = 38,
        
        INS_Atmosphere = 39,
        
        INS_EvalType = 40,
        
        INS_EvalDate = 41,
        
        /// <summary>
        /// INS_Cleaned, INS_CleanedMethod and INS_CleanedDate at 42 to 44 share one name, method,
        /// date order. INS_Rehab, INS_RehabMethod and INS_RehabDate at 47 to 49 use the same order.
        /// INS_Flushed and INS_Sucked sit between them at 45 and 46.
        /// </summary>
        INS_Cleaned = 42,
        
        INS_CleanedMethod = 43,
        
        INS_CleanedDate = 44,
        
        INS_Flushed = 45,
        
        INS_Sucked = 46,
        
        INS_Rehab = 47,
        
        INS_RehabMethod = 48,
        
        INS_RehabDate = 49,
        
        INS_Priority = 50,
        
        INS_Verified = 51,
        
        INS_Control = 52,
        
        INS_FromNodeDepthCust = 53,
        
        INS_ToNodeDepthCust = 54,
        
        INS_HeightMeaLocationOperator = 55,
        
        INS_HeightMeaLocationClient = 56,
        
        INS_InfoQuality = 57,
        
        INS_HeightDiff = 58,
        
        INS_HeightQuality = 59,
        
        INS_ErrorValue = 60,
        
        INS_CorrectionValue = 61,
        
        INS_MaterialOrigin = 62,
        
        INS_ShapeOrigin = 63,
        
        INS_ContractNumber = 64,
        
        INS_SheetNumber = 65,
        
        INS_MapNumber = 66,
        
        INS_RapportNumber = 67,
        
        INS_RapportType = 68,
        
        INS_Demand = 69,
        
        INS_DemandDate = 70,
        
        INS_Observer = 71,
        
        INS_Pressure = 72,
        
        INS_RateValue = 73,
        
        /// <summary>
        /// The Rate members run from INS_RateValue = 73 to INS_RateVisa = 77. WCUSER_SECOBS repeats
        /// RateValue, RateText, RateDate and RateVisa at 50 to 53 but has no RateManual, so the two
        /// enums cannot be mapped by one fixed offset.
        /// </summary>
        INS_RateManual = 74,
        
        INS_RateText = 75,
        
        INS_RateDate = 76,
        
        INS_RateVisa = 77,
        
        INS_HighestGrade = 78,
        
        INS_TidalInfluence = 79,
        
        /// <summary>
        /// The Stat block spans 80 to 96, 17 members in all, and ends with INS_StatTrafficFlow.
        /// </summary>
        INS_StatDrainage = 80,
        
        INS_StatWaterLevel = 81,
        
        INS_StatWaterType = 82,
        
        INS_StatProtArea = 83,
        
        INS_StatSoilType = 84,
        
        INS_StatGroundWater = 85,
        
        INS_StatDefectLength = 86,
        
        INS_StatDefectDensity = 87,
        
        INS_StatStatePoints = 88,
        
        INS_StatHydraulicCoeff = 89,
        
        INS_StatDrainCoeff = 90,
        
        INS_StatWaterCoeff = 91,
        
        INS_StatConstrType = 92,
        
        INS_StatYearBuiltCoeff = 93,
        
        INS_StatOverlapCoeff = 94,
        
        INS_StatTrafficGrade = 95,
        
        INS_StatTrafficFlow = 96,
        
        /// <summary>
        /// Photo and video members fill 97 to 102. Photos take media then reference; videos take
        /// media, reference, type and format.
        /// </summary>
        INS_PhotoMedia = 97,
        
        INS_PhotoRef = 98,
        
        INS_VideoMedia = 99,
        
        INS_VideoRef = 100,
        
        INS_VideoType = 101,
        
        INS_VideoFormat = 102,
        
        INS_InformationSource = 103,
        
        INS_IsImperial = 104,
        
        INS_RadialRef = 105,
        
        INS_AxialRef = 106,
        
        INS_ReverseSetup = 107,
        
        INS_Memo = 108,
        
        INS_SoftwareName = 109,
        
        INS_SoftwareVersion = 110,
        
        INS_EndObject = 111,
        
        INS_EndObjectType = 112,
        
        /// <summary>
        /// The six Geo_ members use 113 to 118. INS_TransformMatrix and INS_Shape_WKT follow at 119
        /// and 120.
        /// </summary>
        INS_Geo_ProcessDescription = 113,
        
        INS_Geo_ObjArt = 114,
        
        INS_Geo_ObjectType = 115,
        
        INS_Geo_PositionAccuracy = 116,
        
        INS_Geo_HeightAccuracy = 117,
        
        INS_Geo_Comment = 118,
        
        INS_TransformMatrix = 119,
        
        INS_Shape_WKT = 120,
        
        /// <summary>
        /// INS_Spare1 to INS_Spare16 take 121 to 136, so SpareN equals 120 + N. INS_Spare10 is 130
        /// and INS_Spare16 is 136.
        /// </summary>
        INS_Spare1 = 121,
        
        INS_Spare2 = 122,
        
        INS_Spare3 = 123,
        
        INS_Spare4 = 124,
        
        INS_Spare5 = 125,
        
        INS_Spare6 = 126,
        
        INS_Spare7 = 127,
        
        INS_Spare8 = 128,
        
        INS_Spare9 = 129,
        
        INS_Spare10 = 130,
        
        INS_Spare11 = 131,
        
        INS_Spare12 = 132,
        
        INS_Spare13 = 133,
        
        INS_Spare14 = 134,
        
        INS_Spare15 = 135,
        
        INS_Spare16 = 136,
        
        INS_Material = 137,
        
        INS_Shape = 138,
        
        INS_Size1 = 139,
        
        INS_Size2 = 140,
        
        INS_Height = 141,
        
        INS_DimBST = 142,
        
        INS_MaterialBST = 143,
        
        INS_Measurement_REF = 144,
        
        INS_ReviewedBy = 145,
        
        INS_ReviewerCertificateNumber = 146,
        
        INS_ConsequenceOfFailure = 147,
        
        INS_Sat = 148,
        
        INS_SatInUse = 149,
        
        INS_SatNo = 150,
        
        INS_Repair = 151,
        
        INS_Documentation = 152,
        
        INS_ReviewDate = 153,
        
        INS_StartYear = 154,
        
        INS_ProjectNo = 155,
        
        INS_ConstructionNo = 156,
        
        INS_GroupNo = 157,
        
        INS_Municipality = 158,
        
        INS_SectionType = 159,
        
        INS_OrderNumber = 160,
        
        INS_OrderType = 161,
        
        INS_Present = 162,
        
        INS_SurveyType = 163,
        
        INS_Difficulty = 164,
        
        INS_Usage = 165,
        
        /// <summary>
        /// INS_GAEBStatus, INS_MERGEStatus and INS_WORKStatus take 166 to 168. WCUSER_SECOBS has
        /// the same three names in the same order at 83 to 85.
        /// </summary>
        INS_GAEBStatus = 166,
        
        INS_MERGEStatus = 167,
        
        INS_WORKStatus = 168,
        
        INS_LastCleaned = 169,
        
        INS_LastRepaired = 170,
        
        INS_DataSource = 171,
        
        INS_SurfaceCondition = 172,
        
        INS_RequiresAttention = 173,
        
        /// <summary>
        /// The three Joints members run 174 to 176 in tested, passed, failed order.
        /// </summary>
        INS_JointsTested = 174,
        
        INS_JointsPassed = 175,
        
        INS_JointsFailed = 176,
        
        INS_TotalGallonsUsed = 177,
        
        INS_StructuralManualGrade = 178,
        
        INS_ServiceManualGrade = 179,
        
        INS_OtherSource = 180,
        
        /// <summary>
        /// INS_Lining opens four Lining members at 181 to 184.
        /// </summary>
        INS_Lining = 181,
        
        INS_LiningType = 182,
        
        INS_LiningMaterial = 183,
        
        INS_LiningSelfSupporting = 184,
        
        INS_Foreign_REF = 185,
        
        INS_ImpExpCtrl = 186,
        
        INS_SortOrder = 187,
        
        INS_SysData = 188,
        
        INS_Deleted = 189,
        
        INS_TimeStamp = 190,
        
        /// <summary>
        /// V_INS_Abandoned = 191 begins the V_ run, which ends at V_INS_Contractor = 209. A test
        /// such as value &lt;= INS_TimeStamp selects only the members before this run.
        /// </summary>
        V_INS_Abandoned = 191,
        
        V_INS_Completed = 192,
        
        V_INS_Combined = 193,
        
        V_INS_UnknownLength = 194,
        
        V_INS_Customer = 195,
        
        /// <summary>
        /// The four V_INS_MES_ members at 196 to 199 carry the endings Quality, Memo, Method and
        /// CorrectionValue. WCUSER_SECMES uses these names at 57, 61, 7 and 58.
        /// </summary>
        V_INS_MES_Quality = 196,
        
        V_INS_MES_Memo = 197,
        
        V_INS_MES_Method = 198,
        
        V_INS_MES_CorrectionValue = 199,
        
        /// <summary>
        /// V_INS_CCTV to V_INS_Other take 200 to 205 in one run, followed by V_INS_ScanPath at 206.
        /// </summary>
        V_INS_CCTV = 200,
        
        V_INS_Laser = 201,
        
        V_INS_Sonar = 202,
        
        V_INS_Sidewall = 203,
        
        V_INS_Zoom = 204,
        
        V_INS_Other = 205,
        
        V_INS_ScanPath = 206,
        
        V_INS_Old = 207,
        
        V_INS_Site = 208,
        
        V_INS_Contractor = 209,
    }
}
