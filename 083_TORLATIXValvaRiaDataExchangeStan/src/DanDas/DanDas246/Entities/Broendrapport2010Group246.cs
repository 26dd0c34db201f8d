/*
 * Gives the shared Broendrapport2010 group the XML type and root element Broendrapport2010Group
 * under the namespace named in its attributes. It adds no members of its own.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas246.Entities
{
    [XmlType(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20100809")]
    [XmlRoot(ElementName = "Broendrapport2010Group", Namespace = "http://www.danva.dk/xml/schemas/dandas/20100809")]
    public class Broendrapport2010Group246 : Broendrapport2010GroupCommon
    {
    }
}
