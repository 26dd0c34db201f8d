namespace CalveFen.Api.FeatureInterfaces.Types;

/// <summary>
/// This enum defines the different type of root folders where files can be stored.
/// </summary>
public enum RootFolderType
{
    /// <summary>
    /// Unknown or unspecified root folder.
    /// </summary>
    Unknown = 0,
    
    /// <summary>
    /// Represents application data folder.
    /// </summary>
    AppData,
    
    /// <summary>
    /// Represents the executable program folder.
    /// </summary>
    Program
}
