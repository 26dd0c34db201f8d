/*
 * Describes one observation as single-letter XML elements from A to O, with DataExchangeName
 * repeating each letter. Clock positions and the position along the line are held as int? and
 * decimal?. String wrappers expose them to the serializer: they format the values for output,
 * parse them on read, and keep the last good value when parsing fails.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Globalization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities
{
    public class ObservationSufX
    {
        [XmlElement(ElementName = "A")]
        [DataExchangeName("A")]
        public string OpCode { get; set; }

        [XmlElement(ElementName = "B")]
        [DataExchangeName("B")]
        public string Char1 { get; set; }

        [XmlElement(ElementName = "C")]
        [DataExchangeName("C")]
        public string Char2 { get; set; }

        [XmlElement(ElementName = "D")]
        [DataExchangeName("D")]
        public string Quantification { get; set; }


        [XmlElement(ElementName = "E")]
        [DataExchangeName("E")]
        public string Quantification2 { get; set; }

        [XmlElement(ElementName = "F")]
        [DataExchangeName("F")]
        public string Comments { get; set; }


        [XmlElement(ElementName = "G")]
        [DataExchangeName("G")]
        public string ClockPosition1String
        {
            // Pads to two digits, so clock position 3 is written "03" and 12 stays "12"; with no
            // value the getter gives null and no G element is written.
            get => ClockPosition1.HasValue 
                ? ClockPosition1.Value.ToString("00")
                : null;
            set  {
                // Text that is not a whole number, null included, leaves ClockPosition1 as it was.
                if (int.TryParse(value, out var intValue))
                {
                    ClockPosition1 = intValue;
                }
            } 
        }

        [XmlIgnore]
        public int? ClockPosition1 { get; set; }
        public bool ClockPosition1StringSpecified => ClockPosition1.HasValue;


        [XmlElement(ElementName = "H")]
        [DataExchangeName("H")]
        public string ClockPosition2String
        {
            get => ClockPosition2.HasValue
                ? ClockPosition2.Value.ToString("00")
                : null;
            set
            {
                // Same parsing rule as for G: unparsable text keeps the previous ClockPosition2.
                if (int.TryParse(value, out var intValue))
                {
                    ClockPosition2 = intValue;
                }
            }
        }

        [XmlIgnore]
        public int? ClockPosition2 { get; set; }
        public bool ClockPosition2StringSpecified => ClockPosition2.HasValue;


        /// <summary>
        /// Written with exactly two decimals, so 1.5 becomes "1.50" and 12.3456 becomes "12.35"; on
        /// read, the text goes through the ToDecimal extension.
        /// </summary>
        [XmlElement(ElementName = "I")]
        [DataExchangeName("I")]
        public string PositionString
        {
            // "F2" with the invariant culture always uses a dot as the separator.
            get => Position?.ToString("F2", CultureInfo.InvariantCulture); 
            set => Position = value.ToDecimal();
        }

        [XmlIgnore]
        public decimal? Position { get; set; }
        public bool PositionSpecified => Position.HasValue;


        [XmlElement(ElementName = "J")]
        [DataExchangeName("J")]
        public string ContinousDefectNumber { get; set; }


        [XmlElement(ElementName = "K")]
        [DataExchangeName("K")]
        public string Joint { get; set; }


        /// <summary>
        /// XmlIgnore takes precedence over the XmlElement attribute, so XmlSerializer neither
        /// writes nor reads L, while the DataExchangeName tag stays on the property.
        /// </summary>
        [XmlElement(ElementName = "L")]
        [DataExchangeName("L")]
        [XmlIgnore]
        public string InspectionDir { get; set; }


        [XmlElement(ElementName = "M")]
        [DataExchangeName("M")]
        public string PhotoFileName { get; set; }

        [XmlElement(ElementName = "N", IsNullable = true)]
        [DataExchangeName("N")]
        public string VideoPosition { get; set; }
        /// <summary>
        /// Null and empty text both make this false, so N is left out rather than written as an
        /// empty or nil element.
        /// </summary>
        public bool VideoPositionSpecified => !string.IsNullOrEmpty(VideoPosition);

        [XmlElement(ElementName = "O")]
        [DataExchangeName("O")]
        public string O1 { get; set; }
    }
}
