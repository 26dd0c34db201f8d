namespace Valvaria.Project.Database
{
    /// <summary>
    /// Performs database size operations
    /// </summary>
    public interface IDatabaseSizeProvider
    {
        /// <summary>
        /// Returns database size in megabytes
        /// </summary>
        double GetDatabaseSizeInMegabytes(Connection.IDatabaseAddress address);
    }
}
