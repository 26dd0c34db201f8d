/*
 * Plain data holder that links a table name to its schema, column prefix and column name.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    public class VXFilterTableEntry
    {
        public VXFilterTableEntry(string tableName, string schema, string prefix, string columnName)
        {
            TableName = tableName;
            ColumnName = columnName;
            Schema = schema;
            Prefix = prefix;
        }

        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string Schema { get; set; }
        public string Prefix { get; set; }
    }
}
