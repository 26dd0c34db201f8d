/*
 * Data holder pairing a maximum zoom level with north, south, east and west bounds.
 */
namespace TileCacheBuilder
{
    public class Maxzoomrect
    {
        public int maxZoom { get; set; }
        public double north { get; set; }
        public double south { get; set; }
        public double east { get; set; }
        public double west { get; set; }

    }
}
