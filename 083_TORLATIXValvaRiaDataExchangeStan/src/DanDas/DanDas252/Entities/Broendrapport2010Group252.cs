using System.Collections.Generic;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.Entities
{
    /// <summary>
    ///    Brønden der er detaljebeskrevet i elementet "Broendrapport2010" beskrives med de typer, der er defineret herunder.
    /// </summary>
    [XmlRoot(ElementName = "Broendrapport2010Group", Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
    [XmlType(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
    public class Broendrapport2010Group252 : Broendrapport2010GroupCommon
    {
        /// <summary>
        /// Lists and subgroups start out non-null, so a freshly parsed or created group can be
        /// filled without null checks.
        /// </summary>
        public Broendrapport2010Group252()
        {
            Broendrapport2010 = new List<Broendrapport2010Type>();
            FirmaGroup = new FirmaGroup();
            Referencesys = new ReferencesysType();
        }
    }
}
