using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer
{
    /// <summary>
    /// Entries
    /// </summary>
    [XmlType(AnonymousType = true)]
    public abstract class EntriesBase
    {
        /// <summary>
        /// Bezeichnung des Modells in der Syntax SIA 405
        /// </summary>
        [XmlAttribute(AttributeName = "FOR")]
        public string For { get; set; }

        /// <summary>
        /// ALIASTAG
        /// </summary>
        [XmlElement(ElementName = "TAGENTRY")]
        public TagEntry[] TagEntry { get; set; }

        /// <summary>
        /// ALIASTAG
        /// </summary>
        [XmlElement(ElementName = "DELENTRY")]
        public DelEntry[] DelEntry { get; set; }
    }

    /// <summary>
    /// An alias pair: the FROM name maps to the TO name.
    /// </summary>
    public class TagEntry
    {
        /// <summary>
        /// Bezeichnung des Modells in der Syntax SIA 405
        /// </summary>
        [XmlAttribute(AttributeName = "FROM")]
        public string From { get; set; }

        /// <summary>
        /// Bezeichnung des Modells in der Syntax von INTERLIS 1.
        /// </summary>
        [XmlAttribute(AttributeName = "TO")]
        public string To { get; set; }
    }

    /// <summary>
    /// DelEntry is a separate type; EntriesBase.DelEntry holds DelEntry items, so this type is
    /// what gets serialized there.
    /// </summary>
    public class DelEntry
    {
        [XmlAttribute(AttributeName = "TAG")]
        public string Tag { get; set; }

        [XmlAttribute(AttributeName = "ATTR")]
        public string Attr { get; set; }
    }
}
