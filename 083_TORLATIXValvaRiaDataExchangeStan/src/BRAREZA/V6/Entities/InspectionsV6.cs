/*
 * Extends the V4_4 inspection record with nullable northing, easting and elevation plus
 * coordinate-system and GPS-accuracy text, each tagged with a PacpName attribute giving its field
 * name.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities
{
    public class InspectionsV6 : InspectionsV4_4
    {
        /// <summary>
        /// Nullable, so a missing coordinate stays null instead of becoming zero.
        /// </summary>
        [PacpName("Northing")]
        public decimal? Northing { get; set; }

        [PacpName("Easting")]
        public decimal? Easting { get; set; }

        [PacpName("Elevation")]
        public decimal? Elevation { get; set; }

        [PacpName("Coordinate_System")]
        public string CoordinateSystem { get; set; }

        [PacpName("GPS_Accuracy")]
        public string GpsAccuracy { get; set; }
    }
}
