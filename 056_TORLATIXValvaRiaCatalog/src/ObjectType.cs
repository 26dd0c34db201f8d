namespace TORLATIX.ValvaRia.Catalog;

/// <summary>
/// Each member has a one-letter code noted in its comment; the values run 1 to 3, unlike
/// TemplateObjectType.
/// </summary>
public enum ObjectType
{
    /// <summary>
    /// 'n'
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// 'a'
    /// </summary>
    Section = 1,

    /// <summary>
    /// 'b'
    /// </summary>
    Lateral = 2,

    /// <summary>
    /// 'c'
    /// </summary>
    Node = 3
}
