/*
 * Numeric choices for the Elecard H.264 encoder's settings. Recorder settings stores their int
 * values as defaults, so each member's number is what gets written and read.
 */
namespace TORLATIX.Tech.Multimedia.ElecardSettingValues
{
    public enum E_Rd_Metric
    {
        RD_SAD = 0,
        RD_SATD = 1,
        RD_RDO = 2,
    }

    public enum E_B_Frames_Mode
    {
        All_Disposable = 0,
        All_Reference = 1,
        Hierarchical = 2,
    }

    public enum E_Transform_Mode
    {
        Transform_4x4_only = 0,
        Transform_Adaptive = 1,
        Transform_8x8_only = 2,
    }

    /// <summary>
    /// Its 0/1 pair also serves as the generic off/on value for the I8x8 slice defaults in
    /// RecorderSettings.
    /// </summary>
    public enum E_Wpred_In_Pslice
    {
        Disable = 0,
        Enable = 1,
    }

    public enum E_Mc_Min_Subpel_Size
    {
        SUB_QPEL = 0,
        SUB_HPEL = 1,
    }


    public enum E_Adaptive_Quant_Mode
    {
        EMC_AdaptiveQuantNone = 0x0,
        EMC_AdaptiveQuantMode1 = 0x1,
        EMC_AdaptiveQuantMode2 = 0x2,
        EMC_AdaptiveQuantROI = 0x3,
        EMC_AdaptiveQuantMode4 = 0x4
    }
}
