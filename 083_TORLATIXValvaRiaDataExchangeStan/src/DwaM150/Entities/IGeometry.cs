/*
 * Contract for a DWA-M150 geometry record whose six GO fields are all carried as strings.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities
{
    public interface IGeometry
    {
        string GO001 { get; set; }
        string GO002 { get; set; }
        string GO003 { get; set; }
        string GO997 { get; set; }
        string GO998 { get; set; }
        string GO999 { get; set; }
    }
}
