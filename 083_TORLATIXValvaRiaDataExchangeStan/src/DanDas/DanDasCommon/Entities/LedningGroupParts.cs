/*
 * XML serializer types for the DanDas namespace; the reference-system classes add no members to
 * ReferencesysType, and each group class only wraps one child element.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
    // The pipe group's parts the schema shares with the node group (KnudeGroup in DanDasModel.cs):
    // its reference systems, origin and company, and a pipe's service connection entries.

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
    public class KnudeGroupReferencesys : ReferencesysType
    {
    }

    /// <summary>
    /// Inherits all content from ReferencesysType and differs from KnudeGroupReferencesys only in
    /// the class name the serializer sees.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
    public class LedningGroupReferencesys : ReferencesysType
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
    public class LedningGroupOprindelseGroup
    {
        /// <summary>
        /// When null, XmlSerializer writes no Oprindelse element for this group.
        /// </summary>
        public LedningGroupOprindelseGroupOprindelse Oprindelse { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
    public class LedningGroupFirmaGroup
    {
        /// <summary>
        /// When null, no Firma element is written for this group.
        /// </summary>
        public LedningGroupFirmaGroupFirma Firma { get; set; }
    }

    /// <summary>
    /// Has no members, so a service connection entry carries no content of its own.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
    public class LedningGroupLedningStikTilslutning
    {
    }
}
