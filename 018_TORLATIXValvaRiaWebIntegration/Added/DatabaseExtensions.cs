using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.WebIntegration
{
    internal static class DatabaseExtensions
    {
        /// <summary>The project (user) database on this connection, opened on a new connection of its own as the upload opens it.</summary>
        public static UserDatabase CreateUserDatabase(this DataConnector connector)
        {
            return new UserDatabase(new DataConnector(connector, "WCUSER", true), false);
        }
    }
}
