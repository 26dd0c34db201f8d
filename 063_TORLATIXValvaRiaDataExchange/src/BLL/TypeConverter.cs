/*
 * Turns the display strings for database type and authentication mode into DatabaseType and
 * AuthenticationType values, and turns an AuthenticationType back into an integer index. Each of
 * the three static methods is a switch on exact strings or enum values, and anything that matches
 * no case falls through to a fixed default return.
 */
namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    using System.Runtime.CompilerServices;

    using TORLATIX.Data;

    public class TypeConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DatabaseType SetDbType(string projectType)
        {
            switch (projectType)
            {
                case "Access":
                    return DatabaseType.Access;
                case "SQL Server 2000":
                    return DatabaseType.SqlServer2000;
                case "SQL Server 2005, 2008":
                    return DatabaseType.SqlServer2005;
                case "SQL Server 2012":
                    return DatabaseType.SqlServer2012;
                case "Pervasive":
                    return DatabaseType.Pervasive;
                case "ESRI":
                    return DatabaseType.Esri;
                case "MySql":
                    return DatabaseType.MySql;
                case "SQL Server 2014, 2016":
                    return DatabaseType.SqlServer2014;
            }
            // String switches compare exactly and case-sensitively, so any other text, such as
            // "sql server 2012", an empty string or null, ends up as SqlServerCe.
            return DatabaseType.SqlServerCe;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AuthenticationType GetAuthenticationType(string type)
        {
            switch (type)
            {
                case "Integrated Security":
                    return AuthenticationType.Integrated;
                case "Username":
                    return AuthenticationType.Username;
                case "NTLM":
                    return AuthenticationType.NTLM;
                case "DNW":
                    return AuthenticationType.DistributedNetworkWorkstation;
            }
            // Unmatched strings, including null, fall back to Host; for example "Kerberos" returns
            // Host.
            return AuthenticationType.Host;
        }

        /// <summary>
        /// This overload goes the other way on the enum: Integrated gives 0, Username 1, NTLM 2 and
        /// DistributedNetworkWorkstation 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetAuthenticationType(AuthenticationType type)
        {
            switch (type)
            {
                case AuthenticationType.Integrated:
                    return 0;
                case AuthenticationType.Username:
                    return 1;
                case AuthenticationType.NTLM:
                    return 2;
                case AuthenticationType.DistributedNetworkWorkstation:
                    return 3;
            }
            // Host, or any other value without a case, also returns 0, the same number as
            // Integrated.
            return 0;
        }
    }
}
