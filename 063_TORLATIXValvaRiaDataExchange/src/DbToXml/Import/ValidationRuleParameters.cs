/*
 * Names the child table and column, and the parent table and column, that a validation rule
 * checks.
 */
namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Import
{
    public class ValidationRuleParameters
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string ParentTableName { get; set; }
        public string ParentColumnName { get; set; }
    }
}
