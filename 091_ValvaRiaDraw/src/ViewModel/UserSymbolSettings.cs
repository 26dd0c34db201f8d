/*
 * Extends the shared user-symbol settings with the symbol's graphics data and a preview image,
 * arranged for XML serialization.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.Draw.Common;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw.ViewModel
{
    public class UserSymbolSettings : CommonUserSymbolSettings
    {
        private ImageSource _symbolImage;

        /// <summary>
        /// XmlSerializer accepts for SymbolData only the concrete types listed here. An instance of
        /// any other subclass cannot be serialized through this property.
        /// </summary>
        [XmlElement(typeof(PropertiesGraphicsEllipse))]
        [XmlElement(typeof(PropertiesGraphicsLine))]
        [XmlElement(typeof(PropertiesGraphicsPencil))]
        [XmlElement(typeof(PropertiesGraphicsRectangle))]
        [XmlElement(typeof(PropertiesGraphicsText))]
        [XmlElement(typeof(PropertiesGraphicsImageRectangle))]
        [XmlElement(typeof(PropertiesGraphicsGroupRectangle))]
        [XmlElement(typeof(PropertiesGraphicsPolygon))]
        [XmlElement(typeof(PropertiesGraphicsPolyline))]
        [XmlElement(typeof(PropertiesFreehandPolygon))]
        [XmlElement(typeof(PropertiesGraphicsSvgRectangle))]
        public PropertiesGraphicsBase SymbolData { get; set; }

        /// <summary>
        /// XmlIgnore keeps the image out of the XML. An image set directly wins. Otherwise
        /// SvgBase64 is decoded as UTF-8 SVG text and converted on every read, since that result is
        /// not stored. With neither present, the getter returns null.
        /// </summary>
        [XmlIgnore]
        public ImageSource SymbolImage
        {
            get
            {
                if (_symbolImage != null)
                    return _symbolImage;

                if (!string.IsNullOrEmpty(SvgBase64))
                {
                    var svgBytes = Convert.FromBase64String(SvgBase64);

                    return ValvaRia.Draw.Converters.SvgDrawingImageConverter.ToDrawingImage(
                        System.Text.Encoding.UTF8.GetString(svgBytes, 0, svgBytes.Length));
                }

                return null;
            }
            set { _symbolImage = value; }
        }
    }
}
