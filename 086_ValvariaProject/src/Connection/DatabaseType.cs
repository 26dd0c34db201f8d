namespace Valvaria.Project.Connection
{
    /// <summary>
    /// Database type
    /// </summary>
    public enum DatabaseType
    {
        /// <summary>
        /// SqLite is the only type that gets the " COLLATE NOCASE" case-insensitive suffix.
        /// </summary>
        SqLite,
        SqlCe,
        SqlServer
    }
}
