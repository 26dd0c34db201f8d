/*
 * Codes for entity problems, numbered 0 to 6 and used as the errorid of ReportEntityError.
 */
namespace TORLATIX.ValvaRia.MQData;

public enum EntityError
{
    ChamberPartNotFound = 0,
    ChamberPartHeightTooSmall = 1,
    WidthHeightSize1Size2TooSmall = 2,
    NoObservations = 3,
    WidthHeightMissingUnits = 4,
    ClockPositionMissing = 5,
    NodeHasDefaultPosition = 6
}
