using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog;

/// <summary>
/// Marked [Flags], so combined values serialise as space-separated names, and Undefined as an empty
/// string.
/// </summary>
[Flags]
public enum PlaceholderType : long
{
    [XmlEnum(Name = "")]
    Undefined = 0,

    CommonPlaceholder = 0x1,

    Subparameter = 0x2,

    MaterialChange = 0x4,

    ProfileChange = 0x8,

    DoubleParameter = 0x10,

    OptionalParameter = 0x20,

    DASReserve = 0x40,

    ToggleList = 0x80,

    FromClock = 0x100,

    ToClock = 0x200,

    AtJoint = 0x400,

    ContinuousDefect = 0x800,

    /// <summary>
    /// Usage in CD380, CD382 V3.3 or higher
    /// </summary>
    Char1 = 0x1000,

    Other1 = 0x2000,

    Quant1 = 0x4000,

    Quant2 = 0x8000,

    Quant3 = 0x10000,

    Remarks = 0x20000,

    Reserve1 = 0x40000,

    /// <summary>
    /// Usage in CD380, CD382 V3.3 or higher
    /// </summary>
    ValvaRiaV8Style = 0x80000,

    /// <summary>
    /// Usage in CD380, CD382 V3.2.3 or lower
    /// </summary>
    Char2 = 0x100000,

    Other2 = 0x200000,

    Other3 = 0x400000,

    Unit1 = 0x800000,

    Unit2 = 0x1000000,

    Unit3 = 0x2000000,

    Reserve4 = 0x4000000,

    Reserve5 = 0x8000000,

    PA_Waterlevel = 0x10000000,

    PA_Deformation = 0x20000000,

    PA_CrossSectionAreaLoss = 0x40000000,

    /// <summary>
    /// From here on the values pass 32 bits, which is why the enum is backed by long.
    /// </summary>
    PA_BendAngle = 0x80000000,

    PA_ConnectionAngle = 0x100000000,

    PA_CrackWidth = 0x200000000,

    PA_JointDisplaced = 0x400000000

}
