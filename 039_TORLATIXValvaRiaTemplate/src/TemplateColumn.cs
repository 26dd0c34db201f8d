/*
 * Describes one grid column for XML: ordinal, width, alignment, colors, data and control type,
 * restriction elements, captions, formats, a bound property and conditional column actions.
 * ShouldSerialize methods keep default or empty values out of the output.
 */
using System.ComponentModel;
using TORLATIX.ValvaRia.Template.ColumnRestrictions;
using System.Xml.Serialization;
using ValvaRia.Core.Models.Conditions;

namespace TORLATIX.ValvaRia.Template
{
  [XmlRoot("Column")]
  public class TemplateColumn
  {
    [XmlAttribute]
    public int Ordinal { get; set; }

    [XmlAttribute]
    public int Width { get; set; }

    /// <summary>
    /// Serialized only through Xml_ForeColor, which converts it to and from an HTML color string;
    /// an empty attribute sets it to null.
    /// </summary>
    [XmlIgnore]
    public TemplateColor ForeColor { get; set; }

    [XmlIgnore]
    public TemplateColor BackColor { get; set; }

    [XmlAttribute]
    public TemplateColumnAlignment Align { get; set; }

    [XmlAttribute("ForeColor")]
    public string Xml_ForeColor
    {
      get => ForeColor?.Html;
      set => ForeColor = value;
    }

    [XmlAttribute("BackColor")]
    public string Xml_BackColor
    {
      get => BackColor?.Html;
      set => BackColor = value;
    }

    [XmlAttribute]
    public TemplateColumnDataType DataType { get; set; }

    /// <summary>
    /// Each restriction is a child element, and one left null is not written.
    /// </summary>
    public TemplateRestrictionTextLength TextLengthRestriction { get; set; }

    public TemplateRestrictionNumericRange NumericRangeRestriction { get; set; }

    public TemplateRestrictionMandatory MandatoryRestriction { get; set; }

    public TemplateRestrictionReadOnly ReadOnlyRestriction { get; set; }

    public TemplateRestrictionVisibility VisibilityRestriction { get; set; }


    public string ValueListName { get; set; }

    [XmlAttribute]
    public TemplateColumnControlType ControlType { get; set; }

    [XmlAttribute]
    public bool ValueTransfer { get; set; }

    [XmlAttribute]
    public bool Editor { get; set; }

    [XmlAttribute]
    public string TransferTo { get; set; }

    [XmlAttribute]
    public string ExportID { get; set; }

    public string ExternalDataSourceSpecification { get; set; }

    [XmlAttribute]
    public bool IsModified { get; set; }

    public TemplateBoundProperty BoundProperty { get; set; } = new TemplateBoundProperty();

    public TemplateTextCollection Caption { get; set; } = new TemplateTextCollection();

    public TemplateTextCollection ToolTip { get; set; } = new TemplateTextCollection();

    [XmlAttribute]
    public TemplateUnits Unit { get; set; } = TemplateUnits.Unspecified;

    public TemplateValueFormatCollection DisplayFormat { get; set; } = new TemplateValueFormatCollection();

    public TemplateValueFormatCollection InputFormat { get; set; } = new TemplateValueFormatCollection();

    public TemplateBoundProperty OrdinalPreviousBoundProperty { get; set; } = new TemplateBoundProperty();

    public TemplateColumnActionCollection ColumnActions { get; set; } = new TemplateColumnActionCollection();

    #region serialization helpers

    public bool ShouldSerializeToolTip() => ToolTip != null && ToolTip.Items.Count > 0;

    /// <summary>
    /// A zero width is omitted from the XML.
    /// </summary>
    public bool ShouldSerializeWidth() => Width != 0;

    /// <summary>
    /// Omitted for both the enum default and Unspecified, so only an explicit unit is written.
    /// </summary>
    public bool ShouldSerializeUnit() => Unit != default(TemplateUnits) && Unit != TemplateUnits.Unspecified;

    public bool ShouldSerializeDisplayFormat() => DisplayFormat != null && DisplayFormat.Items.Count > 0;

    public bool ShouldSerializeInputFormat() => InputFormat != null && InputFormat.Items.Count > 0;

    public bool ShouldSerializeControlType() => ControlType != default(TemplateColumnControlType);

    public bool ShouldSerializeValueTransfer() => ValueTransfer;

    public bool ShouldSerializeEditor() => Editor; 

    /// <summary>
    /// Written only when IsModified is set, whatever the property holds.
    /// </summary>
    public bool ShouldSerializeOrdinalPreviousBoundProperty() => IsModified;

    #endregion

    /// <summary>
    /// Example output: the bound property's text followed by ", Ordinal = 3".
    /// </summary>
    public override string ToString() => (BoundProperty?.ToString() ?? "{NoBoundProperty}") + ", Ordinal = " + Ordinal;
  }
}
