namespace TORLATIX.Data.MSSQL
{
    public static partial class ConnectionProvider
    {
        /// <summary>The connection string with the project's stored connection options appended (none when empty).</summary>
        public static string CreateConnectionString(string server, string databaseName, bool integratedSecurity, string userName, string password, string options)
        {
            string connectionString = CreateConnectionString(server, databaseName, userName, password, integratedSecurity);
            if (string.IsNullOrWhiteSpace(options))
                return connectionString;
            return connectionString.TrimEnd(';') + ";" + options.Trim().TrimStart(';');
        }
    }
}
