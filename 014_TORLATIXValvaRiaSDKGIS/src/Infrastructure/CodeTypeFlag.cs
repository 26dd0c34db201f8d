/*
 * Bit flags on a 64-bit base, so one code can carry several types at once; each member is a
 * distinct bit, and Undefined means none is set.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

[Flags]
public enum CodeTypeFlag : long
{
    Undefined = 0,
    AbandonedType = 1L << 0,
    InspectionStartType = 1L << 1,
    InspectionEndType = 1L << 2,
    IntrudingPipeType = 1L << 3,
    ConnectionType = 1L << 4,
    ManholeType = 1L << 5,
    MustBeClosed = 1L << 6,
    CDCommonType = 1L << 7,
    SummitType = 1L << 8,
    InvertType = 1L << 9,
    BendingType = 1L << 10,
    NotClassified = 1L << 11,
    CustomerType = 1L << 12,
    LateralType = 1L << 13,
    PrintAtManholeCenter = 1L << 14,
    LongitudinalType = 1L << 15,
    OutgoingType = 1L << 16,
}
