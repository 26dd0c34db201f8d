/*
 * Names 29 int constants, numbered without gaps from Unknown = 0 to SOC_TimeStamp = 28. Names and
 * values match WCUSER_SOC in the section enum, WCUSER_SECSOC, except at member 2. An integer cast
 * between the two keeps every name, apart from turning SOC_Node_FK into SOC_Section_FK.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_NODSOC
    {
        
        Unknown = 0,
        
        SOC_PK = 1,
        
        SOC_Node_FK = 2,
        
        SOC_Type = 3,
        
        SOC_Position = 4,
        
        SOC_Material = 5,
        
        SOC_Shape = 6,
        
        SOC_PackerLength = 7,
        
        SOC_InnerDiameter = 8,
        
        SOC_OuterDiameter = 9,
        
        SOC_TubeLength = 10,
        
        SOC_TubeInnerDiameter = 11,
        
        SOC_Surface = 12,
        
        SOC_SurfaceTank = 13,
        
        SOC_SurfaceExtra = 14,
        
        SOC_SurfaceOther = 15,
        
        SOC_SurfaceSensor = 16,
        
        SOC_Volume = 17,
        
        SOC_VolumeExtra = 18,
        
        SOC_VolumnOther = 19,
        
        SOC_InletBranches = 20,
        
        SOC_InletLists = 21,
        
        SOC_Picture = 22,
        
        SOC_Memo = 23,
        
        SOC_Point_REF = 24,
        
        SOC_SortOrder = 25,
        
        SOC_SysData = 26,
        
        SOC_Deleted = 27,
        
        SOC_TimeStamp = 28,
    }
}
