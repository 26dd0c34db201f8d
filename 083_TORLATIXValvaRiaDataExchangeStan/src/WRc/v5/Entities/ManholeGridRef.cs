/*
 * Holds a manhole grid reference as separate X and Y coordinate strings.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Entities
{
    public class ManholeGridRef
    {
        public string ManholeGridRefX { get; set; }
        public string ManholeGridRefY { get; set; }
    }
}
