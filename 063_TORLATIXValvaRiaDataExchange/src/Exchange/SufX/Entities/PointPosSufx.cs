/*
 * Holds the GML position text of a point or line. The constructor presets the spatial reference
 * attributes for two-dimensional coordinates, and PointType picks the element name that the text
 * is written under.
 */
using TORLATIX.Core;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities
{
    public class PointPosSufx
    {
        public const string GML_NAMESPACE = "http://www.opengis.net/gml";

        public PointPosSufx()
        {
            SrsName = "Netherlands-RD";
            SrsDimension = "2";
        }

        /// <summary>
        /// XmlChoiceIdentifier reads PointType to choose between pos and posList for Position, so
        /// PointType must be set before serializing.
        /// </summary>
        [XmlChoiceIdentifier(nameof(PointType))]
        [XmlElement(ElementName = "pos", Namespace = GML_NAMESPACE)]
        [XmlElement(ElementName = "posList", Namespace = GML_NAMESPACE)]
        public string Position { get; set; }

        [XmlAttribute(AttributeName = "srsName")]
        public string SrsName { get; set; }

        [XmlAttribute(AttributeName = "srsDimension")]
        public string SrsDimension { get; set; }

        [XmlIgnore]
        public PointType PointType { get; set; }
    }
}
