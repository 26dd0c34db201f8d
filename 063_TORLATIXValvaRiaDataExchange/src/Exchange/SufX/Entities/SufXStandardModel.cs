/*
 * Root of the SufX XML document: a DATA element holding one ZA header plus repeated ZB_A section
 * and ZB_C node elements directly beneath it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities
{
    [XmlRoot(ElementName = "DATA")]
    [DataExchangeName("DATA")]
    public class SufXStandardModel
    {
        public const string XSI_NAMESPACE = "http://www.w3.org/2001/XMLSchema-instance";
        public const string XSI_NO_NAMESPACE_SCHEMA_LOCATION_NAMESPACE = "GWSW_RibX.xsd";

        [XmlElement(ElementName = "ZA")]
        [DataExchangeName("ZA")]
        public HeaderSufX Header { get; set; }

        [XmlElement(ElementName = "ZB_A")]
        [DataExchangeName("ZB_A")]
        public List<SectionSufX> Sections { get; set; }

        [XmlElement(ElementName = "ZB_C")]
        [DataExchangeName("ZB_C")]
        public List<NodeSufX> Nodes { get; set; }

        /// <summary>
        /// Public field serialized as the xsi noNamespaceSchemaLocation attribute on DATA, set by
        /// default to the schema file name constant above.
        /// </summary>
        [XmlAttribute("noNamespaceSchemaLocation", Namespace = XSI_NAMESPACE)]
        public string NoNamespaceSchemaLocation = XSI_NO_NAMESPACE_SCHEMA_LOCATION_NAMESPACE;

    }
}
