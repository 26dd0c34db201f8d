using System;
using System.Collections.Generic;
using System.Security;

namespace Valvaria.Project.Connection
{
    /// <summary>
    /// Represents data necessary to connect to a remote server (SqlServer) database
    /// </summary>
    public class RemoteDatabaseAddress : IRemoteAddress,IEquatable<IDatabaseAddress>
    {
        /// <summary>
        /// Server name - in case of a named instance of a server supply one with a name (el. ServerName\InstanceName) 
        /// </summary>
        public string ServerAndServiceName
        {
            get
            {
                if (String.IsNullOrEmpty(ServiceName))
                    return ServerName;
                else
                    return ServerName + @"\" + ServiceName;
            }
            set
            {
                // Splits at the first backslash. For example, "srv\inst" gives ServerName "srv"
                // and ServiceName "inst"; a null value clears both parts.
                if (value?.Contains('\\') == true)
                {
                    ServerName = value.Substring(0, value.IndexOf('\\'));
                    ServiceName = value.Substring(value.IndexOf('\\') + 1);
                }
                else
                {
                    ServerName = value;
                    ServiceName = null;       
                }
            }
        }
        
        /// <summary>
        /// Defines the database type - is used when user passwords are stored
        /// </summary>
        public DatabaseType Type { get; set; }

        /// <summary>
        /// Server name
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// Cluster name
        /// </summary>
        public string ServiceName { get; set; }
        
        /// <summary>
        /// Custom port - passed to the connection string
        /// </summary>
        public int? Port { get; set; }
        
        /// <summary>
        /// Username - when auto-login (Windows login) is expected it is not necessary to supply username or password
        /// </summary>
        public string Username { get; set; }
        /// <summary>
        /// Password - when auto-login (Windows login) is expected it is not necessary to supply username or password
        /// </summary>
        public SecureString Password { get; set; }
        
        /// <summary>
        /// Database name
        /// </summary>
        public string DatabaseName { get; set; }
        
        /// <summary>
        /// Source Database path - holds information about the project database path from which the database was restored
        /// </summary>
        public string ProjectPath { get; set; }

        /// <summary>
        /// For example, DatabaseName "Db" on "srv\inst" gives "Db@srv\inst".
        /// </summary>
        public virtual string ShortName => DatabaseName + '@' + ServerAndServiceName;
        /// <summary>
        /// Used as a display string that masks the password. GetHashCode also relies on it.
        /// </summary>
        public string FullName => $"Db Engine: {Type} Server: {ServerAndServiceName + (Port.HasValue ? $":{Port}" :String.Empty)}, Database = {DatabaseName}, User = {Username}, Password = ***";

        public string CaseInsensitiveExpression =>
            Type == DatabaseType.SqLite ? " COLLATE NOCASE" : string.Empty;

        /// <summary>
        /// Port, username and password are optional; only the server and database name are
        /// required.
        /// </summary>
        public bool IsValid => !String.IsNullOrEmpty(ServerAndServiceName) && !String.IsNullOrEmpty(DatabaseName);

        public override bool Equals(object obj) => Equals(obj as IDatabaseAddress);
        /// <summary>
        /// Every field used in Equals also appears in FullName, so equal addresses have equal hash
        /// codes.
        /// </summary>
        public override int GetHashCode() => FullName.GetHashCode();

        /// <summary>
        /// Password, ProjectPath and a derived subclass's extra data are not compared.
        /// </summary>
        public bool Equals(IDatabaseAddress other)
        {
            return other is RemoteDatabaseAddress address &&
                   Type == address.Type &&
                   ServerAndServiceName == address.ServerAndServiceName &&
                   EqualityComparer<int?>.Default.Equals(Port, address.Port) &&
                   Username == address.Username &&
                   DatabaseName == address.DatabaseName;
        }

        public IDatabaseAddress GetMetaDatabasePath()
        {
            // ProjectPath is not carried over to the meta address. The same SecureString instance
            // is shared with this address.
            return new RemoteDatabaseAddress
            {
                ServerName = ServerName,
                ServiceName = ServiceName,
                Port = Port,
                Username = Username,
                Password = Password,
                DatabaseName = DatabaseName + "_Meta",
                Type = Type
            };
        }
    }
}
