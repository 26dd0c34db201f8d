using System.Runtime.CompilerServices;

namespace TORLATIX.Data.DataExchange
{
    /// <summary>The engine and sign-in of an external database as the data exchange's settings name them.</summary>
    public class TypeConverter
    {
        /// <summary>The engine of a project type name (exact names), a name of SQLite; any other name is SQL Server CE.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DatabaseType SetDbType(string projectType)
        {
            switch (projectType)
            {
                case "Access": return DatabaseType.Access;
                case "SQL Server 2000": return DatabaseType.SqlServer2000;
                case "SQL Server 2005, 2008": return DatabaseType.SqlServer2005;
                case "SQL Server 2012": return DatabaseType.SqlServer2012;
                case "Pervasive": return DatabaseType.Pervasive;
                case "ESRI": return DatabaseType.Esri;
                case "MySql": return DatabaseType.MySql;
                case "SQL Server 2014, 2016": return DatabaseType.SqlServer2014;
            }
            // a project's registration and its meta database keep SQLite by a name of the type (DatabaseTypeText, ToString, "SQLITE")
            if (System.Enum.TryParse(projectType, out DatabaseType named) && named == DatabaseType.SQLite) return DatabaseType.SQLite;
            return DatabaseType.SqlServerCe;
        }

        /// <summary>The sign-in of a name (exact names); any other name is Host.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AuthenticationType GetAuthenticationType(string type)
        {
            switch (type)
            {
                case "Integrated Security": return AuthenticationType.Integrated;
                case "Username": return AuthenticationType.Username;
                case "NTLM": return AuthenticationType.NTLM;
                case "DNW": return AuthenticationType.DistributedNetworkWorkstation;
            }
            return AuthenticationType.Host;
        }

        /// <summary>The stored number of a sign-in; Host and any other are 0 like Integrated.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetAuthenticationType(AuthenticationType type)
        {
            switch (type)
            {
                case AuthenticationType.Integrated: return 0;
                case AuthenticationType.Username: return 1;
                case AuthenticationType.NTLM: return 2;
                case AuthenticationType.DistributedNetworkWorkstation: return 3;
            }
            return 0;
        }
    }
}
