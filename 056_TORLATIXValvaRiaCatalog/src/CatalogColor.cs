/*
 * Wraps a System.Drawing.Color so it can be stored in XML as an HTML colour string through Html,
 * with implicit conversions from ARGB integers and HTML strings, and back to an ARGB integer.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
   public class CatalogColor
   {
      public static implicit operator CatalogColor(Int32 value)
      {
         return new CatalogColor { Color = Color.FromArgb(value) };
      }
      public static implicit operator CatalogColor(String htmlCode)
      {
         // Null or empty text gives a null reference, not an instance holding Color.Empty.
         if (String.IsNullOrEmpty(htmlCode))
            return null;
         return new CatalogColor { Html = htmlCode };
      }
      public static implicit operator CatalogColor(Int32? value)
      {
         if (value == null)
            return null;
         return new CatalogColor { Color = Color.FromArgb(value.Value) };
      }
      public static implicit operator Int32(CatalogColor color)
      {
         // A null instance converts to 0.
         return (color != null) ? color.Color.ToArgb() : 0;
      }

      [XmlAttribute]
      public String Html
      {
         get
         {
            // An empty colour is written as a missing attribute. A named colour keeps its name,
            // and any other colour uses ColorTranslator's HTML form.
            if (Color.IsEmpty)
               return null;
            return Color.IsNamedColor ? Color.Name : ColorTranslator.ToHtml(Color);
         }
         set
         {
            if (String.IsNullOrEmpty(value))
            {
               Color = Color.Empty;
               return;
            }
            Color = ColorTranslator.FromHtml(value);
         }
      }
      [XmlIgnore]
      public Color Color { get; set; } = Color.Empty;
   }
}
