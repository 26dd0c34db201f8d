/*
 * Binds a named classification color to a scope and chapter, with the object properties it applies
 * to.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
  [XmlType("ClassificationColorPreset")]
  public class TemplateClassificationColorPreset
  {
    [XmlAttribute]
    public TemplateObjectType Scope { get; set; }

    [XmlAttribute]
    public TemplateClassificationColorChapter Chapter { get; set; }

    [XmlAttribute]
    public string ClassificationColorName { get; set; }

    /// <summary>
    /// Each item is written as a repeated PresetProperty element directly under the preset, with no
    /// wrapper element.
    /// </summary>
    [XmlElement("PresetProperty")]
    public List<TemplateBoundProperty> ObjectProperties { get; set; } = new List<TemplateBoundProperty>();

    #region serialization helpers

    /// <summary>
    /// An empty or null list writes no PresetProperty elements at all.
    /// </summary>
    public bool ShouldSerializeObjectProperties() => ObjectProperties != null && ObjectProperties.Count > 0;

    #endregion
  }
}
