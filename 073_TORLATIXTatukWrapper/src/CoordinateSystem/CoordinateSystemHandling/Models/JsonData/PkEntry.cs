/*
 * Country-mapping entry from the JSON: a projection-system PK and a favourite flag.
 */
namespace TORLATIX.TatukWrapper.CoordinateSystem.CoordinateSystemHandling.Models.JsonData
{
    public class PkEntry
    {
        public int PK { get; set; }
        public bool Favourite { get; set; }
    }
}
