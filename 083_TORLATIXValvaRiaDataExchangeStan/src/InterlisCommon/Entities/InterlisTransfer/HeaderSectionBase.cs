/*
 * Base for the transfer header. COMMENT is written as an element, while VERSION and SENDER are
 * attributes; the model list and alias block are abstract.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer
{
    /// <summary>
    /// Headersection
    /// </summary>
    [XmlType(AnonymousType = true)]
    public abstract class HeaderSectionBase
    {
        /// <summary>
        /// This is the header comment
        /// </summary>
        [XmlElement(ElementName = "COMMENT")]
        public string Comment { get; set; }

        /// <summary>
        /// INTERLIS-Version, z.B. "2.3".
        /// </summary>
        [XmlAttribute(AttributeName = "VERSION")]
        public string Version { get; set; }
        /// <summary>
        /// Written as the SENDER attribute of the header element.
        /// </summary>
        [XmlAttribute(AttributeName = "SENDER")]
        public string Sender { get; set; }
        
        /// <summary>
        /// XmlIgnore keeps the base from serializing these abstract members.
        /// </summary>
        [XmlIgnore]
        internal abstract ModelItemBase[] ModelsBase { get; set; }
        
        [XmlIgnore]
        internal abstract AliasBase AliasBase { get; set; }
    }
}
