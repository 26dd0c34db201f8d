/*
 * Holds the two header values, written as the A2 and A6 elements, with each property tagged by the
 * same code for XML and for DataExchangeName.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities
{
    public class HeaderSufX
    {
        [XmlElement(ElementName = "A2")]
        [DataExchangeName("A2")]
        public string LanguageCode { get; set; }

        [XmlElement(ElementName = "A6")]
        [DataExchangeName("A6")]
        public string RibXVersion { get; set; }
    }
}
