/*
 * Names which axes a coordinate carries, from any (0) through XYZM (4).
 */
namespace TORLATIX.ValvaRia.MQData;

public enum WKTCoordType
{
    any = 0,
    XY = 1,
    XYM = 2,
    XYZ = 3,
    XYZM = 4
}
