/*
 * Wraps one POLYLINE element so Haltung can carry its line geometry as Verlauf, matching the
 * nested XML shape.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    /// <summary>
    /// STRUCTURE CLASS: http://www.interlis.ch/INTERLIS2.3.STRUKTUREN.LinienverlaufLV95
    /// </summary>
    public class Verlauf
    {
        [XmlElementAttribute(ElementName = "POLYLINE")]
        public Polyline Polyline { get; set; }
    }
}
