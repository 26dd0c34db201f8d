/*
 * Carries a lateral's key, material, diameter and ground distance; the numbers may be null.
 */
namespace PluginReportJapan.Models
{
    public class LateralJapanModel
    {     
        public string Key { get; set;}
        public string Material { get; set; }
        public decimal? Diameter { get; set; }
        public decimal? GroundDistance { get; set; }
    }
}
