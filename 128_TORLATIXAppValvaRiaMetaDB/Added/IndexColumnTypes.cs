namespace TORLATIX.App.ValvaRia.MetaDB
{
    /// <summary>
    /// Bits of an index column's CatalogColumn.Visibility in the main form: a column shown in the
    /// index grid (ViewEdit, a visible METACOL) also gets a filter input (Filter); Hidden columns
    /// are in the grid's data only. The grid hides a column whose visibility is 0.
    /// </summary>
    internal enum Visibility
    {
        Hidden = 0,
        Filter = 1,
        ViewEdit = 3
    }

    /// <summary>
    /// The value kind of an index column (CatalogColumn.Type, and the filter input's DataType): it
    /// chooses the column's .NET type, how a filter value is written into the criteria and how
    /// dates are shown. Null is the kind of a meta column until the schema pass sets it.
    /// </summary>
    internal enum UniDataType
    {
        Null = 0,
        String = 1,
        Int = 2,
        Long = 3,
        Decimal = 4,
        DateTime = 5,
        Bool = 6,
        Button = 7
    }
}
