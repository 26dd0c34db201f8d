namespace TORLATIX.ValvaRia.Catalog;

/// <summary>
/// Node is 4, not 3, so these values cannot be cast directly to ObjectType.
/// </summary>
public enum TemplateObjectType
{
    /// <summary>
    /// "n"
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// "a"
    /// </summary>  
    Section = 1,

    /// <summary>
    /// "b"
    /// </summary>
	Lateral = 2,

    /// <summary>
    /// c
    /// </summary>
    Node = 4
}
