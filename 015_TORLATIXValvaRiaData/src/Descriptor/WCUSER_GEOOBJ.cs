/*
 * Names integer codes 1 through 30 for the GO_ members in declaration order, with Unknown at 0.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_GEOOBJ
    {
        Unknown=0,
        GO_PK = 1,
        GO_TechAsst_REF = 2,
        GO_TableDir_REF = 3,
        GO_Record_REF = 4,
        GO_Key = 5,
        GO_Type = 6,
        GO_ObjectType = 7,
        GO_GeometryType = 8,
        GO_AreaType = 9,
        GO_ProtectionArea = 10,
        GO_FloodArea = 11,
        GO_Date = 12,
        GO_Owner = 13,
        GO_RegisterNumber = 14,
        GO_GridSystem = 15,
        GO_GPSAccuracy = 16,
        /// <summary>
        /// GO_X_Reference, GO_Y_Reference and GO_Z_Reference take consecutive codes 17 to 19,
        /// followed by GO_XY_Acc at 20 and GO_Z_Acc at 21.
        /// </summary>
        GO_X_Reference = 17,
        GO_Y_Reference = 18,
        GO_Z_Reference = 19,
        GO_XY_Acc = 20,
        GO_Z_Acc = 21,
        GO_GEOSoftware = 22,
        GO_Shape_WKT = 23,
        GO_Memo = 24,
        GO_Control = 25,
        GO_Foreign_REF = 26,
        GO_SortOrder = 27,
        GO_SysData = 28,
        GO_Deleted = 29,
        GO_TimeStamp = 30
    }
}
