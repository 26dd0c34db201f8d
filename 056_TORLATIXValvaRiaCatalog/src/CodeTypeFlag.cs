namespace TORLATIX.ValvaRia.Catalog;

/// <summary>
/// Bit flags backed by long; a code may carry several types at once, e.g. 0x2 | 0x40 = 0x42.
/// </summary>
public enum CodeTypeFlag : long
{
    Undefined = 0,

    /// <summary>
    /// 1 = maintenance (AbandonedType)
    /// </summary>
    AbandonedType = 0x1,

    /// <summary>
    /// 2 = inspection
    /// </summary>
    InspectionStartType = 0x2,

    /// <summary>
    /// 4 = inspection with not closed inspection at end
    /// </summary>
    InspectionEndType = 0x4,

    /// <summary>
    /// 8 = inspection not visible from manhole (hidden ..)
    /// </summary>
    IntrudingPipeType = 0x8,

    /// <summary>
    /// 16 = maintenance with construction change
    /// </summary>
    ConnectionType = 0x10,

    /// <summary>
    /// 32 = text for manhole creation (certain type of manhole)
    /// </summary>
    ManholeType = 0x20,

    /// <summary>
    /// 64 = you must not pass this point after finishing your inspection, so you must turn around
    /// </summary>
    MustBeClosed = 0x40,

    /// <summary>
    ///  128 = meaning of this code is equal in all catalogs
    /// </summary>
    CDCommonType = 0x80,

    SummitType = 0x100,

    InvertType = 0x200,

    BendingType = 0x400,

    NotClassified = 0x800,

    /// <summary>
    /// Used to define customer codes.
    /// </summary>
    CustomerType = 0x1000,

    LateralType = 0x2000,

    PrintAtManholeCenter = 0x4000,

    LongitudinalType = 0x8000,

    OutgoingType = 0x10000,

    /// <summary>
    /// Highest bit in use; new flags continue at 0x40000.
    /// </summary>
    ScanType = 0x20000
}
