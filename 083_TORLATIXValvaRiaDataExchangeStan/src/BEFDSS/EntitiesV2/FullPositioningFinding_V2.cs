/*
 * Holds the positioning data of an inspection, and where no XmlElement attribute is given, the
 * property names serve as element names. Two strings never hold null, and four coordinate sets are
 * created up front. ShouldSerialize methods keep empty coordinates, zero or out-of-range numbers
 * and blank texts out of the output.
 */
using System.Linq;
using System.Xml.Serialization;
using System.Globalization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    public class FullPositioningFinding_V2
    {
        private string m_AAA = string.Empty;
        private string m_AAF = string.Empty;

        public string AAV { get; set; } = "A";


        public FullPositioningFinding_V2()
        {
            AAG = new Coordinates_V2();
            AAE = new Coordinates_V2();
            AAC = new Coordinates_V2();
            AAU = new Coordinates_V2();
        }

        /// <summary>
        /// Null is stored as an empty string, so the element is always written; AAF works the same
        /// way.
        /// </summary>
        public string AAA { get { return m_AAA; } set { m_AAA = value ?? string.Empty; } }
        public string AAB { get; set; }

        public Coordinates_V2 AAC { get; set; }
        public bool ShouldSerializeAAC()
        {
            // Written only when present and IsEmpty reports false; AAE, AAG and AAU follow the
            // same rule.
            return AAC != null && !AAC.IsEmpty();
        }
        public string AAD { get; set; }

        public Coordinates_V2 AAE { get; set; }
        public bool ShouldSerializeAAE()
        {
            return AAE != null && !AAE.IsEmpty();
        }
        public string AAF { get { return m_AAF; } set { m_AAF = value ?? string.Empty; } }
        public Coordinates_V2 AAG { get; set; }
        public bool ShouldSerializeAAG()
        {
            return (AAG != null && !AAG.IsEmpty());
        }
        [XmlIgnore]
        public decimal AAH { get; set; }
        [XmlElement("AAH")]
        public string Xml_AAH
        {
            get
            {
                // Two decimals in the invariant culture, e.g. 2.5 gives "2.50".
                return AAH.ToString("0.00", CultureInfo.InvariantCulture);
            }
            set
            {
                // The value is reset first, so null or unparsable text yields 0 rather than the
                // previous value, and 0 is then left out.
                AAH = 0M;
                if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal d))
                {
                    AAH = d;
                }
            }
        }
        public bool ShouldSerializeXml_AAH()
        {
            return AAH != 0M;
        }
        public int AAI { get; set; }

        public bool ShouldSerializeAAI()
        {
            // Only values from 1 to 12 are written, e.g. 0 or 13 is omitted.
            return AAI >= 1 && AAI <= 12;
        }

        public string AAT { get; set; }

        public bool ShouldSerializeAAT()
        {
            // Null or empty AAT is omitted, and the same holds for AAZ.
            return !string.IsNullOrEmpty(AAT);
        }

        public Coordinates_V2 AAU { get; set; }

        public bool ShouldSerializeAAU()
        {
            return AAU != null && !AAU.IsEmpty();
        }

        public bool ShouldSerializeAAV()
        {
            // AAV, which defaults to "A", is written only together with a non-zero AAH.
            return !string.IsNullOrEmpty(AAV) && ShouldSerializeXml_AAH();
        }

        public string AAZ { get; set; }
        public bool ShouldSerializeAAZ() { return !string.IsNullOrEmpty(AAZ); }
    }
}
