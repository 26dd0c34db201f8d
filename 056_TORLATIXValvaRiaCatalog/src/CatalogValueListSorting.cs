namespace TORLATIX.ValvaRia.Catalog;

/// <summary>
/// Sort key bits (0x1 to 0x8) and direction and option bits (0x100 and up) sit in separate ranges,
/// so one key can be combined with a direction.
/// </summary>
public enum CatalogValueListSorting
{
    Unknown = 0,

    /// <summary>
    /// Natural untouched soting
    /// </summary>
    OrdinalIndex = 0x1,

    /// <summary>
    /// Sorted by key string
    /// </summary>
    Key = 0x2,

    /// <summary>
    /// Sorted by key integer
    /// </summary>
    InternalKey = 0x4,

    /// <summary>
    /// Sorted by represented text
    /// </summary>
    Text = 0x8,

    /// <summary>
    /// Sorted ascending
    /// </summary>
    Ascending = 0x100,

    /// <summary>
    /// Sorted descending
    /// </summary>
    Descending = 0x200,

    /// <summary>
    /// Sorted with embedded numbers
    /// </summary>
    SortNumbersInText = 0x400
}
