/*
 * Names 110 int constants, numbered 0 to 109 without gaps. Several families sit in fixed-stride
 * runs, so each member follows from a start number. The 16 V_OBS_ members at 94 to 109 follow
 * OBS_TimeStamp = 93.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_SECOBS
    {
        
        Unknown = 0,
        
        OBS_PK = 1,
        
        OBS_Inspection_FK = 2,
        
        OBS_StartPoint_REF = 3,
        
        OBS_EndPoint_REF = 4,
        
        OBS_ReverseInsp = 5,
        
        OBS_Distance = 6,
        
        OBS_DistanceToGo = 7,
        
        OBS_Class = 8,
        
        OBS_OpCode = 9,
        
        OBS_Observation = 10,
        
        OBS_VideoCtr = 11,
        
        OBS_FrameRate = 12,
        
        OBS_TimeFrame = 13,
        
        OBS_TimeCtr = 14,
        
        OBS_ClockPos1 = 15,
        
        OBS_ClockPos2 = 16,
        
        OBS_Char1 = 17,
        
        OBS_Char2 = 18,
        
        /// <summary>
        /// The value members run C1 and C2 at 19 and 20, then Q, U and O in groups of three
        /// starting at 21, 24 and 27. So QN is 20 + N, UN is 23 + N and ON is 26 + N; OBS_U2_Value,
        /// for instance, is 25.
        /// </summary>
        OBS_C1_Value = 19,
        
        OBS_C2_Value = 20,
        
        OBS_Q1_Value = 21,
        
        OBS_Q2_Value = 22,
        
        OBS_Q3_Value = 23,
        
        OBS_U1_Value = 24,
        
        OBS_U2_Value = 25,
        
        OBS_U3_Value = 26,
        
        OBS_O1_Value = 27,
        
        OBS_O2_Value = 28,
        
        OBS_O3_Value = 29,
        
        OBS_CD_Code1 = 30,
        
        OBS_CD_Code2 = 31,
        
        OBS_ContDefectLength = 32,
        
        OBS_Control = 33,
        
        OBS_AtJoint = 34,
        
        OBS_AtLining = 35,
        
        OBS_Altitude = 36,
        
        OBS_BendClkH = 37,
        
        OBS_JointAngle = 38,
        
        OBS_TangentAngle = 39,
        
        OBS_Shape_WKT = 40,
        
        OBS_WaterLevel = 41,
        
        OBS_MaterialChange = 42,
        
        OBS_ShapeChange = 43,
        
        OBS_DimChange = 44,
        
        OBS_Report_REF = 45,
        
        OBS_LateralSection_REF = 46,
        
        OBS_Entry_REF = 47,
        
        OBS_ConnectedNode_REF = 48,
        
        OBS_Severity = 49,
        
        OBS_RateValue = 50,
        
        OBS_RateText = 51,
        
        OBS_RateDate = 52,
        
        OBS_RateVisa = 53,
        
        OBS_Priority = 54,
        
        OBS_Demand = 55,
        
        OBS_DemandDate = 56,
        
        OBS_Observer = 57,
        
        /// <summary>
        /// The H, S and O sets each hold Grade, Score, GradeText and ScoreText in that order,
        /// starting at 58, 62 and 66. OBS_ScoreSText is 62 + 3 = 65.
        /// </summary>
        OBS_GradeH = 58,
        
        OBS_ScoreH = 59,
        
        OBS_GradeHText = 60,
        
        OBS_ScoreHText = 61,
        
        OBS_GradeS = 62,
        
        OBS_ScoreS = 63,
        
        OBS_GradeSText = 64,
        
        OBS_ScoreSText = 65,
        
        OBS_GradeO = 66,
        
        OBS_ScoreO = 67,
        
        OBS_GradeOText = 68,
        
        OBS_ScoreOText = 69,
        
        OBS_Class_REF = 70,
        
        OBS_Code_REF = 71,
        
        OBS_CodeTypeFlags = 72,
        
        /// <summary>
        /// OBS_Spare1 to OBS_Spare10 take 73 to 82, so SpareN equals 72 + N.
        /// </summary>
        OBS_Spare1 = 73,
        
        OBS_Spare2 = 74,
        
        OBS_Spare3 = 75,
        
        OBS_Spare4 = 76,
        
        OBS_Spare5 = 77,
        
        OBS_Spare6 = 78,
        
        OBS_Spare7 = 79,
        
        OBS_Spare8 = 80,
        
        OBS_Spare9 = 81,
        
        OBS_Spare10 = 82,
        
        /// <summary>
        /// The GAEB, MERGE and WORK status members at 83 to 85 repeat the order used in
        /// WCUSER_SECINSP at 166 to 168.
        /// </summary>
        OBS_GAEBStatus = 83,
        
        OBS_MERGEStatus = 84,
        
        OBS_WORKStatus = 85,
        
        OBS_OtherRef = 86,
        
        OBS_ID = 87,
        
        OBS_Foreign_REF = 88,
        
        OBS_Memo = 89,
        
        OBS_SortOrder = 90,
        
        OBS_SysData = 91,
        
        OBS_Deleted = 92,
        
        OBS_TimeStamp = 93,
        
        /// <summary>
        /// V_OBS_Picture1 to V_OBS_Picture6 take 94 to 99, so PictureN equals 93 + N.
        /// </summary>
        V_OBS_Picture1 = 94,
        
        V_OBS_Picture2 = 95,
        
        V_OBS_Picture3 = 96,
        
        V_OBS_Picture4 = 97,
        
        V_OBS_Picture5 = 98,
        
        V_OBS_Picture6 = 99,
        
        V_OBS_Clip = 100,
        
        V_OBS_Component = 101,
        
        V_OBS_OpenContDefect = 102,
        
        V_OBS_Scan = 103,
        
        V_OBS_LaserScan = 104,
        
        V_OBS_TallaDor = 105,
        
        V_OBS_SonarScan = 106,
        
        /// <summary>
        /// V_OBS_Shape_WKT_X, _Y and _Z end the enum at 107 to 109, far from OBS_Shape_WKT = 40 in
        /// the main run.
        /// </summary>
        V_OBS_Shape_WKT_X = 107,
        
        V_OBS_Shape_WKT_Y = 108,
        
        V_OBS_Shape_WKT_Z = 109,
    }
}
