/*
 * Value types a catalog column can hold; Unknown is 0, the enum default.
 */
namespace TORLATIX.ValvaRia.Catalog;

public enum CatalogColumnDataType
{
    Unknown = 0,
    Text = 1,
    Integer = 2,
    Decimal = 3,
    Date = 4,
    Time = 5,
    Boolean = 6,
    Guid = 7
}
