/*
 * Plain mutable holder of four strings for a country's coordinate system, with no logic of its
 * own.
 */
namespace TORLATIX.TatukWrapper.CoordinateSystem.CoordinateSystemHandling.Models
{
    public class CoordinateSystemData
    {
        public string Country { get; set; }
        public string SystemCoordinate { get; set; }
        public string Path { get; set; }
        public string FriendlyName { get; set; }
    }
}
