/*
 * Holds an X, Y, Z point as doubles and lets XmlSerializer see only string wrappers that write two
 * decimals in the invariant culture. Z is left out when it is exactly zero.
 */
using System.Globalization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    public class Coordinates_V2
    {
        /// <summary>
        /// True only when all three values are exactly zero, so a point such as (0, 0, 0.01) is not
        /// empty.
        /// </summary>
        public bool IsEmpty()
        {
            return XPosition == 0 && YPosition == 0 && ZPosition == 0;
        }

        /// <summary>
        /// 123.456 is written as "123.46". Null or unparsable text makes TryParse fail and leaves
        /// XPosition unchanged. X has no ShouldSerialize check, so it is written even when zero.
        /// </summary>
        [XmlElement("X_POSITION")]
        public string Xml_XPosition
        {
            get
            {
                return XPosition.ToString("0.00", CultureInfo.InvariantCulture);
            }
            set
            {
                double temp;
                if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out temp))
                {
                    this.XPosition = temp;
                }
            }
        }
        [XmlIgnore]
        public double XPosition { get; set; }

        /// <summary>
        /// Uses the same rules as X: two decimals on output, the old value kept on a failed parse,
        /// and the element written even when zero.
        /// </summary>
        [XmlElement("Y_POSITION")]
        public string Xml_YPosition
        {
            get
            {
                return YPosition.ToString("0.00", CultureInfo.InvariantCulture);
            }
            set
            {
                double temp;
                if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out temp))
                {
                    this.YPosition = temp;
                }
            }
        }
        [XmlIgnore]
        public double YPosition { get; set; }

        [XmlElement("Z_POSITION")]
        public string Xml_ZPosition
        {
            get
            {
                return ZPosition.ToString("0.00", CultureInfo.InvariantCulture);
            }
            set
            {
                double temp;
                if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out temp))
                {
                    this.ZPosition = temp;
                }
            }
        }
        [XmlIgnore]
        public double ZPosition { get; set; }

        /// <summary>
        /// The test looks at the stored double, not the rounded text, so a Z of 0.001 is still
        /// written, as "0.00", while reading a file without Z leaves ZPosition at 0.
        /// </summary>
        public bool ShouldSerializeXml_ZPosition()
        {
            // if there is no Z position, the whole element can be removed
            return this.ZPosition != 0;
        }
    }
}
