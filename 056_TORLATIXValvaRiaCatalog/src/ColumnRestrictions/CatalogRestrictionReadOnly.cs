using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog.ColumnRestrictions;

/// <summary>
/// Marks a catalog column as not editable by the user.
/// </summary>
public class CatalogRestrictionReadOnly : CatalogRestriction
{
    /// <summary>
    /// If TRUE user can not overwrite present value.
    /// The column will be represented by a read-only
    /// version of the control selected for the
    /// column.
    /// </summary>
    [XmlAttribute]
    public bool Simple { get; set; } = true;
}
