/*
 * DanDas 2.4.6 variant of the common DanDas model, overriding its group properties with the common
 * group types. It also declares a TVInspektionGroup type bound to the 2010 DanDas XML namespace,
 * so it serialises as that root element.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas246.Entities
{
    public class DanDasModel246 : DanDasModelCommon
    {
        public override TVInspektionGroupCommon TVInspektionLedningGroup { get; set; }
        public override TVInspektionGroupCommon TVInspektionStikGroup { get; set; }
        public override Broendrapport2010GroupCommon Broendrapport2010Group { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20100809")]
    [XmlRoot(ElementName = "TVInspektionGroup", Namespace = "http://www.danva.dk/xml/schemas/dandas/20100809")]
    public class TVInspektionGroup246 : TVInspektionGroupCommon
    {
    }
}
