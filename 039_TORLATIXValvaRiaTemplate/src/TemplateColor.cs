/*
 * Wraps a System.Drawing color for XML, exposing it as an HTML-style string attribute while the
 * Color itself is ignored by the serializer.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
  public class TemplateColor
  {
    [XmlAttribute]
    public string Html
    {
      get
      {
        // An empty color yields null, so the attribute is left out.
        if (Color.IsEmpty)
        {
          return null;
        }

        // Named colors keep their name, e.g. "Red"; other colors become "#RRGGBB" through
        // ColorTranslator, which drops the alpha channel.
        if (Color.IsNamedColor)
        {
          return Color.Name;
        }

        return ColorTranslator.ToHtml(Color);
      }
      set
      {
        // A null or empty string resets to Color.Empty instead of being parsed.
        if (string.IsNullOrEmpty(value))
        {
          Color = Color.Empty;
        }
        else
        {
          Color = ColorTranslator.FromHtml(value);
        }
      }
    }

    [XmlIgnore]
    public Color Color { get; set; } = Color.Empty;

    #region conversion operators

    /// <summary>
    /// The int is read as a packed ARGB value.
    /// </summary>
    public static implicit operator TemplateColor(int value) => new TemplateColor { Color = Color.FromArgb(value) };

    public static implicit operator TemplateColor(string htmlCode)
    {
      // An empty code yields a null reference rather than an instance holding an empty color.
      if (string.IsNullOrEmpty(htmlCode))
      {
        return null;
      }

      return new TemplateColor { Html = htmlCode };
    }

    public static implicit operator TemplateColor(int? value)
    {
      if (!value.HasValue)
      {
        return null;
      }

      return new TemplateColor { Color = Color.FromArgb(value.Value) };
    }

    /// <summary>
    /// A null instance converts to 0, the same value as fully transparent black.
    /// </summary>
    public static implicit operator int(TemplateColor color) => color?.Color.ToArgb() ?? 0;

    #endregion
  }
}
