/*
 * Describes one catalog assignment as an XML element named Catalog, with every property, including
 * both Guid identifiers, written as an attribute: the name, ordering, locale, type strings and the
 * owning template's identifier.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
  [XmlType("Catalog")]
  public class TemplateAssignedCatalog
  {
    [XmlAttribute]
    public string Name { get; set; }

    [XmlAttribute]
    public int OrdinalIndex { get; set; }

    [XmlAttribute]
    public string Country { get; set; }

    [XmlAttribute]
    public string Language { get; set; }

    [XmlAttribute]
    public string BaseType { get; set; }

    [XmlAttribute]
    public string CustomType { get; set; }

    [XmlAttribute]
    public string ObjectType { get; set; }

    [XmlAttribute]
    public Guid Id { get; set; }

    [XmlAttribute]
    public Guid TemplateIdentifier { get; set; }
  }
}
