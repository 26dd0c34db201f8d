/*
 * Bit flags describing a catalog parameter, held as a long. Each value is a single distinct bit,
 * so they combine with OR. They mark a parameter's role (placeholder, subparameter, optional), its
 * position data (clock, joint), its character, quantity and unit slots, and the PA_ analysis
 * values it feeds. Undefined (0) means no flag is set.
 */
namespace TORLATIX.ValvaRia.Standards
{
    public enum ParamTypeFlag : long
    {
        Undefined = 0x00000000,

        CommonPlaceholder = 0x00000001,

        Subparameter = 0x00000002,

        MaterialChange = 0x00000004,

        ProfileChange = 0x00000008,

        DoubleParameter = 0x00000010,

        OptionalParameter = 0x00000020,

        DASReserve = 0x00000040,

        ToggleList = 0x00000080,

        FromClock = 0x00000100,

        ToClock = 0x00000200,

        AtJoint = 0x00000400,

        ContinuousDefect = 0x00000800,

        Char1 = 0x00001000,

        Other1 = 0x00002000,

        Quant1 = 0x00004000,

        Quant2 = 0x00008000,

        Quant3 = 0x00010000,

        Remarks = 0x00020000,

        Reserve1 = 0x00040000,

        ValvaRiaV8Style = 0x00080000,

        Char2 = 0x00100000,

        Other2 = 0x00200000,

        Other3 = 0x00400000,

        Unit1 = 0x00800000,

        Unit2 = 0x01000000,

        Unit3 = 0x02000000,

        Reserve4 = 0x04000000,

        Reserve5 = 0x08000000,

        PA_Waterlevel = 0x10000000,

        PA_Deformation = 0x20000000,

        PA_CrossSectionAreaLoss = 0x40000000,

        /// <summary>
        /// PA_BendAngle is 0x80000000 (2^31), which is already beyond a signed int.
        /// PA_ConnectionAngle, at 0x100000000 (2^32), and every bit above it require the long
        /// backing.
        /// </summary>
        PA_BendAngle = 0x80000000,

        PA_ConnectionAngle = 0x100000000,

        PA_CrackWidth = 0x200000000,

        PA_JointDisplaced = 0x400000000,

        /// <summary>A parameter that may stand twice in PARAMX (CD box IDs 13-14); two free bits.</summary>
        FilterExtra_1 = 0x800000000,

        FilterExtra_2 = 0x1000000000
    }
}
