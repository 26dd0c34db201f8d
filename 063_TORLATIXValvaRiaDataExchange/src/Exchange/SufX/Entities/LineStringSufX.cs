using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities
{
    public class LineStringSufX
    {
        [XmlElement(ElementName = "LineString", Namespace = PointPosSufx.GML_NAMESPACE)]
        public PointPosSufx PointPos { get; set; }
        
        /// <summary>
        /// Values are joined with spaces using "0.00" in invariant culture, so 12.5 becomes "12.50",
        /// 0.5 becomes "0.50" and 0 becomes "0.00".
        /// </summary>
        internal LineStringSufX(params decimal[] positions)
        {
            PointPos = new PointPosSufx()
            {
                Position = string.Join(" ", positions.Select(x => x.ToString("0.00", CultureInfo.InvariantCulture))),
                PointType = PointType.PosList
            };
        }

        // For serialization only
        private LineStringSufX()
        {

        }
    }
}
