/*
 * Defines one classification band, a From-To numeric range, with an area color, a button color and
 * multi-language texts.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
  [XmlType("ClassificationColor")]
  public class TemplateClassificationColor
  {
    [XmlAttribute]
    public double From { get; set; }

    [XmlAttribute]
    public double To { get; set; }

    public TemplateColor Color { get; set; }

    public TemplateColor ButtonColor { get; set; }

    // Caption of a classification
    public TemplateTextCollection Description { get; set; } = new TemplateTextCollection();

    public TemplateTextCollection TextA { get; set; } = new TemplateTextCollection();

    public TemplateTextCollection TextB { get; set; } = new TemplateTextCollection();

    // Caption of a classification button
    public TemplateTextCollection ButtonCaption { get; set; } = new TemplateTextCollection();

    #region serialization helpers

    /// <summary>
    /// XmlSerializer calls these ShouldSerialize methods, so empty Description and ButtonCaption
    /// collections are left out; TextA and TextB have no such method and are written even when
    /// empty.
    /// </summary>
    public bool ShouldSerializeDescription() => Description != null && Description.Items.Count > 0;

    public bool ShouldSerializeButtonCaption() => ButtonCaption != null && ButtonCaption.Items.Count > 0;

    #endregion
  }
}
