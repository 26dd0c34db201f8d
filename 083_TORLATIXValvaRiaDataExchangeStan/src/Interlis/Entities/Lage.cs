/*
 * Single point location holding one COORD element, used as Lage by Deckel and Haltungspunkt.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    /// <summary>
    /// STRUCTURE CLASS: http://www.interlis.ch/INTERLIS2.3.STRUKTUREN.LV95_Punkt
    /// </summary>
    public class Lage
    {
        [XmlElementAttribute("COORD")] public Coord Coord { get; set; }
    }
}
