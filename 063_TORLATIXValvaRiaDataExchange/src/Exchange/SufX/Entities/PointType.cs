/*
 * Serializes as the XML names pos or posList, kept out of generated schemas.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities
{
    [XmlType(IncludeInSchema = false)]
    public enum PointType
    {
        [XmlEnum("pos")]
        Pos,
        [XmlEnum("posList")]
        PosList
    }

}
