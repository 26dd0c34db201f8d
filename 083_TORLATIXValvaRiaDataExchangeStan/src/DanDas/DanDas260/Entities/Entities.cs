/*
 * Declares the DANDAS 2.6 forms of the export model. The two group classes reuse their common
 * bases unchanged and only add XML attributes that bind them to the 2.6 schema namespace and root
 * element names. The model class fills the three abstract group slots with plain auto-properties.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.Entities
{
    /// <summary>
    /// AnonymousType stops the serializer from writing a type name for this subclass, and XmlRoot
    /// lets it be written as a document root.
    /// </summary>
    [XmlType(AnonymousType = true,
        Namespace = "http://www.danva.dk/xml/schemas/dandas/20140701")]
    [XmlRoot(ElementName = "Broendrapport2010Group",
        Namespace = "http://www.danva.dk/xml/schemas/dandas/20140701")]
    public class Broendrapport2010Group260 : Broendrapport2010GroupCommon
    {
        #region Constructor

        public Broendrapport2010Group260() {}

        #endregion
    }

    /// <summary>
    /// Holds one TV group for mains, one TV group for laterals, and one manhole report group.
    /// </summary>
    public class DanDasModel260 : DanDasModelCommon
    {
        #region Implementation of DanDasModelCommon

        public override TVInspektionGroupCommon TVInspektionLedningGroup { get; set; }
        public override TVInspektionGroupCommon TVInspektionStikGroup { get; set; }
        public override Broendrapport2010GroupCommon Broendrapport2010Group { get; set; }

        #endregion
    }

    [XmlType(AnonymousType = true,
        Namespace = "http://www.danva.dk/xml/schemas/dandas/20140701")]
    [XmlRoot(ElementName = "TVInspektionGroup",
        Namespace = "http://www.danva.dk/xml/schemas/dandas/20140701")]
    public class TVInspektionGroup260 : TVInspektionGroupCommon {}
}
