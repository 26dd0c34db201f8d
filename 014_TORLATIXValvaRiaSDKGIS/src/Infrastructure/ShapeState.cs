using System;
namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
[Flags]
public enum ShapeState
{
    /// <summary>
    /// MissingX through MissingZ combine a base bit with their own bit. For example MissingX = 5 =
    /// Invalid | 4 and MissingZ = 34 = Incomplete | 32, so testing for Invalid or Incomplete also
    /// matches them.
    /// </summary>
    NoShape = 0,                               // No shape at all
    Unprocessed = NoShape,                     // A shape given no points
    Invalid = 1,                      // Shape is invalid (e.g. NaN in coordinates)
    Incomplete = 2,              // Shape is incomplete (e.g. missing Z -- in 3D)

    MissingX = 5,  // Missing X coordinate
    MissingY = 9,  // Missing Y coordinate
    MissingM = 18,  // Missing M coordinate
    MissingZ = 34,  // Missing Z coordinate in 3D

    // Full valid shape with all coordinates
    Valid = 64,

    // A shape marked deleted (CleverScan's node attach compares it); no source gives its value: this build's own
    Deleted = 128
}
