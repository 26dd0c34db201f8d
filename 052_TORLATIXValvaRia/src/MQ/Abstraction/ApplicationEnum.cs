namespace TORLATIX.ValvaRia.MQ.Abstraction;

/// <summary>Identifies child application or ValvaRia Studio</summary>
public enum ApplicationEnum
{
    /// <summary>
    /// Unknown comes first, so it is the value of an unset field.
    /// </summary>
    Unknown,
    VX3D,
    VXMAP,
}
