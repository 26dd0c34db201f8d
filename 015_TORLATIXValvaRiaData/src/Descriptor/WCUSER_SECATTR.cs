/*
 * Names ten int constants, numbered 0 to 9 without gaps. The zero value, Unknown, is also the
 * default of the type.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_SECATTR
    {
        
        Unknown = 0,
        
        ATTR_PK = 1,
        
        ATTR_Section_FK = 2,
        
        ATTR_AttributeID = 3,
        
        ATTR_Shape_WKT = 4,
        
        ATTR_Description = 5,
        
        ATTR_SortOrder = 6,
        
        ATTR_SysData = 7,
        
        ATTR_Deleted = 8,
        
        ATTR_TimeStamp = 9,
    }
}
