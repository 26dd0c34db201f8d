namespace TORLATIX.ValvaRia.Catalog;

/// <summary>
/// Column text alignment; 0 corresponds to an empty string and means not set.
/// </summary>
public enum TemplateColumnAlignment
{

    /// <summary>
    /// ""
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Left
    /// </summary>
    Left = 1,

    /// <summary>
    /// Center
    /// </summary>
    Center = 2,

    /// <summary>
    /// Right
    /// </summary>
    Right = 3
}
