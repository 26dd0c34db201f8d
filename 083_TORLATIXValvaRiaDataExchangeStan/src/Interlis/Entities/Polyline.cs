/*
 * Line geometry as a flat array of COORD elements, one per vertex, written as repeated elements
 * with no wrapping element.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    /// <summary>
    /// STRUCTURE CLASS: http://www.interlis.ch/INTERLIS2.3.STRUKTUREN.LV95_Polyline
    /// </summary>
    public class Polyline
    {
        [XmlElementAttribute(ElementName = "COORD")]
        public Coord[] Coords { get; set; }
    }
}
