/*
 * Immutable triple of EPSG number, caption and projection string, exposed read-only. The loader
 * builds it with EPSG number 0 when the caption yields no number.
 */
namespace TORLATIX.TatukWrapper.CoordinateSystem.CoordinateSystemHandling.Models
{
    public class ProjectionSystemItem
    {
        private readonly int _epsgCode;
        private readonly string _caption;
        private readonly string _wkt;


        public int EpsgNumber => _epsgCode;
        public string Caption => _caption;
        /// <summary>
        /// Returns whatever string the constructor received; the loader passes the ProjectionSystem
        /// field.
        /// </summary>
        public string WktString => _wkt;

        /// <summary>
        /// Creates a ProjectionSystemItem.
        /// </summary>
        public ProjectionSystemItem(int epsgCode, string caption, string wkt)
        {
            _epsgCode = epsgCode;
            _caption = caption;
            _wkt = wkt;
        }
    }
}
