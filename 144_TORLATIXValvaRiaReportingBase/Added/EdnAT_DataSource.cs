namespace TORLATIX.ValvaRia.Reporting.Base
{
    /// <summary>
    /// The bits of a template column's data source type (COL_DataSourceType) that the print
    /// settings test to find where a column's display text comes from. They are the bits the
    /// template conversion reads from the same field (129 ColumnDataSourceConversion): 2, a value
    /// list read by its key; 32, a list with internal values; 65536, the system types.
    /// </summary>
    public enum EdnAT_DataSource
    {
        DS_LDB = 0x00000002,
        DS_INT = 0x00000020,
        DS_TYP = 0x00010000,
    }
}
