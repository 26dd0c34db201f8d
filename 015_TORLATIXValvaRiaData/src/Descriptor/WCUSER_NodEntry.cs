/*
 * Names the integers 0 through 47 consecutively, and the zero default is Unknown. Casting any
 * other int to this type still yields a value, which has no name and which ToString prints as
 * digits.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_NODENTRY
    {
        Unknown = 0, NOE_PK = 1, NOE_Node_FK = 2, NOE_Key = 3, NOE_Type = 4, NOE_Tee = 5, NOE_State = 6, NOE_ClockPosition = 7,
        NOE_Observation = 8, NOE_Shape = 9, NOE_Size1 = 10, NOE_Size2 = 11, NOE_Height = 12, NOE_Material = 13, NOE_Drop = 14, NOE_BackDrop = 15,
        NOE_BendClkH = 16, NOE_JointAngle = 17, NOE_TangentAngle = 18, NOE_ConnectionVector_WKT = 19, NOE_Fixing = 20, NOE_Section_REF = 21, NOE_SectionType = 22, NOE_FlowFrom = 23,
        NOE_FlowTo = 24, NOE_PipeCondition = 25, NOE_SealCondition = 26, NOE_SpecialCondition = 27, NOE_StructureID = 28, NOE_Shape_WKT = 29, NOE_Memo = 30, NOE_DepthToInvert = 31,
        NOE_InvertLevel = 32, NOE_Lining = 33, NOE_LiningMaterial = 34, NOE_LiningType = 35, NOE_BackdropDia = 36, NOE_Importance = 37, NOE_Grade = 38, NOE_GradeType = 39,
        /// <summary>
        /// V_NOE_BackDrop (47) and NOE_BackDrop (15) are separate values, so a test against one
        /// never matches the other.
        /// </summary>
        NOE_DepthFlow = 40, NOE_RequiresAttention = 41, NOE_Foreign_REF = 42, NOE_SortOrder = 43, NOE_SysData = 44, NOE_Deleted = 45, NOE_TimeStamp = 46, V_NOE_BackDrop = 47
    }
}
