using System;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

/// <summary>
/// Defines supported measurement types as flags.
/// </summary>
[Flags]
public enum MeasurementType
{
    /// <summary>
    /// Flags can be combined, for example GPS | Upstream is 136.
    /// </summary>
    Unknown = 0,
    Observations = 1 << 0, // 1
    CAD = 1 << 1,          // 2
    Manual = 1 << 2,       // 4
    GPS = 1 << 3,          // 8
    GIS = 1 << 4,          // 16
    Geosensor = 1 << 5,    // 32
    PipeShape = 1 << 6,    // 64
    Upstream = 1 << 7,     // 128
    Downstream = 1 << 8,   // 256
    ZType = 1 << 9,        // 512: a Z-valued point from a 3D scanner position (CleverScan's node attach); no source gives its value: this build's own
    ThreeDimensional = 1 << 10, // 1024: a line measured in 3D (the IsyBau 2006 export asks for it); no source gives its value: this build's own
}
