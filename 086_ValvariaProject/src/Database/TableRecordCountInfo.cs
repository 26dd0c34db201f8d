namespace Valvaria.Project.Database
{
    /// <summary>
    /// Holds information about the number of records in a user database table
    /// </summary>
    public class TableRecordCountInfo
    {
        /// <summary>
        /// Immutable snapshot of one table's count, in the shape returned by the record count
        /// providers.
        /// </summary>
        public TableRecordCountInfo(string tableName, long recordCount)
        {
            TableName = tableName;
            RecordCount = recordCount;
        }

        /// <summary>
        /// Name of the table
        /// </summary>
        public string TableName { get; }

        /// <summary>
        /// Number of records
        /// </summary>
        public long RecordCount { get; }
    }
}
