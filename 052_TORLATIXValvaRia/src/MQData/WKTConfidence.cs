/*WKT Coordinates of vertexes.
* Prefix indicate the method of location determination (from lower value to bigger value we have the better confidence)
*   0  == unknown;
*   1  == Calculated from length;
*   2  == Project CAD data;
*   3  == By GPS positions;
*   4  == By user(Manual);
*   5  == From GIS;
*   10 == By 3DGS without data (Standard/not reliable);
*   11 == By 3DGS considering X and Y Cartesian coordinates;
*   12 == By 3DGS considering the variation of X and Y;
*   13 to 19 == By 3DGS different confidences;
*   20 to 29 == By 3DGS different confidences considering X and Y position and dA and dB deviation
 */

namespace TORLATIX.ValvaRia.MQData;

/// <summary>
/// Indicates The origin of the WKT points
/// </summary>
[Flags]
public enum WKTConfidence
{
    /// <summary>
    /// Confidence grows with the value, so comparing values ranks how each position was found.
    /// </summary>
    Unknown = 0,
    Observations = 1,
    CAD = 2,
    GPS = 3,
    Manual = 4,
    GIS = 5,

    /// <summary>
    /// Values 10 to 29 all mean 3DGS, so test membership with a range check against Start_3DGS and
    /// Max_3DGS.
    /// </summary>
    Start_3DGS = 10,
    _3DGS = 11,
    _3DGS_Lateral = 12,
    /// <summary>
    /// Marked Flags, but these values are levels and overlap as bits, so read them as whole
    /// numbers.
    /// </summary>
    Max_3DGS = 29
}

/// <summary>
/// Indicates if the reverse flow was taken in consideration for the calculation of WKT points
/// </summary>
[Flags]
public enum WKTConfidenceAgainstFlow
{
    WithFlow = 0,
    /// <summary>
    /// This is bit 0x2000, above every confidence value, so it can be OR-ed in; for example GPS
    /// with AgainstFlow is 0x2003.
    /// </summary>
    AgainstFlow = 0x2000
}

/// <summary>
/// Indicates if the points are relative to a higher-level object, e.g. a section or edge
/// </summary>
[Flags]
public enum WKTConfidenceRelative
{
    Absolute = 0,
    /// <summary>
    /// This is bit 0x1000, so it combines with the others; for example Relative with AgainstFlow
    /// and GIS is 0x3005.
    /// </summary>
    Relative = 0x1000
}
