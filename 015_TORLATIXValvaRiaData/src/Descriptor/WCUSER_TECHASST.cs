/*
 * Assigns a fixed integer to each named member. Unknown is 0, and the TEA members run from 1
 * through 50 without gaps, in declaration order.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_TECHASST
    {
        /// <summary>
        /// Zero is the value of default(WCUSER_TECHASST), so a field of this type that was never
        /// assigned reads as Unknown.
        /// </summary>
        Unknown = 0,
        TEA_PK = 1,
        TEA_TechAsst_REF = 2,
        TEA_ObjectKey = 3,
        TEA_ObjectType = 4,
        TEA_OldObjectType = 5,
        TEA_SubObject1 = 6,
        TEA_SubObject2 = 7,
        TEA_Location_REF = 8,
        TEA_LISA_GUID = 9,
        TEA_Order_ID = 10,
        TEA_State = 11,
        TEA_GEOName = 12,
        TEA_GEOObject = 13,
        TEA_GEOSoftware = 14,
        TEA_GEOType = 15,
        TEA_Shape_WKT = 16,
        TEA_PolygonType = 17,
        TEA_YearOfConstruction = 18,
        TEA_YearOfConstructionText = 19,
        TEA_DrainageType = 20,
        TEA_SoilType = 21,
        TEA_FloodArea = 22,
        TEA_ProtectionArea = 23,
        TEA_WasteWaterType = 24,
        TEA_GroundWater = 25,
        TEA_HazardSubstance = 26,
        TEA_RehabType = 27,
        TEA_OverallScore = 28,
        TEA_OverallGrade = 29,
        TEA_Memo = 30,
        TEA_ReqXYAccuracy = 31,
        TEA_ReqZAccuracy = 32,
        TEA_FunctionMask = 33,
        TEA_IsDefault = 34,
        TEA_ExistMap = 35,
        TEA_VVSNumber = 36,
        TEA_Discount = 37,
        TEA_MailMerge = 38,
        TEA_MailLevel = 39,
        TEA_MailDate = 40,
        TEA_DispoMemo = 41,
        TEA_Responsible1_REF = 42,
        TEA_Responsible2_REF = 43,
        TEA_DefTemplate_REF = 44,
        TEA_Foreign_REF = 45,
        TEA_Path = 46,
        TEA_SortOrder = 47,
        TEA_SysData = 48,
        TEA_Deleted = 49,
        /// <summary>
        /// This is the highest value. Every member has an explicit number, so a new member must
        /// take an unused number. C# accepts two names with the same number, and those two names
        /// could not then be told apart as values.
        /// </summary>
        TEA_TimeStamp = 50,
    }
}
