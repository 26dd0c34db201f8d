using System.Collections.Generic;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.Entities
{
    /// <summary>
    /// Entity class for the TV inspektion group
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
    [XmlRoot(ElementName = "TVInspektionGroup", Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
    public class TVInspektionGroup252 : TVInspektionGroupCommon
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TVInspektionGroup252"/> class.
        /// </summary>
        public TVInspektionGroup252()
        {
            // Every collection and sub-object starts non-null, so a serialized group always has
            // these elements and callers can add to the list without a null check.
            TVInspektion = new List<TVInspektionType>();
            FirmaGroup = new FirmaGroup();
            Referencesys = new ReferencesysType();
        }
    }
}
