using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer
{
    /// <summary>
    /// Modell
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public abstract class ModelItemBase
    {
        /// <summary>
        /// Bezeichnung des Modells in der Syntax von INTERLIS 1.
        /// </summary>
        [XmlAttribute(AttributeName = "NAME")]
        public string Name { get; set; }

        /// <summary>
        /// INTERLIS-Version, z.B. "2.3".
        /// </summary>
        [XmlAttribute(AttributeName = "VERSION")]
        public string Version { get; set; }

        /// <summary>
        /// semantische/logische Beschreibung des Geltungsbereichs, z.B. URL oder URI.
        /// </summary>
        [XmlAttribute(AttributeName = "URI")]
        public string Uri { get; set; }
    }
}
