/*
 * Wraps the single COORD element that gives an entity its position.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    public class Lage
    {
        [System.Xml.Serialization.XmlElement("COORD")]
        public Coord Coord { get; set; }
    }
}
