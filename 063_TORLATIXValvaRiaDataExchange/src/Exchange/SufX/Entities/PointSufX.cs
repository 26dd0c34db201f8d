/*
 * Wraps one GML Point built from an X and Y pair, for use as a node coordinate.
 */
using System.Globalization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities
{
    public class PointSufX
    {
        [XmlElement(ElementName = "Point", Namespace = PointPosSufx.GML_NAMESPACE)]
        public PointPosSufx PointPos { get; set; }

        internal PointSufX(decimal? pointX, decimal? pointY)
        {
            // Both values get two decimals with a dot separator and one space between them, so
            // 12.5 and 3 give "12.50 3.00"; a null coordinate becomes empty text.
            PointPos = new PointPosSufx()
            {
                Position = string.Format(CultureInfo.InvariantCulture, "{0:F2} {1:F2}", pointX, pointY),
                PointType = PointType.Pos
            };
        }

        // For serialization only
        private PointSufX()
        {

        }
    }
}
