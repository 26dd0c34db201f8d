/*
 * Holds one coordinate pair as the raw C1 and C2 strings and converts each to decimal on request.
 */
using System.Globalization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    public class Coord
    {
        [System.Xml.Serialization.XmlElement("C1")]
        public string X { get; set; }

        [System.Xml.Serialization.XmlElement("C2")]
        public string Y { get; set; }

        /// <summary>X-Wert der Koordinate.</summary>
        public decimal GetX()
        {
            // Parsing uses the invariant culture, so "2600000.5" reads as 2600000.5 on any
            // machine; a null or unparsable value returns 0 instead of throwing.
            decimal.TryParse(X, NumberStyles.Any, CultureInfo.InvariantCulture, out var x);
            return x;
        }

        /// <summary>Y-Wert der Koordinate.</summary>
        public decimal GetY()
        {
            decimal.TryParse(Y, NumberStyles.Any, CultureInfo.InvariantCulture, out var y);
            return y;
        }
    }
}
