/*
 * Shared three-letter entity codes plus default values of 90 for the joint angle and 3 for the
 * bend clock.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

internal static class Const
{
    public const string SectionCode = "SEC";
    public const string LateralCode = "LAT";
    public const string NodeCode = "NOD";
    public static readonly double DefaultJointAngle = 90;
    public static readonly double DefaultBendClock = 3;
}
