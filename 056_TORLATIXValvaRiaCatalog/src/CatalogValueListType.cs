namespace TORLATIX.ValvaRia.Catalog;

/// <summary>
/// Members after Unknown take implicit values 1 to 4, so inserting a member would renumber every
/// stored value after it.
/// </summary>
public enum CatalogValueListType
{
    Unknown = 0,

    /// <summary>
    /// Value list may only be used as pick list. 
    /// No DB representation is generated.
    /// </summary>
    Simple,

    /// <summary>
    /// Value list may be used as a lookup table. 
    /// A reference table based on the list key values is created.
    /// </summary>
    UseKey,

    /// <summary>
    /// Value list may be used as a lookup table and automatically cleaned up if not referenced. 
    /// A reference table based on the list internal values is created.
    /// </summary>
    UseInternal,

    /// <summary>
    /// Value list used as a lookup table and NOT automatically cleaned up if not referenced.
    /// A reference table based on the list key values is created. Use this type for tables where 
    /// foreign keys exist in other software systems, e.g material only known in the reporting system
    /// </summary>
    External
}
