using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Common;

/// <summary>
/// This object is used to request a list of configuration files from a specified root folder.
/// </summary>
[ApiDataContract]
public sealed class CommonConfigListRequest : IApiRequest
{
    /// <summary>
    /// Each new request builds a fresh ApiRequest, so it takes the next process-wide Id. Reusing
    /// this object sends the same Id again.
    /// </summary>
    [ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new();

    /// <summary>
    /// Gets or sets the root folder from which to list configuration files.
    /// </summary>
    [ApiDataMember(2)] public RootFolderType RootFolder { get; set; }

    /// <summary>
    /// Gets or sets a subfolder relative to the root folder from which to list configuration files.
    /// If null or empty, the root folder and all its subfolders will be searched.
    /// </summary>
    [ApiDataMember(3)] public String? SubFolder { get; set; }

    /// <summary>
    /// Gets or sets an optional search pattern to filter the listed files.
    /// If null or empty, all files in the specified folder and its subfolders will be listed.
    /// Ex: "*.xml" can be used to filter XML files.
    /// </summary>
    [ApiDataMember(4)] public String? SearchPattern { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to include files from subfolders of the specified folder.
    /// </summary>
    [ApiDataMember(5)] public Boolean IncludeSubFolders { get; set; }
}
