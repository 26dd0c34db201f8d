namespace CalveFen.Api.FeatureInterfaces.Types;

/// <summary>
/// This interface defines the contract for data connection information, 
/// which includes details required to establish a connection to a database.
/// </summary>
public interface IDataConnectionInfo
{
    /// <summary>
    /// Validates the data connection information.
    /// </summary>
    /// <param name="message">The validation error message, if any.</param>
    /// <returns>True if the data connection information is valid; otherwise, false.</returns>
    Boolean IsValid(out String? message);
}

/// <summary>
/// This object holds the information required to connect to a database.
/// </summary>
[ApiDataContract]
public sealed class DataConnectionInfo : IDataConnectionInfo
{
    /// <summary>
    /// Order numbers are the serialized identity of each member. Add new members with unused
    /// numbers rather than renumbering.
    /// </summary>
    [ApiDataMember(1)] public DatabaseType DatabaseType { get; set; }
    [ApiDataMember(2)] public String? Datasource { get; set; }
    [ApiDataMember(3)] public String? DatabaseName { get; set; }
    [ApiDataMember(4)] public Boolean UseIntegratedSecurity { get; set; }
    [ApiDataMember(5)] public String? UserName { get; set; }
    [ApiDataMember(6)] public String? Password { get; set; }

    /// <summary>
    /// Checks run in order and stop at the first failure, so message describes only one problem.
    /// </summary>
    public Boolean IsValid(out String message)
    {
        // Unknown is the enum default of 0, so a DatabaseType that was never set fails here.
        if (DatabaseType == DatabaseType.Unknown)
        {
            message = "DatabaseType is required.";
            return false;
        }

        if (String.IsNullOrWhiteSpace(Datasource))
        {
            message = "Datasource is required.";
            return false;
        }

        // Credentials are checked only for SqlServer without integrated security. SQLite needs
        // only DatabaseType and Datasource, and UserName and Password are ignored.
        if (!UseIntegratedSecurity && DatabaseType == DatabaseType.SqlServer)
        {
            if (String.IsNullOrWhiteSpace(UserName))
            {
                message = "UserName is required when not using integrated security.";
                return false;
            }

            if (String.IsNullOrWhiteSpace(Password))
            {
                message = "Password is required when not using integrated security.";
                return false;
            }
        }

        // On success message is an empty string, not null.
        message = String.Empty;
        return true;
    }
}
