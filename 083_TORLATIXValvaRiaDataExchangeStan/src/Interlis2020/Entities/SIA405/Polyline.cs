/*
 * Holds the ordered COORD points of a line, with one Coord per element.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    public class Polyline
    {
        [System.Xml.Serialization.XmlElement("COORD")]
        public Coord[] Coords { get; set; }
    }
}
