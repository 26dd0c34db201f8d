/*
 * Names integer codes for the POS_ and V_POS_ members, with Unknown at 0. POS_ members take 1
 * through 81 and V_POS_ members continue from 82 through 97, all without gaps. Every value is
 * explicit, so a new POS_ member given 82 would share its value with V_POS_Picture1, which C#
 * allows without error.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_JOBPOS
    {
        Unknown=0,
        POS_PK = 1,
        POS_Job_FK = 2,
        POS_JobVariant_FK = 3,
        POS_JobPos_REF = 4,
        POS_Type = 5,
        POS_Level = 6,
        POS_ProductGroup = 7,
        POS_RehabGroup = 8,
        POS_MethodGroup_REF = 9,
        POS_SingleMethod_REF = 10,
        POS_CostPos_REF = 11,
        POS_WorkProc = 12,
        POS_Number = 13,
        POS_Position = 14,
        POS_SubPosition = 15,
        POS_ItemNo = 16,
        POS_Text1 = 17,
        POS_Text2 = 18,
        POS_Text3 = 19,
        /// <summary>
        /// POS_Quantity1 to 3, POS_Price1 to 3 and POS_Total1 to 3 each take three consecutive
        /// codes: 20 to 22, 24 to 26 and 30 to 32.
        /// </summary>
        POS_Quantity1 = 20,
        POS_Quantity2 = 21,
        POS_Quantity3 = 22,
        POS_Unit = 23,
        POS_Price1 = 24,
        POS_Price2 = 25,
        POS_Price3 = 26,
        POS_Discount1 = 27,
        POS_Discount2 = 28,
        POS_VATRate = 29,
        POS_Total1 = 30,
        POS_Total2 = 31,
        POS_Total3 = 32,
        POS_Formula1 = 33,
        POS_Formula2 = 34,
        POS_FormulaResult = 35,
        POS_Finished = 36,
        POS_ReportsTo = 37,
        POS_IsCharged = 38,
        POS_StartDate = 39,
        POS_EndDate = 40,
        POS_StartTime = 41,
        POS_EndTime = 42,
        POS_ExecutionDate = 43,
        POS_Priority = 44,
        POS_WaterConsumption = 45,
        POS_ElectricConsumption = 46,
        POS_Inspection_REF = 47,
        POS_ObjectType = 48,
        POS_Object = 49,
        POS_Object_REF = 50,
        POS_ObjectLength = 51,
        POS_DefectCode = 52,
        POS_Defect = 53,
        POS_Defect_REF = 54,
        POS_FromInfo = 55,
        POS_ToInfo = 56,
        POS_Length = 57,
        POS_Profile = 58,
        POS_Size1 = 59,
        POS_Size2 = 60,
        POS_Material = 61,
        POS_Distance = 62,
        POS_ClockPos1 = 63,
        POS_ClockPos2 = 64,
        POS_Color = 65,
        POS_Zone_REF = 66,
        POS_WorkGroup_REF = 67,
        POS_WorkProc_REF = 68,
        POS_Operator_REF = 69,
        POS_Present_REF = 70,
        POS_Equipment_REF = 71,
        POS_Camera_REF = 72,
        POS_Shape_WKT = 73,
        POS_GAEBStatus = 74,
        POS_MERGEStatus = 75,
        POS_WorkStatus = 76,
        POS_Control = 77,
        POS_SortOrder = 78,
        POS_SysData = 79,
        POS_Deleted = 80,
        /// <summary>
        /// POS_TimeStamp at 81 is the last POS_ code; every code after it belongs to a V_POS_
        /// member.
        /// </summary>
        POS_TimeStamp = 81,
        /// <summary>
        /// V_POS_Picture1 to V_POS_Picture6 take codes 82 to 87.
        /// </summary>
        V_POS_Picture1 = 82,
        V_POS_Picture2 = 83,
        V_POS_Picture3 = 84,
        V_POS_Picture4 = 85,
        V_POS_Picture5 = 86,
        V_POS_Picture6 = 87,
        /// <summary>
        /// V_POS_Clip1 is 88, V_POS_Clip is 89 and V_POS_Clip2 is 90; the codes follow declaration
        /// order, not the digits in the names.
        /// </summary>
        V_POS_Clip1 = 88,
        V_POS_Clip = 89,
        V_POS_Clip2 = 90,
        V_POS_Clip3 = 91,
        V_POS_InstallProtocol = 92,
        V_POS_Type = 93,
        V_POS_IsAttachedToInvoice = 94,
        V_POS_InvoiceName = 95,
        V_POS_IsFromMassplanning = 96,
        V_POS_HasProtocols = 97
    }
}
