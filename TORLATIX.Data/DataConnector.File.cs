namespace TORLATIX.Data
{
    public partial class DataConnector
    {
        /// <summary>A connector of the file database <paramref name="fileName"/> in <paramref name="folder"/>.</summary>
        public DataConnector(DatabaseType databaseType, string folder, string fileName)
            : this(new ConnectionInfo(databaseType) { DataSource = folder, DatabaseName = fileName })
        {
        }
    }
}
