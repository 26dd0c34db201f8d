namespace CalveFen.Api.FeatureInterfaces.Types;

/// <summary>
/// Specifies the type of database.
/// </summary>
public enum DatabaseType
{
    /// <summary>
    /// Unknown or unspecified database type.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// SQLite database type.
    /// </summary>
    SQLite,

    /// <summary>
    /// Microsoft SQL Server database type.
    /// </summary>
    SqlServer,

    /// <summary>
    /// A database opened through OLE DB (a Microsoft Access file).
    /// </summary>
    OleDb
}
