/*
 * Assigns the integers 0 through 133 to named members in listed order with no gaps, and Unknown at
 * 0 is the default value. NOP_ members run through NOP_TimeStamp at 86. V_NOP_ members fill 87
 * through 133, mostly as condition and cover-type groups.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    /// <summary>
    /// Each value is written explicitly, so reordering lines changes no number, but a new member
    /// needs a number not already used. A repeated number still compiles and makes two names share
    /// it.
    /// </summary>
    public enum WCUSER_NODPART
    {
        Unknown = 0, NOP_PK = 1, NOP_Node_FK = 2, NOP_Key = 3, NOP_Type = 4, NOP_System = 5, NOP_Class = 6, NOP_Description = 7,
        NOP_Number = 8, NOP_DepthTo = 9, NOP_PartType = 10, NOP_CoverType = 11, NOP_InsertType = 12, NOP_Shape = 13, NOP_Size1 = 14, NOP_Size2 = 15,
        NOP_Height = 16, NOP_HoleSize = 17, NOP_BearingDia = 18, NOP_BearingWidth = 19, NOP_HoleDia = 20, NOP_Steps = 21, NOP_StepsMaterial = 22, NOP_InvertLevel = 23,
        NOP_Material = 24, NOP_Material2 = 25, NOP_Lining = 26, NOP_Lining2 = 27, NOP_Protection = 28, NOP_Sealing = 29, NOP_RingCount = 30, NOP_FrameFit = 31,
        NOP_Gully = 32, NOP_Entry = 33, NOP_Exit = 34, NOP_ChannelInstalled = 35, NOP_BenchPresent = 36, NOP_Joint = 37, NOP_Profile = 38, NOP_CenterCoverSize = 39,
        NOP_HoleWidth = 40, NOP_SerialNo = 41, NOP_Certificate = 42, NOP_Manufacturer_REF = 43, NOP_Brand = 44, NOP_Mounting = 45, NOP_Document = 46, NOP_PictureImage = 47,
        NOP_Load = 48, NOP_Wall = 49, NOP_Fender = 50, NOP_Ventilation = 51, NOP_Measuring = 52, NOP_Point_REF = 53, NOP_Shape_WKT = 54, NOP_Geo_ProcessDescription = 55,
        NOP_Geo_ObjectType = 56, NOP_Geo_PositionAccuracy = 57, NOP_Geo_HeightAccuracy = 58, NOP_ConstructionDate = 59, NOP_ConstructionDateText = 60, NOP_RenewDate = 61, NOP_StartupDate = 62, NOP_DataState = 63,
        NOP_Exposures = 64, NOP_Condition = 65, NOP_Memo = 66, NOP_ClockPosition = 67, NOP_RequiresAttention = 68, NOP_SegmentHeight = 69, NOP_Concentricity = 70, NOP_HoleShape = 71,
        /// <summary>
        /// NOP_StepsExist (79) and NOP_LaddersExist (80) sit apart from NOP_Steps (21), while
        /// NOP_Ladders follows at 81.
        /// </summary>
        NOP_BenchType = 72, NOP_CoverHinge = 73, NOP_CoverLock = 74, NOP_CoverGrating = 75, NOP_CoverBars = 76, NOP_Model = 77, NOP_ConstructionStyle = 78, NOP_StepsExist = 79,
        /// <summary>
        /// V_NOP_Condition (87) and NOP_Condition (65) are different values, so comparing against
        /// one never matches the other.
        /// </summary>
        NOP_LaddersExist = 80, NOP_Ladders = 81, NOP_Foreign_REF = 82, NOP_SortOrder = 83, NOP_SysData = 84, NOP_Deleted = 85, NOP_TimeStamp = 86, V_NOP_Condition = 87,
        /// <summary>
        /// The cover-type names are not contiguous. V_NOP_CoverTypeSolid through
        /// V_NOP_CoverTypeLamphole cover 93–101, but V_NOP_CoverTypeRemovableCenter is 133, so a
        /// range test on 93–101 misses it.
        /// </summary>
        V_NOP_HasCone = 88, V_NOP_HasPlate = 89, V_NOP_HasLanding = 90, V_NOP_HasMudFlap = 91, V_NOP_Screwed = 92, V_NOP_CoverTypeSolid = 93, V_NOP_CoverTypeVented = 94, V_NOP_CoverTypeGasketed = 95,
        /// <summary>
        /// The condition groups each begin with a Sound member: cover 102–109, insert 110–115, ring
        /// 116–121, frame 122–127 and seal 128–132.
        /// </summary>
        V_NOP_CoverTypeBolted = 96, V_NOP_CoverTypeInnerCover = 97, V_NOP_CoverTypeLocking = 98, V_NOP_CoverTypeHatchSingle = 99, V_NOP_CoverTypeHatchDouble = 100, V_NOP_CoverTypeLamphole = 101, V_NOP_CoverConditionSound = 102, V_NOP_CoverConditionCracked = 103,
        V_NOP_CoverConditionBroken = 104, V_NOP_CoverConditionCorroded = 105, V_NOP_CoverConditionBoltsMissing = 106, V_NOP_CoverConditionMissing = 107, V_NOP_CoverConditionRestraintMissing = 108, V_NOP_CoverConditionRestraintDefective = 109, V_NOP_InsertConditionSound = 110, V_NOP_InsertConditionPoorlyFitting = 111,
        V_NOP_InsertConditionCracked = 112, V_NOP_InsertConditionLeaking = 113, V_NOP_InsertConditionInsertFell = 114, V_NOP_InsertConditionCorroded = 115, V_NOP_RingConditionSound = 116, V_NOP_RingConditionCracked = 117, V_NOP_RingConditionBroken = 118, V_NOP_RingConditionCorroded = 119,
        V_NOP_RingConditionLeaking = 120, V_NOP_RingConditionPoorInstall = 121, V_NOP_FrameConditionSound = 122, V_NOP_FrameConditionCracked = 123, V_NOP_FrameConditionBroken = 124, V_NOP_FrameConditionMissing = 125, V_NOP_FrameConditionCorroded = 126, V_NOP_FrameConditionCoated = 127,
        V_NOP_SealConditionSound = 128, V_NOP_SealConditionCracked = 129, V_NOP_SealConditionLoose = 130, V_NOP_SealConditionOffset = 131, V_NOP_SealConditionMissing = 132, V_NOP_CoverTypeRemovableCenter = 133

    }
}
