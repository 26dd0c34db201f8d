/*
 * Names 29 int constants, numbered 0 to 28 without gaps.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_SECREP
    {
        
        Unknown = 0,
        
        REP_PK = 1,
        
        REP_TechAsst_REF = 2,
        
        REP_Section_REF = 3,
        
        REP_Job_REF = 4,
        
        REP_Key = 5,
        
        REP_Type = 6,
        
        /// <summary>
        /// REP_MethodGroup, REP_Method and REP_MethodCode take 7 to 9. REP_MaterialGroup and
        /// REP_Material at 18 and 19 form a shorter pair of the same kind.
        /// </summary>
        REP_MethodGroup = 7,
        
        REP_Method = 8,
        
        REP_MethodCode = 9,
        
        REP_System = 10,
        
        REP_Date = 11,
        
        REP_Time = 12,
        
        REP_Operator_REF = 13,
        
        REP_Equipment_REF = 14,
        
        REP_Budget = 15,
        
        REP_State = 16,
        
        REP_StateDate = 17,
        
        REP_MaterialGroup = 18,
        
        REP_Material = 19,
        
        REP_TimeUsed = 20,
        
        REP_WaterConsumption = 21,
        
        REP_Warranty = 22,
        
        REP_SludgeAmount = 23,
        
        REP_Memo = 24,
        
        /// <summary>
        /// The enum closes with SortOrder, SysData, Deleted and TimeStamp at 25 to 28. This is the
        /// same four-member ending, with the same numbers, as in WCUSER_SECSOC.
        /// </summary>
        REP_SortOrder = 25,
        
        REP_SysData = 26,
        
        REP_Deleted = 27,
        
        REP_TimeStamp = 28,
    }
}
