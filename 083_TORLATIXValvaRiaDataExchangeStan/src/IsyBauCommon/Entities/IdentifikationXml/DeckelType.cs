/*
 * Describes one cover by shape, integer-coded type, two-decimal length and width, load class,
 * material and dirt trap. XmlRoot names the element only when a cover is the document root. Inside
 * BeckenType, the list's XmlElement name applies instead.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable, XmlRoot("Deckel")]
    public class DeckelType
    {
        public string Deckelform { get; set; }

        [XmlElement(DataType = "integer")]
        public string Deckeltyp { get; set; }

        [DecimalFormatter("0.00")]
        public decimal LaengeDeckel { get; set; }
        [XmlIgnore]
        public bool LaengeDeckelSpecified { get; set; }

        [DecimalFormatter("0.00")]
        public decimal BreiteDeckel { get; set; }
        [XmlIgnore]
        public bool BreiteDeckelSpecified { get; set; }

        public string Abdeckungsklasse { get; set; }
        public string MaterialAbdeckung { get; set; }
        /// <summary>
        /// This is a string, yet it has a Specified flag. It is left out until
        /// SchmutzfaengerSpecified is set, unlike Abdeckungsklasse and MaterialAbdeckung.
        /// </summary>
        public string Schmutzfaenger { get; set; }
        [XmlIgnore]
        public bool SchmutzfaengerSpecified { get; set; }
    }
}
