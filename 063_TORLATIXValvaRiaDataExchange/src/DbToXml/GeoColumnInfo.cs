/*
 * Holds a column's name and its type name as plain strings.
 */
namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    public class GeoColumnInfo
    {
        public string ColumnName { get; set; }
        public string TypeName { get; set; }
    }
}
