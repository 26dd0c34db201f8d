using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// Geometry of an asset as the service's JSON carries it: points in WGS 84 longitude/latitude.
    /// </summary>
    public class cgShape
    {
        public List<cgPoint> Points { get; set; } = new List<cgPoint>();
    }

    public class cgPoint
    {
        public double Lat { get; set; }
        public double Lng { get; set; }
    }
}
