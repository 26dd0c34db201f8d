namespace TORLATIX.ValvaRia.Catalog;

/// <summary>
/// Detail = 1 and List = 2 come from their position in the list.
/// </summary>
public enum TemplateViewKind
{
    Unknown = 0,

    /// <summary>
    /// Every column of the associated table is considered
    /// </summary>
    Detail,

    /// <summary>
    /// Only columns of the DSD catalog SHOWCATALOGFIELD table which have a non-NULL FKSHOWCATALOGHEADER
    /// </summary>
    List
}
