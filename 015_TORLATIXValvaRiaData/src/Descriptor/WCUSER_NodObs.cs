/*
 * Names the integers 0 through 111 in listed order with no gaps, and Unknown at 0 is the default.
 * OBS_TimeStamp at 94 closes the OBS_ members, and the V_OBS_ members take 95 through 111.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_NODOBS
    {
        Unknown = 0, OBS_PK = 1, OBS_Inspection_FK = 2, OBS_Depth = 3, OBS_DepthToGo = 4, OBS_ClockPos1 = 5, OBS_ClockPos2 = 6, OBS_Class = 7,
        OBS_OpCode = 8, OBS_Observation = 9, OBS_VideoCtr = 10, OBS_FrameRate = 11, OBS_TimeFrame = 12, OBS_TimeCtr = 13, OBS_Char1 = 14, OBS_Char2 = 15,
        /// <summary>
        /// The lettered value members run C1–C2 at 16–17, then the Q, U and O triples at 18–20,
        /// 21–23 and 24–26.
        /// </summary>
        OBS_C1_Value = 16, OBS_C2_Value = 17, OBS_Q1_Value = 18, OBS_Q2_Value = 19, OBS_Q3_Value = 20, OBS_U1_Value = 21, OBS_U2_Value = 22, OBS_U3_Value = 23,
        OBS_O1_Value = 24, OBS_O2_Value = 25, OBS_O3_Value = 26, OBS_CD_Code1 = 27, OBS_CD_Code2 = 28, OBS_ContDefectLength = 29, OBS_Control = 30, OBS_AtJoint = 31,
        OBS_AtLining = 32, OBS_AtStep = 33, OBS_Altitude = 34, OBS_BendClkH = 35, OBS_JointAngle = 36, OBS_TangentAngle = 37, OBS_Shape_WKT = 38, OBS_WaterLevel = 39,
        OBS_GradeM = 40, OBS_MaterialChange = 41, OBS_ShapeChange = 42, OBS_DimChange = 43, OBS_Part_REF = 44, OBS_ScoreM = 45, OBS_PartType = 46, OBS_Report_REF = 47,
        OBS_Entry_REF = 48, OBS_Severity = 49, OBS_RateValue = 50, OBS_RateText = 51, OBS_RateDate = 52, OBS_RateVisa = 53, OBS_Priority = 54, OBS_Demand = 55,
        /// <summary>
        /// GradeH, GradeS and GradeO each start a four-member block of grade, score and their Text
        /// forms, at 58, 62 and 66, so matching members in different blocks differ by 4. GradeM
        /// (40) and ScoreM (45) stand apart from these blocks.
        /// </summary>
        OBS_DemandDate = 56, OBS_Observer = 57, OBS_GradeH = 58, OBS_ScoreH = 59, OBS_GradeHText = 60, OBS_ScoreHText = 61, OBS_GradeS = 62, OBS_ScoreS = 63,
        OBS_GradeSText = 64, OBS_ScoreSText = 65, OBS_GradeO = 66, OBS_ScoreO = 67, OBS_GradeOText = 68, OBS_ScoreOText = 69, OBS_Class_REF = 70, OBS_Code_REF = 71,
        /// <summary>
        /// OBS_SpareN equals 72 + N, running from OBS_Spare1 at 73 to OBS_Spare10 at 82.
        /// </summary>
        OBS_CodeTypeFlags = 72, OBS_Spare1 = 73, OBS_Spare2 = 74, OBS_Spare3 = 75, OBS_Spare4 = 76, OBS_Spare5 = 77, OBS_Spare6 = 78, OBS_Spare7 = 79,
        OBS_Spare8 = 80, OBS_Spare9 = 81, OBS_Spare10 = 82, OBS_GAEBStatus = 83, OBS_MERGEStatus = 84, OBS_WORKStatus = 85, OBS_Distance = 86, OBS_OtherRef = 87,
        /// <summary>
        /// V_OBS_PictureN equals 94 + N for N from 1 to 6.
        /// </summary>
        OBS_ID = 88, OBS_Foreign_REF = 89, OBS_Memo = 90, OBS_SortOrder = 91, OBS_SysData = 92, OBS_Deleted = 93, OBS_TimeStamp = 94, V_OBS_Picture1 = 95,
        V_OBS_Picture2 = 96, V_OBS_Picture3 = 97, V_OBS_Picture4 = 98, V_OBS_Picture5 = 99, V_OBS_Picture6 = 100, V_OBS_Clip = 101, V_OBS_Component = 102, V_OBS_OpenContDefect = 103,
        V_OBS_Scan = 104, V_OBS_LaserScan = 105, V_OBS_TallaDor = 106, V_OBS_SonarScan = 107, V_OBS_CleverScan = 108, V_OBS_Shape_WKT_X = 109, V_OBS_Shape_WKT_Y = 110, V_OBS_Shape_WKT_Z = 111
    }
}
