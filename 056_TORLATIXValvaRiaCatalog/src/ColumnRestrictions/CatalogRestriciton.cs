/*
 * Declares an abstract column-restriction base and a mandatory restriction whose Simple flag, true
 * by default, is written as an XML attribute.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog.ColumnRestrictions
{
    public abstract class CatalogRestriction
    {
        protected CatalogRestriction() { }
    }

    public class CatalogRestrictionMandatory : CatalogRestriction
    {
        [XmlAttribute] public bool Simple { get; set; } = true;
    }
}
