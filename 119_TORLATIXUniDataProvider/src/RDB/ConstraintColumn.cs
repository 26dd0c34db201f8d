namespace TORLATIX.UniDataProvider.RDB
{
    /// <summary>A table's key column and the name of the constraint (or index) that makes it the key.</summary>
    internal class ConstraintColumn<TColumn, TName>
    {
        public ConstraintColumn(TColumn columnName, TName constraintName)
        {
            COLUMN_NAME = columnName;
            CONSTRAINT_NAME = constraintName;
        }

        public TColumn COLUMN_NAME { get; }
        public TName CONSTRAINT_NAME { get; }
    }
}
