/*
 * Assigns the integers 0 through 69 to named members in listed order. Unknown at 0 is the default
 * value, and three V_MES_ members are numbered after MES_TimeStamp.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_NODMES
    {
        Unknown = 0, MES_PK = 1, MES_Job_FK = 2, MES_Inspection_FK = 3, MES_Building_FK = 4, MES_Type = 5, MES_Name = 6, MES_Method = 7,
        /// <summary>
        /// The X, Y and Z axis groups hold the same eight members in the same order at 12–19, 20–27
        /// and 28–35. A Y member is therefore its X counterpart plus 8, and a Z member is the X
        /// counterpart plus 16: MES_X_AxisUnit 17 gives MES_Y_AxisUnit 25 and MES_Z_AxisUnit 33.
        /// </summary>
        MES_Number = 8, MES_Date = 9, MES_Description = 10, MES_Visa = 11, MES_X_Axis = 12, MES_X_StartRef = 13, MES_X_EndRef = 14, MES_X_AxisFrom = 15,
        MES_X_AxisTo = 16, MES_X_AxisUnit = 17, MES_X_Dim = 18, MES_X_Color = 19, MES_Y_Axis = 20, MES_Y_StartRef = 21, MES_Y_EndRef = 22, MES_Y_AxisFrom = 23,
        MES_Y_AxisTo = 24, MES_Y_AxisUnit = 25, MES_Y_Dim = 26, MES_Y_Color = 27, MES_Z_Axis = 28, MES_Z_StartRef = 29, MES_Z_EndRef = 30, MES_Z_AxisFrom = 31,
        MES_Z_AxisTo = 32, MES_Z_AxisUnit = 33, MES_Z_Dim = 34, MES_Z_Color = 35, MES_StartPoint = 36, MES_EndPoint = 37, MES_Control = 38, MES_Reason = 39,
        MES_WaterLevel = 40, MES_Weather = 41, MES_Equipment_REF = 42, MES_Procedure = 43, MES_SlowDownDuration = 44, MES_TestValue = 45, MES_TestDuration = 46, MES_AllowedLoss = 47,
        MES_MinAllowed = 48, MES_TimeStart = 49, MES_TimeSlowDown = 50, MES_TimeTestStart = 51, MES_TimeTestEnd = 52, MES_TimeEnd = 53, MES_Precision = 54, MES_GelActive = 55,
        MES_GelAmount = 56, MES_Point_REF = 57, MES_Quality = 58, MES_TxtValues = 59, MES_BinValues = 60, MES_CorrectionValue = 61, MES_Memo = 62, MES_SortOrder = 63,
        MES_SysData = 64, MES_Deleted = 65, MES_TimeStamp = 66, V_MES_Initialized = 67, V_MES_Executed = 68, V_MES_Cancelled = 69
    }
}
