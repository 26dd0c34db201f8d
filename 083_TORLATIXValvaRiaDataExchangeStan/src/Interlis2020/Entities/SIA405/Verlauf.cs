/*
 * Wraps the single POLYLINE element that Haltung stores as its Verlauf.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    public class Verlauf
    {
        [System.Xml.Serialization.XmlElement("POLYLINE")]
        public Polyline Polyline { get; set; }
    }
}
