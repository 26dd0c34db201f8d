/*
 * Names 25 int constants, numbered 0 to 24 without gaps. Unknown = 0 is the value that any
 * unassigned field of this type holds.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_POINT
    {
        
        Unknown = 0,
        
        POINT_PK = 1,
        
        POINT_GeoObject_FK = 2,
        
        POINT_Type = 3,
        
        POINT_GridSystem = 4,
        
        POINT_HeightSystem = 5,
        
        /// <summary>
        /// Each coordinate is followed by its _Reference member. POINT_X, POINT_Y and POINT_Z take
        /// 6, 8 and 10, and their references sit one higher at 7, 9 and 11.
        /// </summary>
        POINT_X = 6,
        
        POINT_X_Reference = 7,
        
        POINT_Y = 8,
        
        POINT_Y_Reference = 9,
        
        POINT_Z = 10,
        
        POINT_Z_Reference = 11,
        
        POINT_XY_Acc = 12,
        
        POINT_Z_Acc = 13,
        
        POINT_VerticalDatum = 14,
        
        POINT_Attribute = 15,
        
        POINT_Difference = 16,
        
        POINT_ArcType = 17,
        
        POINT_ArcReference = 18,
        
        POINT_Memo = 19,
        
        POINT_Foreign_REF = 20,
        
        POINT_SortOrder = 21,
        
        POINT_SysData = 22,
        
        POINT_Deleted = 23,
        
        POINT_TimeStamp = 24,
    }
}
