/*
 * Holds a column's conditional actions, each written as a repeated ColumnAction element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
  public class TemplateColumnActionCollection
  {
    [XmlElement("ColumnAction")]
    public List<TemplateColumnAction> Actions { get; set; } = new List<TemplateColumnAction>();
  }
}
