namespace Valvaria.Project.Model
{
    /// <summary>
    /// Temporary database model. This is just a helper class
    /// that is model storage for data that is written into temporary
    /// database before processing.
    /// </summary>
    public class TemporaryDatabaseModel
    {
        /// <summary>
        /// Names the bookkeeping columns of the temporary database.
        /// </summary>
        public TemporaryDatabaseModel(string orderColumn, string modifiedColum)
        {
            OrderColumn = orderColumn;
            ModifiedColum = modifiedColum;
        }

        /// <summary>
        /// Gets the name of the order column.
        /// Usually FIELDPASTE_OrderColumn.
        /// </summary>
        public string OrderColumn { get; }

        /// <summary>
        /// Gets the name of the modified column.
        /// Usually FIELDPASTE_Modified.
        /// </summary>
        public string ModifiedColum { get; }

        /// <summary>
        /// Widens boxed int or long to long; any other boxed type, and null, throw.
        /// </summary>
        public static long GetTemporaryColumnValue(object value)
        {
            return value is int ? (long)(int)value : (long)value;
        }
    }
}
