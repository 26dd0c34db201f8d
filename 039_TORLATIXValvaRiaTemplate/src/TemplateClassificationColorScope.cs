/*
 * Groups the classification bands for one scope under a name, with each band written as a repeated
 * ClassificationColor element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
  [XmlType("ClassificationColorScope")]
  public class TemplateClassificationColorScope
  {
    [XmlAttribute]
    public string Name { get; set; }

    [XmlElement("ClassificationColor")]
    public List<TemplateClassificationColor> Items { get; set; } = new List<TemplateClassificationColor>();

    [XmlAttribute]
    public TemplateObjectType Scope { get; set; }
  }
}
