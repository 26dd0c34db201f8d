using System;
using System.Data.Common;
using System.IO;

namespace TORLATIX.Data
{
    public partial class ConnectionInfo
    {
        /// <summary>
        /// The ADO.NET connection string of the engine's provider; setting it takes the server or
        /// file, the database and the credentials from the given string.
        /// </summary>
        public string ConnectionString
        {
            get { return ToConnectionString(); }
            set
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = value };
                string Get(string key) => builder.TryGetValue(key, out var item) ? Convert.ToString(item) : null;
                var dataSource = Get("Data Source");
                if (IsFileDatabase)
                {
                    ServerOrPath = Path.GetDirectoryName(dataSource);
                    DatabaseName = Path.GetFileName(dataSource);
                    return;
                }
                ServerOrPath = dataSource;
                DatabaseName = Get("Initial Catalog");
                UserName = Get("User ID");
                Password = Get("Password");
                IntegratedSecurity = string.Equals(Get("Integrated Security"), "True", StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
