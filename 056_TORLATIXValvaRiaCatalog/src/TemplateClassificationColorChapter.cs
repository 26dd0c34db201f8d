namespace TORLATIX.ValvaRia.Catalog;

/// <summary>
/// Chapter a template colour setting belongs to; 0 corresponds to an empty string.
/// </summary>
public enum TemplateClassificationColorChapter
{
    /// <summary>
    /// ""
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Classification
    /// </summary>
    Classification = 1,

    /// <summary>
    /// Rehab
    /// </summary>
    Rehab = 2,

    /// <summary>
    /// Color
    /// </summary>
    Color = 3
}
