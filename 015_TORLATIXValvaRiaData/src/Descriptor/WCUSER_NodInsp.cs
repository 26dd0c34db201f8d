/*
 * Assigns fixed integers 0 through 172 to named members, one per name with no gaps or repeats, so
 * each value converts back to exactly one name. Unknown at 0 is what an unassigned field of this
 * type holds. INS_ members end with SysData, Deleted and TimeStamp, and V_INS_ members are
 * numbered after TimeStamp.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    /// <summary>
    /// Each value is written out, so adding a member means picking an unused number by hand. C#
    /// accepts a repeated number silently, and both names then alias one value.
    /// </summary>
    public enum WCUSER_NODINSP
    {
        Unknown = 0, INS_PK = 1, INS_Node_FK = 2, INS_Job_FK = 3, INS_Key = 4, INS_Type = 5, INS_Standard = 6, INS_StandardVersion = 7,
        INS_OrigStandard = 8, INS_Catalog_REF = 9, INS_Template_REF = 10, INS_Variant_REF = 11, INS_StartDate = 12, INS_StartTime = 13, INS_EndDate = 14, INS_EndTime = 15,
        INS_State = 16, INS_ProcessingState = 17, INS_ProcessingMemo = 18, INS_Operating = 19, INS_AbortReason = 20, INS_Certificate = 21, INS_Method = 22, INS_Purpose = 23,
        INS_Drainage = 24, INS_InspectionDir = 25, INS_Operator_REF = 26, INS_Present_REF = 27, INS_Equipment_REF = 28, INS_Camera_REF = 29, INS_InspectedLength = 30, INS_CameraPreset = 31,
        INS_Weather = 32, INS_Temperature = 33, INS_Atmosphere = 34, INS_EvalType = 35, INS_EvalDate = 36, INS_Cleaned = 37, INS_CleanedMethod = 38, INS_CleanedDate = 39,
        INS_Flushed = 40, INS_Sucked = 41, INS_Rehab = 42, INS_RehabMethod = 43, INS_RehabDate = 44, INS_Priority = 45, INS_Verified = 46, INS_Control = 47,
        INS_Condition = 48, INS_MaterialOrigin = 49, INS_ShapeOrigin = 50, INS_ContractNumber = 51, INS_SheetNumber = 52, INS_MapNumber = 53, INS_RapportNumber = 54, INS_RapportType = 55,
        INS_Demand = 56, INS_DemandDate = 57, INS_Observer = 58, INS_Pressure = 59, INS_Rate = 60, INS_RateManual = 61, INS_RateText = 62, INS_RateDate = 63,
        /// <summary>
        /// The INS_Stat members occupy 69 through 85 as one contiguous block, so a range test on
        /// those two bounds selects all of them and nothing else.
        /// </summary>
        INS_RateVisa = 64, INS_HighestGrade = 65, INS_RunOff = 66, INS_EvidenceSurcharge = 67, INS_TidalInfluence = 68, INS_StatDrainage = 69, INS_StatWaterLevel = 70, INS_StatWaterType = 71,
        INS_StatProtArea = 72, INS_StatSoilType = 73, INS_StatGroundWater = 74, INS_StatDefectLength = 75, INS_StatDefectDensity = 76, INS_StatStatePoints = 77, INS_StatHydraulicCoeff = 78, INS_StatDrainCoeff = 79,
        INS_StatWaterCoeff = 80, INS_StatConstrType = 81, INS_StatYearBuiltCoeff = 82, INS_StatOverlapCoeff = 83, INS_StatTrafficGrade = 84, INS_StatTrafficFlow = 85, INS_PhotoMedia = 86, INS_PhotoRef = 87,
        INS_VideoMedia = 88, INS_VideoRef = 89, INS_VideoType = 90, INS_VideoFormat = 91, INS_InformationSource = 92, INS_IsImperial = 93, INS_RadialRef = 94, INS_AxialRef = 95,
        INS_ReverseSetup = 96, INS_Memo = 97, INS_SoftwareName = 98, INS_SoftwareVersion = 99, INS_Geo_ProcessDescription = 100, INS_Geo_ObjArt = 101, INS_Geo_ObjectType = 102, INS_Geo_PositionAccuracy = 103,
        /// <summary>
        /// INS_Spare1 through INS_Spare16 take 108 through 123, so INS_SpareN equals 107 + N. For N
        /// = 16 that gives 123, just below INS_Measurement_REF at 124.
        /// </summary>
        INS_Geo_HeightAccuracy = 104, INS_Geo_Comment = 105, INS_TransformMatrix = 106, INS_Shape_WKT = 107, INS_Spare1 = 108, INS_Spare2 = 109, INS_Spare3 = 110, INS_Spare4 = 111,
        INS_Spare5 = 112, INS_Spare6 = 113, INS_Spare7 = 114, INS_Spare8 = 115, INS_Spare9 = 116, INS_Spare10 = 117, INS_Spare11 = 118, INS_Spare12 = 119,
        INS_Spare13 = 120, INS_Spare14 = 121, INS_Spare15 = 122, INS_Spare16 = 123, INS_Measurement_REF = 124, INS_ReviewedBy = 125, INS_ReviewerCertificateNumber = 126, INS_ConsequenceOfFailure = 127,
        /// <summary>
        /// INS_GAEBStatus, INS_MERGEStatus and INS_WORKStatus sit together at 128, 129 and 130.
        /// </summary>
        INS_GAEBStatus = 128, INS_MERGEStatus = 129, INS_WORKStatus = 130, INS_EvidenceVermin = 131, INS_DepthSurcharge = 132, INS_DepthFlow = 133, INS_DepthSilt = 134, INS_LastCleaned = 135,
        /// <summary>
        /// INS_StartYear at 142 is a separate value from INS_StartDate at 12.
        /// </summary>
        INS_LastRepaired = 136, INS_DataSource = 137, INS_SurfaceCondition = 138, INS_RequiresAttention = 139, INS_OtherSource = 140, INS_ReviewDate = 141, INS_StartYear = 142, INS_ConstructionNo = 143,
        INS_GroupNo = 144, INS_Municipality = 145, INS_OrderNumber = 146, INS_OrderType = 147, INS_ProjectNo = 148, INS_SurveyType = 149, INS_Difficulty = 150, INS_Lining = 151,
        INS_LiningType = 152, INS_LiningMaterial = 153, INS_LongsideRef = 154, INS_NorthRef = 155, INS_Foreign_REF = 156, INS_ImpExpCtrl = 157, INS_SortOrder = 158, INS_SysData = 159,
        /// <summary>
        /// INS_TimeStamp (161) is the last INS_ member. V_INS_Abandoned starts the V_INS_ run at
        /// 162, and V_INS_Contractor ends it at 172, the largest value.
        /// </summary>
        INS_Deleted = 160, INS_TimeStamp = 161, V_INS_Abandoned = 162, V_INS_Completed = 163, V_INS_Customer = 164, V_INS_MES_Quality = 165, V_INS_MES_Memo = 166, V_INS_MES_Method = 167,
        V_INS_MES_CorrectionValue = 168, V_INS_ScanPath = 169, V_INS_Old = 170, V_INS_Site = 171, V_INS_Contractor = 172
    }
}
