/*
 * Simple holder for a table's name, schema, prefix and column; the parameterless constructor
 * leaves all four null, the other sets them by name.
 */
namespace TORLATIX.App.ValvaRia.VX.Models
{
    public class TableEntry
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string Schema { get; set; }
        public string Prefix { get; set; }

        public TableEntry()
        {
        }

        public TableEntry(string tableName, string schema, string prefix, string columnName)
        {
            TableName = tableName;
            ColumnName = columnName;
            Schema = schema;
            Prefix = prefix;
        }
    }
}
